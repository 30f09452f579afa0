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
        get { return startTicks + (long)((Time.realtimeSinceStartup - startTime) * 10000000L); }
    }

    private int GetInt(string key, int value)
    {
        return PlayerPrefs.GetInt(key, value);
    }

    public int FreeGold { get { return GetInt("FreeGold", 0); } set { PlayerPrefs.SetInt("FreeGold", value); } }

    public int FixSpeedCount { get { return GetInt("FixSpeedCount", 0); } set { PlayerPrefs.SetInt("FixSpeedCount", value); } }

    public int UpgradeSpeedCount { get { return GetInt("UpgradeSpeedCount", 0); } set { PlayerPrefs.SetInt("UpgradeSpeedCount", value); } }

    public int Setting_notify { get { return GetInt("Setting_notify", 1); } set { PlayerPrefs.SetInt("Setting_notify", value); } }

    public int MaxDailyRewardDay { get { return GetInt("MaxDailyRewardDay", 0); } set { PlayerPrefs.SetInt("MaxDailyRewardDay", value); } }

    public int ClickMoreGame { get { return GetInt("ClickMoreGame", 0); } set { PlayerPrefs.SetInt("ClickMoreGame", value); } }

    public int LoginGameNum { get { return GetInt("LoginGameNum", 0); } set { PlayerPrefs.SetInt("LoginGameNum", value); } }

    public int RaceCountAfterFinishCoursh { get { return GetInt("RaceCountAfterFinishCoursh", 0); } set { PlayerPrefs.SetInt("RaceCountAfterFinishCoursh", value); } }

    public int IsFinishNtoGuid { get { return GetInt("IsFinishNtoGuid", 0); } set { PlayerPrefs.SetInt("IsFinishNtoGuid", value); } }

    public int IsFinishRegularModeGuid { get { return GetInt("IsFinishRegularModeGuid", 0); } set { PlayerPrefs.SetInt("IsFinishRegularModeGuid", value); } }

    public int IsFinishDailyModeGuid { get { return GetInt("IsFinishDailyModeGuid", 0); } set { PlayerPrefs.SetInt("IsFinishDailyModeGuid", value); } }

    public int IsFinishUndergroundModeGuid { get { return GetInt("IsFinishUndergroundModeGuid", 0); } set { PlayerPrefs.SetInt("IsFinishUndergroundModeGuid", value); } }

    public bool IsFinishFirstChangeName { get { return GetInt("IsFinishFirstChangeName", 0) == 1; } set { PlayerPrefs.SetInt("IsFinishFirstChangeName", value ? 1 : 0); } }

    public bool IsFinishAssistGuid { get { return GetInt("IsFinishAssistGuid", 0) == 1; } set { PlayerPrefs.SetInt("IsFinishAssistGuid", value ? 1 : 0); } }

    public bool IsNotNeedShowAds { get { return GetInt("IsNotNeedShowAds", 0) == 1; } set { PlayerPrefs.SetInt("IsNotNeedShowAds", value ? 1 : 0); } }

    public long DailyBonusLocalTime
    {
        get { return long.Parse(PlayerPrefs.GetString("DailyBonusLocalTime", "0")); }
        set { PlayerPrefs.SetString("DailyBonusLocalTime", value.ToString()); }
    }

    public void SetUpgradeCommpleteNotificationTime(DateTime time)
    {
        SetNotification("Upgrade", "Your upgrade is complete!", time);
    }

    public void SetMechanicCommpleteNotificationTime(DateTime time, string vehicleId)
    {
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
            Debug.Log(ex);
        }
    }
}
