// The request codes of the game server's protocol (the first byte of every frame).
namespace RacingClient {
public enum RequestCode : byte {
    SIGN_UP = 1,
    UPDATE_USER,
    UPDATE_CAR,
    PURCHASE,
    GET_RANK,
    GET_MATCH,
    GET_REWARD,
    CLEAR_USER_REWARDS
}
}
