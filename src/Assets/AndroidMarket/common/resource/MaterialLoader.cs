/*
 * Puts the material loaded by the base Awake on this object's Renderer as its shared material,
 * which is why base.Awake must run first.
 */
using UnityEngine;
using Jalrinor.Unity.Res;

[RequireComponent(typeof(Renderer))]
public class MaterialLoader : AbsObjectLoader<Material> {

    public override void Awake()
    {
        base.Awake();
        GetComponent<Renderer>().sharedMaterial = instance;
    }
}
