/*
 * Lazy singletons. Singleton<T> creates one T with new on first access. SingletonObject<T> first
 * searches the scene for an existing T and creates a GameObject named after the type only when
 * none is found.
 */
using UnityEngine;

/// <summary>
/// 普通类单例
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}

/// <summary>
/// 场景物体单例，场景中没有时创建一个
/// </summary>
public class SingletonObject<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            // Unity's null check is also true after the cached object is destroyed, so the next
            // access searches or creates again.
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
                if (instance == null)
                {
                    // The new object takes the type's name; for a type named MenuRoot, the object
                    // is called "MenuRoot".
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }
}
