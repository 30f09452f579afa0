/*
 * Cross-fades two sprite lists from one tweened value: each update blends from and to by the
 * factor and writes it through offset, which gives alpha1 sprites that value and alpha2 sprites
 * its complement, so the sums stay at 1.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 控制透明度的类
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Alphas")]
public class TweenAlphas : UITweener
{
    public float from = 1;
    public float to;
    public float alpha;
    public List<UISprite> alpha1;
    public List<UISprite> alpha2;
    public float dur = 0.9f;

    public float offset
    {
        get { return alpha; }
        set
        {
            alpha = value;
            for (int i = 0; i < alpha1.Count; i++)
            {
                alpha1[i].alpha = alpha;
            }
            for (int i = 0; i < alpha2.Count; i++)
            {
                alpha2[i].alpha = 1 - alpha;
            }
            
        }
    }

    void Awake()
    {
        style = Style.PingPong;
        duration = dur;
    }
    protected override void OnUpdate(float factor, bool isFinished) 
    {
        // With from 1, to 0 and factor 0.25 this gives 0.75, so alpha1 gets 0.75 and alpha2 0.25.
        offset = from * (1f - factor) + to * factor;
    }
}
