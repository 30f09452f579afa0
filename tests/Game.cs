using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game the Player's way, each start in its own application domain (a new process).</summary>
public sealed class Game : IDisposable
{
    /// <summary>
    /// The server is shared by every Game and started only once. Port 0 lets the system pick a free
    /// port.
    /// </summary>
    static GameServer server;
    AppDomain domain;
    Player player;
    public readonly string DataPath;
    readonly string culture;

    public Game(string dataPath = null, string culture = null)
    {
        this.culture = culture;
        if (server == null)
        {
            server = new GameServer();
            server.Start(0);
            // Environment variables belong to the process, so game domains created afterwards read
            // this address.
            Environment.SetEnvironmentVariable("RACING_SERVER", "127.0.0.1:" + server.Port);
        }
        // Restart keeps this path, so saved data carries across restarts while each new Game
        // starts empty.
        DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "racing-test-" + Guid.NewGuid().ToString("N"));
        Start();
    }

    public static GameServer Server { get { return server; } }

    void Start()
    {
        // A fresh domain reloads all statics, so singletons start anew and only the files at
        // DataPath persist.
        domain = AppDomain.CreateDomain("game", null, AppDomain.CurrentDomain.SetupInformation);
        if (culture != null)
        {
            domain.SetData("culture", culture);
            // Set before Player is created so the game parses and formats under this culture from
            // the start.
            domain.DoCallBack(SetCulture);
        }
        player = (Player)domain.CreateInstanceFromAndUnwrap(typeof(Player).Assembly.Location, "Player", false, 0, null, new object[] { DataPath }, null, null);
    }

    static void SetCulture()
    {
        // Covers both the calling thread and any threads created later in the domain.
        CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo((string)AppDomain.CurrentDomain.GetData("culture"));
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public string Do(params string[] commands)
    {
        StringBuilder sb = new StringBuilder();
        foreach (string c in commands) sb.Append(player.Execute(c));
        return sb.ToString();
    }

    public string Show() { return Do("show"); }

    /// <summary>Runs a static method inside the running game; it answers with Game.Answer.</summary>
    public string Eval(CrossAppDomainDelegate body)
    {
        domain.DoCallBack(body);
        // A body that never calls Answer returns whatever answer was stored before.
        return (string)domain.GetData("answer");
    }

    public static void Answer(params object[] values)
    {
        AppDomain.CurrentDomain.SetData("answer", string.Join(" ", values));
    }

    public void Restart()
    {
        Stop();
        Start();
    }

    void Stop()
    {
        // Read before unloading, since the proxy is unusable afterwards. The assert comes last so
        // the domain is unloaded even when it fails.
        string error = player.LastError;
        player.Stop();
        AppDomain.Unload(domain);
        Assert.True(error == null, error);
    }

    public void Dispose() { Stop(); }
}
