/*
 * Hooks NGUI click, press and drag events on its own GameObject and forwards them to the UIManager
 * singleton when one exists. Clicks also run DoAction first, and are throttled so that any click
 * within half a second of the last accepted one is ignored.
 */
using UnityEngine;

/// <summary>
/// NGUI按钮组件
/// </summary>
public class NGUIClick : Jalrinor.UI.UIEvent
{
    /// <summary>
    /// Static, so one half-second throttle is shared by every NGUIClick instance rather than kept
    /// per button.
    /// </summary>
    private static float lastTime;

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick += ButtonClick;
        UIEventListener.Get(gameObject).onPress += ButtonPressed;
        UIEventListener.Get(gameObject).onDrag += Drag;
    }

    /// <summary>
    /// 拖动处理
    /// </summary>
    void Drag(GameObject go,Vector2 delta)
    {
        if (SingletonObject<UIManager>.Instance != null)
        {
            SingletonObject<UIManager>.Instance.HandleDrag(go, delta);
        }
    }

    /// <summary>
    /// 点击处理
    /// </summary>
    void ButtonClick(GameObject button)
    {
        if (Time.realtimeSinceStartup - lastTime > 0.5f)
        {
            // Only accepted clicks reset the timer, so rejected clicks do not extend the wait.
            lastTime = Time.realtimeSinceStartup;
            DoAction();
            if (SingletonObject<UIManager>.Instance != null)
            {
                SingletonObject<UIManager>.Instance.HandleActionClick(this);
            }
        }
    }

    /// <summary>
    /// 按住回调
    /// </summary>
    /// <param name="button"></param>
    void ButtonPressed(GameObject button, bool state)
    {
        if (SingletonObject<UIManager>.Instance != null)
        {
            SingletonObject<UIManager>.Instance.HandleActionPressed(button, state);
        }
    }
}
