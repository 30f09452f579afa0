/*
 * Each derived UI class is one shared Instance through Singleton<T>. Init must set uiPanel before
 * Show or Hide is called; active is false while no panel is set. Show and Hide switch the panel
 * and all its children, and HandleAction does nothing unless overridden.
 */
using UnityEngine;

namespace belviren
{
    /// <summary>
    /// 界面基类，面板由UIManager加载后传入Init
    /// </summary>
    public class UIBase<T> : Singleton<T> where T : class, new()
    {
        public GameObject uiPanel;

        public bool active
        {
            get { return uiPanel != null && uiPanel.active; }
        }

        public virtual void Init(GameObject panel)
        {
            uiPanel = panel;
        }

        public virtual void Show()
        {
            uiPanel.SetActiveRecursively(true);
        }

        public virtual void Hide()
        {
            uiPanel.SetActiveRecursively(false);
        }

        public virtual void HandleAction(NGUIClick uiEvent)
        {
        }
    }
}
