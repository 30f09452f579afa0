/*
 * Acts as a toggle by showing one of two child buttons, one whose name contains "on" and one whose
 * name contains "off". Clicking the "off" button selects the toggle and clicking "on" deselects
 * it. Either change is reported to the NGUIToggleGroup given through SetGroup.
 */
using UnityEngine;

public class NGUIToggle : MonoBehaviour
{
    private GameObject on;
    private GameObject off;

    private bool isShow;
    private GameObject page;

    private NGUIToggleGroup group;

    void Awake()
    {
        UIButton[] buttons = GetComponentsInChildren<UIButton>();
        foreach (UIButton button in buttons)
        {
            UIEventListener.Get(button.gameObject).onClick += ButtonClick;
            // Matching is by case-sensitive substring, so any child whose name contains "on", such
            // as one ending in "button", counts as the on state, and the last match wins.
            if (button.name.Contains("on"))
            {
                on = button.gameObject;
            }

            if (button.name.Contains("off"))
            {
                off = button.gameObject;

            }
        }

        // Every toggle starts selected in Awake; a group can deselect the others later in its own
        // Start.
        Choose();
    }

    public void SetGroup(NGUIToggleGroup group)
    {
        this.group = group;
    }

    /// <summary>
    /// 点击处理
    /// </summary>
    void ButtonClick(GameObject button)
    {
        if (isShow)
        {
            return;
        }
        if (button.name.Contains("on"))
        {
            UnChoose();
            if (group != null)
            {
                group.UnChoose(this);
            }
        }
        else if (button.name.Contains("off"))
        {
            Choose();
            if (group != null)
            {
                group.Choose(this);
            }
        }
    }

    /// <summary>
    /// 取消
    /// </summary>
    public void UnChoose()
    {
        if (page)
        {
            page.SetActiveRecursively(false);
        }
        on.SetActiveRecursively(false);
        off.SetActiveRecursively(true);
    }

    /// <summary>
    /// 选择
    /// </summary>
    public void Choose()
    {
        if (page)
        {
            page.SetActiveRecursively(true);
        }
        on.SetActiveRecursively(true);
        off.SetActiveRecursively(false);
    }

   


}
