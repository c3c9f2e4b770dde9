using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

static class Clock
{
    /// <summary>Fixes the local zone so that local time is mid-day, before anything reads the clock.</summary>
    [ModuleInitializer]
    internal static void MidDay() => At(12);

    /// <summary>Sets the local zone so that local time is in the given hour.</summary>
    internal static void At(int hour)
    {
        var offset = hour - DateTime.UtcNow.Hour;
        if (offset < -12) offset += 24;
        if (offset > 14) offset -= 24;
        Environment.SetEnvironmentVariable("TZ", offset == 0 ? "Etc/GMT" : $"Etc/GMT{(offset > 0 ? "-" : "+")}{Math.Abs(offset)}");
        TimeZoneInfo.ClearCachedData();
    }
}

/// <summary>A fresh player: its own data folder, the server stand-in on a free port, scene 0 loaded.</summary>
public abstract class Play : IDisposable
{
    protected readonly GameServer.Server Server;
    protected readonly string Data;

    protected Play()
    {
        Data = Path.Combine(Path.GetTempPath(), "play-" + Guid.NewGuid().ToString("N"), "Assets");
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Data);
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Server = GameServer.Server.Start(port);
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
        Engine.Reset();
        loginID.url = "http://results-api.example/Home/";
        Example.Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Run(0.2);
    }

    public void Dispose()
    {
        Engine.Reset();
        Server.Dispose();
        Directory.Delete(Path.GetDirectoryName(Data), true);
    }

    /// <summary>Runs the commands; after a bet or a delete, waits until the board is free again.</summary>
    protected static void Do(params string[] commands)
    {
        foreach (var c in commands)
        {
            Example.Commands.Run(c);
            if (c is "key F6" or "key F8" or "click hockey/bet" or "click hockey/delete")
                Until(() => Engine.Visible.All(g => g.name != "touchDisable") && Engine.Visible.All(g => g.name != "bet" || g.GetComponent<UnityEngine.UI.Button>().interactable));
        }
    }

    /// <summary>Runs the commands while the server cannot be reached.</summary>
    protected static void Offline(params string[] commands)
    {
        var server = Environment.GetEnvironmentVariable("GAME_SERVER");
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:1");
        try { Do(commands); }
        finally { Environment.SetEnvironmentVariable("GAME_SERVER", server); }
    }

    protected static GameObject Find(string path) => Example.Commands.Find(path);
    protected static T Find<T>(string path) => Find(path).GetComponent<T>();
    /// <summary>Runs frames until the condition holds, for at most ten seconds.</summary>
    protected static void Until(Func<bool> condition)
    {
        var end = DateTime.UtcNow.AddSeconds(10);
        while (!condition() && DateTime.UtcNow < end) Engine.Run(0.05);
    }

    protected static bool Shown(string path) => Engine.Visible.Any(g => Example.Commands.PathOf(g) == path);
    protected static string Show() => Example.Commands.Show();
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    /// <summary>Waits past the next quarter hour when fewer than 30 s remain before it.</summary>
    protected static void AwayFromDraw()
    {
        var now = DateTime.Now;
        var left = 900 - (now.Minute % 15 * 60 + now.Second + now.Millisecond / 1000.0);
        if (left < 30) Thread.Sleep(TimeSpan.FromSeconds(left + 1));
    }

    /// <summary>Logs in and waits for the thousand board to show its draw.</summary>
    protected void Board()
    {
        AwayFromDraw();
        Login(wait: 2.5);
        Assert.Equal(1, Scene);
    }

    protected static string Text(string path) => Find<TMPro.TextMeshProUGUI>(path).text;
    protected static string Field(string path) => Find<TMPro.TMP_InputField>(path).text;

    protected static void Login(string id = "1001", string password = "1234", double wait = 1.5) =>
        Do($"type login/logId {id}", $"type login/passwordId {password}", "click login/enter", $"wait {wait}");
}
