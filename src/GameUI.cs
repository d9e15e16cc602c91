/*
 * Turns each game-state update into one console line through Unity's Debug.Log. Every public
 * method builds a sentence from its arguments and hands it to Show. Names and Slot format friend
 * arrays and inventory slots, so the friend and trade updates share one wording. No state is kept
 * between calls, so the methods may be called in any order and each call stands alone.
 */
using System.Collections.Generic;
using ClientCommon.CommandBody;
using ClientCommon.PacketData;
using UnityEngine;

/// <summary>The game scene's UI. There is no renderer: each thing shown is one console line.</summary>
public class GameUI : MonoBehaviour
{
    /// <summary>
    /// All output passes through here so every line carries the same "[GameUI] " prefix. For
    /// example, Show("Trade locked") logs "[GameUI] Trade locked".
    /// </summary>
    static void Show(string line)
    {
        Debug.Log("[GameUI] " + line);
    }

    /// <summary>
    /// Joins the friends' Name values with a comma and a space, in array order. Names A and B give
    /// "A, B". An empty array gives an empty string, and a null array throws at the foreach before
    /// anything is logged.
    /// </summary>
    static string Names(Friend[] friends)
    {
        List<string> names = new List<string>();
        foreach (Friend friend in friends) names.Add(friend.Name);
        return string.Join(", ", names);
    }

    /// <summary>
    /// A null slot reads as "nothing" instead of throwing. Slot 3 holding item 1001 with Count 5
    /// reads "slot 3 (item 1001 x5)".
    /// </summary>
    static string Slot(InventorySlot slot)
    {
        return slot == null ? "nothing" : "slot " + slot.SlotNo + " (item " + slot.SlotItemId + " x" + slot.Count + ")";
    }

    /// <summary>
    /// The four friend updates differ only in their leading words, and each lists the whole array
    /// it is given through Names, not just the friends that changed.
    /// </summary>
    public void UpdateFriendAdd(Friend[] friends) { Show("Friends: " + Names(friends)); }
    public void UpdateFriendAddRecommend(Friend[] friends) { Show("Friends added: " + Names(friends)); }
    public void UpdateFriendAddToName(Friend[] friends) { Show("Friend added by name: " + Names(friends)); }
    public void UpdateFriendDelete(Friend[] friends) { Show("Friend deleted, friends: " + Names(friends)); }
    public void NotFoundFriendName() { Show("No hero has that name"); }

    public void UpdateTradeBegin() { Show("Trade requested"); }
    public void UpdateTradeAccept() { Show("Trade accepted"); }
    public void UpdateTradeReject() { Show("Trade rejected"); }
    /// <summary>
    /// bDel only appends ", stack taken" to the line. With a null slot, trade slot 2 and bDel true,
    /// it logs "Trade slot 2 offers nothing, stack taken".
    /// </summary>
    public void UpdateTradeRegisterInventory(InventorySlot slot, int tradeSlotNo, bool bDel) { Show("Trade slot " + tradeSlotNo + " offers " + Slot(slot) + (bDel ? ", stack taken" : "")); }
    public void UpdateTradeRegisterGold() { Show("Trade gold offered"); }
    public void UpdateTradeDeleteInventory(int inventorySlotNo) { Show("Trade item back in inventory slot " + inventorySlotNo); }
    public void UpdateTradeCancel() { Show("Trade cancelled"); }
    public void UpdateTradeLock() { Show("Trade locked"); }
    public void UpdateTradeConfirm() { Show("Trade confirmed"); }
    public void UpdateTradeConfirmCancel() { Show("Trade confirmation withdrawn"); }
    /// <summary>
    /// Only the message text is logged. type and position are accepted so callers can pass them,
    /// but they change nothing in the output.
    /// </summary>
    public void DisplayToastMessage(string message, int type, ToastPosition position) { Show("Toast: " + message); }

    public void EventTradeBegin(string name) { Show(name + " asks to trade"); }
    public void UpdateEventTradeAccept() { Show("The other side accepted the trade"); }
    public void UpdateEventTradeReject() { Show("The other side rejected the trade"); }
    /// <summary>
    /// Uses the same Slot wording as this side's own offer, so a null slot from the other side logs
    /// "offers nothing" rather than throwing.
    /// </summary>
    public void UpdateEventTradeRegisterInventory(InventorySlot slot, int tradeSlotNo) { Show("The other side offers " + Slot(slot) + " in trade slot " + tradeSlotNo); }
    public void UpdateEventTradeRegisterGold(long gold) { Show("The other side offers " + gold + " gold"); }
    public void UpdateEventDeleteInventory(int tradeSlotNo) { Show("The other side took back trade slot " + tradeSlotNo); }
    public void UpdateEventTradeCancel() { Show("The other side cancelled the trade"); }
    public void UpdateEventTradeLock() { Show("The other side locked the trade"); }
    public void UpdateEventTradeComplete() { Show("Trade complete"); }
    public void UpdateIllustButton() { Show("Illustration book updated"); }
    public void UpdateCharacterButton() { Show("Character look updated"); }

    /// <summary>
    /// Reads EntryId and CurrentObjectCount straight from entry, so a null entry throws here and no
    /// line is logged.
    /// </summary>
    public void OpenDailyActiveResPopup(DailyActiveEntry entry) { Show("Daily activity " + entry.EntryId + ": " + entry.CurrentObjectCount + " done"); }
    public void NoticeActiveReward() { Show("A daily activity reward is ready"); }
    public void UpdateAcquireVipLevelReward() { Show("VIP reward received"); }

    /// <summary>
    /// products.Length is the size of this page and totalCount is the overall match count. Ten
    /// products out of 42 on page 2 log "Market search: 10 of 42, page 2". A null products array
    /// throws.
    /// </summary>
    public void UpdateSearchMarketProducts(PDMarketProduct[] products, int totalCount, int page) { Show("Market search: " + products.Length + " of " + totalCount + ", page " + page); }
    public void UpdateGearDetailMarketProduct(HeroGear gear) { Show("Market gear " + gear.GearId); }
    public void UpdatePetDetailMarketProduct(HeroPet pet) { Show("Market pet " + pet.PetId + " level " + pet.Level); }
    public void SetHpPotionSlot(int automaticHpPotionId, int manualHpPotionId) { Show("HP potion slots: auto " + automaticHpPotionId + ", manual " + manualHpPotionId); }
    public void UpdateBuyMarketProduct() { Show("Market product bought"); }
    public void NotFoundProduct() { Show("The product is no longer for sale"); }
    public void UpdateAddMarketProduct() { Show("Product registered for sale"); }
    public void UpdateMarketProducts(PDMarketProduct[] products) { Show("Cash shop: " + products.Length + " products"); }
    public void UpdateMarketProduct(PDMarketProduct product) { Show("Cash shop product " + product.productId); }
    public void UpdateCancelMarketProduct() { Show("Product sale cancelled"); }
    public void UpdateReceivedMarketProduct() { Show("Product received"); }
    public void UpdateMarketProductLogs(PDMarketProduct[] logs) { Show("Cash shop history: " + logs.Length + " entries"); }
    /// <summary>
    /// One line is logged either way, so false still produces "No product sold" instead of staying
    /// silent.
    /// </summary>
    public void NoticeProductSold(bool bSold) { Show(bSold ? "A product of yours was sold" : "No product sold"); }

    public void UpdateAcquireAchieve() { Show("Achievement points updated"); }
    public void DisplayAchieveAccomplishedEvent(PDAccountHeroAchieveEntry[] entries) { Show(entries.Length + " achievement entries accomplished"); }
    public void SaveCurrentBattlePower() { Show("Battle power saved"); }
    public void UpdateMoneyBuffUse() { Show("Money buff used"); }

    public void UpdateDailyQuest() { Show("Daily quest updated"); }
    public void UpdateSuppressionQuest() { Show("Suppression quest updated"); }
    public void UpdateDailyQuestRoundStarGradeUpgrade() { Show("Daily quest round star grade raised"); }
    public void UpdateDailyQuestRoundComplete() { Show("Daily quest round complete"); }
    public void UpdateDailyQuestRoundPayComplete() { Show("Daily quest round completed with diamonds"); }
    public void UpdateDailyQuestTotalComplete() { Show("Daily quest complete"); }
    public void UpdateSuppressionQuestRoundComplete() { Show("Suppression quest round complete"); }
    /// <summary>
    /// Logs one line per ranking, in the order response.rankings holds them. An empty array logs
    /// nothing at all, and a null array throws at the foreach.
    /// </summary>
    public void UpdateBattlePowerRankings(BattlePowerRankingsResponseBody response)
    {
        foreach (PDBattlePowerRanking ranking in response.rankings) Show("Battle power ranking " + ranking.ranking + ": " + ranking.name + " (" + ranking.battlePower + ")");
    }

    public void InitializeMinimap() { Show("Minimap ready"); }
    public void ShowPanel(string panel, bool bShow) { Show(panel + (bShow ? " shown" : " hidden")); }
    public void ShowMovable(bool bMovable) { Show(bMovable ? "Movement unlocked" : "Movement locked"); }
    /// <summary>
    /// position becomes text through Vector3's own string form and is appended after bossName.
    /// </summary>
    public void DisplayDungeonBossAppears(string dungeonName, string bossName, Vector3 position) { Show(dungeonName + ": " + bossName + " appears at " + position); }
}
