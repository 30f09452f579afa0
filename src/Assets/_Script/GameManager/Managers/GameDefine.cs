/*
 * Holds the enums and string constants shared across the game: scene ids, colour, hub, licence and
 * upgrade tags, spend types, label texts and the Android performance level.
 */
using UnityEngine;

#region 进入场景
/// <summary>
/// 场景状态枚举
/// </summary>
public enum GameScene{
    // Scene 0
    Start,
    // Scene 1
    Loading,
    // Scene 2
    MainPage,
    //Scene_City
    CityScene,
    //Scene_Desert
    DesertScene
}
#endregion

#region 玩家排名
/// <summary>
/// The member names do not match the comments on them; use them as they stand.
/// </summary>
public enum RankType
{
    //玩家
    stra_yellow,
    //第二名
    girl_read,
    //第三名
    lightblue,
    //第四名
    yellowgirl
}
#endregion

#region 玩家选择车队标识
/// <summary>
/// 玩家选择车队颜色
/// </summary>
public enum ColorTag
{
    /// <summary>
    /// ColorTag and Tag_Color have the same members in the same order, so their values match, from
    /// 0 for Tag_RD to 8 for Tag_BK.
    /// </summary>
    Tag_RD,
    Tag_BL,
    Tag_GR,
    Tag_YE,
    Tag_MA,
    Tag_PV,
    Tag_WH,
    Tag_SV,
    Tag_BK
}
#endregion

#region 颜色标识
/// <summary>
/// 颜色标识
/// </summary>
public enum Tag_Color
{
    Tag_RD,
    Tag_BL,
    Tag_GR,
    Tag_YE,
    Tag_MA,
    Tag_PV,
    Tag_WH,
    Tag_SV,
    Tag_BK
}
#endregion

#region 轮毂标识
/// <summary>
/// 轮毂标识
/// </summary>
public enum Tag_Hub
{
    Hub_01,
    Hub_02,
    Hub_03,
    Hub_04,
    Hub_05,
    Hub_06,
    Hub_07,
    Hub_08
}
#endregion

#region 车牌标识
/// <summary>
/// 车牌标识
/// </summary>
public enum Tag_License
{
    /// <summary>
    /// These names match the texture keys CarLicenseManager builds, from License_01 to License_10.
    /// </summary>
    License_01,
    License_02,
    License_03,
    License_04,
    License_05,
    License_06,
    License_07,
    License_08,
    License_09,
    License_10
}
#endregion

#region 升级模块标识
/// <summary>
/// 升级模块标识
/// </summary>
public enum Tag_Upgrade
{
    /// <summary>
    /// The order matches the order of the upgrade array described in CarInfo: suspension, brake,
    /// drive, engine, nitro.
    /// </summary>
    Suspension,
    Brake,
    Drive,
    Engine,
    Nitro
}
#endregion 

#region 收费类型
/// <summary>
/// 收费类型
/// </summary>
public enum SpendType
{
    /// <summary>
    /// diamoid is set to 2, so gold is 3.
    /// </summary>
    diamoid = 2,
    gold
}
#endregion

#region 物体名称
/// <summary>
/// 物体名称
/// </summary>
public enum UpgradeName
{
    Suspension,
    Brake,
    Drive,
    Engine,
    Nitro
}
#endregion

#region 车辆基础项名称
public struct CarBaseItem
{
    /// <summary>
    /// All label strings are compared exactly, so case and spacing matter; CrashTime keeps a
    /// trailing space.
    /// </summary>
    public const string Missle = "MISSLE";
    public const string FrontalWeight = "FRONTAL WEIGHT";
    public const string Horsepower = "HORSEPOWER";
    public const string Torque = "TORQUE";
    public const string Rpm = "RPM";
    public const string Traction = "TRACTION";
    public const string TopSpeed = "TOP SPEED";
    public const string PriceToBuy = "PRICE TO BUY";
    public const string ShiftpointToUpgrade = "SHIFTPOINT UPGRADE";
    public const string LevelRequiredToBuy = "LEVEL REQUIRED TO BUY";
    public const string level = "LEVEL";
    public const string CrashTime = "CRASH TIME ";
    public const string SuspensionM = "SUSPENSION M";
    public const string MissleUnits = "MISSLE UNITS";
    public const string Weight = "WEIGHT";
    public const string HeightTitle = "HEIGHT TITLE";
    public const string DrivelineFWD = "DRIVELINE FWD";
    public const string DrivelineRWD = "DRIVELINE RWD";
    public const string ShiftPoint = "SHIFT POINT";
    public const string MaxPlusUnits = "MAX + UNITS";
    public const string BonusAfter2 = "BONUS AFTER 2";
    public const string PartsDropRate = "PARTS DROP RATE";
    public const string MaxPlusUnitsRequiredForColision = "MAX + UNITS REQUIRED FOR COLISION";
    public const string MaxPlusUnitsRequiredForgoToLarge = "MAX + UNITS REQUIRED FOR GO TO LARGE";
    public const string BaseUnitLossForBrake = "BASE UNIT LOSS FOR BRAKE";
    public const string PossibleBonusScore = "POSSIBLE BONUS SCORE";
    public const string HundredMetersScore = "100 METERS SCORE +";
    public const string EngineState = "ENGINE STATE";

    public const string DescriptionSetForRacing = "DESCRIPTION SET FOR RACING STATE";
    public const string EnergyForUseWhenRacing = "ENERGY FOR USE WHEN RACING";
    public const string FiveCells = "5 CELLS";
    public const string WindageTitle = "WINDAGE TITLE";
}
#endregion

#region 车辆升级中上部文字
public struct ShowUpGradeTxt
{
    public const string Suspension = "FANCY SLAT";
    public const string Brake = "FANCY IMPLANTED WOOD";
    public const string Drive = "FANCY CONVERSION METAL";
    public const string Engine = "EXCHANGE ENGINE";
    public const string User = "SELECT A PREMIUM SELECTED COMPANY. SELECTED BASE. BASE AND SELCTED BASE. BASE. MAKE IT";
}
#endregion 

#region 系统运行级别
/// <summary>
/// GameManager sets this from the Android version check, and AudioManager plays the start-light
/// sounds only for High.
/// </summary>
public enum AndroidSysLevel
{
    High,
    Low
}
#endregion
