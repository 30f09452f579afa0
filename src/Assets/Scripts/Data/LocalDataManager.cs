/*
 * Persists the player's local flags and counters in PlayerPrefs, one key per property with its own
 * default. It also provides a UTC clock and Android local notifications. The clock samples the
 * system time once in Awake and then advances it by Unity's real-time counter, so UTCTime reflects
 * the time only after Awake has run.
 */
using System;
using UnityEngine;

/// <summary>
/// 本地数据，保存在PlayerPrefs中
/// </summary>
public class LocalDataManager : SingletonObject<LocalDataManager>
{
    private long startTicks;
    private float startTime;

    void Awake()
    {
        startTicks = DateTime.UtcNow.Ticks;
        startTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 当前UTC时间(ticks)，随游戏时钟前进
    /// </summary>
    public long UTCTime
    {
        // Example: 2.5 seconds after Awake adds 2.5 × 10,000,000 = 25,000,000 ticks to the sampled
        // time. Changes to the device clock after Awake do not affect it.
        get { return startTicks + (long)((Time.realtimeSinceStartup - startTime) * TimeSpan.TicksPerSecond); }
    }

    public int FreeGold { get { return PlayerPrefs.GetInt("FreeGold", 0); } set { PlayerPrefs.SetInt("FreeGold", value); } }

    public int FixSpeedCount { get { return PlayerPrefs.GetInt("FixSpeedCount", 0); } set { PlayerPrefs.SetInt("FixSpeedCount", value); } }

    public int UpgradeSpeedCount { get { return PlayerPrefs.GetInt("UpgradeSpeedCount", 0); } set { PlayerPrefs.SetInt("UpgradeSpeedCount", value); } }

    /// <summary>
    /// Unlike the other int keys, this one defaults to 1, so notifications are on until it is set
    /// to 0. SetNotification reads it on every call.
    /// </summary>
    public int Setting_notify { get { return PlayerPrefs.GetInt("Setting_notify", 1); } set { PlayerPrefs.SetInt("Setting_notify", value); } }

    public int MaxDailyRewardDay { get { return PlayerPrefs.GetInt("MaxDailyRewardDay", 0); } set { PlayerPrefs.SetInt("MaxDailyRewardDay", value); } }

    public int ClickMoreGame { get { return PlayerPrefs.GetInt("ClickMoreGame", 0); } set { PlayerPrefs.SetInt("ClickMoreGame", value); } }

    public int LoginGameNum { get { return PlayerPrefs.GetInt("LoginGameNum", 0); } set { PlayerPrefs.SetInt("LoginGameNum", value); } }

    public int RaceCountAfterFinishCourse { get { return PlayerPrefs.GetInt("RaceCountAfterFinishCoursh", 0); } set { PlayerPrefs.SetInt("RaceCountAfterFinishCoursh", value); } }

    public int IsFinishNtoGuid { get { return PlayerPrefs.GetInt("IsFinishNtoGuid", 0); } set { PlayerPrefs.SetInt("IsFinishNtoGuid", value); } }

    public int IsFinishRegularModeGuid { get { return PlayerPrefs.GetInt("IsFinishRegularModeGuid", 0); } set { PlayerPrefs.SetInt("IsFinishRegularModeGuid", value); } }

    public int IsFinishDailyModeGuid { get { return PlayerPrefs.GetInt("IsFinishDailyModeGuid", 0); } set { PlayerPrefs.SetInt("IsFinishDailyModeGuid", value); } }

    public int IsFinishUndergroundModeGuid { get { return PlayerPrefs.GetInt("IsFinishUndergroundModeGuid", 0); } set { PlayerPrefs.SetInt("IsFinishUndergroundModeGuid", value); } }

    /// <summary>
    /// The bool properties store 1 or 0, and they read true only for a stored 1.
    /// </summary>
    public bool IsFinishFirstChangeName { get { return PlayerPrefs.GetInt("IsFinishFirstChangeName", 0) == 1; } set { PlayerPrefs.SetInt("IsFinishFirstChangeName", value ? 1 : 0); } }

    public bool IsFinishAssistGuid { get { return PlayerPrefs.GetInt("IsFinishAssistGuid", 0) == 1; } set { PlayerPrefs.SetInt("IsFinishAssistGuid", value ? 1 : 0); } }

    public bool IsNotNeedShowAds { get { return PlayerPrefs.GetInt("IsNotNeedShowAds", 0) == 1; } set { PlayerPrefs.SetInt("IsNotNeedShowAds", value ? 1 : 0); } }

    public long DailyBonusLocalTime
    {
        // PlayerPrefs has no long type, so the value is kept as a decimal string. A stored value
        // that is not a number makes long.Parse throw.
        get { return long.Parse(PlayerPrefs.GetString("DailyBonusLocalTime", "0")); }
        set { PlayerPrefs.SetString("DailyBonusLocalTime", value.ToString()); }
    }

    public void SetUpgradeCompleteNotificationTime(DateTime time)
    {
        SetNotification("Upgrade", "Your upgrade is complete!", time);
    }

    public void SetMechanicCompleteNotificationTime(DateTime time, string vehicleId)
    {
        // The key includes the vehicle ID, so each car's repair notification is set and cancelled
        // under its own key, apart from the single "Upgrade" key.
        SetNotification("Mechanic_" + vehicleId, "Your car is repaired!", time);
    }

    /// <summary>
    /// 本地通知，时间为0时取消
    /// </summary>
    private void SetNotification(string key, string text, DateTime time)
    {
        try
        {
            AndroidJavaObject jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            // Cancelling also happens when the player has turned notifications off, so the Java
            // side gets cancelNotification instead of setNotification.
            if (time.Ticks == 0 || Setting_notify == 0)
            {
                jo.Call("cancelNotification", key);
            }
            else
            {
                jo.Call("setNotification", key, text, time.Ticks);
            }
        }
        catch (Exception ex)
        {
            // Any exception from the Java calls is logged and swallowed, so callers never see it.
            Debug.Log(ex);
        }
    }
}
