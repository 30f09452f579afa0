/*
 * Camera image effect that tints each rendered frame: CC_Base supplies a lazily created shader
 * material and disables the component when effects are unsupported, and CC_PhotoFilter feeds its
 * color and density to that material on each render.
 */
using System;
using UnityEngine;
[RequireComponent(typeof(Camera))]
public class CC_Base : MonoBehaviour
{
	public Shader shader;
	private Material _material;
	protected Material material
	{
		get
		{
			if (this._material == null)
			{
				this._material = new Material(this.shader);
				// HideAndDontSave keeps the material out of saved scenes and asset unloading, so
				// OnDisable has to destroy it explicitly.
				this._material.hideFlags = HideFlags.HideAndDontSave;
			}
			return this._material;
		}
	}
	protected virtual void Start()
	{
		if (!SystemInfo.supportsImageEffects)
		{
			base.enabled = false;
			return;
		}
		if (!this.shader || !this.shader.isSupported)
		{
			base.enabled = false;
		}
	}
	protected virtual void OnDisable()
	{
		if (this._material)
		{
			UnityEngine.Object.DestroyImmediate(this._material);
		}
	}
}
[ExecuteInEditMode, AddComponentMenu("Colorful/Photo Filter")]
public class CC_PhotoFilter : CC_Base
{
	public Color color = new Color(1f, 0.5f, 0.2f, 1f);
	public float density = 0.35f;
	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		this.material.SetColor("_rgb", this.color);
		this.material.SetFloat("_density", this.density);
		Graphics.Blit(source, destination, this.material);
	}
}
