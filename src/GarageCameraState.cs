/// <summary>
/// 车库摄像机状态，AutoCamera即自由旋转的OriginCamera
/// </summary>
public enum GarageCameraState
{
    OriginCamera,
    CarInfoCamera,
    HubCamera,
    TailCamera,
    LicenseCamera,
    /// <summary>
    /// An alias: AutoCamera has OriginCamera's value 0, so they compare equal.
    /// </summary>
    AutoCamera = OriginCamera
}
