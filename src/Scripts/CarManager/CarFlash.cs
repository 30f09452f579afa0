/*
 * Plays the animation clip named UpdateFlash on the assigned Animation component.
 */
using UnityEngine;

/// <summary>
/// 车辆升级时的闪光
/// </summary>
public class CarFlash : SingletonObject<CarFlash>
{
	public Animation flash;

	public void PlayUpdateFlash()
	{
		flash.Play("UpdateFlash");
	}
}
