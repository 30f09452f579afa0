/// <summary>
/// 比赛模式
/// </summary>
public enum RacingMode
{
    None,
    Career,
    Daily,
    Underground,
    Regular
}

/// <summary>
/// 正常模式难度
/// </summary>
public enum RacingDifficulty
{
    /// <summary>
    /// UIMode.racingDiff's int indexes CarMove's Easy, Normal, Hard arrays, so keep this order.
    /// </summary>
    Easy,
    Normal,
    Hard
}

/// <summary>
/// 比赛状态
/// </summary>
public enum RacingState
{
    None,
    ShowTime,
    StartEngine,
    CountDown,
    Running,
    FinalPhase,
    Concllusion
}

/// <summary>
/// 比赛结果
/// </summary>
public enum RacingConclusion
{
    Win,
    Lose,
    Quit
}
