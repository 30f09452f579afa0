/*
 * Switches the target's sprite name from "from" to "to" once the tween reaches its midpoint, and
 * always ends on "to" when finished.
 */
using UnityEngine;

/// <summary>
/// 动画效果控制sprte互相转化
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Sprite")]
public class TweenSprite : UITweener
{
    public UISprite target;

    public string from;

    public string to;

    protected override void OnUpdate(float factor, bool isFinished) 
    {
        if (isFinished)
        {
            target.spriteName = to;
        }
        else if (factor < 0.5f)
        {
            target.spriteName = from;
        }
        else
        {
            target.spriteName = to;
        }
    }
}
