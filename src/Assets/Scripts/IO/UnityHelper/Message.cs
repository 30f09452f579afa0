/// <summary>
/// 平台发给游戏的消息
/// </summary>
public enum Message
{
    onFullScreenClosed
}
