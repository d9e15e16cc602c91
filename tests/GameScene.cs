using System;
using System.IO;
using ClientCommon;
using ClientCommon.CommandBody;
using ClientCommon.PacketData;
using Servers;
using UnityEngine;

/// <summary>
/// The Game scene loaded by the engine stand-in against a fresh game server stand-in, with the player
/// (hero 7) entered in town. What the views print is kept in Output.
/// </summary>
public class GameScene : IDisposable
{
    readonly TextWriter _console = Console.Out;
    public readonly StringWriter Output = new StringWriter();
    public readonly GameServer Server;
    public readonly PlayCharacter Player;

    public InGameController Controller { get { return InGameController.Inst; } }
    public GameUIController UI { get { return UnityEngine.Object.FindObjectOfType<GameUIController>(); } }

    public GameScene(string scene = "Game")
    {
        EngineLoop.Reset();
        Config.Reload();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-client-tests");
        Server = GameServer.Start();
        Player = new PlayCharacter { CharacterAccountId = 7, Name = "Me", ContinentId = 1, Date = new DateTime(2026, 12, 14) };
        Config.instance.SelectedPlayCharacter = Player;
        Server.Script((short)ClientCommandName.HeroLogin, new HeroLoginResponseBody
        {
            continentId = 1,
            heroes = new[] { Hero(7, "Me", 0, 0), Hero(8, "Ann", 10, 10), Hero(9, "Bob", 100, 0) },
            monsters = new[] { Monster(501, 5, 5), Monster(502, 200, 0) },
        });
        Scenes.Register();
        Console.SetOut(Output);
        Application.LoadLevel(scene);
        EngineLoop.RunFrame();
    }

    public static PDHero Hero(int id, string name, float x, float z)
    {
        return new PDHero { accountHeroId = id, name = name, position = new PDVector3(x, 0, z) };
    }

    public static PDMonsterInstance Monster(long id, float x, float z)
    {
        return new PDMonsterInstance { instanceId = id, monsterId = 1001, position = new PDVector3(x, 0, z) };
    }

    /// <summary>Scripts the server's reply to a command, runs the send and one frame, which hands the reply over.</summary>
    public void Reply(ClientCommandName name, Body reply, Action send, short returnCode = 0)
    {
        Server.Script((short)name, reply, returnCode);
        send();
        EngineLoop.RunFrame();
    }

    /// <summary>Pushes an event and runs one frame, which hands it over.</summary>
    public void Push(EventSubCode code, Body body)
    {
        Server.Push((short)code, body);
        EngineLoop.RunFrame();
    }

    public T Sent<T>(ClientCommandName name) where T : Body
    {
        return Server.LastBody<T>((short)name);
    }

    public void Dispose()
    {
        Console.SetOut(_console);
    }
}
