/*
 * Full-screen pass that blends the camera image toward a tint color by a luminosity amount, and
 * copies the frame unchanged when no shader is set. Start disables it on one listed device model
 * or when effects or the shader are unsupported, and Update keeps grayScaleAmount within 0 to 1.
 */
using System;
using UnityEngine;
[ExecuteInEditMode]
public class To_Blue : MonoBehaviour
{
	public Shader curShader;
	private Material curMaterial;
	public Color color = new Color(1f, 0.5f, 0.2f, 1f);
	public float grayScaleAmount = 1f;
	public Material material
	{
		get
		{
			if (this.curMaterial == null)
			{
				this.curMaterial = new Material(this.curShader);
				this.curMaterial.hideFlags = HideFlags.HideAndDontSave;
			}
			return this.curMaterial;
		}
	}
	private void Start()
	{
		Debug.LogWarning("deviceModel:" + SystemInfo.deviceModel);
		if (SystemInfo.deviceModel == "samsung SM-N9108V")
		{
			base.enabled = false;
			return;
		}
		if (!SystemInfo.supportsImageEffects)
		{
			base.enabled = false;
			return;
		}
		// A null shader does not disable the component, and OnRenderImage then falls back to a
		// plain copy.
		if (this.curShader != null && !this.curShader.isSupported)
		{
			base.enabled = false;
		}
	}
	private void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
	{
		if (this.curShader != null)
		{
			this.material.SetFloat("_LuminosityAmount", this.grayScaleAmount);
			this.material.SetColor("_rgb", this.color);
			Graphics.Blit(sourceTexture, destTexture, this.material);
			return;
		}
		Graphics.Blit(sourceTexture, destTexture);
	}
	private void Update()
	{
		this.grayScaleAmount = Mathf.Clamp(this.grayScaleAmount, 0f, 1f);
	}
	private void OnDisable()
	{
		if (this.curMaterial != null)
		{
			UnityEngine.Object.DestroyImmediate(this.curMaterial);
		}
	}
}
