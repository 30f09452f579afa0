/*
 * Splits a dotted path of the form "atlas.sprite" into an atlas loaded through ResManager and a
 * sprite name. It applies both to a UISprite passed in directly or found by name through
 * GameObjectPool.
 */
using UnityEngine;


/// <summary>
/// NGUI的资源管理器
/// </summary>
public class NGUIRes {
    /// <summary>
    /// 获取一个SpriteName
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string GetSpriteName(string path)
    {
       if(!string.IsNullOrEmpty(path))
       {
           // For "Icons.Sword" the split gives ["Icons","Sword"], so the sprite name is "Sword";
           // any part after a second dot is dropped.
           string[] contents = path.Split('.');
           return contents[1];
       }

       return null;
    }

    /// <summary>
    /// 获取一个图集
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static UIAtlas GetAtlas(string path)
    {
        if (!string.IsNullOrEmpty(path))
        {
            string[] contents = path.Split('.');
            // The text before the first dot is used as the resource key for the atlas.
            return Jalrinor.Res.ResManager.LoadComponent<UIAtlas>(contents[0]);
        }

        return null;
    }
    /// <summary>
    /// 设置Icon
    /// </summary>
    public static void SetIcon(UISprite us, string path)
    {
        if (us != null)
        {
            us.atlas = GetAtlas(path);
            us.spriteName = GetSpriteName(path);
        }
    }

    /// <summary>
    /// 设置Icon
    /// </summary>
    public static void SetIcon(string goName, string path)
    {
        UISprite us = GameObjectPool.Instance.FindComponent<UISprite>(goName);
        if (us != null)
        {
            us.atlas = GetAtlas(path);
            us.spriteName = GetSpriteName(path);
        }
    }
}
