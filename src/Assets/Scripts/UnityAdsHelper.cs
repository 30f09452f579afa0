/*
 * Bridges video ads between C# and the Android activity. The static methods look up the current
 * Unity player activity through JNI and call its ad methods by name. Any exception is logged and
 * swallowed, so IsUnityAdsReady then returns false. The singleton instance keeps the last
 * requested ad key and a ready flag. The string-taking handlers route a finished ad to the UI
 * panels that match that key, pass errors to six panels, and refresh ready state on those same
 * panels.
 */
using System;
using UnityEngine;
using belviren;

public class UnityAdsHelper : SingletonObject<UnityAdsHelper>
{
    public const string TYPE_DIAMOND = "TYPE_DIAMOND";
    public const string TYPE_SAVE = "TYPE_SAVE";

    public const string Type_GoldOrCashMainPage = "Type_GoldOrCashMainPage";
    public const string Type_GoldOrCashShop = "Type_GoldOrCashShop";
    public const string Type_GoldOrCashMode = "Type_GoldOrCashMode";
    public const string Type_Upgrade = "Type_Upgrade";
    public const string Type_Fix = "Type_Fix";

    public static int UNLIMIT = -1;

    public static void ShowUnityAds()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showUnityAds");
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
        }
    }

    public static void ShowUnityAdsText()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showUnityAdsText");
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
        }
    }

    public static bool IsUnityAdsReady()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<bool>("isUnityAdsReady");
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
        }
        return false;
    }

    /// <summary>
    /// Defaults to TYPE_DIAMOND, which no branch in UnityAdsFinish matches, so a finish with this
    /// key grants nothing but still refreshes readiness.
    /// </summary>
    public string lastKey = TYPE_DIAMOND;
    public bool isReady = false;

    public void ShowUnityAds(string key)
    {
        // Set before showing so UnityAdsFinish knows which reward to route; the parameterless
        // static overload leaves the previous key in place.
        lastKey = key;
        ShowUnityAds();
    }

    /// <summary>
    /// The string argument is ignored; every panel is told, whatever key was requested.
    /// </summary>
    public void UnityAdsError(string str)
    {
        UIMainPage.Instance.VideoAdsError();
        UIShop.Instance.VideoAdsError();
        UIMode.Instance.VideoAdsError();
        UIAssistant.Instance.VideoAdsError();
        UIPrompt.Instance.VideoAdsError();
        UIUpdate.Instance.VideoAdsError();
    }

    public void UnityAdsFinish(string str)
    {
        if (!string.IsNullOrEmpty(lastKey))
        {
            // All three gold-or-cash keys share one prompt reward, and the key is passed on so the
            // prompt can tell them apart.
            if (lastKey == Type_GoldOrCashMode || lastKey == Type_GoldOrCashMainPage || lastKey == Type_GoldOrCashShop)
            {
                UIPrompt.Instance.ShowVideoReward(lastKey);
            }

            if (lastKey == Type_Fix)
            {
                UIAssistant.Instance.VideoAdsPlayFinish();
                UIPrompt.Instance.VideoAdsPlayFinish();
            }
            if (lastKey == Type_Upgrade)
            {
                UIUpdate.Instance.VideoAdsPlayFinish();
            }
            // Readiness is queried from the activity again rather than kept true; a failed query
            // leaves it false.
            isReady = IsUnityAdsReady();
            RefreshReadyState();
        }
    }

    public void UnityAdsReady(string str)
    {
        // Trusts the notification without querying the activity.
        isReady = true;
        RefreshReadyState();
    }

    /// <summary>
    /// Called only after isReady is updated, in both UnityAdsFinish and UnityAdsReady.
    /// </summary>
    private void RefreshReadyState()
    {
        UIMainPage.Instance.VideoAdsReady();
        UIShop.Instance.VideoAdsReady();
        UIMode.Instance.VideoAdsReady();
        UIAssistant.Instance.VideoAdsReady();
        UIPrompt.Instance.VideoAdsReady();
        UIUpdate.Instance.VideoAdsReady();
    }

    public void UnityAdsStart(string str) { }
}
