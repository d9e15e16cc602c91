/*
 * Routes server replies to in-game requests, and events the server pushes, to the in-game
 * controller, with one small class for each reply or event kind. Reply classes derive from
 * OperationHandler and override OnResponse, plus OnError where a failed request must undo UI
 * state. Event classes derive from EventSubCodeHandler and override OnEvent. Each class gets the
 * InGameController at construction and passes it to its base, which exposes it as _controller; the
 * handler then forwards fields of the typed body to controller methods or to the gameUI of the
 * controlled view. Logout instead leaves the scene through a shared config flag and a scene load,
 * while the classes typed with plain Body override nothing.
 */
using ClientCommon;
using ClientCommon.CommandBody;
using ClientCommon.ServerEventBody;

// Replies and events that change the place the in-game controller keeps.
public class EnterTownHandler : OperationHandler<InGameController, HeroLoginResponseBody>
{
    public EnterTownHandler(InGameController controller) : base(controller) { }
    /// <summary>
    /// The place kind is always Town here, whatever the reply holds. Only the continent id and the
    /// hero and monster lists come from the body, and all three go to EnterPlace unchanged in a
    /// single call.
    /// </summary>
    protected override void OnResponse(HeroLoginResponseBody body) { _controller.EnterPlace(PlayerLocation.Town, body.continentId, body.heroes, body.monsters); }
}
/// <summary>
/// Unlike the place handlers, this class hands its result to the game UI rather than to the
/// controller, so the UI decides what the reply changes.
/// </summary>
public class TeleportSameHandler : OperationHandler<InGameController, TeleportSameResponseBody>
{
    public TeleportSameHandler(InGameController controller) : base(controller) { }
    /// <summary>
    /// ControlledView is cast to InGame, so this handler assumes the controller's view is the
    /// InGame object. Any other view type makes the cast throw InvalidCastException before the UI
    /// is reached, and the same holds for the error path below.
    /// </summary>
    protected override void OnResponse(TeleportSameResponseBody body) { ((InGame)_controller.ControlledView).gameUI.ResponseTeleportSame(body); }
    /// <summary>
    /// The returnCode is never inspected, so every error code gets the same handling: the UI's
    /// pending same-place teleport command is cleared and nothing else happens.
    /// </summary>
    protected override void OnError(short returnCode) { ((InGame)_controller.ControlledView).gameUI.ClearTeleportSameCommand(); }
}
/// <summary>
/// Same shape as the same-place teleport handler, but with its own body type and its own pair of UI
/// methods. A failure here therefore clears only the other-place command and leaves a same-place
/// command untouched.
/// </summary>
public class TeleportOtherHandler : OperationHandler<InGameController, TeleportOtherResponseBody>
{
    public TeleportOtherHandler(InGameController controller) : base(controller) { }
    /// <summary>
    /// The whole response body goes to the UI rather than single fields, so which fields matter is
    /// settled inside ResponseTeleportOther.
    /// </summary>
    protected override void OnResponse(TeleportOtherResponseBody body) { ((InGame)_controller.ControlledView).gameUI.ResponseTeleportOther(body); }
    protected override void OnError(short returnCode) { ((InGame)_controller.ControlledView).gameUI.ClearTeleportOtherCommand(); }
}
/// <summary>
/// Typed with plain Body, so no fields of the reply are read. Only a successful reply triggers the
/// scene change, and this class has no OnError override.
/// </summary>
public class LogOutHandler : OperationHandler<InGameController, Body>
{
    public LogOutHandler(InGameController controller) : base(controller) { }

    // The intro logs in again with the saved credential and takes its logout branch to the lobby.
    protected override void OnResponse(Body body)
    {
        // The flag is set before the scene load is requested, so it already holds true when the
        // Intro scene starts and checks it.
        Config.instance.isTransform_Logout = true;
        // Application.LoadLevel replaces the current scene by name, which destroys this scene's
        // objects unless they are marked to persist. No further in-game work follows a successful
        // logout.
        UnityEngine.Application.LoadLevel("Intro");
    }
}
public class HeroEnterEventHandler : EventSubCodeHandler<InGameController, SEBHeroEnterEventBody>
{
    public HeroEnterEventHandler(InGameController controller) : base(controller) { }
    /// <summary>
    /// Each event carries a single hero object, which goes to AddHero as it is.
    /// </summary>
    protected override void OnEvent(SEBHeroEnterEventBody body) { _controller.AddHero(body.hero); }
}
public class HeroExitEventHandler : EventSubCodeHandler<InGameController, SEBHeroExitEventBody>
{
    public HeroExitEventHandler(InGameController controller) : base(controller) { }
    /// <summary>
    /// Exit is keyed by accountHeroId alone, so the controller has to find the hero added earlier
    /// by that id. An id it never added still reaches RemoveHero.
    /// </summary>
    protected override void OnEvent(SEBHeroExitEventBody body) { _controller.RemoveHero(body.accountHeroId); }
}
public class MovementEventHandler : EventSubCodeHandler<InGameController, SEBHeroMoveEventBody>
{
    public MovementEventHandler(InGameController controller) : base(controller) { }
    /// <summary>
    /// Ordinary movement events call the same controller method as the same-place teleport event
    /// below, with the same three fields (id, position and Y rotation). In the controller, a move
    /// and a same-place teleport are therefore applied by one path.
    /// </summary>
    protected override void OnEvent(SEBHeroMoveEventBody body) { _controller.HandleTeleportSameEvent(body.accountHeroId, body.position, body.rotationY); }
}
public class TeleportSameEventHandler : EventSubCodeHandler<InGameController, SEBHeroMoveEventBody>
{
    public TeleportSameEventHandler(InGameController controller) : base(controller) { }
    /// <summary>
    /// This class shares SEBHeroMoveEventBody and the body of its override with the movement
    /// handler above. The two classes differ only in name, so which one runs depends on the sub
    /// code each is registered under.
    /// </summary>
    protected override void OnEvent(SEBHeroMoveEventBody body) { _controller.HandleTeleportSameEvent(body.accountHeroId, body.position, body.rotationY); }
}
public class MonsterInterestAreaEnterHandler : EventSubCodeHandler<InGameController, SEBMonsterInterestAreaEnterEventBody>
{
    public MonsterInterestAreaEnterHandler(InGameController controller) : base(controller) { }
    /// <summary>
    /// Monsters enter in batches: the whole monsters collection from one event is passed to
    /// AddMonsters at once.
    /// </summary>
    protected override void OnEvent(SEBMonsterInterestAreaEnterEventBody body) { _controller.AddMonsters(body.monsters); }
}
public class MonsterInterestAreaExitHandler : EventSubCodeHandler<InGameController, SEBMonsterInterestAreaExitEventBody>
{
    public MonsterInterestAreaExitHandler(InGameController controller) : base(controller) { }
    /// <summary>
    /// Exit also works in batches, by instanceIds rather than monster objects. The ids need to
    /// match those of monsters added by earlier enter events for the controller to find them.
    /// </summary>
    protected override void OnEvent(SEBMonsterInterestAreaExitEventBody body) { _controller.RemoveMonsters(body.instanceIds); }
}

// Replies and events the in-game scene has no work for yet.
public class CounterAttackTraceTargetSettingHandler : OperationHandler<InGameController, Body> { public CounterAttackTraceTargetSettingHandler(InGameController controller) : base(controller) { } }
/// <summary>
/// Like every class in this block, the constructor only passes the controller to the base and
/// nothing is overridden, so a reply or event of this kind runs only the base class's default
/// handling. To act on one, override OnResponse or OnEvent the way the handlers above do.
/// </summary>
public class HeroInstantRevivalHandler : OperationHandler<InGameController, Body> { public HeroInstantRevivalHandler(InGameController controller) : base(controller) { } }
public class DiaInstantRevivalHandler : OperationHandler<InGameController, Body> { public DiaInstantRevivalHandler(InGameController controller) : base(controller) { } }
public class RevivalStoneInstantRevivalHandler : OperationHandler<InGameController, Body> { public RevivalStoneInstantRevivalHandler(InGameController controller) : base(controller) { } }
public class EnterPrevPlaceHandler : OperationHandler<InGameController, Body> { public EnterPrevPlaceHandler(InGameController controller) : base(controller) { } }
/// <summary>
/// With plain Body as the type argument, a handler here would see no typed fields even after
/// gaining an override. Its type argument must first change to a specific body class.
/// </summary>
public class RidePetHandler : OperationHandler<InGameController, Body> { public RidePetHandler(InGameController controller) : base(controller) { } }
public class UnRidePetHandler : OperationHandler<InGameController, Body> { public UnRidePetHandler(InGameController controller) : base(controller) { } }
public class StartTakeOffMotionHandler : OperationHandler<InGameController, Body> { public StartTakeOffMotionHandler(InGameController controller) : base(controller) { } }
public class StartTakeOffHandler : OperationHandler<InGameController, Body> { public StartTakeOffHandler(InGameController controller) : base(controller) { } }
public class CompleteTakeOffHandler : OperationHandler<InGameController, Body> { public CompleteTakeOffHandler(InGameController controller) : base(controller) { } }
public class StartLandingHandler : OperationHandler<InGameController, Body> { public StartLandingHandler(InGameController controller) : base(controller) { } }
public class CompleteLandingHandler : OperationHandler<InGameController, Body> { public CompleteLandingHandler(InGameController controller) : base(controller) { } }
public class CursedDockRewardPickHandler : OperationHandler<InGameController, Body> { public CursedDockRewardPickHandler(InGameController controller) : base(controller) { } }
public class ExpDungeonClearRewardPickHandler : OperationHandler<InGameController, Body> { public ExpDungeonClearRewardPickHandler(InGameController controller) : base(controller) { } }
public class FallenCityRewardPickHandler : OperationHandler<InGameController, Body> { public FallenCityRewardPickHandler(InGameController controller) : base(controller) { } }
public class StoryDungeonClearRewardPickHandler : OperationHandler<InGameController, Body> { public StoryDungeonClearRewardPickHandler(InGameController controller) : base(controller) { } }
public class SkyDungeonClearRewardPickHandler : OperationHandler<InGameController, Body> { public SkyDungeonClearRewardPickHandler(InGameController controller) : base(controller) { } }
/// <summary>
/// The pick-all replies mirror the single-pick replies above for the same sources. Each is still a
/// separate class because each is a separate reply type, and none of them has an override.
/// </summary>
public class CursedDockRewardPickAllHandler : OperationHandler<InGameController, Body> { public CursedDockRewardPickAllHandler(InGameController controller) : base(controller) { } }
public class ExpDungeonClearRewardPickAllHandler : OperationHandler<InGameController, Body> { public ExpDungeonClearRewardPickAllHandler(InGameController controller) : base(controller) { } }
public class FallenCityRewardPickAllHandler : OperationHandler<InGameController, Body> { public FallenCityRewardPickAllHandler(InGameController controller) : base(controller) { } }
public class StoryDungeonClearRewardPickAllHandler : OperationHandler<InGameController, Body> { public StoryDungeonClearRewardPickAllHandler(InGameController controller) : base(controller) { } }
public class SkyDungeonClearRewardPickAllHandler : OperationHandler<InGameController, Body> { public SkyDungeonClearRewardPickAllHandler(InGameController controller) : base(controller) { } }
/// <summary>
/// This is the last reply class in the block. From the next class on, these empty handlers derive
/// from EventSubCodeHandler, so they receive pushed events instead of replies to requests.
/// </summary>
public class MonsterTeleportHandler : OperationHandler<InGameController, Body> { public MonsterTeleportHandler(InGameController controller) : base(controller) { } }
/// <summary>
/// The event classes keep the constructor shape of the working event handlers above. Any of them
/// can be filled in by overriding OnEvent without changing how it is built.
/// </summary>
public class HeroBeginAttackEventHandler : EventSubCodeHandler<InGameController, Body> { public HeroBeginAttackEventHandler(InGameController controller) : base(controller) { } }
public class MonsterMovementHandler : EventSubCodeHandler<InGameController, Body> { public MonsterMovementHandler(InGameController controller) : base(controller) { } }
public class MonsterOwnershipChangeEventHandler : EventSubCodeHandler<InGameController, Body> { public MonsterOwnershipChangeEventHandler(InGameController controller) : base(controller) { } }
public class MonsterBeginAttackEventHandler : EventSubCodeHandler<InGameController, Body> { public MonsterBeginAttackEventHandler(InGameController controller) : base(controller) { } }
public class HeroBeginSkillEventHandler : EventSubCodeHandler<InGameController, Body> { public HeroBeginSkillEventHandler(InGameController controller) : base(controller) { } }
public class EquipRegionGearEventHandler : EventSubCodeHandler<InGameController, Body> { public EquipRegionGearEventHandler(InGameController controller) : base(controller) { } }
public class UnequipRegionGearEventHandler : EventSubCodeHandler<InGameController, Body> { public UnequipRegionGearEventHandler(InGameController controller) : base(controller) { } }
/// <summary>
/// This class is separate from MonsterInterestAreaEnterHandler, which does call AddMonsters.
/// Because this class overrides nothing, events of this kind never reach AddMonsters.
/// </summary>
public class MonsterAddEventHandler : EventSubCodeHandler<InGameController, Body> { public MonsterAddEventHandler(InGameController controller) : base(controller) { } }
public class HeroLevelChangeEventHandler : EventSubCodeHandler<InGameController, Body> { public HeroLevelChangeEventHandler(InGameController controller) : base(controller) { } }
public class DropObjectLifeEndEventHandler : EventSubCodeHandler<InGameController, Body> { public DropObjectLifeEndEventHandler(InGameController controller) : base(controller) { } }
public class DropObjectLootedEventHandler : EventSubCodeHandler<InGameController, Body> { public DropObjectLootedEventHandler(InGameController controller) : base(controller) { } }
public class DropObjectAcquiredEventHandler : EventSubCodeHandler<InGameController, Body> { public DropObjectAcquiredEventHandler(InGameController controller) : base(controller) { } }
public class PartyMemberPlaceEnterEventHandler : EventSubCodeHandler<InGameController, Body> { public PartyMemberPlaceEnterEventHandler(InGameController controller) : base(controller) { } }
public class PartyMemberPlaceExitEventHandler : EventSubCodeHandler<InGameController, Body> { public PartyMemberPlaceExitEventHandler(InGameController controller) : base(controller) { } }
public class PartyMemberPositionChangedEventHandler : EventSubCodeHandler<InGameController, Body> { public PartyMemberPositionChangedEventHandler(InGameController controller) : base(controller) { } }
public class AchieveAcquisitionEventHandler : EventSubCodeHandler<InGameController, Body> { public AchieveAcquisitionEventHandler(InGameController controller) : base(controller) { } }
public class FameAcquisitionEventHandler : EventSubCodeHandler<InGameController, Body> { public FameAcquisitionEventHandler(InGameController controller) : base(controller) { } }
public class HeroAbnormalStateFinishEventHandler : EventSubCodeHandler<InGameController, Body> { public HeroAbnormalStateFinishEventHandler(InGameController controller) : base(controller) { } }
public class MonsterAbnormalFinishEventHandler : EventSubCodeHandler<InGameController, Body> { public MonsterAbnormalFinishEventHandler(InGameController controller) : base(controller) { } }
public class TraditionAcquisitionEventHandler : EventSubCodeHandler<InGameController, Body> { public TraditionAcquisitionEventHandler(InGameController controller) : base(controller) { } }
public class HeroAbnormalStateHitEventHandler : EventSubCodeHandler<InGameController, Body> { public HeroAbnormalStateHitEventHandler(InGameController controller) : base(controller) { } }
public class MonsterAbnormalStateHitEventHandler : EventSubCodeHandler<InGameController, Body> { public MonsterAbnormalStateHitEventHandler(InGameController controller) : base(controller) { } }
public class InstantRevivalEventHandler : EventSubCodeHandler<InGameController, Body> { public InstantRevivalEventHandler(InGameController controller) : base(controller) { } }
/// <summary>
/// Unlike the hero enter and exit handlers above, these interest-area hero events override nothing,
/// so they never call AddHero or RemoveHero.
/// </summary>
public class HeroInterestAreaEnterEventHandler : EventSubCodeHandler<InGameController, Body> { public HeroInterestAreaEnterEventHandler(InGameController controller) : base(controller) { } }
public class HeroInterestAreaExitEventHandler : EventSubCodeHandler<InGameController, Body> { public HeroInterestAreaExitEventHandler(InGameController controller) : base(controller) { } }
public class InterestTargetChangeEventHandler : EventSubCodeHandler<InGameController, Body> { public InterestTargetChangeEventHandler(InGameController controller) : base(controller) { } }
public class HeroHitEventHandler : EventSubCodeHandler<InGameController, Body> { public HeroHitEventHandler(InGameController controller) : base(controller) { } }
public class HeroReflectionDamageHitEventHandler : EventSubCodeHandler<InGameController, Body> { public HeroReflectionDamageHitEventHandler(InGameController controller) : base(controller) { } }
public class HeroHPRestorationEventHandler : EventSubCodeHandler<InGameController, Body> { public HeroHPRestorationEventHandler(InGameController controller) : base(controller) { } }
public class ExpAcquisitionEventHandler : EventSubCodeHandler<InGameController, Body> { public ExpAcquisitionEventHandler(InGameController controller) : base(controller) { } }
public class MonsterHitEventHandler : EventSubCodeHandler<InGameController, Body> { public MonsterHitEventHandler(InGameController controller) : base(controller) { } }
public class MonsterReflectionDamageHitEventHandler : EventSubCodeHandler<InGameController, Body> { public MonsterReflectionDamageHitEventHandler(InGameController controller) : base(controller) { } }
public class MonsterHPRestorationEventHandler : EventSubCodeHandler<InGameController, Body> { public MonsterHPRestorationEventHandler(InGameController controller) : base(controller) { } }
public class MonsterKillEventHandler : EventSubCodeHandler<InGameController, Body> { public MonsterKillEventHandler(InGameController controller) : base(controller) { } }
public class PartyMemberMonsterKillEventHandler : EventSubCodeHandler<InGameController, Body> { public PartyMemberMonsterKillEventHandler(InGameController controller) : base(controller) { } }
public class MonsterDropEventHandler : EventSubCodeHandler<InGameController, Body> { public MonsterDropEventHandler(InGameController controller) : base(controller) { } }
/// <summary>
/// The ride and unride events, like the RidePet and UnRidePet replies, have no override on either
/// side. Neither the reply nor the event changes controller state.
/// </summary>
public class RidePetEventHandler : EventSubCodeHandler<InGameController, Body> { public RidePetEventHandler(InGameController controller) : base(controller) { } }
public class UnRidePetEventHandler : EventSubCodeHandler<InGameController, Body> { public UnRidePetEventHandler(InGameController controller) : base(controller) { } }
public class EndFlyEventHandler : EventSubCodeHandler<InGameController, Body> { public EndFlyEventHandler(InGameController controller) : base(controller) { } }
public class MyEndFlyEventHandler : EventSubCodeHandler<InGameController, Body> { public MyEndFlyEventHandler(InGameController controller) : base(controller) { } }
public class ConsumeMountFPEventHandler : EventSubCodeHandler<InGameController, Body> { public ConsumeMountFPEventHandler(InGameController controller) : base(controller) { } }
/// <summary>
/// Take-off and landing are also covered on both sides: the replies by OperationHandler classes and
/// these events by EventSubCodeHandler classes, none of which overrides anything.
/// </summary>
public class StartTakeOffEventHandler : EventSubCodeHandler<InGameController, Body> { public StartTakeOffEventHandler(InGameController controller) : base(controller) { } }
public class CompleteTakeOffEventHandler : EventSubCodeHandler<InGameController, Body> { public CompleteTakeOffEventHandler(InGameController controller) : base(controller) { } }
public class StartLandingEventHandler : EventSubCodeHandler<InGameController, Body> { public StartLandingEventHandler(InGameController controller) : base(controller) { } }
public class CompleteLandingEventHandler : EventSubCodeHandler<InGameController, Body> { public CompleteLandingEventHandler(InGameController controller) : base(controller) { } }
public class StartTakeOffMotionEventHandler : EventSubCodeHandler<InGameController, Body> { public StartTakeOffMotionEventHandler(InGameController controller) : base(controller) { } }
public class HeroTakeOffMotionCanceledEventHandler : EventSubCodeHandler<InGameController, Body> { public HeroTakeOffMotionCanceledEventHandler(InGameController controller) : base(controller) { } }
public class HeroMountTierChangeEventHandler : EventSubCodeHandler<InGameController, Body> { public HeroMountTierChangeEventHandler(InGameController controller) : base(controller) { } }
public class MonsterBeginCastEventHandler : EventSubCodeHandler<InGameController, Body> { public MonsterBeginCastEventHandler(InGameController controller) : base(controller) { } }
public class PKPointChangeEventHandler : EventSubCodeHandler<InGameController, Body> { public PKPointChangeEventHandler(InGameController controller) : base(controller) { } }
public class EnemyAddEventHandler : EventSubCodeHandler<InGameController, Body> { public EnemyAddEventHandler(InGameController controller) : base(controller) { } }
public class HeroSkillDegreeChangedHandler : EventSubCodeHandler<InGameController, Body> { public HeroSkillDegreeChangedHandler(InGameController controller) : base(controller) { } }
public class ArenaWinnerChangeEventHandler : EventSubCodeHandler<InGameController, Body> { public ArenaWinnerChangeEventHandler(InGameController controller) : base(controller) { } }
public class GuildBattlefieldWinnerChangeEventHandler : EventSubCodeHandler<InGameController, Body> { public GuildBattlefieldWinnerChangeEventHandler(InGameController controller) : base(controller) { } }
public class HeroGearEnchantLevelChangedEventHandler : EventSubCodeHandler<InGameController, Body> { public HeroGearEnchantLevelChangedEventHandler(InGameController controller) : base(controller) { } }
public class BossAnnihilationFinishedHandler : EventSubCodeHandler<InGameController, Body> { public BossAnnihilationFinishedHandler(InGameController controller) : base(controller) { } }
/// <summary>
/// This class handles the event side and is separate from the MonsterTeleportHandler reply class.
/// It likewise overrides nothing.
/// </summary>
public class MonsterTeleportEventHandler : EventSubCodeHandler<InGameController, Body> { public MonsterTeleportEventHandler(InGameController controller) : base(controller) { } }
/// <summary>
/// This is the last of the empty handlers. A new event kind needs one more class of this shape,
/// typed with its own body class once it has work to do.
/// </summary>
public class CostumeChangedEventHandler : EventSubCodeHandler<InGameController, Body> { public CostumeChangedEventHandler(InGameController controller) : base(controller) { } }
