/*
 * Switches the garage camera between fixed views and lets the player drag to turn the car once a
 * view has settled. This object's transform is the pivot, the camera sits under it, and each view
 * is a CameraMotion helper over those two transforms. SetGarageCameraState stores the view and
 * locks rotation on all five helpers. Update ticks the helper for the current view so it eases
 * toward its target, and OnDrag unlocks rotation once that helper reports its target reached,
 * after which later drags turn the pivot. Both Update and OnDrag do nothing unless UIManager
 * reports the rotation car page. The namespace also holds the race camera helpers used by
 * CameraControlContest.
 */
using System;
using UnityEngine;

public class CameraControlGarage : SingletonObject<CameraControlGarage>
{
	/// <summary>
	/// Must be assigned before Start, since every helper is built from its transform, and the hub,
	/// tail and license helpers read its Camera component.
	/// </summary>
	public GameObject camera;
	bool m_AutoAnimation;

    /// <summary>
    /// The five helpers are serialized, but Start replaces each one with a new instance bound to
    /// this pivot and the camera.
    /// </summary>
    [SerializeField]
    private belviren.EllipsoidMotion m_ellipsMotion;
    [SerializeField]
    private belviren.CarHubMotion m_carHubMotion;
    [SerializeField]
    private belviren.CarTailMotion m_carTailMotion;
    [SerializeField]
    private belviren.CarLicenseMotion m_carLicenseMotion;
    [SerializeField]
    private belviren.CarInfoMotion m_carInfoMotion;

    //摄像机状态
    public GarageCameraState cameraState;
    //是否已经切换状态
    bool isInCarHubCameraState = false;
    //记录fov大小
    float originFov;

    // Use this for initialization
    void Start() {
        m_ellipsMotion = new belviren.EllipsoidMotion(transform, camera.transform);
        m_carHubMotion = new belviren.CarHubMotion(transform, camera.transform);
        m_carTailMotion = new belviren.CarTailMotion(transform, camera.transform);
        m_carLicenseMotion = new belviren.CarLicenseMotion(transform, camera.transform);
        m_carInfoMotion = new belviren.CarInfoMotion(transform, camera.transform);
        m_AutoAnimation = false;
	}

    /// <summary>
    /// 设置 摄像机 状态
    /// </summary>
    /// <param name="state"></param>
    public void SetGarageCameraState(GarageCameraState state)
    {
        cameraState = state;

        // Locking every helper means the first drag after a switch cannot rotate; OnDrag has to
        // see the new view's target reached first.
        m_carHubMotion.IsCanRotation = false;
        m_carTailMotion.IsCanRotation = false;
        m_carLicenseMotion.IsCanRotation = false;
        m_carInfoMotion.IsCanRotation = false;
        m_ellipsMotion.IsCanRotation = false;
        // For any view other than the origin orbit, the pivot's current local euler angles are
        // stored as the ellipsoid helper's TargetEuler.
        if (state != GarageCameraState.OriginCamera)
        {
            m_ellipsMotion.TargetEuler = transform.localEulerAngles;
        }
       
    }
    void Update()
    {
        // Each state check matches at most one view, so one helper ticks per frame; the info view
        // calls ShowTopBackBtn on every frame after its target is reached.
        if (!SingletonObject<UIManager>.Instance.IsInRotationCarPage()) return;
        if (cameraState == GarageCameraState.CarInfoCamera)
        {
            m_carInfoMotion.tick(Time.deltaTime);
            if (m_carInfoMotion.IsReachTargetRotation())
            {
                SingletonObject<UIManager>.Instance.ShowTopBackBtn();
            }
        }
        if(cameraState == GarageCameraState.HubCamera)
        {
            m_carHubMotion.tick(Time.deltaTime);
        }
        if (cameraState == GarageCameraState.OriginCamera)
        {
            m_ellipsMotion.tick(Time.deltaTime);
        }
        if (cameraState == GarageCameraState.TailCamera)
        {
            m_carTailMotion.tick(Time.deltaTime);
        }
        if(cameraState == GarageCameraState.LicenseCamera)
        {
            m_carLicenseMotion.tick(Time.deltaTime);
        }
    }
    //drag
    public void OnDrag(Vector2 deltaMove)
    {
        // Per view, a drag either unlocks rotation, once IsReachTargetRotation is true, or
        // rotates; the delta of the unlocking drag is dropped. y is negated before rotate, but the
        // hub, tail and license helpers use only x. CarInfoCamera has no branch here, so its
        // helper stays locked and keeps easing.
        if (!SingletonObject<UIManager>.Instance.IsInRotationCarPage()) return;
        if (cameraState == GarageCameraState.OriginCamera)
        {
            if (!m_ellipsMotion.IsCanRotation)
            {
                if (m_ellipsMotion.IsReachTargetRotation())
                {
                    m_ellipsMotion.IsCanRotation = true;
                }
            }
            else
            {
                m_ellipsMotion.rotate(deltaMove.x, -deltaMove.y);
            }

        }
        if (cameraState == GarageCameraState.HubCamera)
        {
            if (!m_carHubMotion.IsCanRotation)
            {
                if (m_carHubMotion.IsReachTargetRotation())
                {
                    m_carHubMotion.IsCanRotation = true;
                    
                }
            }
            else
            {
                m_carHubMotion.rotate(deltaMove.x, -deltaMove.y);
            }
            
        }
        if(cameraState == GarageCameraState.TailCamera)
        {
            if (!m_carTailMotion.IsCanRotation)
            {
                if (m_carTailMotion.IsReachTargetRotation())
                {
                    m_carTailMotion.IsCanRotation = true;
                }
            }
            else
            {
                m_carTailMotion.rotate(deltaMove.x, -deltaMove.y);
            }
        }
        if(cameraState == GarageCameraState.LicenseCamera)
        {
            if (!m_carLicenseMotion.IsCanRotation)
            {
                if (m_carLicenseMotion.IsReachTargetRotation())
                {
                    m_carLicenseMotion.IsCanRotation = true;
                }
            }
            else
            {
                m_carLicenseMotion.rotate(deltaMove.x, -deltaMove.y);
            }
        }
      
    }
}

namespace belviren
{
	/// <summary>
	/// Base for camera helpers: holds a parent transform that is rotated or moved and the camera
	/// transform under it. tick is a per-frame step and rotate applies a drag; getRotation builds a
	/// quaternion from the euler angles stored in m_Rotation.
	/// </summary>
	public abstract class CameraMotion
	{
		protected Transform m_ParentTran;
		protected Transform m_CameraTran;
		protected Vector3 m_Rotation = Vector3.zero;
		protected Vector3 m_Position = Vector3.zero;
		
		public abstract void tick(float deltaTime);
		
		public abstract Quaternion rotate(float x, float y);
		public CameraMotion(Transform parent, Transform camera)
		{
			m_ParentTran = parent;
			m_CameraTran = camera;
		}
		
		public Quaternion getRotation()
		{
			return Quaternion.Euler(m_Rotation);
		}
		
		public void setRotation(Vector3 rotation)
		{
			m_Rotation = rotation;
		}
		
		public Vector3 getPosition()
		{
			return m_Position;
		}
	}

	/// <summary>
	/// Finish-line view: past a trigger distance the rig is reset and the camera is placed at
	/// endPos, with its yaw swept from startEuler to endEuler as the player crosses a window around
	/// the finish.
	/// </summary>
	[System.Serializable]
	public class CameraEndMotion : CameraMotion
	{
		//摄像机 逻辑相关
        private Vector3 cameraOriginLocalPos;
		private Vector3 cameraOriginAngle;

        [SerializeField]
        private Vector3 endPos = new Vector3(400, 3, -6.8f);
        public float endoffsetLength = 30;
		[SerializeField]
        private float endLengthRange = 20;
        [SerializeField]
        private Vector3 startEuler = new Vector3(20, -40, 0);
        [SerializeField]
        private Vector3 endEuler = new Vector3(20, 40, 0);

		public CameraEndMotion(Transform parent, Transform camera)
            : base(parent, camera)
		{
			// Captures the camera's world euler angles and local position at construction.
			cameraOriginAngle = camera.eulerAngles;
            cameraOriginLocalPos = camera.localPosition;
		}
        public void SetEndPosX(float racingLength)
        {
            endPos.x = racingLength;
        }
        #region
        //other methods 
        public bool IsEndCameraTime(Vector3 carPosPlayer, float racingLength)
        {
            // The result is only this first comparison: true once the player's x passes
            // racingLength - endoffsetLength, e.g. beyond 370 for 400 and 30; both other branches
            // return false.
            if (carPosPlayer.x > racingLength - endoffsetLength)
            {
                return true;
            }
            else if (carPosPlayer.x > racingLength + endoffsetLength)
            {
                return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Runs every frame of the finish view. It resets the parent to zero position and rotation,
        /// places the camera at endPos, then lerps euler angles by progress through a window of 2 *
        /// endLengthRange centred on the finish. With range 20 and length 400: x 370 gives
        /// startEuler, 390 gives 0.25 (yaw -20), 410 gives 0.75 (yaw 20), and 450 clamps to
        /// endEuler.
        /// </summary>
        public void RotationAngle(Vector3 carPosPlayer, float racingLength)
        {
            m_ParentTran.localPosition = Vector3.zero;
            m_ParentTran.rotation = Quaternion.Euler(Vector3.zero);
            m_CameraTran.position = endPos;

            float posRealx = 0;
            if (carPosPlayer.x < racingLength)
            {
                posRealx = racingLength - carPosPlayer.x;
                
                if (posRealx > endLengthRange)
                {
                    m_CameraTran.rotation = Quaternion.Euler(startEuler);
                    posRealx = 0;
                }
                else
                {
                    posRealx = endLengthRange - posRealx;
                }

            }
            else
            {                            
                posRealx = (carPosPlayer.x - racingLength + endLengthRange);
                if (posRealx >= 2 * endLengthRange)
                {
                    posRealx = 2 * endLengthRange;
                }
            }
            float lerp = posRealx / (2 * endLengthRange);
            Vector3 euler = Vector3.Lerp(startEuler, endEuler, lerp);
            m_CameraTran.rotation = Quaternion.Euler(euler);
        }
		#endregion
		
		/// <summary>
		/// The finish view is driven only through RotationAngle; tick does nothing, and rotate
		/// returns the identity without changing anything.
		/// </summary>
		public override void tick(float deltaTime)
		{
		}
		
		public override Quaternion rotate(float x, float y)
		{
            return Quaternion.identity;
        }
	}
    /// <summary>
    /// Nitrogen view: while time remains, each tick swings the parent's yaw toward _targetYAngle
    /// and pulls the camera back from its original local position.
    /// </summary>
    [System.Serializable]
    public class CameraNitrogenMotion : CameraMotion
    {
        /// <summary>
        /// Remaining effect time; CameraControlContest ticks this helper while it is above 0, and
        /// the last tick can leave it negative.
        /// </summary>
        [SerializeField]
        float _nitrogenEffectTime = 0;
        Vector3 _cameraOriginLocalPos;
        [SerializeField]
        float _targetYAngle = 50;
        [SerializeField]
        float _rotationSpeed = 2f;
        [SerializeField]
        float _cameraOffsetLength = 1.5f;
        [SerializeField]
        float _cameraMoveSpeed = 6f;

        [SerializeField]
        float _nitroEffectOffsetTime = 0.5f;
        public CameraNitrogenMotion(Transform parent, Transform camera) : base(parent, camera)
        {
            _cameraOriginLocalPos = camera.localPosition;
        }
        /// <summary>
        /// The setter adds _nitroEffectOffsetTime, so with the default 0.5 a request of 3 s lasts
        /// 3.5 s.
        /// </summary>
        public float NitrogenEffectTime
        {
            get
            {
                return _nitrogenEffectTime;
            }
            set
            {
                _nitrogenEffectTime = value + _nitroEffectOffsetTime;
            }
        }
        public override void tick(float deltaTime)
        {
            // Only yaw is targeted; the parent's current x and z angles are kept, with a Slerp
            // factor of deltaTime * _rotationSpeed.
            m_ParentTran.rotation = Quaternion.Slerp(m_ParentTran.rotation, Quaternion.Euler(m_ParentTran.rotation.eulerAngles.x, _targetYAngle, m_ParentTran.rotation.eulerAngles.z), deltaTime * _rotationSpeed);
            // The target is the original local position minus _cameraOffsetLength along the
            // camera's forward vector, which is a world-space direction, eased by deltaTime *
            // _cameraMoveSpeed.
            m_CameraTran.localPosition = Vector3.Lerp(m_CameraTran.localPosition, _cameraOriginLocalPos - m_CameraTran.forward * _cameraOffsetLength, deltaTime * _cameraMoveSpeed);
            _nitrogenEffectTime -= deltaTime;
        }
        public override Quaternion rotate(float x, float y)
        {
            // Drag rotation is not supported; callers must not invoke rotate on this helper.
            throw new NotSupportedException();
        }

    }

    /// <summary>
    /// Adds a small sine shake to the camera's world position and z roll; each axis has its own
    /// speed and range, which the setters below override at run time.
    /// </summary>
    [System.Serializable]
    public class CameraSharkMotion : CameraMotion
    {
        //摄像机震动 相关
        [SerializeField]
        private float xAxisSharkSpeed = 70f;
        [SerializeField]
        private float xAxisSharkRange = 0.01f;
        [SerializeField]
        private float yAxisSharkSpeed = 70f;
        [SerializeField]
        private float yAxisSharkRange = 0.01f;
        [SerializeField]
        private float zAxisSharkSpeed = 70f;
        [SerializeField]
        private float zAxisSharkRange = 0.01f;
        [SerializeField]
        private float zAxisRotationSpeed = 70f;
        [SerializeField]
        private float zAxisRotationRange = 0.01f;

        public CameraSharkMotion(Transform parent, Transform camera)
            : base(parent, camera)
        {
        }

        public void SetParamsXAxis(float xAxisSharkSpeed, float xAxisSharkRange)
        {
            this.xAxisSharkSpeed = xAxisSharkSpeed;
            this.xAxisSharkRange = xAxisSharkRange;
        }
        public void SetParamsYAxis(float yAxisSharkSpeed, float yAxisSharkRange)
        {
            this.yAxisSharkSpeed = yAxisSharkSpeed;
            this.yAxisSharkRange = yAxisSharkRange;
        }
        public void SetParamsZAxis(float zAxisSharkSpeed, float zAxisSharkRange, float zAxisRotationSpeed, float zAxisRotationRange)
        {
            this.zAxisSharkSpeed = zAxisSharkSpeed;
            this.zAxisSharkRange = zAxisSharkRange;
            this.zAxisRotationSpeed = zAxisRotationSpeed;
            this.zAxisRotationRange = zAxisRotationRange;
        }
        /// <summary>
        /// The first argument is used as a sine phase; CameraControlContest passes level time. Each
        /// call adds the offset to the current position instead of setting it from a base. With
        /// range 0.01 and proportion 0.9, each axis moves by up to 0.009; the roll term is not
        /// scaled by proportion.
        /// </summary>
        public void UpdateCameraShark(float deltaTime, float proportion)
        {
            Vector3 pos = Vector3.zero;
            pos.x = proportion * xAxisSharkRange * Mathf.Sin(deltaTime * xAxisSharkSpeed);
            pos.y = proportion * yAxisSharkRange * Mathf.Sin(deltaTime * yAxisSharkSpeed);
            pos.z = proportion * zAxisSharkRange * Mathf.Sin(deltaTime * zAxisSharkSpeed);
            m_CameraTran.position += pos;
            Vector3 rotation = Vector3.zero;
            rotation.x = m_CameraTran.rotation.eulerAngles.x;
            rotation.y = m_CameraTran.rotation.eulerAngles.y;
            rotation.z = m_CameraTran.rotation.eulerAngles.z + zAxisRotationRange * Mathf.Sin(deltaTime * zAxisRotationSpeed);
            m_CameraTran.rotation = Quaternion.Euler(rotation);
        }
        /// <summary>
        /// Shake is driven only by UpdateCameraShark; tick does nothing and rotate returns the
        /// identity.
        /// </summary>
        public override void tick(float deltaTime)
        {

        }

        public override Quaternion rotate(float x, float y)
        {
            return Quaternion.identity;
        }
    }



    /// <summary>
    /// Wheel-hub view: while locked, each tick eases the pivot's local rotation to targetEuler and
    /// the camera's field of view to targetFov; once unlocked, drags turn the pivot's yaw.
    /// </summary>
    [System.Serializable]
    public class CarHubMotion : CameraMotion
    {
        [SerializeField]
        private bool isCanRotation = false;

        [SerializeField]
        private Vector3 targetEuler = new Vector3(0,0,0);
        [SerializeField]
        private float rotationSpeed = 2;
        [SerializeField]
        private float targetFov = 45;
        [SerializeField]
        private float fovMoveSpeed = 2;

        public CarHubMotion(Transform parent, Transform camera) : base(parent, camera)
        {
        }
        public bool IsCanRotation
        {
            get
            {
                return isCanRotation;
            }

            set
            {
                isCanRotation = value;
            }
        }
        public bool IsReachTargetRotation()
        {
            // Counts as settled when the field of view is within 0.5 of targetFov and the pivot's
            // euler angles are within 3 of targetEuler. A distance of 357 or more accepts
            // wraparound, e.g. target y 0 with y 358 gives 358. Angles are read from world
            // rotation, while tick sets local rotation.
            if (Mathf.Abs(m_CameraTran.GetComponent<Camera>().fieldOfView - targetFov) <= 0.5f
                && ((Vector3.Distance(targetEuler, m_ParentTran.rotation.eulerAngles) <= 3.0f) || (Vector3.Distance(targetEuler, m_ParentTran.rotation.eulerAngles) >= 357.0f)))
            {
                return true;
            }
            return false;
        }

        public override void tick(float deltaTime)
        {
            //position
            if (!isCanRotation)
            {
                // Factors scaled by deltaTime close a share of the remaining gap each frame, so
                // the values settle inside the tolerances above without landing exactly.
                m_ParentTran.localRotation = Quaternion.Slerp(m_ParentTran.localRotation, Quaternion.Euler(targetEuler), deltaTime * rotationSpeed);
                m_CameraTran.GetComponent<Camera>().fieldOfView = Mathf.Lerp(m_CameraTran.GetComponent<Camera>().fieldOfView, targetFov, deltaTime * fovMoveSpeed);
            }
        }

        public override Quaternion rotate(float x, float y)
        {
            //z y
            Vector3 euler = new Vector3(m_ParentTran.localRotation.eulerAngles.x, m_ParentTran.localRotation.eulerAngles.y + x, m_ParentTran.localRotation.eulerAngles.z);
            m_ParentTran.localRotation = Quaternion.Euler(euler);

            return Quaternion.identity;
        }
    }

    /// <summary>
    /// 简介
    /// </summary>
    public class CarInfoMotion : CameraMotion
    {
        /// <summary>
        /// Car-info view: eases the pivot's local rotation and local position to fixed targets; it
        /// changes no field of view and has no drag rotation.
        /// </summary>
        [SerializeField]
        private bool isCanRotation = false;

        [SerializeField]
        private float rotationSpeed = 2;
        Vector3 targetEuler = new Vector3(32, 75, 0);
        [SerializeField]
        private float moveSpeed = 2;
        Vector3 targetLocalPos = new Vector3(1.7f, -2.0f, -2.0f);
        public CarInfoMotion(Transform parent, Transform camera) : base(parent, camera)
        {
        }
       
        public bool IsCanRotation
        {
            get
            {
                return isCanRotation;
            }

            set
            {
                isCanRotation = value;
            }
        }
        public bool IsReachTargetRotation()
        {
            // Compares the pivot's world position with targetLocalPos within 1.1 and its world
            // rotation with targetEuler within 1.1 degrees.
            return Vector3.Distance(m_ParentTran.position, targetLocalPos) <= 1.1f && (Quaternion.Angle(m_ParentTran.rotation, Quaternion.Euler(targetEuler)) <= 1.1f);
        }
        public override void tick(float deltaTime)
        {
            // Moves only while isCanRotation is false; CameraControlGarage only ever sets it false
            // for this view.
            if (!isCanRotation)
            {
                m_ParentTran.localRotation = Quaternion.Slerp(m_ParentTran.localRotation, Quaternion.Euler(targetEuler), deltaTime * rotationSpeed);
                m_ParentTran.localPosition = Vector3.Lerp(m_ParentTran.localPosition, targetLocalPos, deltaTime * moveSpeed);
            }
        }

        public override Quaternion rotate(float x, float y)
        {
            return Quaternion.identity;
        }
    }

    /// <summary>
    /// 牌照
    /// </summary>
    [System.Serializable]
    public class CarLicenseMotion : CameraMotion
    {
        /// <summary>
        /// License-plate view: same logic as the hub view, with target angles (-5, 90, 0) and field
        /// of view 45. Euler angles read back in 0..360, so x -5 appears as 355; the distance of
        /// 360 then passes the wraparound check.
        /// </summary>
        [SerializeField]
        private bool isCanRotation = false;

        [SerializeField]
        private Vector3 targetEuler = new Vector3(-5, 90, 0);
        [SerializeField]
        private float rotationSpeed = 2;

        [SerializeField]
        private float targetFov = 45;
        [SerializeField]
        private float fovMoveSpeed = 2;
        public CarLicenseMotion(Transform parent, Transform camera) : base(parent, camera)
        {
        }
        public bool IsCanRotation
        {
            get
            {
                return isCanRotation;
            }

            set
            {
                isCanRotation = value;
            }
        }
        public bool IsReachTargetRotation()
        {
            if (Mathf.Abs(m_CameraTran.GetComponent<Camera>().fieldOfView - targetFov) <= 0.5f
              && ((Vector3.Distance(targetEuler, m_ParentTran.rotation.eulerAngles) <= 3.0f) || (Vector3.Distance(targetEuler, m_ParentTran.rotation.eulerAngles) >= 357.0f)))
            {
                return true;
            }
            return false;
        }

        public override void tick(float deltaTime)
        {
            //position
            if (!isCanRotation)
            {
                m_ParentTran.localRotation = Quaternion.Slerp(m_ParentTran.localRotation, Quaternion.Euler(targetEuler), deltaTime * rotationSpeed);
                m_CameraTran.GetComponent<Camera>().fieldOfView = Mathf.Lerp(m_CameraTran.GetComponent<Camera>().fieldOfView, targetFov, deltaTime * fovMoveSpeed);
            }
        }

        public override Quaternion rotate(float x, float y)
        {
            //z y
            Vector3 euler = new Vector3(m_ParentTran.localRotation.eulerAngles.x, m_ParentTran.localRotation.eulerAngles.y + x, m_ParentTran.localRotation.eulerAngles.z);
            m_ParentTran.localRotation = Quaternion.Euler(euler);

            return Quaternion.identity;
        }
    }

    [System.Serializable]
    public class CarTailMotion : CameraMotion
    {
        /// <summary>
        /// Tail view: same logic as the hub view, with target angles (18, 210, 0) and field of view
        /// 60.
        /// </summary>
        [SerializeField]
        private bool isCanRotation = false;

        [SerializeField]
        private Vector3 targetEuler = new Vector3(18, 210, 0);
        [SerializeField]
        private float rotationSpeed = 2;

        [SerializeField]
        private float targetFov = 60;
        [SerializeField]
        private float fovMoveSpeed = 2;
        public CarTailMotion(Transform parent, Transform camera) : base(parent, camera)
        {
        }
        public bool IsCanRotation
        {
            get
            {
                return isCanRotation;
            }

            set
            {
                isCanRotation = value;
            }
        }
        public bool IsReachTargetRotation()
        {
            if (Mathf.Abs(m_CameraTran.GetComponent<Camera>().fieldOfView - targetFov) <= 0.5f
              && ((Vector3.Distance(targetEuler, m_ParentTran.rotation.eulerAngles) <= 3.0f) || (Vector3.Distance(targetEuler, m_ParentTran.rotation.eulerAngles) >= 357.0f)))
            {
                return true;
            }
            return false;
        }

        public override void tick(float deltaTime)
        {
            //position
            if (!isCanRotation)
            {
                m_ParentTran.localRotation = Quaternion.Slerp(m_ParentTran.localRotation, Quaternion.Euler(targetEuler), deltaTime * rotationSpeed);
                m_CameraTran.GetComponent<Camera>().fieldOfView = Mathf.Lerp(m_CameraTran.GetComponent<Camera>().fieldOfView, targetFov, deltaTime * fovMoveSpeed);
            }
        }

        public override Quaternion rotate(float x, float y)
        {
            //z y
            Vector3 euler = new Vector3(m_ParentTran.localRotation.eulerAngles.x, m_ParentTran.localRotation.eulerAngles.y + x, m_ParentTran.localRotation.eulerAngles.z);
            m_ParentTran.localRotation = Quaternion.Euler(euler);

            return Quaternion.identity;
        }
    }
}
