/*
 * After the base loader's Awake, puts the loaded material on the UITexture of the same GameObject
 * and enables it, or disables that texture when nothing was loaded.
 */
using UnityEngine;

/// <summary>
/// UITexture 材质加载类
/// </summary>
public class UITextureMaterialLoader : Jalrinor.Unity.Res.AbsObjectLoader<Material>
{
    public override void Awake() 
    { 
        base.Awake();
        if (instance != null)
        {
            UITexture texture = GetComponent<UITexture>();
            texture.material = instance;
            texture.enabled = true;
        }
        else
        {
            UITexture texture = GetComponent<UITexture>();
            texture.enabled = false;
        }
    }

}
