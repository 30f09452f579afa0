// Stand-in for the game server: a TCP server on 127.0.0.1 (one thread per connection) that keeps everything in memory.
// Frames are the client's: request code (1 byte), length (4 bytes, little-endian), FlatBuffers bytes; the answer
// repeats the code. Reports (user, car, purchase) and CLEAR_USER_REWARDS get no answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FlatBuffers;
using com.doodle.request;
using RacingClient;

public class GameServer
{
    public class Player
    {
        public string Uuid, Name = "";
        public int Level, Rp, Cash, Gold;
        public Car Car;
        // The season reward waiting to be claimed: a prize row, the rank and the season it was won in.
        public int[] Prize;
        public int PrizeRank, PrizeSeason;
    }

    // Prize brackets: type (1 = rank range, 2 = percent range), start, end, reason (1 = gold, 2 = cash), award.
    static readonly int[][] Prizes = {
        new[] { 1, 1, 1, 1, 100 }, new[] { 1, 2, 2, 1, 60 }, new[] { 1, 3, 3, 1, 30 }, new[] { 1, 4, 10, 1, 10 },
        new[] { 2, 0, 10, 2, 5000 }, new[] { 2, 10, 30, 2, 2000 }, new[] { 2, 30, 100, 2, 500 } };

    public readonly Dictionary<string, Player> Players = new Dictionary<string, Player>();
    public readonly Dictionary<string, BillingRequest> Purchases = new Dictionary<string, BillingRequest>();
    public int Season = 1;
    public int SeasonLength = 7 * 24 * 3600;
    DateTime seasonEnd;
    TcpListener listener;
    readonly List<TcpClient> connections = new List<TcpClient>();
    readonly System.Random random = new System.Random();

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    /// <summary>Runs the server on the port given until the process is stopped.</summary>
    public static void Main(string[] args)
    {
        new GameServer().Start(int.Parse(args[0]));
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start(int port)
    {
        seasonEnd = DateTime.UtcNow.AddSeconds(SeasonLength);
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Stop();
        lock (connections) connections.ForEach(c => c.Close());
    }

    void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient c = listener.AcceptTcpClient();
                lock (connections) connections.Add(c);
                new Thread(() => Serve(c)) { IsBackground = true }.Start();
            }
        }
        catch (Exception) { }
    }

    void Serve(TcpClient c)
    {
        try
        {
            BinaryReader reader = new BinaryReader(c.GetStream());
            BinaryWriter writer = new BinaryWriter(new BufferedStream(c.GetStream()));
            while (true)
            {
                byte code = reader.ReadByte();
                ByteBuffer request = new ByteBuffer(reader.ReadBytes(reader.ReadInt32()));
                FlatBufferBuilder b = new FlatBufferBuilder(1024);
                int root;
                lock (Players) root = Handle((RequestCode)code, request, b);
                if (root == 0) continue;
                b.Finish(root);
                ByteBuffer answer = b.DataBuffer;
                byte[] bytes = answer.Data;
                writer.Write(code);
                writer.Write(bytes.Length - answer.Position);
                writer.Write(bytes, answer.Position, bytes.Length - answer.Position);
                writer.Flush();
            }
        }
        catch (Exception) { }
        c.Close();
        lock (connections) connections.Remove(c);
    }

    // Settles the season: every ranked player gets the prize of his bracket; the next season starts.
    public void EndSeason()
    {
        List<Player> ranked = Ranked();
        for (int i = 0; i < ranked.Count; i++)
        {
            ranked[i].Prize = Bracket(i + 1, ranked.Count);
            ranked[i].PrizeRank = i + 1;
            ranked[i].PrizeSeason = Season;
        }
        Season++;
        seasonEnd = DateTime.UtcNow.AddSeconds(SeasonLength);
    }

    List<Player> Ranked() { return Players.Values.OrderByDescending(p => p.Rp).ToList(); }

    static int[] Bracket(int rank, int total)
    {
        float percent = rank * 100f / total;
        return Prizes.First(p => p[0] == 1 ? rank >= p[1] && rank <= p[2] : percent >= p[1] && percent <= p[2]);
    }

    Player Find(string uuid)
    {
        Player p;
        Players.TryGetValue(uuid, out p);
        return p;
    }

    Player Report(string uuid)
    {
        Player p = Find(uuid);
        if (p == null) Players[uuid] = p = new Player { Uuid = uuid };
        return p;
    }

    static Offset<User> WriteUser(FlatBufferBuilder b, Player p) { return User.CreateUser(b, b.CreateString(p.Name), p.Level, p.Rp); }

    static Offset<Car> WriteCar(FlatBufferBuilder b, Car c)
    {
        if (c == null) return default(Offset<Car>);
        Paint paint = c.Paint;
        int[] upgrade = new int[c.UpgradeLength];
        for (int i = 0; i < upgrade.Length; i++) upgrade[i] = c.GetUpgrade(i);
        return Car.CreateCar(b, c.CarID, c.License, b.CreateString(c.LicenseText), c.Score,
            paint == null ? default(Offset<Paint>) : Paint.CreatePaint(b, paint.Color, paint.Hub, paint.Tail), Car.CreateUpgradeVector(b, upgrade));
    }

    // Returns the answer's root table, or 0 for no answer.
    int Handle(RequestCode code, ByteBuffer bb, FlatBufferBuilder b)
    {
        if (DateTime.UtcNow >= seasonEnd) EndSeason();
        switch (code)
        {
            case RequestCode.SIGN_UP:
            {
                Player p = new Player { Uuid = Guid.NewGuid().ToString("N"), Name = SignUpRequest.GetRootAsSignUpRequest(bb).Name };
                Players[p.Uuid] = p;
                return SignUpResponse.CreateSignUpResponse(b, b.CreateString(p.Uuid)).Value;
            }
            case RequestCode.UPDATE_USER:
            {
                UserRequest request = UserRequest.GetRootAsUserRequest(bb);
                Player p = Report(request.Uuid);
                User u = request.User;
                if (u.Name != null) p.Name = u.Name;
                if (u.Level >= 0) p.Level = u.Level;
                if (u.Rp >= 0) p.Rp = u.Rp;
                if (u.Cash >= 0) p.Cash = u.Cash;
                if (u.Gold >= 0) p.Gold = u.Gold;
                return 0;
            }
            case RequestCode.UPDATE_CAR:
            {
                CarRequest request = CarRequest.GetRootAsCarRequest(bb);
                Report(request.Uuid).Car = request.Car;
                return 0;
            }
            case RequestCode.PURCHASE:
            {
                BillingRequest request = BillingRequest.GetRootAsBillingRequest(bb);
                Purchases[request.Uuid] = request;
                return 0;
            }
            case RequestCode.GET_RANK:
            {
                RankRequest request = RankRequest.GetRootAsRankRequest(bb);
                List<Player> ranked = Ranked();
                Player me = Find(request.Uuid);
                int rank = me == null ? ranked.Count + 1 : ranked.IndexOf(me) + 1;
                Offset<User>[] users = ranked.Skip(request.Start).Take(request.Stop - request.Start).Select(p => WriteUser(b, p)).ToArray();
                Offset<RewardConfig>[] configs = Prizes.Select(p => RewardConfig.CreateRewardConfig(b, p[1], p[2], Reward.CreateReward(b, p[0], p[3], p[4]))).ToArray();
                return RankResponse.CreateRankResponse(b, rank, ranked.Count, me == null ? 0 : me.Rp, Season, (int)(seasonEnd - DateTime.UtcNow).TotalSeconds,
                    RankResponse.CreateUsersVector(b, users), RewardList.CreateRewardList(b, RewardList.CreateRewardsVector(b, configs))).Value;
            }
            case RequestCode.GET_MATCH:
            {
                Player me = Find(MatchRequest.GetRootAsMatchRequest(bb).Uuid);
                Offset<Race>[] races = Players.Values.Where(p => p != me).OrderBy(p => random.Next()).Take(3)
                    .Select(p => Race.CreateRace(b, WriteUser(b, p), WriteCar(b, p.Car))).ToArray();
                return MatchResponse.CreateMatchResponse(b, me == null ? 0 : me.Rp, MatchResponse.CreateRacesVector(b, races)).Value;
            }
            case RequestCode.GET_REWARD:
            {
                Player p = Find(RewardRequest.GetRootAsRewardRequest(bb).Uuid);
                if (p == null || p.Prize == null) return RewardResponse.CreateRewardResponse(b).Value;
                return RewardResponse.CreateRewardResponse(b, Reward.CreateReward(b, p.Prize[0], p.Prize[3], p.Prize[4]), p.PrizeRank, p.PrizeSeason).Value;
            }
            case RequestCode.CLEAR_USER_REWARDS:
            {
                Player p = Find(RewardRequest.GetRootAsRewardRequest(bb).Uuid);
                if (p != null) p.Prize = null;
                return 0;
            }
        }
        return 0;
    }
}
