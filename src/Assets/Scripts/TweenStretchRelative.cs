/*
 * Animates a sibling UIStretch's relative size as a multiple of the size it had at Start: each
 * update blends from and to by the factor, scales the stored original per axis, and writes it
 * through offset.
 */
using UnityEngine;

/// <summary>
/// 伸缩比例变化类
/// </summary>
[AddComponentMenu("NGUI/Tween/Tween Stretch Relative")]
public class TweenStretchRelative : UITweener
{
    public Vector2 from;

    public Vector2 to;

    public UIStretch stretch;

    public Vector2 origRelativeSize;

    Vector2 result;
    Vector2 temp;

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

    void Start()
    {
        stretch = GetComponent<UIStretch>();
        // The baseline is captured once here, so later tween writes never compound on themselves.
        origRelativeSize = stretch.relativeSize;
    }

    protected override void OnUpdate(float factor, bool isFinished) 
    {
        result = from * (1f - factor) + to * factor;
        // From and to act as per-axis multipliers: from (1,1), to (2,2) at factor 0.5 gives
        // (1.5,1.5), turning an original (0.5,0.4) into (0.75,0.6).
        temp.x = result.x * origRelativeSize.x;
        temp.y = result.y * origRelativeSize.y;
        offset = temp;
    }
}
