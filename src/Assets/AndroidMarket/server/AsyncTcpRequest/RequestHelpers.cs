// The requests that AsyncTcpRequest sends. Reports (user, car, purchase) get no answer; the others fill their
// helper from the server's answer.
using System;
using System.Collections.Generic;
using FlatBuffers;
using com.doodle.request;

namespace RacingClient {
/// <summary>
/// Signs the player up by name; on Complete, getUuid returns the uuid the server assigned.
/// </summary>
public class RegisterHelper : BasicClient {
    private String uuid;

    public String getUuid() { return uuid; }

    public void sendRequest(AsyncTcpRequest request, String name) {
        // build finishes a SignUpRequest in a builder taken from the request, and send marks the
        // helper Connecting before queuing it.
        send(request, RequestCode.SIGN_UP, build(request, b => SignUpRequest.CreateSignUpRequest(b, b.CreateString(name))));
    }

    protected override bool read(ByteBuffer bb) {
        uuid = SignUpResponse.GetRootAsSignUpResponse(bb).Uuid;
        // A response without a uuid gives NoResult rather than Complete.
        return uuid != null;
    }
}

/// <summary>
/// A snapshot of the player's profile for UserHelper; Uuid is fixed at construction, and the caller
/// sets the other fields.
/// </summary>
public class UserInfo {
    public readonly String Uuid;
    public String Name;
    // -1 (and a null Name): not reported, the server keeps what it has
    public int Level = -1;
    public int RespectPoint = -1;
    public int Cash = -1;
    public int Gold = -1;

    public UserInfo(String uuid) { Uuid = uuid; }
}

/// <summary>
/// Has no Status of its own; SendRequest receives null where a BasicClient would go.
/// </summary>
public class UserHelper {
    private UserInfo info;

    public UserHelper(UserInfo info) { this.info = info; }

    public void sendRequest(AsyncTcpRequest request, String uuid) {
        // The user table is nested in a UserRequest that also carries the uuid passed in, not
        // info.Uuid.
        request.SendRequest(null, (byte)RequestCode.UPDATE_USER, BasicClient.build(request, b => UserRequest.CreateUserRequest(b, b.CreateString(uuid),
            User.CreateUser(b, b.CreateString(info.Name), info.Level, info.RespectPoint, info.Cash, info.Gold))));
    }
}

/// <summary>
/// Reports one car's licence, score, paint and upgrades, taken from the CarInfo given at
/// construction.
/// </summary>
public class CarHelper {
    private CarInfo car;

    public CarHelper(CarInfo car) { this.car = car; }

    public void sendRequest(AsyncTcpRequest request, String uuid) {
        // All strings, the paint table and the upgrade vector are created as arguments before
        // CreateCar opens its table, since FlatBuffers needs nested objects finished first. A null
        // upgrade array is sent as an empty vector.
        request.SendRequest(null, (byte)RequestCode.UPDATE_CAR, BasicClient.build(request, b => CarRequest.CreateCarRequest(b, b.CreateString(uuid),
            Car.CreateCar(b, car.vehicle_ID, car.license, b.CreateString(car.license_text), car.score,
                Paint.CreatePaint(b, car.color, car.hub, car.tail), Car.CreateUpgradeVector(b, car.upgrade ?? new int[0])))));
    }
}

/// <summary>
/// Reports a completed purchase, its order ID and whole-dollar amount, under the player's uuid.
/// </summary>
public class PurchaseHelper {
    private String orderId;
    private int dollar;

    public PurchaseHelper(String orderId, int dollar) {
        this.orderId = orderId;
        this.dollar = dollar;
    }

    public void sendRequest(AsyncTcpRequest request, String uuid) {
        request.SendRequest(null, (byte)RequestCode.PURCHASE, BasicClient.build(request,
            b => BillingRequest.CreateBillingRequest(b, b.CreateString(uuid), b.CreateString(orderId), dollar)));
    }
}

// score: only the player's RP is wanted (fetchScore); otherwise no competitors is NoResult.
public class RaceHelper : BasicClient {
    private bool score;
    private bool win;
    public List<Race> Competitors = new List<Race>();
    public int MyRp;

    public RaceHelper(bool score) { this.score = score; }

    /// <summary>
    /// Records a win to be used by the next refresh.
    /// </summary>
    public void setWinFlag(bool win) { this.win = win; }

    // After a win over one of several competitors the others stay on offer: no new request is needed.
    public bool refresh(bool force) {
        // Returns true only once after a win: setWinFlag(true) then refresh(false) gives true, and
        // a second refresh(false) gives false. refresh(true) always gives false and still clears
        // the flag.
        bool keep = win && !force;
        win = false;
        return keep;
    }

    public void sendRequest(AsyncTcpRequest request, String uuid) {
        send(request, RequestCode.GET_MATCH, build(request, b => MatchRequest.CreateMatchRequest(b, b.CreateString(uuid))));
    }

    protected override bool read(ByteBuffer bb) {
        MatchResponse response = MatchResponse.GetRootAsMatchResponse(bb);
        List<Race> races = new List<Race>();
        for (int i = 0; i < response.RacesLength; i++) {
            races.Add(response.GetRaces(i));
        }
        MyRp = response.Rp;
        // Competitors and MyRp are replaced on every read, so a list taken earlier is left as it
        // was.
        Competitors = races;
        // With score set, an empty race list still counts as Complete.
        return score || races.Count > 0;
    }
}

/// <summary>
/// Asks for the ranking entries from start to stop together with the player's own rank, RP, season
/// number, time remaining and rewards.
/// </summary>
public class RankHelper : BasicClient {
    private int start;
    private int stop;
    public int Rank;
    public int Total;
    public int RP;
    public int SeasonNum;
    public int TimeRemain;
    public List<User> Users = new List<User>();
    public RewardList Rewards;

    public RankHelper(AsyncTcpRequest request, int start, int stop) {
        this.start = start;
        this.stop = stop;
    }

    public void sendRequest(AsyncTcpRequest request, String uuid) {
        send(request, RequestCode.GET_RANK, build(request, b => RankRequest.CreateRankRequest(b, b.CreateString(uuid), start, stop)));
    }

    protected override bool read(ByteBuffer bb) {
        RankResponse response = RankResponse.GetRootAsRankResponse(bb);
        List<User> users = new List<User>();
        for (int i = 0; i < response.UsersLength; i++) {
            users.Add(response.GetUsers(i));
        }
        // Users is replaced whole, so a caller holding the previous list does not see it change.
        Users = users;
        Rank = response.Rank;
        Total = response.Total;
        RP = response.Rp;
        SeasonNum = response.Season;
        TimeRemain = response.TimeRemain;
        Rewards = response.Rewards;
        // Any parsed answer counts as Complete, even one with no users.
        return true;
    }
}

/// <summary>
/// Fetches the player's season reward and rank; the request and uuid stored at construction are
/// what the builder uses.
/// </summary>
public class RewardHelper : BasicClient {
    private AsyncTcpRequest request;
    private String uuid;
    public Reward Reward;
    public int Rank;
    public int Season;

    public RewardHelper(AsyncTcpRequest request, String uuid) {
        this.request = request;
        this.uuid = uuid;
    }

    public void sendRequest(AsyncTcpRequest request, String uuid) {
        send(request, RequestCode.GET_REWARD, GetClearRewardsBuilder());
    }

    // The reward request and the clear request carry the same RewardRequest (the player's uuid).
    public FlatBufferBuilder GetClearRewardsBuilder() {
        // Each call takes a new builder from the stored request.
        return build(request, b => RewardRequest.CreateRewardRequest(b, b.CreateString(uuid)));
    }

    protected override bool read(ByteBuffer bb) {
        RewardResponse response = RewardResponse.GetRootAsRewardResponse(bb);
        Reward = response.Reward;
        Rank = response.Rank;
        Season = response.Season;
        // An answer without a reward gives NoResult.
        return Reward != null;
    }
}
}
