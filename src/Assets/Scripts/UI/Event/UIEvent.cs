/*
 * Gives derived components one virtual entry point, DoAction, whose base version does nothing.
 */
using UnityEngine;

namespace Jalrinor.UI
{
    /// <summary>
    /// 界面事件基类，子类在DoAction中执行自己的动作
    /// </summary>
    public class UIEvent : MonoBehaviour
    {
        public virtual void DoAction()
        {
        }
    }
}
