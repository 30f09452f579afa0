using System;
using UnityEngine;
using Dev;

public class AndroidManager
{
	static private AndroidManager sAndroidManager;
	private AndroidManager ()
	{
		try {
			AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			// Asks the current Unity activity for its version over JNI; the field initializer's 12
			// is always replaced here, either by this result or by the fallback.
			androidVersion = activity.Call<int>("getAndroidVersion");
		} catch (Exception e) {
			Log.E(e);
			// On any failure, 10 is used, so IsHigherThan23 returns false.
			androidVersion = 10;
		}
	}

	public static AndroidManager Instance {
		get {
			// Created lazily on first access.
			if (sAndroidManager == null) {
				sAndroidManager = new AndroidManager ();
			}
			
			return sAndroidManager;
		}
	}

	//android version
	int androidVersion = 12;

	public bool IsHigherThan23()
	{
		// True only for versions of 12 and above.
		return androidVersion > 11;
	}
}
