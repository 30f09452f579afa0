/*
 * Tweens a camera's zoom, taken as the reciprocal of its orthographic size, so interpolating
 * between from and to is linear in zoom rather than in size.
 */
using UnityEngine;

/// <summary>
/// 主相机缩放组件
/// </summary>
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/Tween/Tween Camera Scale")]
public class TweenCameraScale : UITweener
{
    public Camera mCamera;
    public float from;
    public float to;

    void Awake() { mCamera = GetComponent<Camera>(); }
    public float offset
    {
        get
        {
            if (mCamera != null)
            {
                if (mCamera.orthographicSize > 0)
                {
                    // A size of 2 reads as 0.5; a size of zero or below reads as 0.
                    return 1 / mCamera.orthographicSize;
                }

                return 0;
            }

            return 0;
        }
        set
        {
            if (mCamera != null)
            {
                if (value > 0)
                {
                    mCamera.orthographicSize = 1 / value;
                }
                else
                {
                    mCamera.orthographicSize = 0;
                }
            }
        }
    }

    /// <summary>
    /// With from 0.5 and to 1, factor 0.5 gives 0.75, which sets the orthographic size to about
    /// 1.33.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { offset = from * (1f - factor) + to * factor; }
}
