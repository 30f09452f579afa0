/*
 * Drives the race camera as a two-level rig: this object's transform is turned toward the cars,
 * while the child camera's local position is eased along curves. Awake builds the end, nitrogen
 * and shake helpers over the camera and its parent, records the camera's original local pose, and
 * starts the intro clip chain. UpdateCameraRotation is the per-frame entry and picks one mode: the
 * finish-line view first, then an active nitrogen effect, then the start phase, the return curve
 * and car-to-car tracking. ResetCameraInfo must run before the start phase, because it captures
 * the world position the camera is pinned to there.
 */
using UnityEngine;

public class CameraControlContest : MonoBehaviour {

    /// <summary>
    /// True from PlayShowStartAnimation until IsEndShowTimeUpdate plays "game4"; it gates both the
    /// touch check and the end-of-intro check.
    /// </summary>
    bool gameAnimationStart = false;

    public Transform m_CameraTrans;
    Animation m_Animation;
    /// <summary>
    /// Level time of the first touch seen during the intro; 0 means no touch is pending.
    /// </summary>
    float _timeBetweenTouch = 0;

    /// <summary>
    /// Serialized for the Inspector, but Awake replaces it with a new instance bound to the camera
    /// and its parent; the same holds for cameraEnd and cameraNitrogen.
    /// </summary>
    [SerializeField]
    private belviren.CameraSharkMotion cameraShark;

    //限制车辆 与 摄像机的角度过大
    public float limiteAngleToCar = 30;
    /// <summary>
    /// Fixed target yaw once the car-to-car angle reaches limiteAngleToCar: minYAngle when the
    /// player is ahead in x, maxYAngle when behind.
    /// </summary>
    public float minYAngle = -30;
    public float maxYAngle = 30;

    //实时调整 摄像机 旋转角度 速度
    public float rotationSpeed = 5;
    //摄像机 一开始 就角度不对 调整旋转速度
    public float startRotationSpeed = 5;

    //开始 收车 到 摄像机 摆正需要 的 长度
    public float startOffsetLength = 6;
    //收车速度
    public float startOffsetSpeed = 2;
    //收车后 需要 收回摄像机位置 的时间
    public float startOffsetTime = 1.5f;

    //超级氮气时间
    public float bulletTime = 3;

    //开始 收车完毕 后 摄像机 稍微动动
    public AnimationCurve startOffsetCurve;
    /// <summary>
    /// Grows by deltaTime * startOffsetSpeed and is divided by startOffsetTime to give the
    /// return-curve input, so with 2 and 1.5 the return ends after 0.75 s.
    /// </summary>
    private float startOffsetCurveTime = 0;
    public Vector3 originLocalPos;
    public Vector3 originEuler;
    /// <summary>
    /// World position captured by ResetCameraInfo; the camera is forced back to it on every frame
    /// of the start phase.
    /// </summary>
    private Vector3 originCameraPos;
    //rotation
    private Vector3 originCameraLocalPos;
    private Quaternion originCameraLocalRotation;

    //终点 镜头 控制
    [SerializeField]
    private belviren.CameraEndMotion cameraEnd;

    //氮气 effect
    [SerializeField]
    private belviren.CameraNitrogenMotion cameraNitrogen;
    
    public bool isCameraEnd = false;
    public AnimationCurve posLoopCurve;
    private float posLoopCurveTime = 0;
    public float posLoopTime = 1;
    public float posLoopOffsetLength = 5;
    public float posLoopSpeed = 1f;

    //是否 完成了 收车摄像机的 调整
    private bool isFinishStartOffsetReturn = false;

    //收车 摄像机最后的位置
    private Vector3 cameraStartOffsetLocalPos;

    //换视角
    public float posChangeTime = 1;
    public float posOffsetLength = 5;
    public float posChnageSpeed = 2;
    public AnimationCurve posCurve;
    private float posCurveTime = 0;
    private bool isPosChange = false;
    private Vector3 cameraNowLocalPos;//当前局部坐标
    /// <summary>
    /// False from SetNitrogenEffectTime until the camera has lerped back to within 0.01 of
    /// originCameraLocalPos; while it is false, the z loop and the position change are held off.
    /// </summary>
    private bool isFinishNitrogenCameraReturn = true;
    void Awake()
    {
        // Order matters: m_Animation must be set before PlayShowStartAnimation, and the camera's
        // local pose is recorded before any update moves it.
        m_Animation = GetComponent<Animation>();
        cameraShark = new belviren.CameraSharkMotion(m_CameraTrans.parent, m_CameraTrans);
        cameraEnd = new belviren.CameraEndMotion(m_CameraTrans.parent, m_CameraTrans);
        cameraNitrogen = new belviren.CameraNitrogenMotion(m_CameraTrans.parent, m_CameraTrans);
        originCameraLocalPos = m_CameraTrans.localPosition;
        originCameraLocalRotation = m_CameraTrans.localRotation;
        PlayShowStartAnimation();
        originLocalPos = transform.localPosition;
        isCameraEnd = false;
	}

	// Use this for initialization
	void Start () {
    }

    public void SetEndPosX(float racingLength)
    {
        cameraEnd.SetEndPosX(racingLength);
    }
    public void ResetStartInfo()
    {
        PlayShowStartAnimation();
        startOffsetCurveTime = 0;
        posLoopCurveTime = 0;
        posCurveTime = 0;
        isFinishStartOffsetReturn = false;
        m_CameraTrans.localRotation = originCameraLocalRotation;
        m_CameraTrans.localPosition = originCameraLocalPos;
        isCameraEnd = false;
    }
    public void ResetCameraInfo()
    {
        // Stores the current pose of this object and the camera's world position as the new
        // origins.
        originLocalPos = transform.localPosition;
        originEuler = transform.rotation.eulerAngles;
        transform.localPosition = originLocalPos;
        transform.rotation.SetEulerAngles(originEuler);
        originCameraPos = m_CameraTrans.position;
    }
    public void UpdateCameraShark(float carSpeed, float maxSpeed)
    {
        if (isFinishStartOffsetReturn)
        {
            // Shake strength grows with speed from a floor of 0.4: carSpeed 50 with maxSpeed 100
            // gives 0.9.
            float proportion = carSpeed / maxSpeed + 0.4f;
            cameraShark.UpdateCameraShark(Time.timeSinceLevelLoad, proportion);
        }
    }
    public bool IsEndTime(Vector3 carPos, float racingLength)
    {
        return cameraEnd.IsEndCameraTime(carPos, racingLength);
    }
    public void SetNitrogenEffectTime(float time)
    {
        // Requests made before the start return completes are ignored; the helper's setter adds
        // its own offset time to the value.
        if (isFinishStartOffsetReturn)
        {
            cameraNitrogen.NitrogenEffectTime = time;
            isFinishNitrogenCameraReturn = false;
        }
        
    }
    public void UpdateCameraRotation(float deltaTime, Vector3 carPosPlayer, Vector3 carPosOther, float racingLength)
    {
        // Only one branch runs per call: the finish view wins over nitrogen, and both return
        // before any start or tracking logic.
        if (cameraEnd.IsEndCameraTime(carPosPlayer, racingLength))
        {
            isCameraEnd = true;
            cameraEnd.RotationAngle(carPosPlayer, racingLength);
            return;

        }
        else if(cameraNitrogen.NitrogenEffectTime > 0)
        {
            cameraNitrogen.tick(deltaTime);
            return;
        }
        // Start phase: while the parent's x is below startOffsetLength, the camera stays at
        // originCameraPos, and its local position is saved as the starting point of the return
        // curve.
        if (transform.parent.position.x < startOffsetLength)
        {
            m_CameraTrans.position = originCameraPos;
            cameraStartOffsetLocalPos = m_CameraTrans.localPosition;
            // Yaw from world forward to the player on the XZ plane; Vector3.Angle is unsigned, so
            // the angle is negated when the player is on the lower-x side of the camera.
            float deltaAngle2 = Vector3.Angle(Vector3.forward, new Vector3((carPosPlayer - m_CameraTrans.position).x, 0, (carPosPlayer - m_CameraTrans.position).z));
            if (carPosPlayer.x < m_CameraTrans.position.x)
            {
                deltaAngle2 = -deltaAngle2;
            }
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, deltaAngle2, transform.rotation.eulerAngles.z), deltaTime * startRotationSpeed);
        }
        else
        {
            if (!isFinishStartOffsetReturn)
            {
                startOffsetCurveTime += deltaTime * startOffsetSpeed;
                float proportion = startOffsetCurveTime / startOffsetTime;
                // Blends from the saved start-phase local position to the original one; a curve
                // value of 0.5 puts the camera halfway.
                Vector3 targetPos = ((originCameraLocalPos - cameraStartOffsetLocalPos) * startOffsetCurve.Evaluate(proportion)) + cameraStartOffsetLocalPos;
                m_CameraTrans.localPosition = targetPos;
                if (proportion >= 1f)
                {
                    isFinishStartOffsetReturn = true;
                }
            }
            if (!isFinishNitrogenCameraReturn)
            {
                // A lerp factor of deltaTime gives an ease-out return, which is treated as done at
                // a distance of 0.01.
                m_CameraTrans.localPosition = Vector3.Lerp(m_CameraTrans.localPosition, originCameraLocalPos, deltaTime);
                if (Vector3.Distance(m_CameraTrans.localPosition, originCameraLocalPos) <= 0.01f)
                {
                    isFinishNitrogenCameraReturn = true;
                }
            }
            // Tracking: the unsigned angle to the other car is replaced by minYAngle or maxYAngle
            // once it reaches limiteAngleToCar; otherwise it is negated when the player is ahead.
            // Example: player ahead with a 40° angle and a limit of 30 gives -30.
            float deltaX = carPosPlayer.x - carPosOther.x;
            float deltaAngle = Vector3.Angle(Vector3.forward, carPosOther - carPosPlayer);
            Vector3 eulerAngles = gameObject.transform.rotation.eulerAngles;
            bool isSlerpLimite = false;
            if (deltaX > 0 && deltaAngle >= limiteAngleToCar)
            {
                deltaAngle = minYAngle;
                isSlerpLimite = true;
            }
            else if (deltaX < 0 && deltaAngle >= limiteAngleToCar)
            {
                deltaAngle = maxYAngle;
                isSlerpLimite = true;
            }
            else if (deltaX > 0)
            {
                deltaAngle = -deltaAngle;
            }
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(eulerAngles.x, deltaAngle, eulerAngles.z), deltaTime * rotationSpeed);

            //在收车完毕 + 达到角度限制值 之后
            if (isFinishStartOffsetReturn && isFinishNitrogenCameraReturn && isSlerpLimite)
            {
                UpdateFov(deltaTime);
                if (isSlerpLimite && !isPosChange)
                {
                    posLoopCurveTime += deltaTime * posLoopSpeed;
                    // The modulo repeats the loop curve: with posLoopTime 1, an accumulated 2.25
                    // gives input 0.25.
                    float proportion = (posLoopCurveTime % posLoopTime) / posLoopTime;
                    float targetPos = originCameraLocalPos.z + posLoopOffsetLength * posLoopCurve.Evaluate(proportion);
                    m_CameraTrans.localPosition = new Vector3(originCameraLocalPos.x, originCameraLocalPos.y, targetPos);
                }
            }
        }
    }

    /// <summary>
    /// Plays the position change started by ChangeFOV: local z is offset from the captured base by
    /// posCurve until the input reaches 1; no field of view is changed here.
    /// </summary>
    public void UpdateFov(float deltaTime)
    {
        if (isPosChange)
        {
            posCurveTime += deltaTime * posChnageSpeed;
            float proportion = posCurveTime / posChangeTime;
            float targetPos = cameraNowLocalPos.z + posOffsetLength * posCurve.Evaluate(proportion);
            m_CameraTrans.localPosition = new Vector3(cameraNowLocalPos.x, cameraNowLocalPos.y, targetPos);
            if (proportion >= 1f)
            {
                isPosChange = false;
            }
        }
    }
    /// <summary>
    /// Returns true once, when the intro ends. This happens either on two touch readings 0.5 to 1 s
    /// apart or when the clips finish; both paths play "game4". Because touchCount is polled on
    /// each call, a held touch counts too. Example: first touch at 10.0 s, touch still present at
    /// 10.7 s ends the intro; at 11.2 s the record is cleared instead.
    /// </summary>
    public bool IsEndShowTimeUpdate(float deltaTime)
    {
        if (Input.touchCount > 0 && gameAnimationStart)
        {
            if (_timeBetweenTouch > 0)
            {
                float timeSpan = Time.timeSinceLevelLoad - _timeBetweenTouch; ;
                if (timeSpan > 0.5f && timeSpan < 1f)
                {
                    gameAnimationStart = false;
                    _timeBetweenTouch = 0;
                    m_Animation.Play("game4");
                    return true;
                }
                else if (timeSpan >= 1f)
                {
                    _timeBetweenTouch = 0;
                }
            }
            else
            {
                _timeBetweenTouch = Time.timeSinceLevelLoad;
            }
        }
        if (gameAnimationStart && !m_Animation.isPlaying)
        {
            gameAnimationStart = false;
            m_Animation.Play("game4");
            return true;
        }
        return false;
    }
    void PlayShowStartAnimation()
    {
        gameAnimationStart = true;
        // Queues "game2" and "game3" after "game1"; IsEndShowTimeUpdate treats the end of this
        // playback as the end of the intro.
        m_Animation.Play("game1");
        m_Animation.PlayQueued("game2");
        m_Animation.PlayQueued("game3");
    }

    public void StopBreathAnim()
    {
        // Re-captures the origins before stopping "game4", so the pose left by that clip becomes
        // the new base.
        ResetCameraInfo();
        m_Animation.Stop("game4");
    }
    public void ChangeFOV()
    {
        // Works only after both returns finish. The base is captured only when no change is
        // running, so repeated calls restart the curve from the same base.
        if (isFinishStartOffsetReturn && isFinishNitrogenCameraReturn)
        {
            if (!isPosChange)
            {
                cameraNowLocalPos = m_CameraTrans.localPosition;
            }
            posCurveTime = 0;
            isPosChange = true;
        }
        
    }
}
