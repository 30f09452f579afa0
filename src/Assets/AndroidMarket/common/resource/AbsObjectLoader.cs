/*
 * Loads one resource of type T when the component wakes and keeps it in instance, choosing
 * pathHigh or pathLow by whether the Android version check reports higher than 23. With
 * instantiateOne set, instance holds a new copy made from the loaded asset rather than the shared
 * asset itself. Subclasses override Awake, call the base first and then read instance.
 */
using UnityEngine;
using System;

namespace Jalrinor.Unity.Res
{
    public abstract class AbsObjectLoader<T> : MonoBehaviour where T : UnityEngine.Object
    {
        /// <summary>
        /// 是否需要实例化物体出来
        /// </summary>
        public bool instantiateOne;

        /// <summary>
        /// 资源文件实例
        /// </summary>
        public T instance;

        /// <summary>
        /// 资源文件路径 用于高版本手机
        /// </summary>
        public string pathHigh;

        /// <summary>
        /// 资源文件路径 用于低版本手机
        /// </summary>
        public string pathLow;

        public virtual void Awake()
        {
            try
            {
                //根据手机系统版本选择路径
                if (AndroidManager.Instance.IsHigherThan23())
                {
                    // An empty path for the chosen branch skips loading, so instance keeps
                    // whatever it already held.
                    if (!string.IsNullOrEmpty(pathHigh))
                    {
                        //需要实例化出来
                        if (instantiateOne)
                            instance = Instantiate(Resources.Load(pathHigh)) as T;
                        else
                            instance = Resources.Load(pathHigh) as T;

                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(pathLow))
                    {
                        if (instantiateOne)
                            instance = Instantiate(Resources.Load(pathLow)) as T;
                        else
                            instance = Resources.Load(pathLow) as T;

                    }
                }
            }
            catch (System.Exception e)
            {
                // The exception is logged, not rethrown, so Awake still returns and instance may
                // stay unset; the version check is repeated only to name the path that failed.
                Debug.LogError((AndroidManager.Instance.IsHigherThan23() ? pathHigh : pathLow) + ": " + e);
            }
        }
    }
}
