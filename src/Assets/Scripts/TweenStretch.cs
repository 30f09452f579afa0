/*
 * Tweens the relativeSize of a UIStretch on the same GameObject linearly from "from" to "to". With
 * no UIStretch the tween has no effect and offset reads as zero.
 */
using UnityEngine;

/// <summary>
/// 伸缩变化类
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Stretch")]
public class TweenStretch : UITweener
{
    public Vector2 from;
    public Vector2 to;

    UIStretch stretch;

    /// <summary>
    /// 偏移量
    /// </summary>
    public Vector2 offset
    {
        get
        {
            if (stretch != null)
            {
                return stretch.relativeSize;
            }

            return Vector2.zero;
        }
        set
        {
            if (stretch != null)
            {
                stretch.relativeSize = value;
            }
        }
    }

    void Awake()
    {
        stretch = GetComponent<UIStretch>();
    }
    /// <summary>
    /// From (1,1) to (0.5,1), factor 0.5 gives (0.75,1).
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { offset = from * (1f - factor) + to * factor; }

}
