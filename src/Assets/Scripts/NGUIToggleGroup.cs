using UnityEngine;
/// <summary>
/// 单选按钮组
/// </summary>
public class NGUIToggleGroup : MonoBehaviour
{
    /// <summary>
    /// 是否可以多选
    /// </summary>
    public bool isMultipleChoose;

    /// <summary>
    /// 对应的多个子类
    /// </summary>
    private NGUIToggle[] toggles;

    /// <summary>
    /// 当前选择的
    /// </summary>
    private NGUIToggle current;
    // Use this for initialization
    void Start()
    {
        toggles = GetComponentsInChildren<NGUIToggle>();
        foreach (NGUIToggle toggle in toggles)
        {
            toggle.SetGroup(this);
        }

        Choose(toggles[0]);
    }

    /// <summary>
    /// 选择某个
    /// </summary>
    /// <param name="toggle"></param>
    public void Choose(NGUIToggle toggle)
    {
        if (!isMultipleChoose)
        {
            foreach (NGUIToggle each in toggles)
            {
                if (each != toggle)
                {
                    each.UnChoose();
                }
            }
        }

        current = toggle;
        if (current != null)
        {
            current.Choose();
        }
    }

    public void UnChoose(NGUIToggle toggle)
    {

    }

   
}
