/*
 * Exercises the game UI's command senders and server event handlers through a GameScene harness,
 * each test building and disposing its own scene. Reply runs the given send action and answers it
 * with the scripted body. Push delivers a server event. Afterwards the tests check player fields,
 * the shared Config.instance lists, the command bodies the server recorded (read back with Sent)
 * and the captured console output. A trailing number on Reply, as in the by-name friend lookup,
 * makes the reply fail instead of succeed.
 */
using System;
using System.Collections.Generic;
using ClientCommon;
using ClientCommon.CommandBody;
using ClientCommon.PacketData;
using ClientCommon.ServerEventBody;
using Xunit;

public class GameUITests
{
    [Fact]
    public void StatResetAppliesTheHeroOfTheReply()
    {
        using (GameScene game = new GameScene())
        {
            // The reply's hero carries level 12 and 33 stat points, and the asserts expect both to
            // be copied onto the player; exp 40 is sent in the reply but not checked.
            game.Reply(ClientCommandName.ADVENTURER_STAT_INIT, new InitStatResponseBody { accountHero = new PDAccountHero { level = 12, exp = 40, statPoint = 33 } }, () => game.UI.SendInitStat());
            Assert.Equal(33, game.Player.StatPoint);
            Assert.Equal(12, game.Player.Level);
        }
    }

    [Fact]
    public void FriendsAreAddedByRecommendationAndNameAndDeleted()
    {
        using (GameScene game = new GameScene())
        {
            // Two friends, hero ids 8 and 9, feed every reply below, so each printed list shows
            // both names in array order.
            PDFriend[] friends = { new PDFriend { accountHeroId = 8, name = "Ann" }, new PDFriend { accountHeroId = 9, name = "Bob" } };
            game.Reply(ClientCommandName.ADVENTURER_FRIEND_ADD_RECOMMEND, new FriendAddRecommendResponseBody { addedFriends = friends }, () => game.UI.SendFriendAddRecommend(new[] { 8, 9 }));
            // Sent reads back the last recorded body for the command, showing the ids go out
            // unchanged and in the order given.
            Assert.Equal(new[] { 8, 9 }, game.Sent<FriendAddRecommendCommandBody>(ClientCommandName.ADVENTURER_FRIEND_ADD_RECOMMEND).friendAccountHeroIds);
            game.Reply(ClientCommandName.ADVENTURER_FRIEND_ADD_TONAME, new FriendAddToNameResponseBody { friends = friends }, () => game.UI.SendFriendAddToName("Bob", 1));
            // A null body with a trailing 1 makes the by-name add fail; the test expects the
            // no-such-hero message rather than a friend list.
            game.Reply(ClientCommandName.ADVENTURER_FRIEND_ADD_TONAME, null, () => game.UI.SendFriendAddToName("Nobody", 1), 1);
            // After deleting id 8 the reply lists only the second friend, and the printed list is
            // expected to name just that one.
            game.Reply(ClientCommandName.ADVENTURER_FRIEND_DELETE, new FriendDeleteResponseBody { friends = new[] { friends[1] } }, () => game.UI.SendFriendDelete(8));
            // The plain friend add goes through the generic sender with an empty Body, so only the
            // handler's printing of the reply is tested here.
            game.Reply(ClientCommandName.ADVENTURER_FRIEND_ADD, new FriendAddResponseBody { friends = friends }, () => game.UI.SendGenericCommand(new Body(), ClientCommandName.ADVENTURER_FRIEND_ADD));

            string output = game.Output.ToString();
            // Assert.Contains matches substrings anywhere in the output, so the order of these
            // lines is not checked.
            foreach (string line in new[] { "Friends added: Ann, Bob", "Friend added by name: Ann, Bob", "No hero has that name", "Friend deleted, friends: Bob", "Friends: Ann, Bob" })
            {
                Assert.Contains(line, output);
            }
        }
    }

    [Fact]
    public void DailyActiveEntryCountsMinutesForTimedEntries()
    {
        using (GameScene game = new GameScene())
        {
            // Counts are read from the shared Config.instance list, so the expected 30 and 3 after
            // one event each also depend on the entries' starting counts in the config the scene
            // loads.
            game.Push(EventSubCode.ADVENTURER_DAILY_ACTIVE_ENTRY, new SEBDailyActiveEntryEventBody { entryId = 1 });
            game.Push(EventSubCode.ADVENTURER_DAILY_ACTIVE_ENTRY, new SEBDailyActiveEntryEventBody { entryId = 2 });
            Assert.Equal(30, Config.instance.DailyActiveEntryList.Find(a => a.EntryId == 1).CurrentObjectCount);
            Assert.Equal(3, Config.instance.DailyActiveEntryList.Find(a => a.EntryId == 2).CurrentObjectCount);
            Assert.Contains("A daily activity reward is ready", game.Output.ToString());
        }
    }

    [Fact]
    public void VipRewardAddsItemsAndPetsAndIsTakenOnce()
    {
        using (GameScene game = new GameScene())
        {
            // Slot 2 already holds one of item 52001, so the expected count of 4 means the reply's
            // count replaces the stored one instead of adding to it, which would give 5.
            game.Player.InventoryList.Add(new InventorySlot { SlotNo = 2, SlotItemType = 2, Count = 1, SlotItem = new HeroItem { ItemId = 52001 } });
            // The star essence and magic powder in the reply are expected to become the player's
            // values, and both item and pet slot changes arrive in this one body.
            game.Reply(ClientCommandName.ADVENTURER_VIP_LEVEL_REWARD_ACQUIRE, new AcquireVipLevelRewardResponseBody
            {
                starEssence = 70,
                magicPowder = 80,
                changedInventorySlots = new[]
                {
                    new PDInventorySlot { slotNo = 2, inventoryItemType = 2, cm_itemId = 52001, cm_count = 4 },
                    new PDInventorySlot { slotNo = 5, inventoryItemType = 2, cm_itemId = 101, cm_count = 9 },
                },
                changedPetInventorySlots = new[] { new PDAccountHeroPet { inventorySlotNo = 1, accountHeroPetId = Guid.NewGuid(), petId = 44, level = 3 } },
            }, () => game.UI.SendAcquireVipLevelReward(2));

            // Only level 2 is marked as taken while level 1 stays rewardable, so acquiring touches
            // just the requested level.
            Assert.False(Config.instance.VIPLevelList.Find(a => a.VipLevel == 2).Rewardable);
            Assert.True(Config.instance.VIPLevelList.Find(a => a.VipLevel == 1).Rewardable);
            Assert.Equal(70, game.Player.StarEssense);
            Assert.Equal(80, game.Player.MagicPowder);
            Assert.Equal(4, game.Player.InventoryList.Find(a => a.SlotNo == 2).Count);
            Assert.Equal(9, game.Player.InventoryList.Find(a => a.SlotNo == 5).Count);
            // Only the gold bar asks to be used; the potion does not.
            Assert.Equal(2, Assert.Single(game.UI.MarbleInventorySlotList).SlotNo);
            // The one pet slot in the reply becomes the player's only pet slot and holds pet 44.
            Assert.Equal(44, Assert.Single(game.Player.PetInventorySlotList).HeroPet.PetId);
        }
    }

    [Fact]
    public void AccomplishedAchievementsAreMarkedInTheirMaster()
    {
        using (GameScene game = new GameScene())
        {
            // The entries name achieve ids 2 and 9. Index 1 of AchieveMasterList is expected
            // completed and index 0 not. Id 9 is checked against no master, yet the message still
            // counts both entries.
            game.Push(EventSubCode.ADVENTURER_ACHIEVE_ACCOMPLISHED, new SEBAchieveAccomplishedEventBody
            {
                ownDia = 25,
                achievePoint = 300,
                entries = new[] { new PDAccountHeroAchieveEntry { achieveId = 2, entryNo = 1 }, new PDAccountHeroAchieveEntry { achieveId = 9, entryNo = 1 } },
            });
            Assert.True(Config.instance.AchieveMasterList[1].Entries[0].Completed);
            Assert.False(Config.instance.AchieveMasterList[0].Entries[0].Completed);
            // Dia and achieve points are expected to equal the values the event carries.
            Assert.Equal(25, game.Player.OwnDia);
            Assert.Equal(300, game.Player.AchievePoint);
            Assert.Contains("2 achievement entries accomplished", game.Output.ToString());
        }
    }

    [Fact]
    public void SettingsAreKeptWhenTheServerAgrees()
    {
        using (GameScene game = new GameScene())
        {
            // A null body with no error code counts as agreement, so the rate 40 is kept on the
            // player as well as sent in the command body.
            game.Reply(ClientCommandName.ADVENTURER_PREF_POTION_AUTO_RATE_BATTLE_SETTING, null, () => game.UI.SendPotionAutoRateBattleSetting(40));
            Assert.Equal(40, game.Player.HpPotionAutoRate);
            Assert.Equal(40, game.Sent<PotionAutoRateBattleSettingCommandBody>(ClientCommandName.ADVENTURER_PREF_POTION_AUTO_RATE_BATTLE_SETTING).hpPotionAutoRate);

            // Ten flags with three set; the asserts expect grade-1 gear, gold and other loot on
            // and jewels off.
            List<bool> loot = new List<bool> { true, false, false, false, false, false, false, true, false, true };
            // Scripting the reply directly, instead of through Reply, lets the test look at the
            // player between the send and the next engine frame.
            game.Server.Script((short)ClientCommandName.ADVENTURER_PREF_LOOTING_BATTLE_SETTING, null);
            game.UI.SendLootingBattleSetting(loot);
            // The flags are not applied at send time, so gold looting is still off until the reply
            // is handled.
            Assert.False(game.Player.IsLootGold);
            // One frame delivers the scripted reply, and only then are the loot flags applied.
            UnityEngine.EngineLoop.RunFrame();
            Assert.True(game.Player.IsLootGearGrade1 && game.Player.IsLootGold && game.Player.IsLootEtc && !game.Player.IsLootJewel);

            // Whisper refusal is turned on beforehand so the test can see the sent body keep it
            // while option 2 turns trade refusal on.
            game.Player.WhisperRefused = true;
            game.Reply(ClientCommandName.ADVENTURER_PREF_GAME_SETTING, null, () => game.UI.SendGamePreferencesSetting(2, true));
            GamePreferencesSettingCommandBody sent = game.Sent<GamePreferencesSettingCommandBody>(ClientCommandName.ADVENTURER_PREF_GAME_SETTING);
            // The sent body has whisper and trade refused but party invites allowed, so the call
            // changes only the option its first argument selects.
            Assert.True(sent.whisperRefused && sent.tradeRequestRefused && !sent.partyInviteRefused);
            Assert.True(game.Player.TradeRequestRefused);
            // Option 7 set to false is expected to leave both earlier refusals in place.
            game.Reply(ClientCommandName.ADVENTURER_PREF_GAME_SETTING, null, () => game.UI.SendGamePreferencesSetting(7, false));
            Assert.True(game.Player.WhisperRefused && game.Player.TradeRequestRefused);

            // The four flags true, false, true, false are expected to turn push and honor-ranking
            // push on and mail push off.
            game.Reply(ClientCommandName.ADVENTURER_PREF_ACCOUNT_SETTING, null, () => game.UI.SendAccountPreferencesSetting(new List<bool> { true, false, true, false }));
            Assert.True(game.Player.PushEnabled && game.Player.FieldOfHonorRankingChangePushEnabled && !game.Player.ReceiveMailPushEnabled);
        }
    }

    [Fact]
    public void MoneyBuffSubtractsWhatWasSpentAndAddsTheBuffOfItsId()
    {
        using (GameScene game = new GameScene())
        {
            game.Player.Dia = 100;
            game.Player.Gold = 1000;
            game.Player.OwnGold = 500;
            // The reply lists amounts spent, which are subtracted: 100 - 10 = 90 dia, 1000 - 200 =
            // 800 gold, 500 - 50 = 450 own gold.
            MoneyBuffUseResponseBody spent = new MoneyBuffUseResponseBody { usedDia = 10, usedGold = 200, usedOwnGold = 50 };
            game.Reply(ClientCommandName.ADVENTURER_MONEYBUFF_USE, spent, () => game.UI.SendMoneyBuffUse(1));
            Assert.Equal(90, game.Player.Dia);
            Assert.Equal(800, game.Player.Gold);
            Assert.Equal(450, game.Player.OwnGold);
            Assert.Equal(1, game.Player.GoldBuffCount);
            // The same spent body is replayed for id 3. The gold buff count stays at 1 and a dia
            // buff appears, so the kind of buff follows the requested id; balances are not
            // rechecked after this second use.
            game.Reply(ClientCommandName.ADVENTURER_MONEYBUFF_USE, spent, () => game.UI.SendMoneyBuffUse(3));
            Assert.Equal(1, game.Player.GoldBuffCount);
            Assert.Equal(1, game.Player.DiaBuffCount);
        }
    }

    [Fact]
    public void BattlePowerRankingsAreShown()
    {
        using (GameScene game = new GameScene())
        {
            PDBattlePowerRanking[] rankings = { new PDBattlePowerRanking { ranking = 1, name = "Ann", battlePower = 9100 }, new PDBattlePowerRanking { ranking = 2, name = "Bob", battlePower = 8700 } };
            // Each ranking is expected as one line with its place, its name and its battle power
            // in parentheses.
            game.Reply(ClientCommandName.ADVENTURER_ACHIEVE_RANKING_BATTLE_POWER_RANKINGS, new BattlePowerRankingsResponseBody { rankings = rankings }, () => game.UI.SendBattlePowerRankings());
            Assert.Contains("Battle power ranking 1: Ann (9100)", game.Output.ToString());
            Assert.Contains("Battle power ranking 2: Bob (8700)", game.Output.ToString());
        }
    }
}
