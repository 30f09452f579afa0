/*
 * Tweens the fillAmount of a UISprite on the same GameObject linearly from "from" to "to", and
 * does nothing if no UISprite is present.
 */
using UnityEngine;
/// <summary>
/// 控制进度变化的类
/// </summary>
[AddComponentMenu("NGUI/Tween/Tween Progress")]
public class TweenProgress : UITweener
{
    public float from;
    public float to;

    UISprite sprite;

    void Awake() { sprite =GetComponent<UISprite>(); }

    public float offset
    {
        get
        {
            if (sprite != null)
            {
                return sprite.fillAmount;
            }
            return 0;
        }
        set
        {
            if (sprite != null)
            {
                sprite.fillAmount = value;
            }
        }
    }

    /// <summary>
    /// From 0 to 1, factor 0.3 sets fillAmount to 0.3.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { offset = from * (1f - factor) + to * factor; }
}
