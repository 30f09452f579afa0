/*
 * Holds per-race car stats in two Serializable classes with no behaviour, one for the player and
 * one for a competitor, so Unity can serialize them as plain field values. The player class gives
 * every field a default, while the competitor leaves its numeric stats at zero until assigned.
 */
using UnityEngine;

/// <summary>
/// 玩家比赛车辆数据
/// </summary>
[System.Serializable]
public class PlayerCarDataForCourse
{
    public float Nitro;
    public float Nitro_time;
    public float Time;
    public string Vehicle_ID = "Vehicle_17";
    public int Rev_min = 1000;
    public int REV_max = 8000;
    public int Top_gear = 5;
    /// <summary>
    /// Gear packs its values into one comma-separated string; the default has five entries,
    /// matching the default Top_gear of 5.
    /// </summary>
    public string Gear = "120,75,47,32,23";
    public float Weight = 915f;
    public float Power = 582000f;
    public float Grip = 26000f;
    public float ShiftTime = 415f;
    public float Windage = 0.05f;
    public string Color_main = "RD";
    public string Hub = "Hub_07";
    public string License = "License_01";
    public string License_txt = "Mark_R";
}

/// <summary>
/// 竞争者比赛车辆数据
/// </summary>
[System.Serializable]
public class CompetitorCarDataForCourse
{
    public int Rev_min;
    public int REV_max;
    public int Top_gear;
    public float Weight;
    public float Power;
    public float Grip;
    public float ShiftTime;
    public float Nitro;
    public float Nitro_time;
    public float Windage;
    public string Vehicle_ID = "Vehicle_14";
    public string Gear = string.Empty;
    public string Color_main = "YE";
    public string Hub = "Hub_01";
    public string License = "License_05";
    public string License_txt = "Bane";
    public float Time = 10.182f;
}
