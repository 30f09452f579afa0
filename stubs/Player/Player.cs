// Stand-in for the Unity player: it loads the first scene, runs frames on its own clock and plays
// the commands read from standard input (click, press, release, drag, key, type, wait, show, quit).
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class Player : MarshalByRefObject
{
    static bool Listening(string host, int port)
    {
        try
        {
            using (new System.Net.Sockets.TcpClient(host, port)) return true;
        }
        catch (System.Net.Sockets.SocketException)
        {
            return false;
        }
    }

    /// <summary>Starts the game: settings, the stand-in game server (in its own process, if none runs), the first scene.</summary>
    public Player(string dataPath)
    {
        Engine.Reset();
        Directory.CreateDirectory(dataPath);
        Application.persistentDataPath = Path.GetFullPath(dataPath);
        Engine.LogWriter = new StreamWriter(Path.Combine(Application.persistentDataPath, "Player.log"), true);
        string[] server = (Environment.GetEnvironmentVariable("RACING_SERVER") ?? "127.0.0.1:7010").Split(':');
        int port = int.Parse(server[1]);
        if ((server[0] == "127.0.0.1" || server[0] == "localhost") && !Listening(server[0], port))
        {
            Process.Start(new ProcessStartInfo("mono", "\"" + typeof(GameServer).Assembly.Location + "\" " + port) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true });
            for (int i = 0; i < 50 && !Listening(server[0], port); i++) System.Threading.Thread.Sleep(100);
        }
        GC.KeepAlive(typeof(GameManager));
        GC.KeepAlive(typeof(com.unity3d.player.UnityPlayer));
        Engine.LoadScene("Start");
        Run(1f);
    }

    /// <summary>Runs frames for the given game seconds, each a moment of real time too, as the phone and the network have it.</summary>
    static void Run(float seconds)
    {
        float end = Time.realtimeSinceStartup + seconds - Engine.FrameStep * 0.5f;
        do
        {
            Engine.Frame();
            System.Threading.Thread.Sleep(1);
        }
        while (Time.realtimeSinceStartup < end && !Application.hasQuit);
    }

    /// <summary>The last exception a script threw, as Player.log has it.</summary>
    public string LastError { get { return Engine.LastException; } }

    public void Stop()
    {
        Engine.Reset();
        Engine.LogWriter.Dispose();
        Engine.LogWriter = Console.Error;
    }

    /// <summary>Runs one command and returns what it prints.</summary>
    public string Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "show": return Show();
            case "wait": Run(float.Parse(arg, CultureInfo.InvariantCulture)); return "";
            case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); Engine.Frame(); return "";
            case "type":
                if (!TouchScreenKeyboard.Type(arg)) UICamera.Input(arg);
                Engine.Frame();
                return "";
            case "click": case "press": case "release": case "drag":
                string[] parts = arg.Split(' ');
                GameObject go = FindActive(parts[0]);
                if (go == null) return "no active object " + parts[0] + "\n";
                if (words[0] == "click") { UICamera.Click(go); Run(0.6f); }
                else if (words[0] == "drag") { UICamera.Drag(go, new Vector2(float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture))); Engine.Frame(); }
                else
                {
                    bool pressed = words[0] == "press";
                    Input.SetTouches(pressed ? new[] { new Touch { phase = TouchPhase.Began } } : new Touch[0]);
                    UICamera.Press(go, pressed);
                    Engine.Frame();
                }
                return "";
            case "": return "";
            default: return "unknown command " + words[0] + "\n";
        }
    }

    static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    static GameObject FindActive(string nameOrPath)
    {
        foreach (GameObject go in Engine.AllSceneObjects())
        {
            if (!go.activeInHierarchy) continue;
            string path = PathOf(go.transform);
            if (go.name == nameOrPath || path == nameOrPath || path.EndsWith("/" + nameOrPath)) return go;
        }
        return null;
    }

    /// <summary>The screen as text: every active label with its text, every active sprite with its sprite name.</summary>
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject go in Engine.AllSceneObjects())
        {
            if (!go.activeInHierarchy) continue;
            UILabel label = go.GetComponent<UILabel>();
            if (label != null && label.enabled) sb.Append(PathOf(go.transform)).Append(": ").Append(label.text).Append('\n');
            UISprite sprite = go.GetComponent<UISprite>();
            if (sprite != null && sprite.enabled) sb.Append(PathOf(go.transform)).Append(" [").Append(sprite.spriteName).Append("]\n");
        }
        return sb.ToString();
    }

    public static int Main(string[] args)
    {
        string data = Environment.GetEnvironmentVariable("RACING_DATA") ?? Path.Combine(Engine.ContentPath, "save");
        Player player = new Player(data);
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit") break;
            int errors = Engine.ExceptionCount;
            Console.Write(player.Execute(line));
            if (Engine.ExceptionCount > errors) Console.Error.WriteLine("error: " + Engine.LastException.Split('\n')[0]);
        }
        player.Stop();
        return 0;
    }
}
