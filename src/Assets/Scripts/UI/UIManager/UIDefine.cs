/// <summary>
/// 界面页面
/// </summary>
public enum UIPage
{
    /// <summary>
    /// Members take implicit values from 0 in order, so MainPage is 0 and UnderGroundPage is 7;
    /// inserting a member shifts every later value.
    /// </summary>
    MainPage,
    CarDealerPage,
    CustomizePage,
    UpGradePage,
    RacingModePage,
    AchievementPage,
    OneTimeOfferPage,
    UnderGroundPage
}

/// <summary>
/// 商店页签，与UIShop.Show的序号相同
/// </summary>
public enum Zone
{
    GOLD,
    CASH
}

public enum ShopUIType
{
    Gold,
    Cash
}

/// <summary>
/// 计费点，序号即支付成功时返回的id
/// </summary>
public enum PurchaseType
{
    /// <summary>
    /// Implicit values run from Cash1_99 = 0 to Cash99_99 = 5, so Gold1_99 is 6 and Gold99_99 is
    /// 11; reordering breaks the id mapping.
    /// </summary>
    Cash1_99,
    Cash4_99,
    Cash9_99,
    Cash19_99,
    Cash49_99,
    Cash99_99,
    Gold1_99,
    Gold4_99,
    Gold9_99,
    Gold19_99,
    Gold49_99,
    Gold99_99
}

/// <summary>
/// 使用金币的原因
/// </summary>
public enum UseGoldReason
{
    Assistant,
    BuyCar,
    Customize,
    Mechanic,
    MechanicCD,
    OTO,
    Refresh,
    Underground,
    UpgradeCD
}

/// <summary>
/// 使用金钱的原因
/// </summary>
public enum PurchaseCashReason
{
    BuyCar,
    Customize,
    Mechanic,
    UndergroundTicket,
    Upgrade
}

/// <summary>
/// 引导状态
/// </summary>
public enum GUIDState
{
    /// <summary>
    /// Only the finished state is named, and its value is pinned to 4.
    /// </summary>
    FINISH = 4
}
