/*
 * Exercises the client's adventurer trade flow through a GameScene, covering trades started here,
 * failing server replies, and events pushed from the other side. Each step has game.Reply answer
 * the command sent by a UI call with a canned response body, and Push delivers server events. The
 * test then checks the command body read back by Sent, the player's gold and inventory, and the
 * text collected in Output. Stock must run before any step that moves inventory, since those steps
 * and their expected lines assume its slots.
 */
using System;
using ClientCommon;
using ClientCommon.CommandBody;
using ClientCommon.PacketData;
using ClientCommon.ServerEventBody;
using Xunit;

public class TradeTests
{
    /// <summary>
    /// Gives the player 1000 gold, a gear in slot 1 and five of item 101 in slot 2; the counts,
    /// slot numbers and output lines asserted below all rest on these exact values.
    /// </summary>
    static void Stock(PlayCharacter player)
    {
        player.Gold = 1000;
        player.InventoryList.Add(new InventorySlot { SlotNo = 1, SlotItemType = 1, Count = 1, SlotItem = new HeroGear { AccountHeroGearId = "g1", GearId = 3001 } });
        player.InventoryList.Add(new InventorySlot { SlotNo = 2, SlotItemType = 2, Count = 5, SlotItem = new HeroItem { ItemId = 101, Owned = true } });
    }

    [Fact]
    public void TradeFromThisSideOffersItemsAndCancelGivesThemBack()
    {
        using (GameScene game = new GameScene())
        {
            Stock(game.Player);
            game.Reply(ClientCommandName.ADVENTURER_TRADE_BEGIN, null, () => game.UI.SendTradeBegin(8));
            // Sent reads back the body the UI sent for that command, here the hero id passed to
            // SendTradeBegin.
            Assert.Equal(8, game.Sent<TradeBeginCommandBody>(ClientCommandName.ADVENTURER_TRADE_BEGIN).accountHeroId);
            game.Reply(ClientCommandName.ADVENTURER_TRADE_ACCEPT, null, () => game.UI.SendTradeAccept());

            // Two of the five go first, so three stay in slot 2 until the rest follow.
            game.Reply(ClientCommandName.ADVENTURER_TRADE_REGISTER_INVENTORY, new TradeRegisterInventoryResponseBody { tradeSlotNo = 0 }, () => game.UI.SendTradeRegisterInventory(2, 2));
            Assert.Equal(2, game.Sent<TradeRegisterInventoryCommandBody>(ClientCommandName.ADVENTURER_TRADE_REGISTER_INVENTORY).count);
            game.Reply(ClientCommandName.ADVENTURER_TRADE_REGISTER_INVENTORY, new TradeRegisterInventoryResponseBody { tradeSlotNo = 1 }, () => game.UI.SendTradeRegisterInventory(1, 1));
            // Once the gear has left slot 1, only slot 2 is left, still holding 3 of the original
            // 5.
            Assert.Equal(3, Assert.Single(game.Player.InventoryList).Count);
            game.Reply(ClientCommandName.ADVENTURER_TRADE_REGISTER_INVENTORY, new TradeRegisterInventoryResponseBody { tradeSlotNo = 2 }, () => game.UI.SendTradeRegisterInventory(3, 2));
            // Offering the remaining three empties the inventory completely.
            Assert.Empty(game.Player.InventoryList);
            game.Reply(ClientCommandName.ADVENTURER_TRADE_REGISTER_GOLD, null, () => game.UI.SendTradeRegisterGold(300));
            Assert.Equal(300, game.Sent<TradeRegisterGoldCommandBody>(ClientCommandName.ADVENTURER_TRADE_REGISTER_GOLD).gold);

            // The gear comes back from trade slot 1 to the inventory slot the server names.
            game.Reply(ClientCommandName.ADVENTURER_TRADE_DELETE_INVENTORY, new TradeDeleteInventoryResponseBody { inventorySlotNo = 6 }, () => game.UI.SendTradeDeleteInventory(1));
            // The gear is looked up by the slot number from the response (6), not by its former
            // slot 1.
            Assert.IsType<HeroGear>(game.Player.InventoryList.Find(a => a.SlotNo == 6).SlotItem);

            game.Reply(ClientCommandName.ADVENTURER_TRADE_LOCK, null, () => game.UI.SendTradeLock());
            game.Reply(ClientCommandName.ADVENTURER_TRADE_CONFIRM, null, () => game.UI.SendTradeConfirm());
            game.Reply(ClientCommandName.ADVENTURER_TRADE_CONFIRM_CANCEL, null, () => game.UI.SendTradeConfirmCancel());
            // After cancelling, what is still on offer comes back: slot 2 refills to 5 (2 from
            // trade slot 0 plus 3 from trade slot 2). The gold is set from the response body.
            game.Reply(ClientCommandName.ADVENTURER_TRADE_CANCEL, new TradeCancelResponseBody { gold = 1000 }, () => game.UI.SendTradeCancel());
            Assert.Equal(5, Assert.Single(game.Player.InventoryList, a => a.SlotNo == 2).Count);
            Assert.Equal(1000, game.Player.Gold);

            string output = game.Output.ToString();
            // Contains only checks for substrings, so the order of these lines in the output is
            // not tested.
            foreach (string line in new[] { "Trade requested", "Trade accepted", "Trade slot 0 offers slot 0 (item 101 x2)", "Trade slot 2 offers slot 2 (item 101 x3)", "Trade gold offered", "Trade item back in inventory slot 6", "Trade locked", "Trade confirmed", "Trade confirmation withdrawn", "Trade cancelled" })
            {
                Assert.Contains(line, output);
            }
        }
    }

    [Fact]
    public void ACancelWithoutBodyKeepsTheGoldAndARejectedTradeShowsItsError()
    {
        using (GameScene game = new GameScene())
        {
            Stock(game.Player);
            // A slot is offered first so that the cancel below has something on offer.
            game.Reply(ClientCommandName.ADVENTURER_TRADE_REGISTER_INVENTORY, new TradeRegisterInventoryResponseBody { tradeSlotNo = 0 }, () => game.UI.SendTradeRegisterInventory(5, 2));
            // The gold is set by hand to differ from Stock's 1000. That makes it visible that a
            // cancel with no body leaves the gold untouched.
            game.Player.Gold = 700;
            game.Reply(ClientCommandName.ADVENTURER_TRADE_CANCEL, null, () => game.UI.SendTradeCancel());
            Assert.Equal(700, game.Player.Gold);
            Assert.NotNull(game.Player.InventoryList.Find(a => a.SlotNo == 2));

            // Each of these three replies carries a trailing non-zero number. The asserts expect
            // error toasts from them and no "Trade rejected" line, so a failed reject prints only
            // its error.
            game.Reply(ClientCommandName.ADVENTURER_TRADE_REJECT, null, () => game.UI.SendTradeReject(), 2);
            game.Reply(ClientCommandName.ADVENTURER_TRADE_BEGIN, null, () => game.UI.SendTradeBegin(8), 99);
            game.Reply(ClientCommandName.ADVENTURER_TRADE_LOCK, null, () => game.UI.SendTradeLock(), 50);
            string output = game.Output.ToString();
            Assert.Contains("Toast: " + Config.instance.Dic["A22_TXT_037"], output);
            Assert.Contains("Toast: " + Config.instance.Dic["A22_TXT_039"], output);
            Assert.DoesNotContain("Trade rejected", output);
            // Splitting on the marker counts how often it occurs: two toasts give three pieces. So
            // exactly one of the three failing replies shows no toast.
            Assert.Equal(2, output.Split("Toast:").Length - 1);
        }
    }

    [Fact]
    public void TradeEventsFromTheOtherSideEndWithTheItemsInTheInventory()
    {
        using (GameScene game = new GameScene())
        {
            // Push delivers a server event with no command from this side. Events that carry no
            // data get a null body.
            game.Push(EventSubCode.ADVENTURER_TRADE_BEGIN, new SEBTradeBeginEventBody { name = "Ann" });
            game.Push(EventSubCode.ADVENTURER_TRADE_ACCEPT, null);
            game.Push(EventSubCode.ADVENTURER_TRADE_REGISTER_INVENTORY, new SEBTradeRegisterInventoryEventBody { type = 2, tradeSlotNo = 0, itemId = 101, count = 3 });
            // A type 1 entry carries its gear in accountHeroGear. The expected output reports it
            // by gear id 3002 with count 1.
            game.Push(EventSubCode.ADVENTURER_TRADE_REGISTER_INVENTORY, new SEBTradeRegisterInventoryEventBody { type = 1, tradeSlotNo = 1, accountHeroGear = new PDAccountHeroGear { accountHeroGearId = Guid.NewGuid(), gearId = 3002 } });
            game.Push(EventSubCode.ADVENTURER_TRADE_REGISTER_GOLD, new SEBTradeRegisterGoldEventBody { gold = 50 });
            game.Push(EventSubCode.ADVENTURER_TRADE_DELETE_INVENTORY, new SEBTradeDeleteInventoryEventBody { tradeSlotNo = 1 });
            game.Push(EventSubCode.ADVENTURER_TRADE_LOCK, null);
            game.Push(EventSubCode.ADVENTURER_TRADE_REJECT, null);
            // After a cancel from the other side, the gold is taken from the event body, 900 here.
            game.Push(EventSubCode.ADVENTURER_TRADE_CANCEL, new SEBTradeCancelEventBody { gold = 900 });
            Assert.Equal(900, game.Player.Gold);

            // This one Guid links the gear listed in gears to inventory slot 3 through
            // eq_accountHeroGearId.
            Guid gearId = Guid.NewGuid();
            game.Push(EventSubCode.ADVENTURER_TRADE_COMPLETE, new SEBTradeCompleteEventBody
            {
                gold = 950,
                gears = new[] { new PDAccountHeroGear { accountHeroGearId = gearId, gearId = 3003 } },
                changeInventorySlots = new[]
                {
                    new PDInventorySlot { slotNo = 3, inventoryItemType = 1, eq_accountHeroGearId = gearId },
                    new PDInventorySlot { slotNo = 4, inventoryItemType = 2, cm_itemId = 51001, cm_count = 2, cm_owned = true },
                },
            });
            Assert.Equal(950, game.Player.Gold);
            // Slot 3 reports 3003, the gearId of the gear matched through that Guid.
            Assert.Equal(3003, game.Player.InventoryList.Find(a => a.SlotNo == 3).SlotItemId);
            Assert.Equal(2, game.Player.InventoryList.Find(a => a.SlotNo == 4).Count);
            // Only slot 4, the type 2 entry, ends up in the UI's MarbleInventorySlotList; the gear
            // in slot 3 does not.
            Assert.Equal(4, Assert.Single(game.UI.MarbleInventorySlotList).SlotNo);

            string output = game.Output.ToString();
            // Each line names the other side's action, so these lines are distinct from the ones
            // printed for trades started here.
            foreach (string line in new[] { "Ann asks to trade", "The other side accepted the trade", "The other side offers slot 0 (item 101 x3) in trade slot 0", "The other side offers slot 1 (item 3002 x1) in trade slot 1", "The other side offers 50 gold", "The other side took back trade slot 1", "The other side locked the trade", "The other side rejected the trade", "The other side cancelled the trade", "Trade complete" })
            {
                Assert.Contains(line, output);
            }
        }
    }
}
