/*
 * Drives the client without a player, from start-up to the sky dungeon boss. Console output is
 * copied into a Tee so the host can poll for lines the views write. It starts the account server
 * and the scripted game server, registers what each scene holds, and loads Intro. It then
 * alternates EngineLoop.RunUntil waits with the button presses a player would make. If any wait
 * runs out, Main returns 1 through Stopped; it returns 0 once a line containing " appears at " has
 * been written.
 */
using System;
using System.IO;
using System.Text;
using ClientCommon;
using ClientCommon.CommandBody;
using ClientCommon.PacketData;
using ClientCommon.ServerEventBody;
using Servers;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It starts the account server replacement and the game server
/// stand-in, loads the Intro scene and runs frames, pressing the buttons a player would, until the sky
/// dungeon's boss appears.
/// </summary>
public static class Program
{
    /// <summary>Writes to the console and keeps what was written, so the host can see what the views show.</summary>
    class Tee : StringWriter
    {
        /// <summary>
        /// Only Write(char) and Write(string) are overridden; each appends to the StringWriter
        /// buffer first and then forwards the same text to the real console.
        /// </summary>
        readonly TextWriter _console;
        public Tee(TextWriter console) { _console = console; }
        public override Encoding Encoding { get { return _console.Encoding; } }
        public override void Write(char value) { base.Write(value); _console.Write(value); }
        public override void Write(string value) { base.Write(value); _console.Write(value); }
    }

    /// <summary>
    /// Set once at the start of Main; Shown reads it, so Shown can only be used after Main has
    /// replaced Console.Out.
    /// </summary>
    static Tee s_output;

    static bool Shown(string text)
    {
        // Searches everything written so far, so a line that matched once keeps matching for the
        // rest of the run, and each check rebuilds the whole buffer as one string.
        return s_output.ToString().Contains(text);
    }

    static void Say(string line)
    {
        Debug.Log("[Host] " + line);
    }

    public static int Main()
    {
        // Replaced before either server starts or any scene loads, so what they write to the
        // console through the overridden writes is captured from the first line.
        s_output = new Tee(Console.Out);
        Console.SetOut(s_output);

        // The using block disposes the account server on every return path, including the early
        // returns through Stopped.
        using (AccountServer.Start(Config.instance.AccountServerUrl, Path.Combine(Application.persistentDataPath, "account-users.json")))
        {
            GameServer server = GameServer.Start();
            // Replies are scripted before the first scene loads, so each command the client sends
            // on the way already has its answer.
            Script(server);
            // Scene contents must be registered before LoadLevel, or "Intro" would load with
            // nothing to build.
            Scenes.Register();
            Application.LoadLevel("Intro");

            // Each step waits for what a player would wait for, then presses the next button.
            if (!EngineLoop.RunUntil(() => Shown("[Intro] Login popup opened") || Shown("[Intro] Lobby opened on"), 600)) return Stopped();
            Intro intro = UnityEngine.Object.FindObjectOfType<Intro>();
            // If the client went straight to the lobby, the guest login press is skipped; the
            // first wait ends on either message.
            if (!Shown("[Intro] Lobby opened on"))
            {
                Say("Guest login pressed");
                intro.IntroController.GuestLoginButton_OnClicked();
            }

            if (!EngineLoop.RunUntil(() => Shown("[Intro] Lobby opened on"), 600)) return Stopped();
            Say("Game start pressed");
            intro.MainLobby_GameStart();

            // Heroes[0] is Aria (id 7), the first hero of the scripted LOGIN reply, and it is the
            // hero the CHANGE_HERO reply returns.
            if (!EngineLoop.RunUntil(() => intro.IntroController.Heroes != null, 60)) return Stopped();
            Say("First hero chosen: " + intro.IntroController.Heroes[0].name);
            intro.HeroList_Select(0);

            // Both conditions are checked, because the level name alone does not mean FindPlayer
            // already returns the player.
            if (!EngineLoop.RunUntil(() => Application.loadedLevelName == "Game" && InGameController.Inst.FindPlayer() != null, 60)) return Stopped();
            // With the scripted HeroLogin reply these counts come from three heroes and one
            // monster, if the managers hold exactly what that reply sent.
            Say("Town entered: " + InGameController.Inst.heroDataManager.Count + " heroes, " + InGameController.Inst.monsterDataManager.Count + " monsters; sky dungeon enter pressed");
            UnityEngine.Object.FindObjectOfType<GameUIController>().SendGenericCommand(new Body(), ClientCommandName.ADVENTURER_SKY_DUNGEON_ENTER);

            // The sky dungeon start is pushed only after the dungeon's background music line has
            // been written.
            if (!EngineLoop.RunUntil(() => Application.loadedLevelName == "SkyDungeon" && Shown("BGM_A_StoryDungeon"), 60)) return Stopped();
            float start = Time.time;
            Say("Sky dungeon entered; it starts at " + start.ToString("F1") + " s");
            // Pushed without a matching client command; monster 902 is the only one with isBoss
            // set, and the final wait looks for the line that announces it.
            server.Push((short)EventSubCode.ADVENTURER_SKY_DUNGEON_START, new SEBSkyDungeonStartEventBody
            {
                heroes = new[] { Hero(7, "Aria", 0, 0) },
                monsters = new[]
                {
                    new PDSkyDungeonMonsterInstance { instanceId = 901, monsterId = 1001, position = new PDVector3(4, 0, 6) },
                    new PDSkyDungeonMonsterInstance { instanceId = 902, monsterId = 2001, position = new PDVector3(0, 0, 25), isBoss = true },
                },
            });

            if (!EngineLoop.RunUntil(() => Shown(" appears at "), 300)) return Stopped();
            // Elapsed time is measured from the Time.time read just after the dungeon was entered.
            Say("The boss appeared " + (Time.time - start).ToString("F1") + " s after the start");
            return 0;
        }
    }

    static int Stopped()
    {
        Say("Stopped before the boss appeared");
        return 1;
    }

    /// <summary>
    /// The hero stands at height 0 and rotationY keeps its default of 0.
    /// </summary>
    static PDHero Hero(int id, string name, float x, float z)
    {
        return new PDHero { accountHeroId = id, name = name, position = new PDVector3(x, 0, z) };
    }

    /// <summary>The game server's replies to what the client sends on the way.</summary>
    static void Script(GameServer server)
    {
        // Each command name maps to one fixed reply; hero 7, Aria, appears in every reply, so the
        // same hero is the player throughout the run.
        server.Script((short)ClientCommandName.LOGIN, new LoginResponseBody { heroes = new[] { Hero(7, "Aria", 0, 0), Hero(8, "Brand", 0, 0) } });
        server.Script((short)ClientCommandName.CHANGE_HERO, new ChangeHeroResponseBody
        {
            hero = Hero(7, "Aria", 0, 0),
            continentId = 1,
            date = DateTime.Today,
            accountHero = new PDAccountHero { level = 12, exp = 3400, statPoint = 5 },
        });
        server.Script((short)ClientCommandName.HeroLogin, new HeroLoginResponseBody
        {
            continentId = 1,
            heroes = new[] { Hero(7, "Aria", 0, 0), Hero(21, "Corin", 8, 6), Hero(22, "Dara", 120, 40) },
            monsters = new[] { new PDMonsterInstance { instanceId = 801, monsterId = 1002, position = new PDVector3(12, 0, 3) } },
        });
        server.Script((short)ClientCommandName.ADVENTURER_SKY_DUNGEON_ENTER, new SkyDungeonEnterResponseBody { skyDungeonId = 1 });
    }
}
