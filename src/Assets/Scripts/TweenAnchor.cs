/*
 * Tweens the relativeOffset of a UIAnchor on the same GameObject linearly from "from" to "to".
 * Without a UIAnchor the tween does nothing and offset reads as zero.
 */
using UnityEngine;

/// <summary>
/// UI锚点缩放类
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Anchor")]
public class TweenAnchor : UITweener
{
    public Vector2 from;
    public Vector2 to;

    UIAnchor anchor;
    /// <summary>
    /// 偏移量
    /// </summary>
    public Vector2 offset
    {
        get
        {
            if (anchor != null)
            {
                return anchor.relativeOffset;
            }

            return Vector2.zero;
        }
        set
        {
            if (anchor != null)
            {
                anchor.relativeOffset = value;
            }
        }
    }

    void Awake()
    {
        anchor = GetComponent<UIAnchor>();
    }
    /// <summary>
    /// At factor 0.25, from (0,0) and to (0.4,0.2) give an offset of (0.1,0.05).
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { offset = from * (1f - factor) + to * factor; }
}
