/*
 * Every LateUpdate reassigns the cubemap as the _Cube texture of each listed material, so a new
 * cubemap takes effect the next frame.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 车身反射，把环境贴图赋给比赛车辆的材质
/// </summary>
public class CarCube : SingletonObject<CarCube>
{
	public List<Material> targetGos = new List<Material>();

	public Texture cubemap;

	void LateUpdate()
	{
		foreach (Material material in targetGos)
		{
			material.SetTexture("_Cube", cubemap);
		}
	}
}
