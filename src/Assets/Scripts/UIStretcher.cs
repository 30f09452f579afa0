/*
 * Sets up a UIStretch, fetched through ComponentHelper, to stretch on both axes. When Scale is on,
 * the relative size comes from a designed width and height measured against a reference
 * resolution. Otherwise the inspector's relativeSize and container are passed through. Set runs in
 * Awake and again on every Scale assignment, and runOnlyOnce both disables this component after
 * Awake and is copied to the UIStretch.
 */
using UnityEngine;

/// <summary>
/// UI伸缩变化
/// </summary>
public class UIStretcher : MonoBehaviour
{
    public Camera uiCamera;
    public bool runOnlyOnce;
    public int width;
    public int height;
    /// <summary>
    /// 缩放变更方式
    /// </summary>
    public enum ScaleType
    {
        /// <summary>
        /// 宽边缩放
        /// </summary>
        Width,

        /// <summary>
        /// 高边缩放
        /// </summary>
        Height,

        /// <summary>
        /// 小边缩放
        /// </summary>
        Min,

        /// <summary>
        /// 两边缩放
        /// </summary>
        Both
    }
    public UIStretch uiStretch;
    /// <summary>
    /// Starts true, so Awake uses the computed size unless Scale is changed later.
    /// </summary>
    private bool scale = true;
    public ScaleType scaleType = ScaleType.Min;
    public Vector2 relativeSize;

    public GameObject container;

    //更具屏幕原始尺寸
    public int origScreenWidth = 800;
    public int origScreenHeight = 480;

    public bool Scale
    {
        get
        {
            return scale;
        }
        set
        {
            this.scale = value;
            Set();
        }
    }
    void Awake()
    {
        Set();
        if (runOnlyOnce)
        {
            enabled = false;
        }
    }

    /// <summary>
    /// 设置
    /// </summary>
    void Set()
    {
        uiStretch = Jalrinor.Components.ComponentHelper.Get<UIStretch>(gameObject);
        uiStretch.uiCamera = uiCamera;
        uiStretch.style = UIStretch.Style.Both;
        uiStretch.runOnlyOnce = runOnlyOnce;
        if (scale)
        {
            uiStretch.relativeSize = GetRelativeSize();
            uiStretch.container = null;
        }
        else
        {
            uiStretch.relativeSize = relativeSize;
            uiStretch.container = container;
        }
    }

    /// <summary>
    /// 根据设计的宽高获取
    /// </summary>
    /// <returns></returns>
    Vector2 GetRelativeSize()
    {
        float w = 0f;
        float h = 0f;

        float widthRatio = Screen.width * 1f / origScreenWidth;
        float heightRatio = Screen.height * 1f / origScreenHeight;

        //根据屏幕自适应方式
        ScaleType type = scaleType;
        // Min picks the axis with the smaller ratio: a 1600x1200 screen against 800x480 gives
        // widthRatio 2 and heightRatio 2.5, so Width is used.
        if (scaleType == ScaleType.Min)
        {
            if (widthRatio < heightRatio)
            {
                type = ScaleType.Width;
            }
            else
            {
                type = ScaleType.Height;
            }
        }

        switch (type)
        {
            case ScaleType.Width:
                // Width keeps the horizontal design fraction and scales the height by widthRatio:
                // width 400 and height 240 on 1600x1200 give w = 400/800 = 0.5 and h = 240*2/1200
                // = 0.4.
                w = width * 1f / origScreenWidth;
                h = height * widthRatio / Screen.height;
                break;
            case ScaleType.Height:
                w = width * heightRatio / Screen.width;
                h = height * 1f / origScreenHeight;
                break;
            // Both uses the design fraction on each axis independently, so the element follows the
            // screen's aspect ratio.
            default:
                w = width * 1f / origScreenWidth;
                h = height * 1f / origScreenHeight;
                break;
        }

        return new Vector2(w, h);
    }

    
}
