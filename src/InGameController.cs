/*
 * Sets up the client-side controller for the in-game scene and handles outgoing player actions.
 * The constructor makes this instance the static singleton, binds the InGame view, takes the
 * player id from the selected character and runs InitializeHeightInfo. It then maps server
 * operation codes and event sub-codes to handler objects, each given this controller, and sets up
 * the minimap last. The controller keeps parallel dictionaries: hero and monster data from the
 * server, and the scene objects built from them. The send methods pack player actions into command
 * or event bodies and send them as Photon operation requests. SendPlayerMovement also uses the
 * player's position to decide which nearby heroes and monsters should be created or removed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using ClientCommon;

using LitJson;

public partial class InGameController : ViewController
{
	

	/// <summary>
	/// Highest point of the flight area; the public getter feeds FlightAreaCenter's y value, and
	/// only this class can set it.
	/// </summary>
	public float MaxHeight { get; private set; }
	private int[] _heightInfo;

	/// <summary>
	/// Width and height of the height map, in world units, used with the zero offsets below to find
	/// the map's extent.
	/// </summary>
	private int m_nHeightMapWidth;
	private int m_nHeightMapHeight;
	private int m_nHeightMapZeroX;
	private int m_nHeightMapZeroY;
	private int m_nHeightMapZeroZ;

	/// <summary>
	/// Has no backing field; it is computed again on each read from the current height-map fields
	/// and MaxHeight, so it changes whenever they do.
	/// </summary>
	public Vector3 FlightAreaCenter
	{
		get
		{
			// The centre is the midpoint of the height map at MaxHeight. For example, ZeroX 100
			// and width 200 give x = 200. The z midpoint is built from m_nHeightMapZeroZ, not
			// m_nHeightMapZeroY.
			return new Vector3(m_nHeightMapZeroX + m_nHeightMapWidth * 0.5f, 
			                   MaxHeight,
			                   m_nHeightMapZeroZ + m_nHeightMapHeight * 0.5f);
		}
	}

	/// <summary>
	/// Set once in the constructor by casting the controlled view; later used for the minimap and
	/// for the cull distance in SendPlayerMovement.
	/// </summary>
	InGame _view;
	/// <summary>
	/// Backs Inst; the constructor writes it on every construction, so the most recently built
	/// controller wins.
	/// </summary>
	static InGameController _instance;

	/// <summary>
	/// Global access point; the public setter also lets other code replace or clear the instance.
	/// </summary>
	public static InGameController Inst 
	{  
		get 
		{ return _instance; } 
		set 
		{ _instance = value; }
	}
	
	/// <summary>
	/// Read through the Location property only; nothing shown in this class writes it.
	/// </summary>
	protected PlayerLocation _location;

	/// <summary>
	/// Order matters: the singleton and view are assigned before any handler is built, and the
	/// minimap is set up only after all handlers are registered.
	/// </summary>
	public InGameController( View controlledView, byte subOperationCode = Configure.REQUEST )
		:base(controlledView, subOperationCode)
	{
		// Assigned first, so Inst already returns this object while the rest of the constructor
		// runs.
		_instance = this;

		// A direct cast, so a view that is not an InGame throws InvalidCastException and the
		// controller is never finished.
		_view = ( InGame )controlledView;
		
		// This id is the key for the player's own entry in HeroDataManager; SendPlayerMovement
		// indexes that entry directly.
		PlayerId = Config.instance.SelectedPlayCharacter.CharacterAccountId;

		InitializeHeightInfo();

		// Operation handlers are keyed by the RESTAPI code cast to short, and each one gets this
		// controller so it can act on its state.
		OperationHandlers.Add( (short)RESTAPI.ExecCounterAttackTraceTargetSetting,
		                      new CounterAttackTraceTargetSettingHandler( this ));

		// Town == City
		// City == EXP Dungeon
		OperationHandlers.Add( (short)RESTAPI.CityEnter,
		                      new EnterTownHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.InstantRevivalByHero,
		                      new HeroInstantRevivalHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.InstantRevivalByDia,
		                      new DiaInstantRevivalHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.InstantRevivalByRevivalStone,
		                      new RevivalStoneInstantRevivalHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.LogOut,
		                      new LogOutHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.PlaceLeave,
		                      new EnterPrevPlaceHandler( this ));
		
		// Teleports to another continent and within the same continent have separate request
		// handlers; TeleportSameEventHandler below covers the matching event.
		OperationHandlers.Add( (short)RESTAPI.TeleportOtherContinent,
		                      new TeleportOtherHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.TeleportSameContinent,
		                      new TeleportSameHandler( this ));
		
		OperationHandlers.Add( (short)RESTAPI.RidePet,
		                      new RidePetHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.UnRidePet,
		                      new UnRidePetHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.StartTakeOffMotion,
		                      new StartTakeOffMotionHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.StartTakeOff,
		                      new StartTakeOffHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.CompleteTakeOff,
		                      new CompleteTakeOffHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.StartLanding,
		                      new StartLandingHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.CompleteLanding,
		                      new CompleteLandingHandler( this ));
		// Single-reward and pick-all requests each have their own handler for every content type:
		// cursed dock, exp dungeon, fallen city, boss dungeon and sky dungeon.
		OperationHandlers.Add( (short)RESTAPI.RewardPickForCursedDock,
		                      new CursedDockRewardPickHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.RewardPickForDungeonForExp,
		                      new ExpDungeonClearRewardPickHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.RewardPickForFallenCity,
		                      new FallenCityRewardPickHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.RewardPickForDungeonForBoss,
		                      new StoryDungeonClearRewardPickHandler( this ));
		
		OperationHandlers.Add( (short)RESTAPI.RewardPickForSkyDungeonClear,
		                      new SkyDungeonClearRewardPickHandler( this ));
		
		OperationHandlers.Add( (short)RESTAPI.RewardPickAllForCursedDock,
		                      new CursedDockRewardPickAllHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.RewardPickAllForDungeonForExp,
		                      new ExpDungeonClearRewardPickAllHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.RewardPickAllForFallenCity,
		                      new FallenCityRewardPickAllHandler( this ));
		OperationHandlers.Add( (short)RESTAPI.RewardPickAllForDungeonForBoss,
		                      new StoryDungeonClearRewardPickAllHandler( this ));
		
		OperationHandlers.Add( (short)RESTAPI.RewardPickAllForSkyDungeonClear,
		                      new SkyDungeonClearRewardPickAllHandler( this ));
		
		OperationHandlers.Add( (short)RESTAPI.ClosesiumTeleport,
		                      new MonsterTeleportHandler( this ));

		// Event Handler
		EventSubCodeHandlers.Add( (short)EventSubCode.NP_HERO_ENTER, 
		                         new HeroEnterEventHandler( this ));
		// Event handlers are keyed by EventSubCode cast to short, in a table separate from the
		// operation handlers above.
		EventSubCodeHandlers.Add( (short)EventSubCode.NP_HERO_EXIT, 
		                         new HeroExitEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_MOVE, 
		                         new MovementEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_BEGIN_ATTACK, 
		                         new HeroBeginAttackEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_HERO_BEGIN_ATTACK, 
		                         new MonsterMovementHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_HERO_OWNERSHIP_CHANGE, 
		                         new MonsterOwnershipChangeEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_MONSTER_BEGIN_ATTACK, 
		                         new MonsterBeginAttackEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_BEGIN_SKILL, 
		                         new HeroBeginSkillEventHandler( this ));
		
		EventSubCodeHandlers.Add( (short)EventSubCode.RG_EQUIP, 
		                         new EquipRegionGearEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.RG_UNEQUIP, 
		                         new UnequipRegionGearEventHandler( this ));
		
		// pickup drop
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_MONSTER_ADD, 
		                         new MonsterAddEventHandler( this ));

		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_EXP, 
		                         new HeroLevelChangeEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.DR_DROP_LIFETIME_REMAIN, 
		                         new DropObjectLifeEndEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.DR_DROP_LOOT, 
		                         new DropObjectLootedEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.DR_DROP_ACQUIRE, 
		                         new DropObjectAcquiredEventHandler( this ));
		
		EventSubCodeHandlers.Add( (short)EventSubCode.NP_HERO_RAID_PARTY_ENTER, 
		                         new PartyMemberPlaceEnterEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.NP_HERO_RAID_PARTY_EXIT, 
		                         new PartyMemberPlaceExitEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.NP_PARTY_POSITION_CHANGE, 
		                         new PartyMemberPositionChangedEventHandler( this ));
        
		
		EventSubCodeHandlers.Add( (short)EventSubCode.HP_ACHIEVE, 
		                         new AchieveAcquisitionEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.HP_FAME, 
		                         new FameAcquisitionEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.HS_MY_ABNORMAL_FINISH, 
		                         new HeroAbnormalStateFinishEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_MONSTER_ABNORMAL_FINISH, 
		                         new MonsterAbnormalFinishEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.HP_TRADITION, 
		                         new TraditionAcquisitionEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.HS_MY_ABNORMAL_HIT, 
		                         new HeroAbnormalStateHitEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_MONSTER_ABNORMAL_HIT, 
		                         new MonsterAbnormalStateHitEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_RESURRECTION_INSTANT, 
		                         new InstantRevivalEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.NP_TELEPORT_SAME, 
		                         new TeleportSameEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_INTEREST_AREA_IN, 
		                         new HeroInterestAreaEnterEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_INTEREST_AREA_OUT, 
		                         new HeroInterestAreaExitEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_INTEREST_TARGET_CHANGE, 
		                         new InterestTargetChangeEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_GET_DAMAGE, 
		                         new HeroHitEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_REFLEX_DAMAGE, 
		                         new HeroReflectionDamageHitEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_CURE, 
		                         new HeroHPRestorationEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_EXP_GET, 
		                         new ExpAcquisitionEventHandler( this ));
		
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_MONSTER_INTEREST_AREA_IN, 
		                         new MonsterInterestAreaEnterHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_MONSTER_INTEREST_AREA_OUT, 
		                         new MonsterInterestAreaExitHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_MONSTER_GET_DAMAGE, 
		                         new MonsterHitEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_REFLEX_DAMAGE, 
		                         new MonsterReflectionDamageHitEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_CURE, 
		                         new MonsterHPRestorationEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_MONSTER_DELETE, 
		                         new MonsterKillEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.PS_MY_RAID_MONSTER_KILL,
		                         new PartyMemberMonsterKillEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_MONSTER_DROP, 
		                         new MonsterDropEventHandler( this ));
		
		// The mount and flight events cover the ride, take-off, flying and landing steps, matching
		// the RidePet and TakeOff/Landing operation handlers registered above.
		EventSubCodeHandlers.Add( (short)EventSubCode.MP_MY_MOUNT, 
		                         new RidePetEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MP_MY_UNMOUNT, 
		                         new UnRidePetEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MP_MY_STOP_FLY, 
		                         new EndFlyEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MP_MY_HERO_STOP_FLY, 
		                         new MyEndFlyEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MP_MY_FP_CONSUME, 
		                         new ConsumeMountFPEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MP_MY_START_FLY, 
		                         new StartTakeOffEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MP_MY_HERO_START_FLY, 
		                         new CompleteTakeOffEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MP_MY_START_LANDING, 
		                         new StartLandingEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MP_MY_HERO_START_LANDING, 
		                         new CompleteLandingEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MP_MY_FLY_READY, 
		                         new StartTakeOffMotionEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MP_MY_HERO_FLY_CANCEL, 
		                         new HeroTakeOffMotionCanceledEventHandler( this ));
		EventSubCodeHandlers.Add( (short)EventSubCode.MP_MY_MOUNT_UP, 
		                         new HeroMountTierChangeEventHandler( this ));
		
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_MONSTER_BEGIN_SKILL, 
		                         new MonsterBeginCastEventHandler( this ));
		
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_PK_LEVEL_CHANGE, 
		                         new PKPointChangeEventHandler( this ));
		
		EventSubCodeHandlers.Add( (short)EventSubCode.NP_ENEMY_ENTER, 
		                         new EnemyAddEventHandler( this ));
		
		// 스킬 레벨 업 시
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_SKILL_DEGREE_EXCHANGE, 
		                         new HeroSkillDegreeChangedHandler( this ));
		
		// 대결장
		EventSubCodeHandlers.Add( (short)EventSubCode.AR_WINNER_CHANGE,
		                         new ArenaWinnerChangeEventHandler( this ));
		
		// 여신의전장
		EventSubCodeHandlers.Add( (short)EventSubCode.GB_WINNER_CHANGE,
		                         new GuildBattlefieldWinnerChangeEventHandler( this ));
		
		// 캐릭터 스텟 갱신 핸들러 (지금은 강화만 처리함.)
		EventSubCodeHandlers.Add( (short)EventSubCode.CR_HERO_EQUIP_LEVEL,
		                         new HeroGearEnchantLevelChangedEventHandler( this ));
		
		// 보스 토벌 던전
		EventSubCodeHandlers.Add( (short)EventSubCode.DB_MONSTER_DELETE,
		                         new BossAnnihilationFinishedHandler( this ));
		
		// 원격 텔레포트 마법진 :: (텔레포트 핸들러로 처리하면 안댐)
		EventSubCodeHandlers.Add( (short)EventSubCode.MS_INFINITYGATE_TELEPORT,
		                         new MonsterTeleportEventHandler( this ));
		
		// 코스튬 관련
		EventSubCodeHandlers.Add( (short)EventSubCode.CS_CHANGE_COSTUME,
		                         new CostumeChangedEventHandler( this ));

		// Runs last and needs _view, which was assigned at the start of the constructor.
		_view.gameUI.InitializeMinimap();
	}

	/// <summary>
	/// These lower-case properties return the same dictionary objects as the protected fields, not
	/// copies, so callers outside the class can change them.
	/// </summary>
	public Dictionary<int, AccountHero> heroDataManager{ get { return HeroDataManager; } }
	public Dictionary<long, Mob> monsterDataManager { get { return MonsterDataManager; } }
	public Dictionary<int, CPlayerObject> heroManager { get { return HeroManager; } }
	public Dictionary<long, CMonsterObject> monsterManager { get { return MonsterManager; } }
	/// <summary>
	/// Set in the constructor from the selected play character and fixed afterwards, since the
	/// setter is private.
	/// </summary>
	public int PlayerId{ get; private set; }

	/// <summary>
	/// Server data for heroes, keyed by account hero id; SendPlayerMovement needs an entry for
	/// PlayerId and throws KeyNotFoundException without one.
	/// </summary>
	protected Dictionary<int, AccountHero> HeroDataManager = new Dictionary<int, AccountHero>(); // 타계정
	/// <summary>
	/// Hero scene objects that exist right now, keyed the same way as HeroDataManager;
	/// SendPlayerMovement removes entries that move out of range.
	/// </summary>
	protected Dictionary<int, CPlayerObject> HeroManager = new Dictionary<int,CPlayerObject>();
	/// <summary>
	/// Monster data keyed by instance id; MonsterManager holds the matching scene objects under the
	/// same kind of key.
	/// </summary>
	protected Dictionary<long, Mob> MonsterDataManager = new Dictionary<long, Mob>();
	protected Dictionary<long, CMonsterObject> MonsterManager = new Dictionary<long,CMonsterObject>();
	protected Dictionary<long, ItemObject> ItemManager = new Dictionary<long, ItemObject>();
	protected HashSet<long> AcquiredItemManager = new HashSet<long>();
	protected Queue<long> SetOwnerMonsterInstanceId = new Queue<long>();
	public Dictionary<int, GameObject> MonsterResManager = new Dictionary<int, GameObject>();
	protected Dictionary<int, string> ItemToastManager = new Dictionary<int, string>();
    /// <summary>
    /// Monster instance ids waiting to be created, added when a monster comes within cull range and
    /// dropped when it moves past range plus margin.
    /// </summary>
    public List<long> CreateMonsterList = new List<long>();
    /// <summary>
    /// Account hero ids waiting to be created; SendPlayerMovement adds and removes them with the
    /// same range-and-margin rule.
    /// </summary>
    public List<int> CreateHeroList = new List<int>();
    /// <summary>
    /// Any hero id present as a key here is never put into CreateHeroList.
    /// </summary>
    public Dictionary<int, int> DicAccountAsyn = new Dictionary<int, int>();
    public List<int> m_listMonId = new List<int>();
	public List<long> OwnerTypeTargetMonsterList = new List<long>(); // Owner Type이 Target인 몬스터를 저장
	public List<long> OwnerTypeControllerMonsterList = new List<long>(); // Owner Type이 Controller인 몬스터를 저장
	public List<long> OwnerTypeNoneMonsterList = new List<long>(); // Owner Type이 None인 몬스터를 저장

	protected Queue<long> SetTeleportMonsterInstanceId = new Queue<long>();

	public PlayerLocation Location
	{
		get
		{
			return this._location;
		}
	}

	/// <summary>
	/// Builds a GenericCommand request: CommandTime is always sent as 0L, the command name goes as
	/// a short, and the body is serialized with SerializeRaw; the reliable and encrypt flags pass
	/// straight to SendOperation on channel 0.
	/// </summary>
	public void SendGenericCommand( ClientCommon.Body body, ClientCommandName Name, bool bReliable, bool bEncrypt)
	{
		SendOperation(new ExitGames.Client.Photon.OperationRequest()
		              {
						OperationCode = (byte)(OperationCode.GenericCommand), 
						Parameters = 
						new Dictionary<byte, object>() { 
						  {(byte)ClientCommon.ParameterCode.CommandTime, 0L},
		                  {(byte)ClientCommon.ParameterCode.CommandCode, (short)Name},
		                  {(byte)ClientCommon.ParameterCode.CommandBodyPack, ClientCommon.Body.SerializeRaw(body) },
						}
		},bReliable, 0, bEncrypt);
	}

	/// <summary>
	/// Same as SendGenericCommand but for GenericEvent, with no time parameter and the EventCode
	/// and EventBodyPack keys; every send method below goes through here.
	/// </summary>
	public void SendGenericEvent(ClientCommon.Body body, ClientCommon.ClientEventName Name, bool bReliable, bool bEncrypt)
	{
		SendOperation(new ExitGames.Client.Photon.OperationRequest()
		              {
			OperationCode = (byte)(OperationCode.GenericEvent),
			Parameters = 
				new Dictionary<byte, object>() { 
					{(byte)ClientCommon.ParameterCode.EventCode, (short)Name},
					{(byte)ClientCommon.ParameterCode.EventBodyPack, ClientCommon.Body.SerializeRaw(body) },
			}
		}, 
		              bReliable, 0, bEncrypt);
	}

	public event UpdateMonsterCountEvent OnUpdateMonsterCount;
	public event PlayerKillUser OnPlayerKillUser;

	/// <summary>
	/// Sends a HeroMove event when bSend is true; it always updates the local copy of the player's
	/// position. In Region or Town it also decides which heroes and monsters to create or remove,
	/// based on squared distance from the player.
	/// </summary>
	public void SendPlayerMovement( int nAccountHeroId, Vector3 position, float rotationy, bool bSend = true )
	{
		// With bSend false the network send is skipped, but the local position updates and the
		// culling below still run.
		if( bSend ) {
			ClientCommon.ClientEventBody.CEBHeroMoveEventBody body = new ClientCommon.ClientEventBody.CEBHeroMoveEventBody();
			body.accountHeroId = nAccountHeroId;
			body.position = new ClientCommon.PacketData.PDVector3 (position.x, position.y, position.z);
			body.rotationY = rotationy;

			SendGenericEvent(body, ClientCommon.ClientEventName.HeroMove, true, false);
		}

		CPlayerObject player = this.FindPlayer();
		if (player != null)
		{
			// Keeps the scene object's own hero data in step with the position that was just sent.
			player.AccountHeroData.Position = position;
			player.AccountHeroData.RotationY = rotationy;
		}
		HeroDataManager[this.PlayerId].UpdatePosition( position );

		// Dungeon이 아닌 경우 최적화
		if( Config.instance.SelectedPlayCharacter.InDungeonInfo.Location == PlayerLocation.Region 
		   || Config.instance.SelectedPlayCharacter.InDungeonInfo.Location == PlayerLocation.Town )
		{
			// Squares the cull distance so it can be compared with SqrMagnitude without a square
			// root; for example, a cull distance of 30 gives 900.
			float distance = Mathf.Pow(_view.GetCullDistance( 2 ), 2);

			// Goes through every known hero and applies a band: create below distance, remove
			// above distance plus 5, and leave alone in between.
			Dictionary<int, AccountHero>.Enumerator iter = this.HeroDataManager.GetEnumerator();
			while( iter.MoveNext() )
			{
				KeyValuePair<int, AccountHero> pair = iter.Current;

				// 플레이어는 찾지 않음
				if( pair.Key == this.PlayerId ) continue;

				// Both points have y set to 0, so only horizontal distance counts for heroes. The
				// player point comes from the scene object's transform, not from the position
				// argument.
				Vector3 vPosition = new Vector3(FindPlayer().transform.position.x, 0, FindPlayer().transform.position.z);
				Vector3 vPosition2 = new Vector3(pair.Value.Position.x, 0, pair.Value.Position.z);
				float value = Vector3.SqrMagnitude(vPosition - vPosition2);
				
				// 플레이어가 지형선택을 하는 동안 다른 유저가 움직일 수 있기 때문에,
				// Object를 생성해야 되는 경우라면 queue에 넣고,
				// 없거나 너무 멀리 떨어져 있는 상황이면 삭제해준다.
				if(!HeroManager.ContainsKey(pair.Key))
				{
					// With distance 900, a hero at squared distance 800 is queued once, but only
					// if it has no object yet and no DicAccountAsyn entry.
					if( value < distance && !CreateHeroList.Contains( pair.Key ) && !DicAccountAsyn.ContainsKey( pair.Key ))
					{
						CreateHeroList.Add( pair.Key );
					}
				}
				else if(value > distance + 5.0f)
				{	
					// The object is destroyed and its entry removed only past distance plus 5 (905
					// in the example), so a hero moving back and forth near the edge is not
					// destroyed and recreated.
					HeroManager[pair.Key].RemoveObject();
					HeroManager.Remove(pair.Key);
				}

				// A hero queued earlier that is now past the margin is taken off the queue before
				// it is created.
				if(CreateHeroList.Contains( pair.Key ) && value > distance + 5.0f)
				{
					CreateHeroList.Remove( pair.Key );
				}

				
			}

			// Find returns the first continent whose id matches the selected character's
			// continent.
			List<ContinentMonster> monsterList =
				Config.instance.ContinentList.Find ( (Continent a) => {
					return a.ContinentId == Config.instance.SelectedPlayCharacter.ContinentId;
					}).ContinentMonsterList;
			

			Dictionary<long, Mob>.Enumerator mobIter = this.MonsterDataManager.GetEnumerator();
			if( MonsterDataManager != null && MonsterDataManager.Count > 0 )
			{
				while( mobIter.MoveNext() )
				{
					KeyValuePair<long, Mob> pair = mobIter.Current;

					// Monster distance uses the position argument and keeps the y axis, unlike the
					// flat hero check above.
					if (Vector3.SqrMagnitude(position - pair.Value.Position) < distance
						&& !CreateMonsterList.Contains(pair.Value.InstanceId))
					{
						// A monster is queued only once; an id already in the list is not added
						// again.
						CreateMonsterList.Add(pair.Value.InstanceId);
					}
					else if (Vector3.SqrMagnitude(position - pair.Value.Position) > distance + 5.0f
						&& CreateMonsterList.Contains(pair.Value.InstanceId))
					{
						// Removed from the queue only past distance plus 5, which gives the same
						// margin as for heroes.
						CreateMonsterList.Remove(pair.Value.InstanceId);
					}
				}
			}

			// Monster objects past the plain cull distance, with no margin, are collected here.
			Dictionary<long, CMonsterObject>.Enumerator iter2 = this.MonsterManager.GetEnumerator();
			List<long> vecObject = new List<long>();

			if( MonsterManager != null && MonsterManager.Count > 0 )
			{
				while( iter2.MoveNext() )
				{
					KeyValuePair<long, CMonsterObject> pair = iter2.Current;

					if (Vector3.SqrMagnitude(position - pair.Value.transform.position) > distance)
					{
						vecObject.Add(pair.Key);
					}
				
				}
				
				// The objects are removed only after the enumeration has finished, so
				// RemoveMonsterInScene never runs while MonsterManager is being enumerated.
				for (int i = 0; i < vecObject.Count; ++i)
				{
					this.RemoveMonsterInScene(vecObject[i]);
				}
			}
		}
	}

	/// <summary>
	/// Sends the attack motion number together with the attacker's position and facing, reliably
	/// and without encryption.
	/// </summary>
	public void SendPlayerBeginAttackEvent(int nAttackerId, int nAttackNo, Vector3 position, float fRotationY)
	{		
		ClientCommon.ClientEventBody.CEBHeroBeginAttackEventBody body = new ClientCommon.ClientEventBody.CEBHeroBeginAttackEventBody();
		body.attackerId = nAttackerId;
		body.position = new ClientCommon.PacketData.PDVector3(position.x, position.y, position.z);
		body.attackMotionNo = nAttackNo;
		body.rotationY = fRotationY;

		SendGenericEvent(body, ClientCommon.ClientEventName.HeroBeginAttack, true, false);
	}

	/// <summary>
	/// Sends a hit report whose isAutoBattle flag copies the player's auto-attack state at send
	/// time.
	/// </summary>
	public void SendPlayerAttackHitEvent(int nAttackerId, long lnMonsterInstanceId, int nDv)
	{

		ClientCommon.ClientEventBody.CEBHeroAttackHitEventBody body = new ClientCommon.ClientEventBody.CEBHeroAttackHitEventBody();
		if( FindPlayer().playerControl.m_bAutoAttack )
		{
			body.isAutoBattle = true;
		}
		else
		{
			body.isAutoBattle = false;
		}
		body.attackerId = nAttackerId;

		if (nDv ==1)
		{
			// With nDv equal to 1 the target id is treated as an account hero id and cast to int.
			// The bare else applies only to the next statement, so exactly one of accountHeroId
			// and monsterInstanceId is set; for example, nDv 1 and id 42 set accountHeroId to 42.
			body.accountHeroId = (int)lnMonsterInstanceId;
		}else

		body.monsterInstanceId = lnMonsterInstanceId;

		SendGenericEvent(body, ClientCommon.ClientEventName.HeroAttackHit, true, false);
	}

	public void SendPlayerBeginCastEvent(int nAttackerId, int nAttackNo, float fRotationY , Vector3 position, Vector3 targetPosition)
	{
        
		// Any attack number divisible by 5 replaces the target with the caster's own position; for
		// example, 10 or 15 use the hero position and 12 keeps the given target.
		if (nAttackNo % 5 == 0)
		{
			targetPosition = position;
		}
		ClientCommon.ClientEventBody.CEBHeroBeginCastEventBody body = new ClientCommon.ClientEventBody.CEBHeroBeginCastEventBody();
		body.attackerId = nAttackerId;
		body.skillId = nAttackNo;
		body.heroRotationY = fRotationY;

		body.heroPosition = new ClientCommon.PacketData.PDVector3(position.x, position.y, position.z);
		body.targetPosition = new ClientCommon.PacketData.PDVector3(targetPosition.x, targetPosition.y, targetPosition.z);	

		SendGenericEvent(body, ClientCommon.ClientEventName.HeroBeginCast, true, false);
 
    }

	/// <summary>
	/// Like the attack-hit send, isAutoBattle copies the player's current auto-skill state.
	/// </summary>
	public void SendPlayerBeginSkillEvent(int nAttackerId, int nSkillId)
	{
		ClientCommon.ClientEventBody.CEBHeroBeginSkillEventBody body = new ClientCommon.ClientEventBody.CEBHeroBeginSkillEventBody();
		if( FindPlayer().playerControl.m_bAutoSkill )
		{
			body.isAutoBattle = true;
		}
		else
		{
			body.isAutoBattle = false;
		}
		body.attackerId = nAttackerId;
		body.skillId = nSkillId;

		SendGenericEvent(body, ClientCommon.ClientEventName.HeroBeginSkill, true, false);
	}

	private int m_lastWarnedFPPercent;
}
