/*
 * Checks the in-game controller through a GameScene: its handler tables, its starting state after
 * entering the town, the bodies of the combat events it sends, and how moves, teleports and server
 * events keep heroes and monsters consistent. heroDataManager and monsterDataManager hold what the
 * server reported, and heroManager and monsterManager hold built objects. A move queues newly
 * in-range heroes and monsters in CreateHeroList and CreateMonsterList and drops out-of-range
 * objects at once. The next EngineLoop.RunFrame builds the queued heroes and empties their list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ClientCommon;
using ClientCommon.ClientEventBody;
using ClientCommon.CommandBody;
using ClientCommon.PacketData;
using ClientCommon.ServerEventBody;
using UnityEngine;
using Xunit;

public class InGameTests
{
    [Fact]
    public void EveryRegisteredCodeReachesItsOwnHandler()
    {
        using (GameScene game = new GameScene())
        {
            ViewController controller = game.Controller;
            // The handler tables are private instance fields, so reflection reads them from the
            // scene's controller.
            var operations = (Dictionary<short, OperationHandler>)typeof(ViewController).GetField("OperationHandlers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller);
            var events = (Dictionary<short, EventSubCodeHandler>)typeof(ViewController).GetField("EventSubCodeHandlers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller);
            // The counts are fixed, so adding or removing any registration changes these expected
            // numbers.
            Assert.Equal(322 + 27, operations.Count);
            Assert.Equal(65 + 64, events.Count);
            // Distinct handler types equal to the entry count show that no two codes share a
            // handler class.
            Assert.Equal(operations.Count, operations.Values.Select(a => a.GetType()).Distinct().Count());
            Assert.Equal(events.Count, events.Values.Select(a => a.GetType()).Distinct().Count());

            // Every command code, sent and answered with an error, finds a handler.
            foreach (short code in operations.Keys)
            {
                // Each reply has a null body and the error 50, so every handler is reached on its
                // failure path.
                game.Reply((ClientCommandName)code, null, () => game.UI.SendGenericCommand(new Body(), (ClientCommandName)code), 50);
            }
            // No output line may report a missing handler for any registered code.
            Assert.DoesNotContain("No handler", game.Output.ToString());
            // The server is expected to have seen exactly one command code beyond those in the
            // table.
            Assert.Equal(operations.Count, game.Server.CommandCodes().Count - 1);
        }
    }

    [Fact]
    public void TheControllerStartsWithThePlayerAndTheFlightAreaCentre()
    {
        using (GameScene game = new GameScene())
        {
            // The scene's player is hero 7. The flight area centre is expected at (200, 40, 0),
            // its y matching MaxHeight 40.
            Assert.Equal(7, game.Controller.PlayerId);
            Assert.Equal(40, game.Controller.MaxHeight);
            Vector3 centre = game.Controller.FlightAreaCenter;
            Assert.Equal(200, centre.x);
            Assert.Equal(40, centre.y);
            Assert.Equal(0, centre.z);
            Assert.Contains("Minimap ready", game.Output.ToString());
        }
    }

    [Fact]
    public void EnteringTheTownFillsThePlaceAndBuildsWhatIsInRange()
    {
        using (GameScene game = new GameScene())
        {
            // Entering the town sends HeroLogin. Heroes 7, 8 and 9 all get data but only 7 and 8
            // get objects, and monster 501 is built.
            Assert.Contains((short)ClientCommandName.HeroLogin, game.Server.CommandCodes());
            Assert.Equal(new[] { 7, 8, 9 }, game.Controller.heroDataManager.Keys.OrderBy(a => a));
            Assert.Equal(new[] { 7, 8 }, game.Controller.heroManager.Keys.OrderBy(a => a));
            Assert.Equal(new[] { 501L }, game.Controller.monsterManager.Keys);
            Assert.Equal(PlayerLocation.Town, game.Player.InDungeonInfo.Location);
            Assert.Contains("[BGM] BGM_A_Town", game.Output.ToString());
        }
    }

    [Fact]
    public void MovingSendsTheMoveAndKeepsWhatIsInRange()
    {
        using (GameScene game = new GameScene())
        {
            InGameController controller = game.Controller;
            game.Push(EventSubCode.NP_HERO_ENTER, new SEBHeroEnterEventBody { hero = GameScene.Hero(10, "Cat", 95, 20) });
            game.Push(EventSubCode.MS_MONSTER_INTEREST_AREA_IN, new SEBMonsterInterestAreaEnterEventBody { monsters = new[] { GameScene.Monster(503, 100, 4) } });

            // Heroes are measured on x and z from the player's object, monsters in 3D from the new position.
            controller.FindPlayer().transform.position = new Vector3(100, 50, 0);
            // The move is sent with the new position and rotation, and the range check runs right
            // away: heroes 9 and 10 and monster 503 are queued, while hero 8 and monster 501 are
            // removed.
            controller.SendPlayerMovement(7, new Vector3(100, 0, 0), 45);
            CEBHeroMoveEventBody move = game.Server.LastBody<CEBHeroMoveEventBody>((short)ClientEventName.HeroMove);
            Assert.Equal(100, move.position.x);
            Assert.Equal(45, move.rotationY);
            Assert.Equal(new[] { 9, 10 }, controller.CreateHeroList.OrderBy(a => a));
            Assert.Equal(new[] { 503L }, controller.CreateMonsterList);
            Assert.False(controller.heroManager.ContainsKey(8));
            Assert.False(controller.monsterManager.ContainsKey(501));

            // The frame builds the queued heroes and empties their queue; the player, hero 7,
            // stays built.
            EngineLoop.RunFrame();
            Assert.Equal(new[] { 7, 9, 10 }, controller.heroManager.Keys.OrderBy(a => a));
            Assert.Empty(controller.CreateHeroList);

            int sent = game.Server.Requests.Count;
            // With the last argument false the move is applied only locally: no request goes out,
            // yet hero 7's stored x becomes 0.
            controller.SendPlayerMovement(7, new Vector3(0, 0, 0), 0, false);
            Assert.Equal(sent, game.Server.Requests.Count);
            Assert.Equal(0, controller.heroDataManager[7].Position.x);

            // Exit events remove both the data entry and the built object for the hero and the
            // monster.
            game.Push(EventSubCode.NP_HERO_EXIT, new SEBHeroExitEventBody { accountHeroId = 9 });
            game.Push(EventSubCode.MS_MONSTER_INTEREST_AREA_OUT, new SEBMonsterInterestAreaExitEventBody { instanceIds = new[] { 503L } });
            Assert.False(controller.heroDataManager.ContainsKey(9) || controller.heroManager.ContainsKey(9));
            Assert.False(controller.monsterDataManager.ContainsKey(503) || controller.monsterManager.ContainsKey(503));

            // A move event updates both the stored position and the built object's transform, here
            // to z 3.
            game.Push(EventSubCode.CR_HERO_MOVE, new SEBHeroMoveEventBody { accountHeroId = 10, position = new PDVector3(1, 2, 3), rotationY = 9 });
            Assert.Equal(3, controller.heroDataManager[10].Position.z);
            Assert.Equal(3, controller.heroManager[10].transform.position.z);
        }
    }

    [Fact]
    public void CombatEventsCarryTheAutoFlagsAndTargets()
    {
        using (GameScene game = new GameScene())
        {
            InGameController controller = game.Controller;
            // The hit event's isAutoBattle flag is expected to follow the player's auto-attack
            // setting.
            controller.FindPlayer().playerControl.m_bAutoAttack = true;

            controller.SendPlayerBeginAttackEvent(7, 2, new Vector3(1, 2, 3), 30);
            Assert.Equal(2, game.Server.LastBody<CEBHeroBeginAttackEventBody>((short)ClientEventName.HeroBeginAttack).attackMotionNo);

            // Target 8 is expected to go out as a hero id and 501 as a monster instance id, each
            // time with the other id left 0.
            controller.SendPlayerAttackHitEvent(7, 8, 1);
            CEBHeroAttackHitEventBody hit = game.Server.LastBody<CEBHeroAttackHitEventBody>((short)ClientEventName.HeroAttackHit);
            Assert.True(hit.isAutoBattle);
            Assert.Equal(8, hit.accountHeroId);
            Assert.Equal(0, hit.monsterInstanceId);
            controller.SendPlayerAttackHitEvent(7, 501, 2);
            hit = game.Server.LastBody<CEBHeroAttackHitEventBody>((short)ClientEventName.HeroAttackHit);
            Assert.Equal(501, hit.monsterInstanceId);
            Assert.Equal(0, hit.accountHeroId);

            // Skill 10 is expected to send the first position as its target and skill 11 the
            // second, so the target position depends on the skill.
            controller.SendPlayerBeginCastEvent(7, 10, 0, new Vector3(1, 0, 1), new Vector3(9, 0, 9));
            Assert.Equal(1, game.Server.LastBody<CEBHeroBeginCastEventBody>((short)ClientEventName.HeroBeginCast).targetPosition.x);
            controller.SendPlayerBeginCastEvent(7, 11, 0, new Vector3(1, 0, 1), new Vector3(9, 0, 9));
            Assert.Equal(9, game.Server.LastBody<CEBHeroBeginCastEventBody>((short)ClientEventName.HeroBeginCast).targetPosition.x);

            // The begin-skill event is expected to carry isAutoBattle false even though auto
            // attack is on.
            controller.SendPlayerBeginSkillEvent(7, 12);
            CEBHeroBeginSkillEventBody skill = game.Server.LastBody<CEBHeroBeginSkillEventBody>((short)ClientEventName.HeroBeginSkill);
            Assert.False(skill.isAutoBattle);
            Assert.Equal(12, skill.skillId);
        }
    }

    [Fact]
    public void TeleportWithinTheContinentMovesThePlayerOnce()
    {
        using (GameScene game = new GameScene())
        {
            InGameController controller = game.Controller;
            // The reply moves the player object and its stored data to x 95. The range check that
            // follows puts hero 9 either in the build queue or among the built heroes.
            game.Reply(ClientCommandName.TeleportSame, new TeleportSameResponseBody(), () => game.UI.SendTeleportSame(new Vector3(95, 1, 5), 180));
            Assert.Equal(95, game.Sent<TeleportSameCommandBody>(ClientCommandName.TeleportSame).position.x);
            Assert.Equal(95, controller.FindPlayer().transform.position.x);
            Assert.Equal(95, controller.heroDataManager[7].Position.x);
            Assert.Contains(9, controller.CreateHeroList.Concat(controller.heroManager.Keys));

            // A second reply finds the request cleared and moves nobody.
            controller.FindPlayer().transform.position = new Vector3(0, 0, 0);
            game.Reply(ClientCommandName.TeleportSame, new TeleportSameResponseBody(), () => game.UI.SendGenericCommand(new Body(), ClientCommandName.TeleportSame));
            Assert.Equal(0, controller.FindPlayer().transform.position.x);

            // Another hero's same-continent teleport updates both its data and its built object.
            game.Push(EventSubCode.NP_TELEPORT_SAME, new SEBHeroMoveEventBody { accountHeroId = 9, position = new PDVector3(90, 0, 0) });
            Assert.Equal(90, controller.heroDataManager[9].Position.x);
            Assert.Equal(90, controller.heroManager[9].transform.position.x);

            // A reply to the other-continent teleport must be handled without any error text in
            // the output.
            game.Reply((ClientCommandName)RESTAPI.TeleportOtherContinent, new TeleportOtherResponseBody(), () => game.UI.SendGenericCommand(new Body(), (ClientCommandName)RESTAPI.TeleportOtherContinent));
            Assert.DoesNotContain("Error", game.Output.ToString());
        }
    }
}
