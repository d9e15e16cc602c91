/*
 * Request and response bodies for client commands: friends, trades, VIP rewards, the market,
 * battle and preference settings, money buffs, teleports, daily and suppression quests, rankings,
 * stat resets and the path from login into the sky dungeon. Each type is a plain set of public
 * fields on Body with no logic. A command usually pairs a ...CommandBody with a ...ResponseBody of
 * the same stem, but some have only one side, and several command bodies are empty because the
 * command name alone says what is asked. Responses that change belongings send back the changed
 * inventory slots and the new amounts of money.
 */
using System;
using ClientCommon.PacketData;

namespace ClientCommon.CommandBody
{
    public class FriendAddResponseBody : Body
    {
        public PDFriend[] friends;
    }

    public class FriendAddRecommendCommandBody : Body
    {
        /// <summary>
        /// Several friends can be added in one request; the ids are the same int account hero ids
        /// that PDHero and PDFriend carry.
        /// </summary>
        public int[] friendAccountHeroIds;
    }

    public class FriendAddRecommendResponseBody : Body
    {
        public PDFriend[] addedFriends;
    }

    public class FriendAddToNameCommandBody : Body
    {
        public string name;
        public int type;
    }

    public class FriendAddToNameResponseBody : Body
    {
        public PDFriend[] friends;
    }

    public class FriendDeleteCommandBody : Body
    {
        public int accountHeroId;
    }

    public class FriendDeleteResponseBody : Body
    {
        public PDFriend[] friends;
    }

    public class TradeBeginCommandBody : Body
    {
        public int accountHeroId;
    }

    /// <summary>
    /// Carries no fields, so nothing in the body says which trade it applies to; the same holds for
    /// the reject, cancel, lock, confirm and confirm-cancel bodies.
    /// </summary>
    public class TradeAcceptCommandBody : Body
    {
    }

    public class TradeRejectCommandBody : Body
    {
    }

    public class TradeRegisterInventoryCommandBody : Body
    {
        /// <summary>
        /// slotNo is an inventory slot; the response gives the trade slot it now occupies, and
        /// TradeDeleteInventory maps a trade slot back to an inventory slot.
        /// </summary>
        public int slotNo;
        public int count;
    }

    public class TradeRegisterInventoryResponseBody : Body
    {
        public int tradeSlotNo;
    }

    public class TradeRegisterGoldCommandBody : Body
    {
        /// <summary>
        /// Gold amounts are long throughout these bodies, while dia amounts are int.
        /// </summary>
        public long gold;
    }

    public class TradeDeleteInventoryCommandBody : Body
    {
        public int tradeSlotNo;
    }

    public class TradeDeleteInventoryResponseBody : Body
    {
        public int inventorySlotNo;
    }

    public class TradeCancelCommandBody : Body
    {
    }

    public class TradeCancelResponseBody : Body
    {
        public long gold;
    }

    public class TradeLockCommandBody : Body
    {
    }

    public class TradeConfirmCommandBody : Body
    {
    }

    public class TradeConfirmCancelCommandBody : Body
    {
    }

    public class AcquireVipLevelRewardCommandBody : Body
    {
        public int vipLevel;
    }

    public class AcquireVipLevelRewardResponseBody : Body
    {
        public int starEssence;
        public int magicPowder;
        public PDInventorySlot[] changedInventorySlots;
        public PDAccountHeroPet[] changedPetInventorySlots;
    }

    public class SearchMarketProductsCommandBody : Body
    {
        /// <summary>
        /// Each bSort flag selects ascending order for its own key; nPage and nRowsPerPage choose
        /// the window, and the response returns totalCount and page for paging.
        /// </summary>
        public bool bSortNameAsc;
        public bool bSortPriceAsc;
        public bool bSortTierAsc;
        public bool bSortUnitPriceAsc;
        public int nCategoryId1;
        public int nCategoryId2;
        public int nCategoryId3;
        public int nPage;
        public int nPaymentMoneyType;
        public int nRowsPerPage;
        public int nSearchGrade;
        public string sSearch;
    }

    public class SearchMarketProductsResponseBody : Body
    {
        public PDMarketProduct[] searchMarketProductItems;
        public int totalCount;
        public int page;
    }

    public class GearDetailMarketProductCommandBody : Body
    {
        /// <summary>
        /// Market products are identified by a Guid productId throughout: detail, buy, cancel,
        /// received and single-product requests.
        /// </summary>
        public Guid productId;
    }

    public class GearDetailMarketProductResponseBody : Body
    {
        public PDAccountHeroGearEx accountHeroGearEx;
    }

    public class PetDetailMarketProductCommandBody : Body
    {
        public Guid productId;
    }

    public class PetDetailMarketProductResponseBody : Body
    {
        public PDAccountHeroPetEx accountHeroPetEx;
    }

    public class BuyMarketProductCommandBody : Body
    {
        public Guid productId;
    }

    public class BuyMarketProductResponseBody : Body
    {
        /// <summary>
        /// The buy reply carries changed slots and a single gear and a single pet next to the new
        /// dia and gold amounts.
        /// </summary>
        public PDInventorySlot[] changedInventorySlots;
        public PDAccountHeroGear accountHeroGear;
        public PDAccountHeroPet accountHeroPet;
        public int dia;
        public long gold;
    }

    public class AddMarketProductCommandBody : Body
    {
        public int cm_Count;
        public int InventorySlotNo;
        public int paymentMoneyType;
        public long price;
        public int type;
        public int unOwnGold;
        /// <summary>
        /// A product is given both an inventory slot number and a pet id, since pets are identified
        /// by a Guid rather than by a slot.
        /// </summary>
        public Guid accountHeroPetId;
    }

    public class AddMarketProductResponseBody : Body
    {
        public PDInventorySlot[] changedInventorySlots;
        public long gold;
    }

    public class MarketProductsCommandBody : Body
    {
    }

    public class MarketProductsResponseBody : Body
    {
        public PDMarketProduct[] marketProductItems;
    }

    public class MarketProductCommandBody : Body
    {
        public Guid productId;
    }

    public class MarketProductResponseBody : Body
    {
        public PDMarketProduct marketProductItem;
    }

    public class CancelMarketProductCommandBody : Body
    {
        public Guid productId;
    }

    public class CancelMarketProductResponseBody : Body
    {
        public PDInventorySlot[] changedInventorySlots;
        public PDAccountHeroGear accountHeroGear;
        public PDAccountHeroPet accountHeroPet;
        public long gold;
    }

    public class ReceivedMarketProductCommandBody : Body
    {
        public Guid productId;
    }

    public class ReceivedMarketProductResponseBody : Body
    {
        public int dia;
        public long gold;
    }

    public class MarketProductLogsCommandBody : Body
    {
    }

    public class MarketProductLogsResponseBody : Body
    {
        public PDMarketProduct[] marketProductLogItems;
    }

    public class PotionAutoRateBattleSettingCommandBody : Body
    {
        public int hpPotionAutoRate;
    }

    public class LootingBattleSettingCommandBody : Body
    {
        /// <summary>
        /// There is one flag for each gear grade from 1 to 5, then one flag per item category.
        /// </summary>
        public bool isLootGearGrade1;
        public bool isLootGearGrade2;
        public bool isLootGearGrade3;
        public bool isLootGearGrade4;
        public bool isLootGearGrade5;
        public bool isLootJewel;
        public bool isLootPotion;
        public bool isLootGold;
        public bool isLootMonsterEssense;
        public bool isLootEtc;
    }

    public class GamePreferencesSettingCommandBody : Body
    {
        public bool partyInviteRefused;
        public bool whisperRefused;
        public bool tradeRequestRefused;
        public bool dualRequestRefused;
    }

    public class AccountPreferencesSettingCommandBody : Body
    {
        public bool pushEnabled;
        public bool trainingTimePushEnabled;
        public bool arenaRankingChangePushEnabled;
        public bool receiveMailPushEnabled;
    }

    public class MoneyBuffUseCommandBody : Body
    {
        public int buffId;
    }

    public class MoneyBuffUseResponseBody : Body
    {
        public int usedDia;
        public long usedGold;
        public long usedOwnGold;
    }

    public class TeleportSameCommandBody : Body
    {
        /// <summary>
        /// The teleport target is a position and rotation on the current continent; other heroes
        /// see it as an SEBHeroMoveEventBody.
        /// </summary>
        public PDVector3 position;
        public float rotationY;
    }

    public class TeleportSameResponseBody : Body
    {
    }

    public class TeleportOtherResponseBody : Body
    {
    }

    /// <summary>
    /// Empty: the reply, HeroLoginResponseBody, carries everything the town needs.
    /// </summary>
    public class HeroLoginCommandBody : Body
    {
    }

    public class DailyQuestRoundStarGradeUpgradeCommandBody : Body
    {
        /// <summary>
        /// Quest rounds are addressed by their date and round number; the date matches the one
        /// ChangeHeroResponseBody and SEBDailyContentAddEventBody carry.
        /// </summary>
        public DateTime date;
        public int roundNo;
    }

    public class DailyQuestRoundStarGradeUpgradeResponseBody : Body
    {
        public long ownGold;
    }

    public class DailyQuestRoundCompleteCommandBody : Body
    {
        public DateTime date;
        public int roundNo;
    }

    public class DailyQuestRoundCompleteResponseBody : Body
    {
        /// <summary>
        /// The reply returns the round that follows the completed one, together with the changed
        /// slots and the updated account hero.
        /// </summary>
        public PDDailyQuestRound nextRound;
        public PDInventorySlot[] changedInventorySlots;
        public PDAccountHero accountHero;
    }

    public class DailyQuestRoundPayCompleteCommandBody : Body
    {
        public DateTime date;
        public int roundNo;
    }

    public class DailyQuestRoundPayCompleteResponseBody : Body
    {
        public int dia;
        public PDDailyQuestRound nextRound;
        public PDInventorySlot[] changedInventorySlots;
        public PDAccountHero accountHero;
    }

    public class DailyQuestTotalCompleteCommandBody : Body
    {
        public DateTime date;
    }

    public class DailyQuestTotalCompleteResponseBody : Body
    {
        public int dia;
        public PDInventorySlot[] changedInventorySlots;
        public PDAccountHero accountHero;
    }

    public class SuppressionQuestRoundCompleteCommandBody : Body
    {
        public DateTime date;
        public int roundNo;
    }

    public class SuppressionQuestRoundCompleteResponseBody : Body
    {
        public PDSuppressionQuestRound nextRound;
        public int ownDia;
    }

    public class BattlePowerRankingsCommandBody : Body
    {
    }

    public class BattlePowerRankingsResponseBody : Body
    {
        public PDBattlePowerRanking[] rankings;
    }

    public class InitStatCommandBody : Body
    {
    }

    public class TeleportOtherCommandBody : Body
    {
    }

    public class InitStatResponseBody : Body
    {
        public PDAccountHero accountHero;
    }

    /// <summary>The reply to HeroLogin: the town's continent, the heroes there (the player among them) and its monsters.</summary>
    public class HeroLoginResponseBody : Body
    {
        /// <summary>
        /// Program scripts continentId 1 here and in the ChangeHero reply, so the hero logs in on
        /// the continent it was chosen on.
        /// </summary>
        public int continentId;
        public PDHero[] heroes;
        public PDMonsterInstance[] monsters;
    }

    public class SkyDungeonEnterResponseBody : Body
    {
        /// <summary>
        /// The host scripts skyDungeonId 1 as the reply to entering.
        /// </summary>
        public int skyDungeonId;
    }

    public class LoginCommandBody : Body
    {
        /// <summary>
        /// LoginASResponse carries an accessToken and a lastVirtualGameServer of the same types as
        /// these two fields.
        /// </summary>
        public string accessToken;
        public int virtualGameServerId;
    }

    /// <summary>The account's heroes on the game server.</summary>
    public class LoginResponseBody : Body
    {
        /// <summary>
        /// The host picks the first hero of this list.
        /// </summary>
        public PDHero[] heroes;
    }

    public class ChangeHeroCommandBody : Body
    {
        /// <summary>
        /// The id is one of the accountHeroId values from LoginResponseBody.heroes.
        /// </summary>
        public int accountHeroId;
    }

    /// <summary>The chosen hero, the continent it is on and the day its daily contents belong to.</summary>
    public class ChangeHeroResponseBody : Body
    {
        public PDHero hero;
        public int continentId;
        /// <summary>
        /// The day that the hero's daily quest rounds are counted against.
        /// </summary>
        public DateTime date;
        public PDAccountHero accountHero;
    }

    public class MyAccountHeroInfoResponseBody : Body
    {
        public PDAccountHero accountHero;
    }
}
