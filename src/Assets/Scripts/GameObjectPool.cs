/*
 * Finds an active scene object by name and returns its component T, or null if no object or no
 * such component is found.
 */
using UnityEngine;

/// <summary>
/// 场景物体查找
/// </summary>
public class GameObjectPool : Singleton<GameObjectPool>
{
    public T FindComponent<T>(string goName) where T : Component
    {
        GameObject go = GameObject.Find(goName);
        return go == null ? null : go.GetComponent<T>();
    }
}
