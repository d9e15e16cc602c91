/*
 * Tests for the sky dungeon's client side. EnterSkyDungeon replies to the enter command with
 * dungeon id 1, sends it and runs one frame. Two tests build on it: one checks the loaded scene,
 * controller, menus and music, and one pushes a start event and waits for the boss. A third builds
 * its view alone with no controller. Each test disposes its GameScene through using.
 */
using ClientCommon;
using ClientCommon.CommandBody;
using ClientCommon.PacketData;
using ClientCommon.ServerEventBody;
using UnityEngine;
using Xunit;

public class SkyDungeonTests
{
    static GameScene EnterSkyDungeon()
    {
        GameScene game = new GameScene();
        // The canned response carries dungeon id 1, and the lambda sends the enter command through
        // the UI.
        game.Reply(ClientCommandName.ADVENTURER_SKY_DUNGEON_ENTER, new SkyDungeonEnterResponseBody { skyDungeonId = 1 },
            () => game.UI.SendGenericCommand(new Body(), ClientCommandName.ADVENTURER_SKY_DUNGEON_ENTER));
        EngineLoop.RunFrame();
        return game;
    }

    [Fact]
    public void EnteringLoadsTheSceneWithItsMenusAndMusic()
    {
        using (GameScene game = EnterSkyDungeon())
        {
            Assert.Equal("SkyDungeon", Application.loadedLevelName);
            Assert.IsType<SkyDungeonController>(InGameController.Inst);
            Assert.Same(Object.FindObjectOfType<SkyDungeonView>(), InGameController.Inst.ControlledView);
            string output = game.Output.ToString();
            foreach (string line in new[] { "Battle menu shown", "Quest info hidden", "Auto play button shown", "Right top menu hidden", "Left top menu hidden", "SkyDungeon panel shown", "[BGM] BGM_A_StoryDungeon" })
            {
                Assert.Contains(line, output);
            }
            // Exactly one output line may name the dungeon track, so the music must not start
            // twice.
            Assert.Single(game.Output.ToString().Split('\n'), line => line.Contains("BGM_A_StoryDungeon"));
        }
    }

    [Fact]
    public void TheViewPlaysItsOwnMusicWithoutAnInGameController()
    {
        using (GameScene game = new GameScene())
        {
            new GameObject("SkyDungeonView").AddComponent<SkyDungeonView>();
            // Clearing the controller leaves the view as the only source of the track.
            InGameController.Inst = null;
            EngineLoop.RunFrame();
            Assert.Contains("[BGM] BGM_A_StoryDungeon", game.Output.ToString());
        }
    }

    [Fact]
    public void TheBossAppearsTwoSecondsAfterTheStart()
    {
        using (GameScene game = EnterSkyDungeon())
        {
            game.Push(EventSubCode.ADVENTURER_SKY_DUNGEON_START, new SEBSkyDungeonStartEventBody
            {
                heroes = new[] { GameScene.Hero(7, "Me", 0, 0) },
                monsters = new[]
                {
                    new PDSkyDungeonMonsterInstance { instanceId = 601, monsterId = 1001, position = new PDVector3(3, 0, 3) },
                    new PDSkyDungeonMonsterInstance { instanceId = 602, monsterId = 2001, position = new PDVector3(0, 0, 20), isBoss = true },
                },
            });
            Assert.Equal(PlayerLocation.SkyDungeon, game.Player.InDungeonInfo.Location);
            // No appearance may be logged within these 55 frames.
            for (int i = 0; i < 55; i++) EngineLoop.RunFrame();
            Assert.DoesNotContain("appears", game.Output.ToString());

            // The message uses the position of monster 602, the only one flagged isBoss, and must
            // appear within the RunUntil limit of 10.
            Assert.True(EngineLoop.RunUntil(() => game.Output.ToString().Contains("Sky Garden: Storm Lord appears at (0.0, 0.0, 20.0)"), 10));
            Assert.False(game.UI.IsMovable);
            Assert.Contains("Movement locked", game.Output.ToString());
            Assert.Contains("[BGM] BGM_A_BossBattle", game.Output.ToString());
            // The boss is stored under its instance id, not its monster id 2001.
            Assert.True(InGameController.Inst.monsterManager.ContainsKey(602));
        }
    }
}
