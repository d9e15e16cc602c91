using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Servers;
using UnityEngine;

/// <summary>
/// The Intro scene loaded by the engine stand-in, with the account server replacement on a free port,
/// a game server stand-in and a fresh PlayerPrefs folder. What the views print is kept in Output.
/// </summary>
public class IntroScene : IDisposable
{
    readonly TextWriter _console = Console.Out;
    public readonly StringWriter Output = new StringWriter();
    public readonly AccountServer Accounts;
    public readonly GameServer Server;
    public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "intro-tests", Guid.NewGuid().ToString("N"));

    public Intro View { get { return UnityEngine.Object.FindObjectOfType<Intro>(); } }
    public IntroController Controller { get { return View.IntroController; } }

    /// <summary>With startAccountServer false the account server URL leads nowhere.</summary>
    public IntroScene(bool startAccountServer = true, Action<AccountServer> prepare = null, bool load = true)
    {
        EngineLoop.Reset();
        Config.Reload();
        Application.persistentDataPath = DataFolder;
        PlayerPrefs.Reload();
        NativeSide.SignedInAccount = "tester";

        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Config.instance.AccountServerUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        if (startAccountServer) Accounts = AccountServer.Start(Config.instance.AccountServerUrl, Path.Combine(DataFolder, "users.json"));
        if (prepare != null) prepare(Accounts);
        Server = GameServer.Start();

        Scenes.Register();
        Console.SetOut(Output);
        if (load) Load();
    }

    public void Load()
    {
        Application.LoadLevel("Intro");
        EngineLoop.RunFrame();
    }

    /// <summary>Runs frames until the output holds the text; false if it never does.</summary>
    public bool Shows(string text)
    {
        return EngineLoop.RunUntil(() => Output.ToString().Contains(text), 600);
    }

    public void Dispose()
    {
        Console.SetOut(_console);
        if (Accounts != null) Accounts.Dispose();
    }
}
