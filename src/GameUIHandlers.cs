/*
 * Binds server replies and pushed events to the game UI controller. Each class names the
 * controller and the body type it expects, passes the controller to its base in the constructor,
 * and overrides OnResponse, OnEvent or OnError to call one controller method with the body or some
 * of its fields. Replies with no payload use Body and call a parameterless controller method. Two
 * sky-dungeon handlers act on shared state instead: one stores a dungeon id in Config.instance and
 * loads a scene, the other fills the place through InGameController.Inst and starts the view's
 * boss coroutine. Classes that declare only a constructor leave their messages entirely to the
 * base class.
 */
using ClientCommon;
using ClientCommon.CommandBody;
using ClientCommon.ServerEventBody;

// Replies and events that the game UI controller shows: a non-zero return code takes the error path.
public class InitStatHandler : OperationHandler<GameUIController, InitStatResponseBody>
{
    /// <summary>
    /// Hands on only the reply's accountHero field, not the whole body, so UpdateAccountHero never
    /// sees the rest of InitStatResponseBody. No OnError override, so a failed reply is left to the
    /// base class.
    /// </summary>
    public InitStatHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(InitStatResponseBody body) { _controller.UpdateAccountHero(body.accountHero); }
}
/// <summary>
/// The friend add, recommend and delete handlers each pass their whole response body to a matching
/// Response method. None of them overrides OnError, so only add-by-name reacts to failure from this
/// file.
/// </summary>
public class FriendAddHandler : OperationHandler<GameUIController, FriendAddResponseBody>
{
    public FriendAddHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(FriendAddResponseBody body) { _controller.ResponseFriendAdd(body); }
}
public class FriendAddRecommendHandler : OperationHandler<GameUIController, FriendAddRecommendResponseBody>
{
    public FriendAddRecommendHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(FriendAddRecommendResponseBody body) { _controller.ResponseFriendAddRecommend(body); }
}
public class FriendAddToNameHandler : OperationHandler<GameUIController, FriendAddToNameResponseBody>
{
    public FriendAddToNameHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(FriendAddToNameResponseBody body) { _controller.ResponseFriendAddToName(body); }
    /// <summary>
    /// returnCode is ignored, so any failure of an add-by-name is shown through NotFoundFriendName
    /// as a name that matches no hero, whatever the server's reason was.
    /// </summary>
    protected override void OnError(short returnCode) { _controller.NotFoundFriendName(); }
}
public class FriendDeleteHandler : OperationHandler<GameUIController, FriendDeleteResponseBody>
{
    public FriendDeleteHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(FriendDeleteResponseBody body) { _controller.ResponseFriendDelete(body); }
}
/// <summary>
/// TradeBegin through TradeConfirmCancel share one shape. Success calls a Response method,
/// parameterless where the body type is Body. Any error passes its returnCode unchanged to
/// TradeExceptionMessage, so that controller method alone chooses what a trade failure shows.
/// </summary>
public class TradeBeginHandler : OperationHandler<GameUIController, Body>
{
    public TradeBeginHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(Body body) { _controller.ResponseTradeBegin(); }
    protected override void OnError(short returnCode) { _controller.TradeExceptionMessage(returnCode); }
}
public class TradeAcceptHandler : OperationHandler<GameUIController, Body>
{
    public TradeAcceptHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(Body body) { _controller.ResponseTradeAccept(); }
    protected override void OnError(short returnCode) { _controller.TradeExceptionMessage(returnCode); }
}
public class TradeRejectHandler : OperationHandler<GameUIController, Body>
{
    public TradeRejectHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(Body body) { _controller.ResponseTradeReject(); }
    protected override void OnError(short returnCode) { _controller.TradeExceptionMessage(returnCode); }
}
public class TradeRegisterInventoryHandler : OperationHandler<GameUIController, TradeRegisterInventoryResponseBody>
{
    public TradeRegisterInventoryHandler(GameUIController controller) : base(controller) { }
    /// <summary>
    /// Here, and for TradeDeleteInventory and TradeCancel below, the reply has its own body type.
    /// It is handed whole to the controller rather than unpacked.
    /// </summary>
    protected override void OnResponse(TradeRegisterInventoryResponseBody body) { _controller.ResponseTradeRegisterInventory(body); }
    protected override void OnError(short returnCode) { _controller.TradeExceptionMessage(returnCode); }
}
public class TradeRegisterGoldHandler : OperationHandler<GameUIController, Body>
{
    public TradeRegisterGoldHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(Body body) { _controller.ResponseTradeRegisterGold(); }
    protected override void OnError(short returnCode) { _controller.TradeExceptionMessage(returnCode); }
}
public class TradeDeleteInventoryHandler : OperationHandler<GameUIController, TradeDeleteInventoryResponseBody>
{
    public TradeDeleteInventoryHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(TradeDeleteInventoryResponseBody body) { _controller.ResponseTradeDeleteInventory(body); }
    protected override void OnError(short returnCode) { _controller.TradeExceptionMessage(returnCode); }
}
public class TradeCancelHandler : OperationHandler<GameUIController, TradeCancelResponseBody>
{
    public TradeCancelHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(TradeCancelResponseBody body) { _controller.ResponseTradeCancel(body); }
    protected override void OnError(short returnCode) { _controller.TradeExceptionMessage(returnCode); }
}
public class TradeLockHandler : OperationHandler<GameUIController, Body>
{
    public TradeLockHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(Body body) { _controller.ResponseTradeLock(); }
    protected override void OnError(short returnCode) { _controller.TradeExceptionMessage(returnCode); }
}
public class TradeConfirmHandler : OperationHandler<GameUIController, Body>
{
    public TradeConfirmHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(Body body) { _controller.ResponseTradeConfirm(); }
    protected override void OnError(short returnCode) { _controller.TradeExceptionMessage(returnCode); }
}
public class TradeConfirmCancelHandler : OperationHandler<GameUIController, Body>
{
    public TradeConfirmCancelHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(Body body) { _controller.ResponseTradeConfirmCancel(); }
    protected override void OnError(short returnCode) { _controller.TradeExceptionMessage(returnCode); }
}
/// <summary>
/// From here to MarketProductLogs, the VIP and market handlers forward whole bodies to matching
/// Response methods. Only BuyMarketProduct overrides OnError, so failures of search, detail, add,
/// cancel, receive and log requests go to the base class.
/// </summary>
public class AcquireVipLevelRewardHandler : OperationHandler<GameUIController, AcquireVipLevelRewardResponseBody>
{
    public AcquireVipLevelRewardHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(AcquireVipLevelRewardResponseBody body) { _controller.ResponseAcquireVipLevelReward(body); }
}
public class SearchMarketProductsHandler : OperationHandler<GameUIController, SearchMarketProductsResponseBody>
{
    public SearchMarketProductsHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(SearchMarketProductsResponseBody body) { _controller.ResponseSearchMarketProducts(body); }
}
public class GearDetailMarketProductHandler : OperationHandler<GameUIController, GearDetailMarketProductResponseBody>
{
    public GearDetailMarketProductHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(GearDetailMarketProductResponseBody body) { _controller.ResponseGearDetailMarketProduct(body); }
}
public class PetDetailMarketProductHandler : OperationHandler<GameUIController, PetDetailMarketProductResponseBody>
{
    public PetDetailMarketProductHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(PetDetailMarketProductResponseBody body) { _controller.ResponsePetDetailMarketProduct(body); }
}
public class BuyMarketProductHandler : OperationHandler<GameUIController, BuyMarketProductResponseBody>
{
    public BuyMarketProductHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(BuyMarketProductResponseBody body) { _controller.ResponseBuyMarketProduct(body); }
    /// <summary>
    /// Every failed purchase, whatever its code, is reported as NotFoundProduct. A changed code
    /// meaning something other than a vanished product would still show that message.
    /// </summary>
    protected override void OnError(short returnCode) { _controller.NotFoundProduct(); }
}
public class AddMarketProductHandler : OperationHandler<GameUIController, AddMarketProductResponseBody>
{
    public AddMarketProductHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(AddMarketProductResponseBody body) { _controller.ResponseAddMarketProduct(body); }
}
public class MarketProductsHandler : OperationHandler<GameUIController, MarketProductsResponseBody>
{
    public MarketProductsHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(MarketProductsResponseBody body) { _controller.ResponseMarketProducts(body); }
}
public class MarketProductHandler : OperationHandler<GameUIController, MarketProductResponseBody>
{
    public MarketProductHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(MarketProductResponseBody body) { _controller.ResponseMarketProduct(body); }
}
public class CancelMarketProductHandler : OperationHandler<GameUIController, CancelMarketProductResponseBody>
{
    public CancelMarketProductHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(CancelMarketProductResponseBody body) { _controller.ResponseCancelMarketProduct(body); }
}
public class ReceivedMarketProductHandler : OperationHandler<GameUIController, ReceivedMarketProductResponseBody>
{
    public ReceivedMarketProductHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(ReceivedMarketProductResponseBody body) { _controller.ResponseReceivedMarketProduct(body); }
}
public class MarketProductLogsHandler : OperationHandler<GameUIController, MarketProductLogsResponseBody>
{
    public MarketProductLogsHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(MarketProductLogsResponseBody body) { _controller.ResponseMarketProductLogs(body); }
}
/// <summary>
/// The four battle and preference setting replies carry no payload. A success is only a signal to
/// the controller, and errors fall to the base class since none of them overrides OnError.
/// </summary>
public class PotionAutoRateBattleSettingHandler : OperationHandler<GameUIController, Body>
{
    public PotionAutoRateBattleSettingHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(Body body) { _controller.ResponsePotionAutoRateBattleSetting(); }
}
public class LootingBattleSettingHandler : OperationHandler<GameUIController, Body>
{
    public LootingBattleSettingHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(Body body) { _controller.ResponseLootingBattleSetting(); }
}
public class GamePreferencesSettingHandler : OperationHandler<GameUIController, Body>
{
    public GamePreferencesSettingHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(Body body) { _controller.ResponseGamePreferencesSetting(); }
}
public class AccountPreferencesSettingHandler : OperationHandler<GameUIController, Body>
{
    public AccountPreferencesSettingHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(Body body) { _controller.ResponseAccountPreferencesSetting(); }
}
/// <summary>
/// From MoneyBuffUse to BattlePowerRankings, each typed reply goes whole to its Response method.
/// None of them overrides OnError.
/// </summary>
public class MoneyBuffUseHandler : OperationHandler<GameUIController, MoneyBuffUseResponseBody>
{
    public MoneyBuffUseHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(MoneyBuffUseResponseBody body) { _controller.ResponseMoneyBuffUse(body); }
}
public class DailyQuestRoundStarGradeUpgradeHandler : OperationHandler<GameUIController, DailyQuestRoundStarGradeUpgradeResponseBody>
{
    public DailyQuestRoundStarGradeUpgradeHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(DailyQuestRoundStarGradeUpgradeResponseBody body) { _controller.ResponseDailyQuestRoundStarGradeUpgrade(body); }
}
public class DailyQuestRoundCompleteHandler : OperationHandler<GameUIController, DailyQuestRoundCompleteResponseBody>
{
    public DailyQuestRoundCompleteHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(DailyQuestRoundCompleteResponseBody body) { _controller.ResponseDailyQuestRoundComplete(body); }
}
public class DailyQuestRoundPayCompleteHandler : OperationHandler<GameUIController, DailyQuestRoundPayCompleteResponseBody>
{
    public DailyQuestRoundPayCompleteHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(DailyQuestRoundPayCompleteResponseBody body) { _controller.ResponseDailyQuestRoundPayComplete(body); }
}
public class DailyQuestTotalCompleteHandler : OperationHandler<GameUIController, DailyQuestTotalCompleteResponseBody>
{
    public DailyQuestTotalCompleteHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(DailyQuestTotalCompleteResponseBody body) { _controller.ResponseDailyQuestTotalComplete(body); }
}
public class SuppressionQuestRoundCompleteHandler : OperationHandler<GameUIController, SuppressionQuestRoundCompleteResponseBody>
{
    public SuppressionQuestRoundCompleteHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(SuppressionQuestRoundCompleteResponseBody body) { _controller.ResponseSuppressionQuestRoundComplete(body); }
}
public class BattlePowerRankingsHandler : OperationHandler<GameUIController, BattlePowerRankingsResponseBody>
{
    public BattlePowerRankingsHandler(GameUIController controller) : base(controller) { }
    protected override void OnResponse(BattlePowerRankingsResponseBody body) { _controller.ResponseBattlePowerRankings(body); }
}
/// <summary>
/// Event handlers derive from EventSubCodeHandler and override OnEvent instead of OnResponse. They
/// have no error path in this file, so they only act on events that arrive.
/// </summary>
public class TradeBeginEventHandler : EventSubCodeHandler<GameUIController, SEBTradeBeginEventBody>
{
    public TradeBeginEventHandler(GameUIController controller) : base(controller) { }
    /// <summary>
    /// Of the trade events, only begin, register inventory, register gold, delete inventory, cancel
    /// and complete carry typed bodies. Accept, reject and lock arrive as Body and call
    /// parameterless controller methods.
    /// </summary>
    protected override void OnEvent(SEBTradeBeginEventBody body) { _controller.EventTradeBegin(body); }
}
public class TradeAcceptEventHandler : EventSubCodeHandler<GameUIController, Body>
{
    public TradeAcceptEventHandler(GameUIController controller) : base(controller) { }
    protected override void OnEvent(Body body) { _controller.EventTradeAccept(); }
}
public class TradeRejectEventHandler : EventSubCodeHandler<GameUIController, Body>
{
    public TradeRejectEventHandler(GameUIController controller) : base(controller) { }
    protected override void OnEvent(Body body) { _controller.EventTradeReject(); }
}
public class TradeRegisterInventoryEventHandler : EventSubCodeHandler<GameUIController, SEBTradeRegisterInventoryEventBody>
{
    public TradeRegisterInventoryEventHandler(GameUIController controller) : base(controller) { }
    protected override void OnEvent(SEBTradeRegisterInventoryEventBody body) { _controller.EventTradeRegisterInventory(body); }
}
public class TradeRegisterGoldEventHandler : EventSubCodeHandler<GameUIController, SEBTradeRegisterGoldEventBody>
{
    public TradeRegisterGoldEventHandler(GameUIController controller) : base(controller) { }
    protected override void OnEvent(SEBTradeRegisterGoldEventBody body) { _controller.EventTradeRegisterGold(body); }
}
public class TradeDeleteInventoryEventHandler : EventSubCodeHandler<GameUIController, SEBTradeDeleteInventoryEventBody>
{
    public TradeDeleteInventoryEventHandler(GameUIController controller) : base(controller) { }
    /// <summary>
    /// The controller method is EventDeleteInventory, without the Trade prefix the other trade
    /// events use. Renaming one side means renaming the other.
    /// </summary>
    protected override void OnEvent(SEBTradeDeleteInventoryEventBody body) { _controller.EventDeleteInventory(body); }
}
public class TradeCancelEventHandler : EventSubCodeHandler<GameUIController, SEBTradeCancelEventBody>
{
    public TradeCancelEventHandler(GameUIController controller) : base(controller) { }
    protected override void OnEvent(SEBTradeCancelEventBody body) { _controller.EventTradeCancel(body); }
}
public class TradeLockEventHandler : EventSubCodeHandler<GameUIController, Body>
{
    public TradeLockEventHandler(GameUIController controller) : base(controller) { }
    protected override void OnEvent(Body body) { _controller.EventTradeLock(); }
}
public class TradeCompleteEventHandler : EventSubCodeHandler<GameUIController, SEBTradeCompleteEventBody>
{
    public TradeCompleteEventHandler(GameUIController controller) : base(controller) { }
    protected override void OnEvent(SEBTradeCompleteEventBody body) { _controller.EventTradeComplete(body); }
}
/// <summary>
/// The daily activity entry event passes its whole body, while the matching reward reply,
/// DailyActiveGetRewardHandler further down, declares only a constructor.
/// </summary>
public class DailyActiveEntryEventHandler : EventSubCodeHandler<GameUIController, SEBDailyActiveEntryEventBody>
{
    public DailyActiveEntryEventHandler(GameUIController controller) : base(controller) { }
    protected override void OnEvent(SEBDailyActiveEntryEventBody body) { _controller.EventDailyActiveEntry(body); }
}
public class AchieveAccomplishedEventHandler : EventSubCodeHandler<GameUIController, SEBAchieveAccomplishedEventBody>
{
    public AchieveAccomplishedEventHandler(GameUIController controller) : base(controller) { }
    /// <summary>
    /// The controller method called here is named EventAchieveAccomplishedEventHandler. It is used
    /// as it stands, so a rename must change this call too.
    /// </summary>
    protected override void OnEvent(SEBAchieveAccomplishedEventBody body) { _controller.EventAchieveAccomplishedEventHandler(body); }
}
public class DailyContentAddEventHandler : EventSubCodeHandler<GameUIController, SEBDailyContentAddEventBody>
{
    public DailyContentAddEventHandler(GameUIController controller) : base(controller) { }
    /// <summary>
    /// This handler unpacks date, dailyQuest and suppressionQuest and passes them as separate
    /// arguments, so the controller never receives the body itself. A null body throws here before
    /// the controller is reached.
    /// </summary>
    protected override void OnEvent(SEBDailyContentAddEventBody body) { _controller.EventDailyContentAdd(body.date, body.dailyQuest, body.suppressionQuest); }
}
/// <summary>
/// Entering a sky dungeon does not go through the controller, and _controller is never used in this
/// class. It writes shared configuration and changes scene directly.
/// </summary>
public class SkyDungeonEnterHandler : OperationHandler<GameUIController, SkyDungeonEnterResponseBody>
{
    public SkyDungeonEnterHandler(GameUIController controller) : base(controller) { }

    protected override void OnResponse(SkyDungeonEnterResponseBody body)
    {
        // The id is written to the selected character before the scene load is requested, so
        // SkyDungeon scene code that reads InDungeonInfo.DungeonId finds this dungeon's value. A
        // null SelectedPlayCharacter or InDungeonInfo throws here, and then no scene is loaded.
        Config.instance.SelectedPlayCharacter.InDungeonInfo.DungeonId = body.skyDungeonId;
        // Loads the scene by its name. The string must match a scene included in the build, or
        // Unity fails the load and leaves the current scene in place.
        UnityEngine.Application.LoadLevel("SkyDungeon");
    }
}
public class SkyDungeonStartEventHandler : EventSubCodeHandler<GameUIController, SEBSkyDungeonStartEventBody>
{
    public SkyDungeonStartEventHandler(GameUIController controller) : base(controller) { }

    // The place fills at once; the boss waits for the view's coroutine.
    protected override void OnEvent(SEBSkyDungeonStartEventBody body)
    {
        // Works on InGameController.Inst rather than _controller, so that instance must exist when
        // the event arrives. In practice that means after the SkyDungeon scene from the enter
        // reply is up.
        InGameController controller = InGameController.Inst;
        // The continent comes from the selected character, not from the event, while heroes and
        // monsters come from the body as given. EnterPlace must run first because the next line
        // reads ControlledView, which has to be the sky dungeon view by then.
        controller.EnterPlace(PlayerLocation.SkyDungeon, Config.instance.SelectedPlayCharacter.ContinentId, body.heroes, body.monsters);
        // The explicit cast throws InvalidCastException if ControlledView is any other view type.
        // A null view gets through the cast but makes the next line throw.
        SkyDungeonView view = (SkyDungeonView)controller.ControlledView;
        // The coroutine runs on the view, so Unity stops it if the view's GameObject is destroyed.
        // m_bAutoAttack is a bool read once here and passed by value, so later changes to the
        // player's setting do not reach the running coroutine.
        view.StartCoroutine(view.DungeonBossWaitSec(body.monsters, controller.FindPlayer().playerControl.m_bAutoAttack));
    }
}

// Replies and events the game UI has no work for yet.
public class SetStatAutoDistributionHandler : OperationHandler<GameUIController, Body> { public SetStatAutoDistributionHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// Each class from here declares only the constructor that hands the controller to its base. With
/// no OnResponse or OnError override, success and failure both get whatever OperationHandler does
/// by default, and no controller method is called from these classes.
/// </summary>
public class SetStatHandler : OperationHandler<GameUIController, Body> { public SetStatHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// To give one of these replies work, override OnResponse and, where failures need their own
/// message, OnError(short), as the forwarding handlers above do. A reply with a payload also needs
/// its type argument changed from Body to its response body type.
/// </summary>
public class EquipGearHandler : OperationHandler<GameUIController, Body> { public EquipGearHandler(GameUIController controller) : base(controller) { } }
public class UnequipGearHandler : OperationHandler<GameUIController, Body> { public UnequipGearHandler(GameUIController controller) : base(controller) { } }
public class DisassembleGearHandler : OperationHandler<GameUIController, Body> { public DisassembleGearHandler(GameUIController controller) : base(controller) { } }
public class WhisperChatHandler : OperationHandler<GameUIController, Body> { public WhisperChatHandler(GameUIController controller) : base(controller) { } }
public class ArrangeInventoryHandler : OperationHandler<GameUIController, Body> { public ArrangeInventoryHandler(GameUIController controller) : base(controller) { } }
public class CompleteMainQuestHandler : OperationHandler<GameUIController, Body> { public CompleteMainQuestHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The enchant, compose and inherit replies come in plain and byDia forms. These are separate
/// classes, so adding handling to one form leaves its twin a stub.
/// </summary>
public class EnchantGearHandler : OperationHandler<GameUIController, Body> { public EnchantGearHandler(GameUIController controller) : base(controller) { } }
public class ComposeGearHandler : OperationHandler<GameUIController, Body> { public ComposeGearHandler(GameUIController controller) : base(controller) { } }
public class InheritGearEnchantLevelHandler : OperationHandler<GameUIController, Body> { public InheritGearEnchantLevelHandler(GameUIController controller) : base(controller) { } }
public class InheritGearAttrEnchantLevelHandler : OperationHandler<GameUIController, Body> { public InheritGearAttrEnchantLevelHandler(GameUIController controller) : base(controller) { } }
public class InheritGearRuneHandler : OperationHandler<GameUIController, Body> { public InheritGearRuneHandler(GameUIController controller) : base(controller) { } }
public class InheritGearEnchantLevelbyDiaHandler : OperationHandler<GameUIController, Body> { public InheritGearEnchantLevelbyDiaHandler(GameUIController controller) : base(controller) { } }
public class InheritGearAttrEnchantLevelbyDiaHandler : OperationHandler<GameUIController, Body> { public InheritGearAttrEnchantLevelbyDiaHandler(GameUIController controller) : base(controller) { } }
public class InheritGearRunebyDiaHandler : OperationHandler<GameUIController, Body> { public InheritGearRunebyDiaHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The jewel, orichalcum and marble creation replies and the fame and achievement acquisition
/// replies all stay stubs. Nothing in this file routes them to the achievement line GameUI can log.
/// </summary>
public class CreateJewelHandler : OperationHandler<GameUIController, Body> { public CreateJewelHandler(GameUIController controller) : base(controller) { } }
public class CreateShiningOrichalcumHandler : OperationHandler<GameUIController, Body> { public CreateShiningOrichalcumHandler(GameUIController controller) : base(controller) { } }
public class CreateMarbleHandler : OperationHandler<GameUIController, Body> { public CreateMarbleHandler(GameUIController controller) : base(controller) { } }
public class AcquireFameHandler : OperationHandler<GameUIController, Body> { public AcquireFameHandler(GameUIController controller) : base(controller) { } }
public class AcquireAchieveHandler : OperationHandler<GameUIController, Body> { public AcquireAchieveHandler(GameUIController controller) : base(controller) { } }
public class LevelUpSkillHandler : OperationHandler<GameUIController, Body> { public LevelUpSkillHandler(GameUIController controller) : base(controller) { } }
public class EquipSkillHandler : OperationHandler<GameUIController, Body> { public EquipSkillHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// Inventory divide and sell, tradition, mail and warehouse replies all take Body, so none names a
/// typed reply here. Their outcomes reach the UI only through whatever the base class does.
/// </summary>
public class DivideInventoryItemHandler : OperationHandler<GameUIController, Body> { public DivideInventoryItemHandler(GameUIController controller) : base(controller) { } }
public class SellInventoryItemHandler : OperationHandler<GameUIController, Body> { public SellInventoryItemHandler(GameUIController controller) : base(controller) { } }
public class AcquireTraditionHandler : OperationHandler<GameUIController, Body> { public AcquireTraditionHandler(GameUIController controller) : base(controller) { } }
public class MailInfoHandler : OperationHandler<GameUIController, Body> { public MailInfoHandler(GameUIController controller) : base(controller) { } }
public class MailListHandler : OperationHandler<GameUIController, Body> { public MailListHandler(GameUIController controller) : base(controller) { } }
public class MailReceiveHandler : OperationHandler<GameUIController, Body> { public MailReceiveHandler(GameUIController controller) : base(controller) { } }
public class MailDeleteHandler : OperationHandler<GameUIController, Body> { public MailDeleteHandler(GameUIController controller) : base(controller) { } }
public class WarehouseDepositItemHandler : OperationHandler<GameUIController, Body> { public WarehouseDepositItemHandler(GameUIController controller) : base(controller) { } }
public class WarehouseWithdrawItemHandler : OperationHandler<GameUIController, Body> { public WarehouseWithdrawItemHandler(GameUIController controller) : base(controller) { } }
public class WarehouseDepositGoldHandler : OperationHandler<GameUIController, Body> { public WarehouseDepositGoldHandler(GameUIController controller) : base(controller) { } }
public class WarehouseWithdrawGoldHandler : OperationHandler<GameUIController, Body> { public WarehouseWithdrawGoldHandler(GameUIController controller) : base(controller) { } }
public class ArrangeWarehouseHandler : OperationHandler<GameUIController, Body> { public ArrangeWarehouseHandler(GameUIController controller) : base(controller) { } }
public class AccountHeroGearInfoHandler : OperationHandler<GameUIController, Body> { public AccountHeroGearInfoHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The inventory and warehouse slot extension replies are stubs alongside essence submission, so
/// this file adds no UI change when slot counts grow.
/// </summary>
public class SubmitMonsterEssenceHandler : OperationHandler<GameUIController, Body> { public SubmitMonsterEssenceHandler(GameUIController controller) : base(controller) { } }
public class ExtendInventorySlotHandler : OperationHandler<GameUIController, Body> { public ExtendInventorySlotHandler(GameUIController controller) : base(controller) { } }
public class ExtendWarehouseSlotHandler : OperationHandler<GameUIController, Body> { public ExtendWarehouseSlotHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The story, exp and gold dungeon info replies and the story sweep are stubs. Unlike
/// SkyDungeonEnterHandler, none of them writes a dungeon id to Config.instance or loads a scene.
/// </summary>
public class StoryDungeonInfoHandler : OperationHandler<GameUIController, Body> { public StoryDungeonInfoHandler(GameUIController controller) : base(controller) { } }
public class ExpDungeonInfoHandler : OperationHandler<GameUIController, Body> { public ExpDungeonInfoHandler(GameUIController controller) : base(controller) { } }
public class GoldDungeonInfoHandler : OperationHandler<GameUIController, Body> { public GoldDungeonInfoHandler(GameUIController controller) : base(controller) { } }
public class AccountHeroInfoHandler : OperationHandler<GameUIController, Body> { public AccountHeroInfoHandler(GameUIController controller) : base(controller) { } }
public class StoryDungeonSweepHandler : OperationHandler<GameUIController, Body> { public StoryDungeonSweepHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// UseHPPotion is a stub here, as are HpPotionSetting and AutomaticUseHpPotion further down. The
/// potion slot line GameUI can show is not reached from any of these classes.
/// </summary>
public class UseHPPotionHandler : OperationHandler<GameUIController, Body> { public UseHPPotionHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// Training start and end and the three ReceiveTrainingExp variants are separate stub classes. Each
/// of the 2x and 4x forms needs its own override if it ever gets work.
/// </summary>
public class StartTrainingHandler : OperationHandler<GameUIController, Body> { public StartTrainingHandler(GameUIController controller) : base(controller) { } }
public class EndTrainingHandler : OperationHandler<GameUIController, Body> { public EndTrainingHandler(GameUIController controller) : base(controller) { } }
public class ReceiveTrainingExpHandler : OperationHandler<GameUIController, Body> { public ReceiveTrainingExpHandler(GameUIController controller) : base(controller) { } }
public class ReceiveTrainingExp2xHandler : OperationHandler<GameUIController, Body> { public ReceiveTrainingExp2xHandler(GameUIController controller) : base(controller) { } }
public class ReceiveTrainingExp4xHandler : OperationHandler<GameUIController, Body> { public ReceiveTrainingExp4xHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The shop replies that follow, covering limited products, purchase begin, complete, cancel and
/// fail, and exchange product counts and buys, leave both success and failure to the base class.
/// </summary>
public class LimitedProductMasterInfoHandler : OperationHandler<GameUIController, Body> { public LimitedProductMasterInfoHandler(GameUIController controller) : base(controller) { } }
public class BuyProductHandler : OperationHandler<GameUIController, Body> { public BuyProductHandler(GameUIController controller) : base(controller) { } }
public class BuyLimitedProductHandler : OperationHandler<GameUIController, Body> { public BuyLimitedProductHandler(GameUIController controller) : base(controller) { } }
public class PurchaseProductBeginHandler : OperationHandler<GameUIController, Body> { public PurchaseProductBeginHandler(GameUIController controller) : base(controller) { } }
public class PurchaseProductCompleteHandler : OperationHandler<GameUIController, Body> { public PurchaseProductCompleteHandler(GameUIController controller) : base(controller) { } }
public class PurchaseProductCancelHandler : OperationHandler<GameUIController, Body> { public PurchaseProductCancelHandler(GameUIController controller) : base(controller) { } }
public class PurchaseProductFailHandler : OperationHandler<GameUIController, Body> { public PurchaseProductFailHandler(GameUIController controller) : base(controller) { } }
public class DailyExchangeProductBuyCountListHandler : OperationHandler<GameUIController, Body> { public DailyExchangeProductBuyCountListHandler(GameUIController controller) : base(controller) { } }
public class DailyExchangeProductBuyHandler : OperationHandler<GameUIController, Body> { public DailyExchangeProductBuyHandler(GameUIController controller) : base(controller) { } }
public class MagicPowderExchangeProductBuyCountListHandler : OperationHandler<GameUIController, Body> { public MagicPowderExchangeProductBuyCountListHandler(GameUIController controller) : base(controller) { } }
public class MagicPowderExchangeProductBuyHandler : OperationHandler<GameUIController, Body> { public MagicPowderExchangeProductBuyHandler(GameUIController controller) : base(controller) { } }
public class PickPointExchangeProductBuyHandler : OperationHandler<GameUIController, Body> { public PickPointExchangeProductBuyHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The pick replies for costumes, products, pets and the pick warehouses are stubs, including the
/// single and ten-pick forms and the warehouse arrange replies.
/// </summary>
public class PickCostumeHandler : OperationHandler<GameUIController, Body> { public PickCostumeHandler(GameUIController controller) : base(controller) { } }
public class PickTenCostumeHandler : OperationHandler<GameUIController, Body> { public PickTenCostumeHandler(GameUIController controller) : base(controller) { } }
public class PickProductHandler : OperationHandler<GameUIController, Body> { public PickProductHandler(GameUIController controller) : base(controller) { } }
public class PickTenProductHandler : OperationHandler<GameUIController, Body> { public PickTenProductHandler(GameUIController controller) : base(controller) { } }
public class PickWarehouseWithdrawItemHandler : OperationHandler<GameUIController, Body> { public PickWarehouseWithdrawItemHandler(GameUIController controller) : base(controller) { } }
public class PickPetHandler : OperationHandler<GameUIController, Body> { public PickPetHandler(GameUIController controller) : base(controller) { } }
public class PickPetWarehouseWithdrawHandler : OperationHandler<GameUIController, Body> { public PickPetWarehouseWithdrawHandler(GameUIController controller) : base(controller) { } }
public class PickTenPetHandler : OperationHandler<GameUIController, Body> { public PickTenPetHandler(GameUIController controller) : base(controller) { } }
public class ArrangePickWarehouseHandler : OperationHandler<GameUIController, Body> { public ArrangePickWarehouseHandler(GameUIController controller) : base(controller) { } }
public class ArrangePickPetWarehouseHandler : OperationHandler<GameUIController, Body> { public ArrangePickPetWarehouseHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The cursed dock, fallen city and secret chamber each have create, enter, exit and list stubs.
/// Entering one of them stores no dungeon id and loads no scene from this file.
/// </summary>
public class CursedDockCreateHandler : OperationHandler<GameUIController, Body> { public CursedDockCreateHandler(GameUIController controller) : base(controller) { } }
public class CursedDockEnterHandler : OperationHandler<GameUIController, Body> { public CursedDockEnterHandler(GameUIController controller) : base(controller) { } }
public class CursedDockExitHandler : OperationHandler<GameUIController, Body> { public CursedDockExitHandler(GameUIController controller) : base(controller) { } }
public class CursedDockListHandler : OperationHandler<GameUIController, Body> { public CursedDockListHandler(GameUIController controller) : base(controller) { } }
public class FallenCityCreateHandler : OperationHandler<GameUIController, Body> { public FallenCityCreateHandler(GameUIController controller) : base(controller) { } }
public class FallenCityEnterHandler : OperationHandler<GameUIController, Body> { public FallenCityEnterHandler(GameUIController controller) : base(controller) { } }
public class FallenCityExitHandler : OperationHandler<GameUIController, Body> { public FallenCityExitHandler(GameUIController controller) : base(controller) { } }
public class FallenCityListHandler : OperationHandler<GameUIController, Body> { public FallenCityListHandler(GameUIController controller) : base(controller) { } }
public class SecretChamberCreateHandler : OperationHandler<GameUIController, Body> { public SecretChamberCreateHandler(GameUIController controller) : base(controller) { } }
public class SecretChamberEnterHandler : OperationHandler<GameUIController, Body> { public SecretChamberEnterHandler(GameUIController controller) : base(controller) { } }
public class SecretChamberExitHandler : OperationHandler<GameUIController, Body> { public SecretChamberExitHandler(GameUIController controller) : base(controller) { } }
public class SecretChamberListHandler : OperationHandler<GameUIController, Body> { public SecretChamberListHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// SkyDungeonList, Create and Exit stay stubs next to the enter handler above. Exiting does not
/// clear the DungeonId written on entry or load another scene from here.
/// </summary>
public class SkyDungeonListHandler : OperationHandler<GameUIController, Body> { public SkyDungeonListHandler(GameUIController controller) : base(controller) { } }
public class SkyDungeonCreateHandler : OperationHandler<GameUIController, Body> { public SkyDungeonCreateHandler(GameUIController controller) : base(controller) { } }
public class SkyDungeonExitHandler : OperationHandler<GameUIController, Body> { public SkyDungeonExitHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The party dungeon ready, master and banish replies are stubs. Their matching events near the end
/// of the file are stubs too.
/// </summary>
public class PartyDungeonMemberChangeReadyHandler : OperationHandler<GameUIController, Body> { public PartyDungeonMemberChangeReadyHandler(GameUIController controller) : base(controller) { } }
public class PartyDungeonChangeMasterHandler : OperationHandler<GameUIController, Body> { public PartyDungeonChangeMasterHandler(GameUIController controller) : base(controller) { } }
public class PartyDungeonBanishMemberHandler : OperationHandler<GameUIController, Body> { public PartyDungeonBanishMemberHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// FriendList and FriendRecommendList replies are not forwarded, unlike the add and delete replies
/// above. The friend lines GameUI logs therefore come only from those four operations.
/// </summary>
public class FriendListHandler : OperationHandler<GameUIController, Body> { public FriendListHandler(GameUIController controller) : base(controller) { } }
public class FriendRecommendListHandler : OperationHandler<GameUIController, Body> { public FriendRecommendListHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The tomb, boss annihilation, trade ship and arena info replies, with their additional-reward
/// replies, have no overrides.
/// </summary>
public class AnkouTombInfoHandler : OperationHandler<GameUIController, Body> { public AnkouTombInfoHandler(GameUIController controller) : base(controller) { } }
public class AnkouTombReceiveAdditionalRewardHandler : OperationHandler<GameUIController, Body> { public AnkouTombReceiveAdditionalRewardHandler(GameUIController controller) : base(controller) { } }
public class BossAnnihilationInfoHandler : OperationHandler<GameUIController, Body> { public BossAnnihilationInfoHandler(GameUIController controller) : base(controller) { } }
public class TradeShipInfoHandler : OperationHandler<GameUIController, Body> { public TradeShipInfoHandler(GameUIController controller) : base(controller) { } }
public class TradeShipReceiveAdditionalRewardHandler : OperationHandler<GameUIController, Body> { public TradeShipReceiveAdditionalRewardHandler(GameUIController controller) : base(controller) { } }
public class ArenaInfoHandler : OperationHandler<GameUIController, Body> { public ArenaInfoHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The level, gold, field-of-honor and abyss tower ranking replies stay stubs. Only
/// BattlePowerRankingsHandler above forwards rankings, which GameUI logs one line each.
/// </summary>
public class LevelRankingsHandler : OperationHandler<GameUIController, Body> { public LevelRankingsHandler(GameUIController controller) : base(controller) { } }
public class GoldRankingsHandler : OperationHandler<GameUIController, Body> { public GoldRankingsHandler(GameUIController controller) : base(controller) { } }
public class FieldOfHonorRankingsHandler : OperationHandler<GameUIController, Body> { public FieldOfHonorRankingsHandler(GameUIController controller) : base(controller) { } }
public class AbyssTowerRankingsHandler : OperationHandler<GameUIController, Body> { public AbyssTowerRankingsHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The cheer, last-task reward and cheer count replies carry no handling here.
/// </summary>
public class SendCheerHandler : OperationHandler<GameUIController, Body> { public SendCheerHandler(GameUIController controller) : base(controller) { } }
public class SendFieldOfHonorCheerHandler : OperationHandler<GameUIController, Body> { public SendFieldOfHonorCheerHandler(GameUIController controller) : base(controller) { } }
public class AccountHeroCheerCountHandler : OperationHandler<GameUIController, Body> { public AccountHeroCheerCountHandler(GameUIController controller) : base(controller) { } }
public class LastTaskRewardGoldAccomplishedHandler : OperationHandler<GameUIController, Body> { public LastTaskRewardGoldAccomplishedHandler(GameUIController controller) : base(controller) { } }
public class LastTaskRewardDiaAccomplishedHandler : OperationHandler<GameUIController, Body> { public LastTaskRewardDiaAccomplishedHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The use-item replies from here, for marbles, gold, seals, powder, tickets, pockets and elixirs,
/// along with gear identification, all share the default handling.
/// </summary>
public class UseMarbleHandler : OperationHandler<GameUIController, Body> { public UseMarbleHandler(GameUIController controller) : base(controller) { } }
public class UseGoldBarHandler : OperationHandler<GameUIController, Body> { public UseGoldBarHandler(GameUIController controller) : base(controller) { } }
public class UseGoldPocketHandler : OperationHandler<GameUIController, Body> { public UseGoldPocketHandler(GameUIController controller) : base(controller) { } }
public class UseAchieveSealHandler : OperationHandler<GameUIController, Body> { public UseAchieveSealHandler(GameUIController controller) : base(controller) { } }
public class UseFameSealHandler : OperationHandler<GameUIController, Body> { public UseFameSealHandler(GameUIController controller) : base(controller) { } }
public class UseMagicPowderBundleHandler : OperationHandler<GameUIController, Body> { public UseMagicPowderBundleHandler(GameUIController controller) : base(controller) { } }
public class UseExpTicketHandler : OperationHandler<GameUIController, Body> { public UseExpTicketHandler(GameUIController controller) : base(controller) { } }
public class UseOwnDiaPocketHandler : OperationHandler<GameUIController, Body> { public UseOwnDiaPocketHandler(GameUIController controller) : base(controller) { } }
public class IdentifyGearHandler : OperationHandler<GameUIController, Body> { public IdentifyGearHandler(GameUIController controller) : base(controller) { } }
public class UseElixirHandler : OperationHandler<GameUIController, Body> { public UseElixirHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The party replies from create to surrounding user list are stubs. Party changes show nothing
/// through this file unless the base class reacts.
/// </summary>
public class PartyCreateHandler : OperationHandler<GameUIController, Body> { public PartyCreateHandler(GameUIController controller) : base(controller) { } }
public class PartyExitHandler : OperationHandler<GameUIController, Body> { public PartyExitHandler(GameUIController controller) : base(controller) { } }
public class PartyApplyHandler : OperationHandler<GameUIController, Body> { public PartyApplyHandler(GameUIController controller) : base(controller) { } }
public class PartyAcceptHandler : OperationHandler<GameUIController, Body> { public PartyAcceptHandler(GameUIController controller) : base(controller) { } }
public class PartyRejectHandler : OperationHandler<GameUIController, Body> { public PartyRejectHandler(GameUIController controller) : base(controller) { } }
public class PartyMyPartyHandler : OperationHandler<GameUIController, Body> { public PartyMyPartyHandler(GameUIController controller) : base(controller) { } }
public class PartyBanishHandler : OperationHandler<GameUIController, Body> { public PartyBanishHandler(GameUIController controller) : base(controller) { } }
public class PartyChangeMasterHandler : OperationHandler<GameUIController, Body> { public PartyChangeMasterHandler(GameUIController controller) : base(controller) { } }
public class PartySettingChangeHandler : OperationHandler<GameUIController, Body> { public PartySettingChangeHandler(GameUIController controller) : base(controller) { } }
public class PartyInviteHandler : OperationHandler<GameUIController, Body> { public PartyInviteHandler(GameUIController controller) : base(controller) { } }
public class PartyInvitationAcceptHandler : OperationHandler<GameUIController, Body> { public PartyInvitationAcceptHandler(GameUIController controller) : base(controller) { } }
public class PartyApplicationListHandler : OperationHandler<GameUIController, Body> { public PartyApplicationListHandler(GameUIController controller) : base(controller) { } }
public class PartySurroundingPartyListHandler : OperationHandler<GameUIController, Body> { public PartySurroundingPartyListHandler(GameUIController controller) : base(controller) { } }
public class PartySurroundingUserListHandler : OperationHandler<GameUIController, Body> { public PartySurroundingUserListHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The login, level and daily activity reward replies are stubs. The daily activity entry event
/// above, by contrast, is forwarded to the controller.
/// </summary>
public class DailyAccessGetRewardHandler : OperationHandler<GameUIController, Body> { public DailyAccessGetRewardHandler(GameUIController controller) : base(controller) { } }
public class AccumulateLoginGetRewardHandler : OperationHandler<GameUIController, Body> { public AccumulateLoginGetRewardHandler(GameUIController controller) : base(controller) { } }
public class ContinuationLoginGetRewardHandler : OperationHandler<GameUIController, Body> { public ContinuationLoginGetRewardHandler(GameUIController controller) : base(controller) { } }
public class HeroLevelGetRewardHandler : OperationHandler<GameUIController, Body> { public HeroLevelGetRewardHandler(GameUIController controller) : base(controller) { } }
public class DailyActiveGetRewardHandler : OperationHandler<GameUIController, Body> { public DailyActiveGetRewardHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// GetTime is a stub, so nothing in this file applies a server time it returns.
/// </summary>
public class GetTimeHandler : OperationHandler<GameUIController, Body> { public GetTimeHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The FP potion, mount and constellation replies have no overrides.
/// </summary>
public class UseFPPotionHandler : OperationHandler<GameUIController, Body> { public UseFPPotionHandler(GameUIController controller) : base(controller) { } }
public class EnchantMountHandler : OperationHandler<GameUIController, Body> { public EnchantMountHandler(GameUIController controller) : base(controller) { } }
public class EvolveMountHandler : OperationHandler<GameUIController, Body> { public EvolveMountHandler(GameUIController controller) : base(controller) { } }
public class AcquireConstellationHandler : OperationHandler<GameUIController, Body> { public AcquireConstellationHandler(GameUIController controller) : base(controller) { } }
public class AcquireConstellationStepHandler : OperationHandler<GameUIController, Body> { public AcquireConstellationStepHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The field-of-honor list, challenge, record, waiting-time and reward replies, and the abyss tower
/// info and sweep, are stubs.
/// </summary>
public class FieldOfHonorMatchingRankerListHandler : OperationHandler<GameUIController, Body> { public FieldOfHonorMatchingRankerListHandler(GameUIController controller) : base(controller) { } }
public class FieldOfHonorTopRankerListHandler : OperationHandler<GameUIController, Body> { public FieldOfHonorTopRankerListHandler(GameUIController controller) : base(controller) { } }
public class FieldOfHonorChallengeHandler : OperationHandler<GameUIController, Body> { public FieldOfHonorChallengeHandler(GameUIController controller) : base(controller) { } }
public class FieldOfHonorBattleRecordListHandler : OperationHandler<GameUIController, Body> { public FieldOfHonorBattleRecordListHandler(GameUIController controller) : base(controller) { } }
public class FieldOfHonorWaitingTimeRemoveHandler : OperationHandler<GameUIController, Body> { public FieldOfHonorWaitingTimeRemoveHandler(GameUIController controller) : base(controller) { } }
public class FieldOfHonorRankingRewardReceiveHandler : OperationHandler<GameUIController, Body> { public FieldOfHonorRankingRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class AbyssTowerInfoHandler : OperationHandler<GameUIController, Body> { public AbyssTowerInfoHandler(GameUIController controller) : base(controller) { } }
public class AbyssTowerSweepHandler : OperationHandler<GameUIController, Body> { public AbyssTowerSweepHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The pet replies that follow, for equip, participate, arrange, disassemble including the Dia
/// form, and level up, are stubs. So are their participate events further down.
/// </summary>
public class EquipPetHandler : OperationHandler<GameUIController, Body> { public EquipPetHandler(GameUIController controller) : base(controller) { } }
public class UnEquipPetHandler : OperationHandler<GameUIController, Body> { public UnEquipPetHandler(GameUIController controller) : base(controller) { } }
public class ParticipatePetHandler : OperationHandler<GameUIController, Body> { public ParticipatePetHandler(GameUIController controller) : base(controller) { } }
public class UnParticipatePetHandler : OperationHandler<GameUIController, Body> { public UnParticipatePetHandler(GameUIController controller) : base(controller) { } }
public class ArrangePetInventoryHandler : OperationHandler<GameUIController, Body> { public ArrangePetInventoryHandler(GameUIController controller) : base(controller) { } }
public class DisassemblePetHandler : OperationHandler<GameUIController, Body> { public DisassemblePetHandler(GameUIController controller) : base(controller) { } }
public class DisassemblePetDiaHandler : OperationHandler<GameUIController, Body> { public DisassemblePetDiaHandler(GameUIController controller) : base(controller) { } }
public class LevelUpPetHandler : OperationHandler<GameUIController, Body> { public LevelUpPetHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The bead make, equip, arrange, step change and enchant replies and the pet and bead slot
/// extensions have no overrides.
/// </summary>
public class BeadMakeOneHandler : OperationHandler<GameUIController, Body> { public BeadMakeOneHandler(GameUIController controller) : base(controller) { } }
public class BeadMakeDozenHandler : OperationHandler<GameUIController, Body> { public BeadMakeDozenHandler(GameUIController controller) : base(controller) { } }
public class BeadEquipHandler : OperationHandler<GameUIController, Body> { public BeadEquipHandler(GameUIController controller) : base(controller) { } }
public class BeadUnEquipHandler : OperationHandler<GameUIController, Body> { public BeadUnEquipHandler(GameUIController controller) : base(controller) { } }
public class BeadArrangeInventoryHandler : OperationHandler<GameUIController, Body> { public BeadArrangeInventoryHandler(GameUIController controller) : base(controller) { } }
public class BeadMakeStepChangeHandler : OperationHandler<GameUIController, Body> { public BeadMakeStepChangeHandler(GameUIController controller) : base(controller) { } }
public class BeadEnchantHandler : OperationHandler<GameUIController, Body> { public BeadEnchantHandler(GameUIController controller) : base(controller) { } }
public class PetSlotExtendHandler : OperationHandler<GameUIController, Body> { public PetSlotExtendHandler(GameUIController controller) : base(controller) { } }
public class BeadSocketExtendHandler : OperationHandler<GameUIController, Body> { public BeadSocketExtendHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The pocket and seal use replies and the arena and guild battlefield praise replies take Body and
/// call nothing.
/// </summary>
public class UseStarEssensePocketHandler : OperationHandler<GameUIController, Body> { public UseStarEssensePocketHandler(GameUIController controller) : base(controller) { } }
public class UseHighRankAchieveSealHandler : OperationHandler<GameUIController, Body> { public UseHighRankAchieveSealHandler(GameUIController controller) : base(controller) { } }
public class UseHighRankFameSealHandler : OperationHandler<GameUIController, Body> { public UseHighRankFameSealHandler(GameUIController controller) : base(controller) { } }
public class ArenaGoldPraiseHandler : OperationHandler<GameUIController, Body> { public ArenaGoldPraiseHandler(GameUIController controller) : base(controller) { } }
public class ArenaUnOwnDiaPraiseHandler : OperationHandler<GameUIController, Body> { public ArenaUnOwnDiaPraiseHandler(GameUIController controller) : base(controller) { } }
public class GuildBattlefieldGoldPraiseHandler : OperationHandler<GameUIController, Body> { public GuildBattlefieldGoldPraiseHandler(GameUIController controller) : base(controller) { } }
public class GuildBattlefieldUnOwnDiaPraiseHandler : OperationHandler<GameUIController, Body> { public GuildBattlefieldUnOwnDiaPraiseHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// PingLogAdd, bead pocket, atone potion and PvP mode replies are stubs as well.
/// </summary>
public class PingLogAddHandler : OperationHandler<GameUIController, Body> { public PingLogAddHandler(GameUIController controller) : base(controller) { } }
public class UseBeadPocketHandler : OperationHandler<GameUIController, Body> { public UseBeadPocketHandler(GameUIController controller) : base(controller) { } }
public class UseAtonePotionHandler : OperationHandler<GameUIController, Body> { public UseAtonePotionHandler(GameUIController controller) : base(controller) { } }
public class SetPvpModeHandler : OperationHandler<GameUIController, Body> { public SetPvpModeHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The guild replies from create to product buy are stubs. Their guild events near the end of the
/// file are stubs too, so guild state changes reach the controller from neither side here.
/// </summary>
public class GuildCreateHandler : OperationHandler<GameUIController, Body> { public GuildCreateHandler(GameUIController controller) : base(controller) { } }
public class GuildMessageRegisterHandler : OperationHandler<GameUIController, Body> { public GuildMessageRegisterHandler(GameUIController controller) : base(controller) { } }
public class GuildDisbandCancelHandler : OperationHandler<GameUIController, Body> { public GuildDisbandCancelHandler(GameUIController controller) : base(controller) { } }
public class GuildDisbandHandler : OperationHandler<GameUIController, Body> { public GuildDisbandHandler(GameUIController controller) : base(controller) { } }
public class GuildExitHandler : OperationHandler<GameUIController, Body> { public GuildExitHandler(GameUIController controller) : base(controller) { } }
public class GuildBanishHandler : OperationHandler<GameUIController, Body> { public GuildBanishHandler(GameUIController controller) : base(controller) { } }
public class GuildInfoHandler : OperationHandler<GameUIController, Body> { public GuildInfoHandler(GameUIController controller) : base(controller) { } }
public class GuildInfoOtherHandler : OperationHandler<GameUIController, Body> { public GuildInfoOtherHandler(GameUIController controller) : base(controller) { } }
public class GuildSearchByNameHandler : OperationHandler<GameUIController, Body> { public GuildSearchByNameHandler(GameUIController controller) : base(controller) { } }
public class GuildRequestGuildListHandler : OperationHandler<GameUIController, Body> { public GuildRequestGuildListHandler(GameUIController controller) : base(controller) { } }
public class GuildRequestGuildMemberListHandler : OperationHandler<GameUIController, Body> { public GuildRequestGuildMemberListHandler(GameUIController controller) : base(controller) { } }
public class GuildRequestApplyUserListHandler : OperationHandler<GameUIController, Body> { public GuildRequestApplyUserListHandler(GameUIController controller) : base(controller) { } }
public class GuildRequestGuildInviteListHandler : OperationHandler<GameUIController, Body> { public GuildRequestGuildInviteListHandler(GameUIController controller) : base(controller) { } }
public class GuildApplyHandler : OperationHandler<GameUIController, Body> { public GuildApplyHandler(GameUIController controller) : base(controller) { } }
public class GuildApplyAcceptHandler : OperationHandler<GameUIController, Body> { public GuildApplyAcceptHandler(GameUIController controller) : base(controller) { } }
public class GuildApplyRefuseHandler : OperationHandler<GameUIController, Body> { public GuildApplyRefuseHandler(GameUIController controller) : base(controller) { } }
public class GuildApplyRefuseAllHandler : OperationHandler<GameUIController, Body> { public GuildApplyRefuseAllHandler(GameUIController controller) : base(controller) { } }
public class GuildInviteHandler : OperationHandler<GameUIController, Body> { public GuildInviteHandler(GameUIController controller) : base(controller) { } }
public class GuildInviteByNameHandler : OperationHandler<GameUIController, Body> { public GuildInviteByNameHandler(GameUIController controller) : base(controller) { } }
public class GuildInviteAcceptHandler : OperationHandler<GameUIController, Body> { public GuildInviteAcceptHandler(GameUIController controller) : base(controller) { } }
public class GuildInviteRefuseHandler : OperationHandler<GameUIController, Body> { public GuildInviteRefuseHandler(GameUIController controller) : base(controller) { } }
public class GuildInviteRefuseAllHandler : OperationHandler<GameUIController, Body> { public GuildInviteRefuseAllHandler(GameUIController controller) : base(controller) { } }
public class GuildActiveJournalHandler : OperationHandler<GameUIController, Body> { public GuildActiveJournalHandler(GameUIController controller) : base(controller) { } }
public class GuildChangeAutoJoinHandler : OperationHandler<GameUIController, Body> { public GuildChangeAutoJoinHandler(GameUIController controller) : base(controller) { } }
public class GuildChangeAutoJoinRefusedHandler : OperationHandler<GameUIController, Body> { public GuildChangeAutoJoinRefusedHandler(GameUIController controller) : base(controller) { } }
public class GuildChangeMemberGradeHandler : OperationHandler<GameUIController, Body> { public GuildChangeMemberGradeHandler(GameUIController controller) : base(controller) { } }
public class GuildMandateHandler : OperationHandler<GameUIController, Body> { public GuildMandateHandler(GameUIController controller) : base(controller) { } }
public class GuildDonationInfoHandler : OperationHandler<GameUIController, Body> { public GuildDonationInfoHandler(GameUIController controller) : base(controller) { } }
public class GuildDonationWaterOfLifeHandler : OperationHandler<GameUIController, Body> { public GuildDonationWaterOfLifeHandler(GameUIController controller) : base(controller) { } }
public class GuildDonationUnOwnGoldHandler : OperationHandler<GameUIController, Body> { public GuildDonationUnOwnGoldHandler(GameUIController controller) : base(controller) { } }
public class GuildOwnBuffInfoHandler : OperationHandler<GameUIController, Body> { public GuildOwnBuffInfoHandler(GameUIController controller) : base(controller) { } }
public class GuildOwnBuffReceiveHandler : OperationHandler<GameUIController, Body> { public GuildOwnBuffReceiveHandler(GameUIController controller) : base(controller) { } }
public class GuildOwnBuffLevelUpHandler : OperationHandler<GameUIController, Body> { public GuildOwnBuffLevelUpHandler(GameUIController controller) : base(controller) { } }
public class GuildDungeonInfoHandler : OperationHandler<GameUIController, Body> { public GuildDungeonInfoHandler(GameUIController controller) : base(controller) { } }
public class GuildDungeonListHandler : OperationHandler<GameUIController, Body> { public GuildDungeonListHandler(GameUIController controller) : base(controller) { } }
public class GuildProductListHandler : OperationHandler<GameUIController, Body> { public GuildProductListHandler(GameUIController controller) : base(controller) { } }
public class GuildProductBuyHandler : OperationHandler<GameUIController, Body> { public GuildProductBuyHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The bead powder, guild point, heart and ticket use replies have no handling.
/// </summary>
public class UseBeadPowderHandler : OperationHandler<GameUIController, Body> { public UseBeadPowderHandler(GameUIController controller) : base(controller) { } }
public class UseGuildPointHandler : OperationHandler<GameUIController, Body> { public UseGuildPointHandler(GameUIController controller) : base(controller) { } }
public class UseHeartHandler : OperationHandler<GameUIController, Body> { public UseHeartHandler(GameUIController controller) : base(controller) { } }
public class UseUniqueGearTicketHandler : OperationHandler<GameUIController, Body> { public UseUniqueGearTicketHandler(GameUIController controller) : base(controller) { } }
public class UseExchangeTicketHandler : OperationHandler<GameUIController, Body> { public UseExchangeTicketHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The login UI, hero change, own hero info and withdrawal replies are stubs alongside the
/// continent boss info reply.
/// </summary>
public class LoginUIHandler : OperationHandler<GameUIController, Body> { public LoginUIHandler(GameUIController controller) : base(controller) { } }
public class ChangeHeroUIHandler : OperationHandler<GameUIController, Body> { public ChangeHeroUIHandler(GameUIController controller) : base(controller) { } }
public class MyAccountHeroInfoUIHandler : OperationHandler<GameUIController, Body> { public MyAccountHeroInfoUIHandler(GameUIController controller) : base(controller) { } }
public class UserWithdrawalCheckHandler : OperationHandler<GameUIController, Body> { public UserWithdrawalCheckHandler(GameUIController controller) : base(controller) { } }
public class UserWithdrawHandler : OperationHandler<GameUIController, Body> { public UserWithdrawHandler(GameUIController controller) : base(controller) { } }
public class ContinentBossInfoHandler : OperationHandler<GameUIController, Body> { public ContinentBossInfoHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The event info and reward receive replies that follow, for level-up, boss slayer, charge,
/// consume, cashback, lucky bag, dungeon king, package, day 30 and first charge events, are all
/// stubs.
/// </summary>
public class LevelUpMasterEventEntryRewardReceiveHandler : OperationHandler<GameUIController, Body> { public LevelUpMasterEventEntryRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class BossSlayerEventRewardReceiveHandler : OperationHandler<GameUIController, Body> { public BossSlayerEventRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class ChargeMasterEventRewardReceiveHandler : OperationHandler<GameUIController, Body> { public ChargeMasterEventRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class ConsumeMasterEventRewardReceiveHandler : OperationHandler<GameUIController, Body> { public ConsumeMasterEventRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class SuperCashbackEventRewardReceiveHandler : OperationHandler<GameUIController, Body> { public SuperCashbackEventRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class LevelUpMasterEventInfoHandler : OperationHandler<GameUIController, Body> { public LevelUpMasterEventInfoHandler(GameUIController controller) : base(controller) { } }
public class BossSlayerEventInfoHandler : OperationHandler<GameUIController, Body> { public BossSlayerEventInfoHandler(GameUIController controller) : base(controller) { } }
public class ChargeMasterEventInfoHandler : OperationHandler<GameUIController, Body> { public ChargeMasterEventInfoHandler(GameUIController controller) : base(controller) { } }
public class ConsumeMasterEventInfoHandler : OperationHandler<GameUIController, Body> { public ConsumeMasterEventInfoHandler(GameUIController controller) : base(controller) { } }
public class SuperCashbackEventInfoHandler : OperationHandler<GameUIController, Body> { public SuperCashbackEventInfoHandler(GameUIController controller) : base(controller) { } }
public class ContinuationChargeRewardReceiveHandler : OperationHandler<GameUIController, Body> { public ContinuationChargeRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class DailyChargeRewardReceiveHandler : OperationHandler<GameUIController, Body> { public DailyChargeRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class AccumulateChargeRewardReceiveHandler : OperationHandler<GameUIController, Body> { public AccumulateChargeRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class AccumulateConsumeRewardReceiveHandler : OperationHandler<GameUIController, Body> { public AccumulateConsumeRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class LuckyBagEventRewardReceiveHandler : OperationHandler<GameUIController, Body> { public LuckyBagEventRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class DungeonKingEventRewardReceiveHandler : OperationHandler<GameUIController, Body> { public DungeonKingEventRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class LevelUpPackageEventRewardReceiveHandler : OperationHandler<GameUIController, Body> { public LevelUpPackageEventRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class LevelUpPackageEvent2RewardReceiveHandler : OperationHandler<GameUIController, Body> { public LevelUpPackageEvent2RewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class LevelUpPackageEvent3RewardReceiveHandler : OperationHandler<GameUIController, Body> { public LevelUpPackageEvent3RewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class Day30RewardReceiveHandler : OperationHandler<GameUIController, Body> { public Day30RewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class Day30DiaRewardReceiveHandler : OperationHandler<GameUIController, Body> { public Day30DiaRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class FirstChargeEventRewardReceiveHandler : OperationHandler<GameUIController, Body> { public FirstChargeEventRewardReceiveHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The bonus dia pocket and package product list replies also keep the default handling.
/// </summary>
public class UseBonusDiaPocketHandler : OperationHandler<GameUIController, Body> { public UseBonusDiaPocketHandler(GameUIController controller) : base(controller) { } }
public class PackageProductListHandler : OperationHandler<GameUIController, Body> { public PackageProductListHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The team and guild battlefield info, enter, exit and abandon replies are stubs. Unlike sky
/// dungeon entry, entering a battlefield loads no scene from this file.
/// </summary>
public class TeamBattlefieldInfoHandler : OperationHandler<GameUIController, Body> { public TeamBattlefieldInfoHandler(GameUIController controller) : base(controller) { } }
public class TeamBattlefieldEnterHandler : OperationHandler<GameUIController, Body> { public TeamBattlefieldEnterHandler(GameUIController controller) : base(controller) { } }
public class TeamBattlefieldExitHandler : OperationHandler<GameUIController, Body> { public TeamBattlefieldExitHandler(GameUIController controller) : base(controller) { } }
public class TeamBattlefieldAbandonHandler : OperationHandler<GameUIController, Body> { public TeamBattlefieldAbandonHandler(GameUIController controller) : base(controller) { } }
public class GuildBattlefieldInfoHandler : OperationHandler<GameUIController, Body> { public GuildBattlefieldInfoHandler(GameUIController controller) : base(controller) { } }
public class GuildBattlefieldEnterHandler : OperationHandler<GameUIController, Body> { public GuildBattlefieldEnterHandler(GameUIController controller) : base(controller) { } }
public class GuildBattlefieldExitHandler : OperationHandler<GameUIController, Body> { public GuildBattlefieldExitHandler(GameUIController controller) : base(controller) { } }
public class GuildBattlefieldAbandonHandler : OperationHandler<GameUIController, Body> { public GuildBattlefieldAbandonHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The party dungeon advertise and essence exchange replies, and the last-task info reply, have no
/// overrides.
/// </summary>
public class PartyDungeonAdvertiseHandler : OperationHandler<GameUIController, Body> { public PartyDungeonAdvertiseHandler(GameUIController controller) : base(controller) { } }
public class EssenceExchangeSubmitHandler : OperationHandler<GameUIController, Body> { public EssenceExchangeSubmitHandler(GameUIController controller) : base(controller) { } }
public class EssenceExchangeContinentInitHandler : OperationHandler<GameUIController, Body> { public EssenceExchangeContinentInitHandler(GameUIController controller) : base(controller) { } }
public class EssenceExchangeNextRoundHandler : OperationHandler<GameUIController, Body> { public EssenceExchangeNextRoundHandler(GameUIController controller) : base(controller) { } }
public class EssenceExchangeRoundRewardReceiveHandler : OperationHandler<GameUIController, Body> { public EssenceExchangeRoundRewardReceiveHandler(GameUIController controller) : base(controller) { } }
public class LastTaskInfoHandler : OperationHandler<GameUIController, Body> { public LastTaskInfoHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The gear attribute and rune enchant, pattern scroll and costume replies from here to costume
/// disassembly share the default handling.
/// </summary>
public class GearAttributeEnchantHandler : OperationHandler<GameUIController, Body> { public GearAttributeEnchantHandler(GameUIController controller) : base(controller) { } }
public class GearRuneEnchantHandler : OperationHandler<GameUIController, Body> { public GearRuneEnchantHandler(GameUIController controller) : base(controller) { } }
public class UsePatternScrollHandler : OperationHandler<GameUIController, Body> { public UsePatternScrollHandler(GameUIController controller) : base(controller) { } }
public class CostumeEnchantHandler : OperationHandler<GameUIController, Body> { public CostumeEnchantHandler(GameUIController controller) : base(controller) { } }
public class CostumeEquipHandler : OperationHandler<GameUIController, Body> { public CostumeEquipHandler(GameUIController controller) : base(controller) { } }
public class CostumeUnequipHandler : OperationHandler<GameUIController, Body> { public CostumeUnequipHandler(GameUIController controller) : base(controller) { } }
public class CostumeVisibilityChangeHandler : OperationHandler<GameUIController, Body> { public CostumeVisibilityChangeHandler(GameUIController controller) : base(controller) { } }
public class UseCostumeTicketHandler : OperationHandler<GameUIController, Body> { public UseCostumeTicketHandler(GameUIController controller) : base(controller) { } }
public class CostumeTicketDisassembleHandler : OperationHandler<GameUIController, Body> { public CostumeTicketDisassembleHandler(GameUIController controller) : base(controller) { } }
public class CostumeDisassembleHandler : OperationHandler<GameUIController, Body> { public CostumeDisassembleHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The normal FP potion and star essence pocket forms are separate stubs from the other forms
/// above.
/// </summary>
public class UseNormalFPPotionHandler : OperationHandler<GameUIController, Body> { public UseNormalFPPotionHandler(GameUIController controller) : base(controller) { } }
public class UseNormalStarEssensePocketHandler : OperationHandler<GameUIController, Body> { public UseNormalStarEssensePocketHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The coupon reply is a stub, so this file shows no coupon outcome.
/// </summary>
public class CouponUseHandler : OperationHandler<GameUIController, Body> { public CouponUseHandler(GameUIController controller) : base(controller) { } }
public class HpPotionSettingHandler : OperationHandler<GameUIController, Body> { public HpPotionSettingHandler(GameUIController controller) : base(controller) { } }
public class AutomaticUseHpPotionHandler : OperationHandler<GameUIController, Body> { public AutomaticUseHpPotionHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// SmallPotionPreferenceBattleSetting is a stub, while the other battle setting replies above
/// forward a parameterless signal to the controller.
/// </summary>
public class SmallPotionPreferenceBattleSettingHandler : OperationHandler<GameUIController, Body> { public SmallPotionPreferenceBattleSettingHandler(GameUIController controller) : base(controller) { } }
public class UseExchangeNameTicketHandler : OperationHandler<GameUIController, Body> { public UseExchangeNameTicketHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The PartyInvitationReject reply is a stub, and so is PartyInvitationRejectEventHandler near the
/// end.
/// </summary>
public class PartyInvitationRejectHandler : OperationHandler<GameUIController, Body> { public PartyInvitationRejectHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The lucky bag event info and purchase product list replies close the reply stubs.
/// </summary>
public class LuckybagEventInfoHandler : OperationHandler<GameUIController, Body> { public LuckybagEventInfoHandler(GameUIController controller) : base(controller) { } }
public class PurchaseProductListHandler : OperationHandler<GameUIController, Body> { public PurchaseProductListHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// From here the stubs derive from EventSubCodeHandler. With no OnEvent override, these events are
/// received but not passed to the controller by these classes.
/// </summary>
public class ChatEventHandler : EventSubCodeHandler<GameUIController, Body> { public ChatEventHandler(GameUIController controller) : base(controller) { } }
public class MainQuestObjectiveCompletedHandler : EventSubCodeHandler<GameUIController, Body> { public MainQuestObjectiveCompletedHandler(GameUIController controller) : base(controller) { } }
public class NewMailEventHandler : EventSubCodeHandler<GameUIController, Body> { public NewMailEventHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The HP potion used and training start and end events are stubs, like the matching replies above.
/// </summary>
public class HPPotionUsedEventHandler : EventSubCodeHandler<GameUIController, Body> { public HPPotionUsedEventHandler(GameUIController controller) : base(controller) { } }
public class TrainingStartEventHandler : EventSubCodeHandler<GameUIController, Body> { public TrainingStartEventHandler(GameUIController controller) : base(controller) { } }
public class TrainingEndEventHandler : EventSubCodeHandler<GameUIController, Body> { public TrainingEndEventHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// These three party dungeon event classes lack the Handler suffix the others use. The names are
/// used as they stand wherever they are registered.
/// </summary>
public class PartyDungeonMemberReadyChanged : EventSubCodeHandler<GameUIController, Body> { public PartyDungeonMemberReadyChanged(GameUIController controller) : base(controller) { } }
public class PartyDungeonMemberBanished : EventSubCodeHandler<GameUIController, Body> { public PartyDungeonMemberBanished(GameUIController controller) : base(controller) { } }
public class PartyDungeonMasterChanged : EventSubCodeHandler<GameUIController, Body> { public PartyDungeonMasterChanged(GameUIController controller) : base(controller) { } }
/// <summary>
/// The cursed dock, fallen city and secret chamber start events are stubs. Only
/// SkyDungeonStartEventHandler above fills a place and starts a boss coroutine.
/// </summary>
public class CursedDockStartEventHandler : EventSubCodeHandler<GameUIController, Body> { public CursedDockStartEventHandler(GameUIController controller) : base(controller) { } }
public class FallenCityStartEventHandler : EventSubCodeHandler<GameUIController, Body> { public FallenCityStartEventHandler(GameUIController controller) : base(controller) { } }
public class SecretChamberStartEventHandler : EventSubCodeHandler<GameUIController, Body> { public SecretChamberStartEventHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The TradeConfirm and TradeConfirmCancel events are stubs even though the matching operations
/// above forward to the controller. So the other side's confirm or withdrawal produces no
/// controller call from here.
/// </summary>
public class TradeConfirmEventHandler : EventSubCodeHandler<GameUIController, Body> { public TradeConfirmEventHandler(GameUIController controller) : base(controller) { } }
public class TradeConfirmCancelEventHandler : EventSubCodeHandler<GameUIController, Body> { public TradeConfirmCancelEventHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The system message and party member, master, application, setting, invite and drop events are
/// stubs.
/// </summary>
public class SystemMessageEventHandler : EventSubCodeHandler<GameUIController, Body> { public SystemMessageEventHandler(GameUIController controller) : base(controller) { } }
public class PartyMemberEnterEventHandler : EventSubCodeHandler<GameUIController, Body> { public PartyMemberEnterEventHandler(GameUIController controller) : base(controller) { } }
public class PartyMemberExitEventHandler : EventSubCodeHandler<GameUIController, Body> { public PartyMemberExitEventHandler(GameUIController controller) : base(controller) { } }
public class PartyMemberBanishedEventHandler : EventSubCodeHandler<GameUIController, Body> { public PartyMemberBanishedEventHandler(GameUIController controller) : base(controller) { } }
public class PartyMasterChangedEventHandler : EventSubCodeHandler<GameUIController, Body> { public PartyMasterChangedEventHandler(GameUIController controller) : base(controller) { } }
public class PartyApplicationReceivedEventHandler : EventSubCodeHandler<GameUIController, Body> { public PartyApplicationReceivedEventHandler(GameUIController controller) : base(controller) { } }
public class PartyApplicationAcceptedEventHandler : EventSubCodeHandler<GameUIController, Body> { public PartyApplicationAcceptedEventHandler(GameUIController controller) : base(controller) { } }
public class PartySettingsChangeEventHandler : EventSubCodeHandler<GameUIController, Body> { public PartySettingsChangeEventHandler(GameUIController controller) : base(controller) { } }
public class PartyInviteEventHandler : EventSubCodeHandler<GameUIController, Body> { public PartyInviteEventHandler(GameUIController controller) : base(controller) { } }
public class PartyDropObjectAcquiredEventHandler : EventSubCodeHandler<GameUIController, Body> { public PartyDropObjectAcquiredEventHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The guild application, banish, disband, invite, grade and join or exit events are stubs.
/// </summary>
public class GuildApplicationAcceptedEventHandler : EventSubCodeHandler<GameUIController, Body> { public GuildApplicationAcceptedEventHandler(GameUIController controller) : base(controller) { } }
public class GuildApplicationReceivedEventHandler : EventSubCodeHandler<GameUIController, Body> { public GuildApplicationReceivedEventHandler(GameUIController controller) : base(controller) { } }
public class GuildBanishedEventHandler : EventSubCodeHandler<GameUIController, Body> { public GuildBanishedEventHandler(GameUIController controller) : base(controller) { } }
public class GuildDisbandedEventHandler : EventSubCodeHandler<GameUIController, Body> { public GuildDisbandedEventHandler(GameUIController controller) : base(controller) { } }
public class GuildInvitedEventHandler : EventSubCodeHandler<GameUIController, Body> { public GuildInvitedEventHandler(GameUIController controller) : base(controller) { } }
public class GuildMemberGradeChangedEventHandler : EventSubCodeHandler<GameUIController, Body> { public GuildMemberGradeChangedEventHandler(GameUIController controller) : base(controller) { } }
public class HeroGuildJoinedEventHandler : EventSubCodeHandler<GameUIController, Body> { public HeroGuildJoinedEventHandler(GameUIController controller) : base(controller) { } }
public class HeroGuildExitedEventHandler : EventSubCodeHandler<GameUIController, Body> { public HeroGuildExitedEventHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The game notice and pet participation events carry no handling.
/// </summary>
public class GameNoticeEventHandler : EventSubCodeHandler<GameUIController, Body> { public GameNoticeEventHandler(GameUIController controller) : base(controller) { } }
public class ParticipatePetEventHandler : EventSubCodeHandler<GameUIController, Body> { public ParticipatePetEventHandler(GameUIController controller) : base(controller) { } }
public class UnParticipatePetEventHandler : EventSubCodeHandler<GameUIController, Body> { public UnParticipatePetEventHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The continent boss death and spawn events are stubs. Nothing here calls GameUI's boss-appears
/// line.
/// </summary>
public class ContinentBossMonsterDeadEventHandler : EventSubCodeHandler<GameUIController, Body> { public ContinentBossMonsterDeadEventHandler(GameUIController controller) : base(controller) { } }
public class ContinentBossMonsterSpawnedEventHandler : EventSubCodeHandler<GameUIController, Body> { public ContinentBossMonsterSpawnedEventHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The ranking-determined events for the boss slayer, charge, consume and cashback events are
/// stubs.
/// </summary>
public class BossSlayerEventRankingDeterminedEventHandler : EventSubCodeHandler<GameUIController, Body> { public BossSlayerEventRankingDeterminedEventHandler(GameUIController controller) : base(controller) { } }
public class ChargeMasterEventRankingDeterminedEventHandler : EventSubCodeHandler<GameUIController, Body> { public ChargeMasterEventRankingDeterminedEventHandler(GameUIController controller) : base(controller) { } }
public class ConsumeMasterEventRankingDeterminedEventHandler : EventSubCodeHandler<GameUIController, Body> { public ConsumeMasterEventRankingDeterminedEventHandler(GameUIController controller) : base(controller) { } }
public class SuperCashbackEventRankingDeterminedEventHandler : EventSubCodeHandler<GameUIController, Body> { public SuperCashbackEventRankingDeterminedEventHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The gear skill degree, lucky bag and dungeon king clear count events have no overrides.
/// </summary>
public class GearSkillDegreeChangedEventHandler : EventSubCodeHandler<GameUIController, Body> { public GearSkillDegreeChangedEventHandler(GameUIController controller) : base(controller) { } }
public class LuckyBagAcquiredEventHandler : EventSubCodeHandler<GameUIController, Body> { public LuckyBagAcquiredEventHandler(GameUIController controller) : base(controller) { } }
public class DungeonKingEventClearCountChangedEventHandler : EventSubCodeHandler<GameUIController, Body> { public DungeonKingEventClearCountChangedEventHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// UserLoginDuplicated is a stub, so a duplicate login triggers no controller call from this file.
/// </summary>
public class UserLoginDuplicatedEventHandler : EventSubCodeHandler<GameUIController, Body> { public UserLoginDuplicatedEventHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The party dungeon advertisement, essence exchange init, mount FP recovery and guild disband
/// start and cancel events are stubs.
/// </summary>
public class PartyDungeonAdvertisementEventHandler : EventSubCodeHandler<GameUIController, Body> { public PartyDungeonAdvertisementEventHandler(GameUIController controller) : base(controller) { } }
public class EssenceExchangeInitEventHandler : EventSubCodeHandler<GameUIController, Body> { public EssenceExchangeInitEventHandler(GameUIController controller) : base(controller) { } }
public class MountFPAutoRecoveryEventHandler : EventSubCodeHandler<GameUIController, Body> { public MountFPAutoRecoveryEventHandler(GameUIController controller) : base(controller) { } }
public class GuildDisbandStartEventHandler : EventSubCodeHandler<GameUIController, Body> { public GuildDisbandStartEventHandler(GameUIController controller) : base(controller) { } }
public class GuildDisbandCancelEventHandler : EventSubCodeHandler<GameUIController, Body> { public GuildDisbandCancelEventHandler(GameUIController controller) : base(controller) { } }
public class PartyInvitationRejectEventHandler : EventSubCodeHandler<GameUIController, Body> { public PartyInvitationRejectEventHandler(GameUIController controller) : base(controller) { } }
/// <summary>
/// The automatic HP potion change event is a stub too, so the potion slot line GameUI can show is
/// not updated from here.
/// </summary>
public class AutoHpPotionChangeEventHandler : EventSubCodeHandler<GameUIController, Body> { public AutoHpPotionChangeEventHandler(GameUIController controller) : base(controller) { } }
