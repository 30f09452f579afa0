/*
 * Two component helpers. LoadComponent reads T from a GameObject loaded from a Resources path,
 * giving null when the path yields no GameObject; the component sits on the loaded asset, not on a
 * scene copy. Get returns a GameObject's own T and adds one first if none exists.
 */
using UnityEngine;

namespace Jalrinor.Res
{
    public static class ResManager
    {
        /// <summary>
        /// 从资源加载物体上的组件
        /// </summary>
        public static T LoadComponent<T>(string path) where T : Component
        {
            GameObject go = Resources.Load(path) as GameObject;
            return go == null ? null : go.GetComponent<T>();
        }
    }
}

namespace Jalrinor.Components
{
    public static class ComponentHelper
    {
        /// <summary>
        /// 获取组件，没有时添加
        /// </summary>
        public static T Get<T>(GameObject go) where T : Component
        {
            T component = go.GetComponent<T>();
            return component != null ? component : go.AddComponent<T>();
        }
    }
}
