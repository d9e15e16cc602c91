using System;
using ClientCommon;
using ClientCommon.CommandBody;
using ClientCommon.PacketData;
using ClientCommon.ServerEventBody;
using Xunit;

public class QuestTests
{
    static PDDailyQuestRound Round(int no)
    {
        return new PDDailyQuestRound { no = no, monsterId = 1001, monsterCount = 10, starGrade = 1 };
    }

    static void NewDay(GameScene game, DateTime date)
    {
        game.Push(EventSubCode.ADVENTURER_DAILY_CONTENT_ADD, new SEBDailyContentAddEventBody
        {
            date = date,
            dailyQuest = new PDAccountHeroDailyQuest { chapterId = 1, currentRound = Round(1) },
            suppressionQuest = new PDAccountHeroSuppressionQuest { chapterId = 2, currentRound = new PDSuppressionQuestRound { no = 1 } },
        });
    }

    [Fact]
    public void DailyContentIsResetOnANewDayOnly()
    {
        using (GameScene game = new GameScene())
        {
            DailyActiveEntry gearUpgrade = Config.instance.DailyActiveEntryList.Find(a => a.ObjectType == (int)ActiveQuestObjectType.DailyQuestGearUpgrade);
            gearUpgrade.CurrentObjectCount = 2;
            NewDay(game, game.Player.Date.AddHours(5));
            Assert.Null(game.Player.DailyQuest);
            Assert.Equal(2, gearUpgrade.CurrentObjectCount);

            NewDay(game, game.Player.Date.AddDays(1));
            Assert.Equal(1, game.Player.DailyQuest.CurrentRound.No);
            Assert.Equal(1, game.Player.SuppressionQuest.CurrentRound.No);
            Assert.Equal(0, gearUpgrade.CurrentObjectCount);
            Assert.Equal(new DateTime(2026, 12, 15), game.Player.Date);
            Assert.Equal(2, game.Output.ToString().Split("Daily quest updated").Length - 1);
        }
    }

    [Fact]
    public void DailyQuestRoundsAdvanceAndShowTheirRewards()
    {
        using (GameScene game = new GameScene())
        {
            NewDay(game, game.Player.Date.AddDays(1));
            game.Player.InventoryList.Add(new InventorySlot { SlotNo = 1, SlotItemType = 2, Count = 3, SlotItem = new HeroItem { ItemId = 101 } });

            game.Reply(ClientCommandName.ADVENTURER_DAILY_QUEST_ROUND_START_GRADE_UPGRADE, new DailyQuestRoundStarGradeUpgradeResponseBody { ownGold = 90 }, () => game.UI.SendDailyQuestRoundStarGradeUpgrade());
            Assert.True(game.Player.DailyQuest.CurrentRound.IsStarGradeUp);
            Assert.Equal(90, game.Player.OwnGold);

            game.Reply(ClientCommandName.ADVENTURER_DAILY_QUEST_ROUND_COMPLETE, new DailyQuestRoundCompleteResponseBody
            {
                nextRound = Round(2),
                changedInventorySlots = new[] { new PDInventorySlot { slotNo = 1, inventoryItemType = 2, cm_itemId = 101, cm_count = 5 } },
                accountHero = new PDAccountHero { level = 20 },
            }, () => game.UI.SendDailyQuestRoundComplete());
            Assert.Equal(1, game.Sent<DailyQuestRoundCompleteCommandBody>(ClientCommandName.ADVENTURER_DAILY_QUEST_ROUND_COMPLETE).roundNo);
            Assert.Equal(2, game.Player.DailyQuest.CurrentRound.No);
            Assert.Equal(20, game.Player.Level);
            Assert.Contains("Toast: HP Potion x2 acquired.", game.Output.ToString());

            game.Reply(ClientCommandName.ADVENTURER_DAILY_QUEST_ROUND_PAY_COMPLETE, new DailyQuestRoundPayCompleteResponseBody
            {
                dia = 33,
                changedInventorySlots = new[] { new PDInventorySlot { slotNo = 2, inventoryItemType = 2, cm_itemId = 27001, cm_count = 1 } },
                accountHero = new PDAccountHero { level = 21 },
            }, () => game.UI.SendDailyQuestRoundPayComplete());
            Assert.True(game.Player.DailyQuest.Completed);
            Assert.Null(game.Player.DailyQuest.CurrentRound);
            Assert.Equal(33, game.Player.Dia);
            Assert.Contains("Toast: Transformation Scroll x1 acquired.", game.Output.ToString());
            Assert.Contains("Character look updated", game.Output.ToString());

            game.Reply(ClientCommandName.ADVENTURER_DAILY_QUEST_TOTAL_COMPLETE, new DailyQuestTotalCompleteResponseBody
            {
                dia = 40,
                changedInventorySlots = new PDInventorySlot[0],
                accountHero = new PDAccountHero { level = 22 },
            }, () => game.UI.SendDailyQuestTotalComplete());
            Assert.Equal(40, game.Player.Dia);
            Assert.Equal(22, game.Player.Level);
            Assert.Contains("Daily quest complete", game.Output.ToString());
        }
    }

    [Fact]
    public void SuppressionRoundShowsTheDiamondsGained()
    {
        using (GameScene game = new GameScene())
        {
            NewDay(game, game.Player.Date.AddDays(1));
            game.Player.OwnDia = 120;
            game.Reply(ClientCommandName.ADVENTURER_SUPPRESSION_QUEST_ROUND_COMPLETE, new SuppressionQuestRoundCompleteResponseBody { ownDia = 150, nextRound = new PDSuppressionQuestRound { no = 2 } }, () => game.UI.SendSuppressionQuestRoundComplete());
            Assert.Equal(2, game.Player.SuppressionQuest.CurrentRound.No);
            Assert.Equal(150, game.Player.OwnDia);
            Assert.Contains("Toast: Diamonds +30", game.Output.ToString());

            game.Reply(ClientCommandName.ADVENTURER_SUPPRESSION_QUEST_ROUND_COMPLETE, new SuppressionQuestRoundCompleteResponseBody { ownDia = 150 }, () => game.UI.SendSuppressionQuestRoundComplete());
            Assert.True(game.Player.SuppressionQuest.Completed);
            Assert.Null(game.Player.SuppressionQuest.CurrentRound);
        }
    }
}
