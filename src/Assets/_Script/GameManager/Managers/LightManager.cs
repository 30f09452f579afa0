/*
 * Each frame, sets this object's lens flare brightness from the camera's yaw, so the flare fades
 * in and out as the camera turns.
 */
using UnityEngine;

namespace belviren
{
public class LightManager : MonoBehaviour {


    public GameObject camera;

    public float r1;
    public float r2;
    public float r3;
    public float r4;
    public float lightV;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        float m_cameraRotateY = camera.transform.localRotation.eulerAngles.y;

        if (SingletonObject<GameManager>.Instance.m_currentScene == GameScene.CityScene || SingletonObject<GameManager>.Instance.m_currentScene == GameScene.DesertScene)
        {
            // In the race scenes, once the contest camera reports isCameraEnd, the yaw is read
            // from its first child instead.
            if (camera.GetComponent<CameraControlContest>().isCameraEnd)
            {
                m_cameraRotateY = camera.transform.GetChild(0).localRotation.eulerAngles.y;
            }
        }
       
        // The brightness follows a trapezoid, assuming r1 < r2 <= r3 < r4. It is 0 outside r1 to
        // r4, rises from r1 to r2, stays at lightV between r2 and r3, then falls from r3 to r4.
        // Example: r1 0, r2 10 and a yaw of 5 give lightV * 0.5.
        if (m_cameraRotateY < r1 || m_cameraRotateY > r4)
        {
            this.transform.gameObject.GetComponent<LensFlare>().brightness = 0;
        }
        else if (m_cameraRotateY < r2)
        {
            this.transform.gameObject.GetComponent<LensFlare>().brightness = lightV * (m_cameraRotateY - r1) / (r2 - r1);
        }
        else if (m_cameraRotateY > r3)
        {
            this.transform.gameObject.GetComponent<LensFlare>().brightness = lightV * (r4 - m_cameraRotateY) / (r4 - r3);
        }
        else
        {
            this.transform.gameObject.GetComponent<LensFlare>().brightness = lightV;
        }
	}
}
}
