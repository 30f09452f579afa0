/*
 * Runs a callback once, after a delay in seconds, by starting a Unity coroutine on the shared
 * Handler instance. The wait uses scaled game time.
 */
using System;
using System.Collections;

namespace Yx.Cs
{
    public class SingletonScript<T> : SingletonObject<T> where T : UnityEngine.MonoBehaviour
    {
    }

    /// <summary>
    /// 延时执行
    /// </summary>
    public class Handler : SingletonScript<Handler>
    {
        public void HandleDelay(Action callback, float delay)
        {
            StartCoroutine(Delay(callback, delay));
        }

        private IEnumerator Delay(Action callback, float delay)
        {
            yield return new UnityEngine.WaitForSeconds(delay);
            callback();
        }
    }
}
