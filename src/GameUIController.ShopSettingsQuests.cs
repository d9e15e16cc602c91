/*
 * Client-side handlers that pair requests sent to the server with the answers that come back, for
 * the player market, achievements, game and account preferences, paid buffs, same-map teleport,
 * daily and suppression quests, and battle power rankings. Each Send method builds a command body
 * and hands it to SendGenericCommand with a command name. The matching Response or Event method
 * writes the reply into Config.instance.SelectedPlayCharacter and then asks _view to redraw.
 * Several requests keep what was sent in controller fields (the loot list, the account list, the
 * preference type and value, the buff id, the teleport body), and the reply handler applies those
 * stored values. A Response therefore has to follow its own Send, and only the most recently
 * stored values are used. Inventory changes arrive as PDInventorySlot records keyed by slot number
 * and are merged into InventoryList by removing, replacing or updating the slot with that number.
 */
using System;
using System.Collections.Generic;
using ClientCommon;
using ClientCommon.CommandBody;
using ClientCommon.PacketData;
using ClientCommon.ServerEventBody;
using UnityEngine;


public partial class GameUIController
{
	#region CashShop
	/// <summary>
	/// Merges the inventory slots changed by listing a product on the market, then takes gold from
	/// the reply. Slot type 0 empties the slot, type 2 makes it hold an item stack, and type 1 is
	/// left untouched. Each branch refreshes the HP potion quick slots when the affected item id
	/// matches either configured potion id.
	/// </summary>
	public void ResponseAddMarketProduct(AddMarketProductResponseBody addMarketProductResponseBody)
	{
		for(int i = 0; i < addMarketProductResponseBody.changedInventorySlots.Length; i++)
		{
			PDInventorySlot slot = addMarketProductResponseBody.changedInventorySlots[i];
			if (slot.inventoryItemType == 0) 
			{
				// The item id is read before the slot is removed, because nothing is left to look
				// up afterwards. It decides whether the potion slots need a refresh.
				var hslot = Config.instance.SelectedPlayCharacter.InventoryList.Find(a => a.SlotNo == slot.slotNo);
				var itemId = hslot.SlotItemId;
				Config.instance.SelectedPlayCharacter.InventoryList.RemoveAll(a => a.SlotNo == slot.slotNo);
				if (itemId == Config.instance.SelectedPlayCharacter.ManualHpPotionId || itemId == Config.instance.SelectedPlayCharacter.AutomaticHpPotionId)
				{
					_view.SetHpPotionSlot (Config.instance.SelectedPlayCharacter.AutomaticHpPotionId, Config.instance.SelectedPlayCharacter.ManualHpPotionId);
				}
			}
			else if (slot.inventoryItemType == 1) 
			{
			}
			else if (slot.inventoryItemType == 2) 
			{
				// The slot is replaced rather than edited, which keeps one InventorySlot per slot
				// number even when the server resends a slot that is already present.
				var hslot = Config.instance.SelectedPlayCharacter.InventoryList.Find(a => a.SlotNo == slot.slotNo);
				if (hslot != null)
				{
					Config.instance.SelectedPlayCharacter.InventoryList.Remove (hslot);
				}

				var hitem = new HeroItem();
				hitem.ItemId = slot.cm_itemId;
				hitem.Owned = slot.cm_owned;

				hslot = new InventorySlot();
				hslot.SlotItem = hitem;
				hslot.SlotNo = slot.slotNo;
				hslot.SlotItemType = slot.inventoryItemType;
				hslot.Count = slot.cm_count;

				Config.instance.SelectedPlayCharacter.InventoryList.Add(hslot);

				// Item ids whose decimal form starts with the characters "13" refresh the
				// illustration button. For example, 130045 becomes "130045", whose first two
				// characters are "13".
				if (slot.cm_itemId.ToString ().Substring (0, 2) == "13") {
					_view.UpdateIllustButton ();
				}

				// Only these two exact item ids refresh the character button.
				if (slot.cm_itemId == 27001 || slot.cm_itemId == 27002) {
					_view.UpdateCharacterButton ();
				}

				if (hslot.SlotItemId == Config.instance.SelectedPlayCharacter.ManualHpPotionId || hslot.SlotItemId == Config.instance.SelectedPlayCharacter.AutomaticHpPotionId)
				{
					_view.SetHpPotionSlot (Config.instance.SelectedPlayCharacter.AutomaticHpPotionId, Config.instance.SelectedPlayCharacter.ManualHpPotionId);
				}
			}
		}
		// Gold is overwritten with the server's figure rather than adjusted, so after this handler
		// the local balance equals the reply.
		Config.instance.SelectedPlayCharacter.Gold = addMarketProductResponseBody.gold;

		_view.UpdateAddMarketProduct();
	}

	/// <summary>
	/// 캐쉬상품 목록 호출.
	/// </summary>
	public void SendMarketProducts()
	{
		MarketProductsCommandBody marketProductsCommandBody = new MarketProductsCommandBody();
		
		SendGenericCommand(marketProductsCommandBody, ClientCommon.ClientCommandName.ADVENTURER_MARKET_PRODUCT_LIST);
	}
	
	/// <summary>
	/// 캐쉬상품 목록 호출 : 결과.
	/// </summary>
	public void ResponseMarketProducts(MarketProductsResponseBody marketProductsResponseBody)
	{
		_view.UpdateMarketProducts(marketProductsResponseBody.marketProductItems);
	}

	/// <summary>
	/// 캐쉬상품 상세보기.
	/// </summary>
	public void SendMarketProduct(string productId)
	{
		MarketProductCommandBody marketProductCommandBody = new MarketProductCommandBody ();
		// new Guid(string) throws on text that is not a GUID, so callers must pass the product id
		// in its string form.
		marketProductCommandBody.productId = new Guid(productId);

		SendGenericCommand(marketProductCommandBody, ClientCommon.ClientCommandName.ADVENTURER_MARKET_MY_PRODUCT_LIST);		
	}
	/// <summary>
	/// Passes the single product from the reply to the view and leaves character state unchanged.
	/// </summary>
	public void ResponseMarketProduct(MarketProductResponseBody marketProductResponseBody)
	{
		_view.UpdateMarketProduct (marketProductResponseBody.marketProductItem);
	}

	/// <summary>
	/// 진행중인 상품등록 회수.
	/// </summary>
	public void SendCancelMarketProduct(string productId)
	{
		CancelMarketProductCommandBody cancelMarketProductCommandBody = new CancelMarketProductCommandBody ();
		cancelMarketProductCommandBody.productId = new Guid (productId);

		SendGenericCommand (cancelMarketProductCommandBody, ClientCommon.ClientCommandName.ADVENTURER_MARKET_PRODUCT_CANCEL);
	}

	/// <summary>
	/// 진행중인 상품등록 회수 : 결과.
	/// </summary>
	public void ResponseCancelMarketProduct(CancelMarketProductResponseBody cancelMarketProductResponseBody)
	{
		// Applies a withdrawn listing: the goods come back into the inventory and gold is reset
		// from the reply. Type 0 empties the slot, type 1 rebuilds a gear slot from
		// accountHeroGear, and type 2 rebuilds an item stack. A returned pet arrives separately,
		// as accountHeroPet.
		PDInventorySlot[] changedSlots = cancelMarketProductResponseBody.changedInventorySlots;
		for (int i = 0; i < changedSlots.Length; i++) 
		{
			if (changedSlots [i].inventoryItemType == 0) {
				Config.instance.SelectedPlayCharacter.InventoryList.RemoveAll (item => item.SlotNo == changedSlots [i].slotNo);
			} else if (changedSlots [i].inventoryItemType == 1) {
				// A type 1 slot is rebuilt only when the reply carries gear data. Without it, the
				// old slot, if any, stays as it was.
				if (cancelMarketProductResponseBody.accountHeroGear != null)
				{
					var hslot = Config.instance.SelectedPlayCharacter.InventoryList.Find(a => a.SlotNo == changedSlots[i].slotNo);
					
					if (hslot != null)
					{
						Config.instance.SelectedPlayCharacter.InventoryList.Remove (hslot);
					}
					
					// MakeHeroGear turns the gear packet into the HeroGear placed in the new slot.
					// The slot's count and number still come from the changed-slot record.
					var hgear = MakeHeroGear (cancelMarketProductResponseBody.accountHeroGear);

					hslot = new InventorySlot();
					hslot.Count = changedSlots[i].cm_count;
					hslot.SlotNo = changedSlots [i].slotNo;
					hslot.SlotItemType = changedSlots[i].inventoryItemType;
					hslot.SlotItem = hgear;
					
					Config.instance.SelectedPlayCharacter.InventoryList.Add(hslot);
				}
			} else if (changedSlots [i].inventoryItemType == 2) {
				// An existing slot with the same number is replaced, as in the gear branch.
				var hslot = Config.instance.SelectedPlayCharacter.InventoryList.Find(a=> a.SlotNo == changedSlots[i].slotNo);
				if (hslot != null)
				{
					Config.instance.SelectedPlayCharacter.InventoryList.Remove (hslot);
				}
				
				var hitem = new HeroItem();
				hitem.ItemId = changedSlots[i].cm_itemId;
				hitem.Owned = changedSlots[i].cm_owned;
				
				hslot = new InventorySlot();
				hslot.SlotItem = hitem;
				hslot.SlotNo = changedSlots[i].slotNo;
				hslot.SlotItemType = changedSlots[i].inventoryItemType;
				hslot.Count = changedSlots[i].cm_count;
				
				Config.instance.SelectedPlayCharacter.InventoryList.Add(hslot);

				// These are the same item-id checks as in ResponseAddMarketProduct: the "13"
				// prefix refreshes the illustration button, ids 27001 and 27002 refresh the
				// character button, and a match with either potion id refreshes the potion slots.
				if (changedSlots[i].cm_itemId.ToString().Substring(0, 2) == "13")
				{
					_view.UpdateIllustButton();
				}

				if (hitem.ItemId == 27001 || hitem.ItemId == 27002)
				{
					_view.UpdateCharacterButton();
				}
				if (hslot.SlotItemId == Config.instance.SelectedPlayCharacter.ManualHpPotionId || hslot.SlotItemId == Config.instance.SelectedPlayCharacter.AutomaticHpPotionId)
				{
					_view.SetHpPotionSlot (Config.instance.SelectedPlayCharacter.AutomaticHpPotionId, Config.instance.SelectedPlayCharacter.ManualHpPotionId);
				}
			}
		}

		// Any pet slot with the same inventory slot number is removed before the pet is added, so
		// a repeated reply still leaves one entry for that slot.
		if (cancelMarketProductResponseBody.accountHeroPet != null) {
			var pet = new HeroPet (cancelMarketProductResponseBody.accountHeroPet);
			var slotNo = cancelMarketProductResponseBody.accountHeroPet.inventorySlotNo;
			var petSlot = new PetInventorySlot (slotNo, pet);
			Config.instance.SelectedPlayCharacter.PetInventorySlotList.RemoveAll(match => match.SlotNo == slotNo);
			Config.instance.SelectedPlayCharacter.PetInventorySlotList.Add (petSlot);
		}

		// Gold is set only after every slot change, and the view is then refreshed once for the
		// whole batch.
		Config.instance.SelectedPlayCharacter.Gold = cancelMarketProductResponseBody.gold;
		_view.UpdateCancelMarketProduct();
	}

	/// <summary>
	/// 낙찰받은 상품 수령.
	/// </summary>
	public void SendReceivedMarketProduct(string productId)
	{
		ReceivedMarketProductCommandBody receivedMarketProductCommandBody = new ReceivedMarketProductCommandBody ();
		receivedMarketProductCommandBody.productId = new Guid (productId);
		
		SendGenericCommand (receivedMarketProductCommandBody, ClientCommon.ClientCommandName.ADVENTURER_MARKET_PRODUCT_RECEIVED);
	}

	/// <summary>
	/// 낙찰받은 상품 수령 : 결과.
	/// </summary>
	public void ResponseReceivedMarketProduct(ReceivedMarketProductResponseBody receivedMarketProductResponseBody)
	{
		// Both currencies are overwritten from the reply: dia through SetDia and gold by direct
		// assignment. No inventory slots are merged here.
		Config.instance.SelectedPlayCharacter.SetDia (receivedMarketProductResponseBody.dia);
		Config.instance.SelectedPlayCharacter.Gold = receivedMarketProductResponseBody.gold;
		_view.UpdateReceivedMarketProduct ();
	}

	/// <summary>
	/// 캐쉬상품 이력.
	/// </summary>
	public void SendMarketProductLogs()
	{
		MarketProductLogsCommandBody marketProductLogsCommandBody = new MarketProductLogsCommandBody ();
		
		SendGenericCommand(marketProductLogsCommandBody, ClientCommon.ClientCommandName.ADVENTURER_MARKET_PRODUCT_LOG_LIST);
	}

	/// <summary>
	/// 캐쉬상품 이력 : 결과.
	/// </summary>
	public void ResponseMarketProductLogs(MarketProductLogsResponseBody marketProductLogsResponseBody)
	{
		_view.UpdateMarketProductLogs(marketProductLogsResponseBody.marketProductLogItems);
	}

	/// <summary>
	/// 판매중 상품이 팔림.
	/// </summary>
	public void EventSoldMarketProduct()
	{
		// Only the view is notified; gold and inventory are not changed by this event.
		_view.NoticeProductSold(true);
	}
	#endregion

	#region Achieve
	public void EventAchieveAccomplishedEventHandler(SEBAchieveAccomplishedEventBody achieveAccomplishedEventBody)
	{
		// The diamond and achievement point totals are replaced first, so the UpdateAcquireAchieve
		// refresh already shows them before any entry is marked.
		Config.instance.SelectedPlayCharacter.OwnDia = achieveAccomplishedEventBody.ownDia;
		Config.instance.SelectedPlayCharacter.AchievePoint = achieveAccomplishedEventBody.achievePoint;
		
		_view.UpdateAcquireAchieve();
		
		for (int i = 0; i < achieveAccomplishedEventBody.entries.Length; ++i)
		{
			AccountHeroAchieveEntry entry = null;
			// Each accomplished entry is offered to the masters in list order. The first master
			// that returns a non-null entry has it marked completed, and the search stops there.
			// An entry that no master returns is skipped without error.
			for (int j = 0; j < Config.instance.AchieveMasterList.Count; ++j)
			{
				entry = Config.instance.AchieveMasterList[j].GetAccountHeroAchieveEntry (achieveAccomplishedEventBody.entries [i]);
				if (entry != null) 
				{
					entry.Completed = true;
					break;
				}
			}
		}
		
		// The view receives the raw entry array after the local completed flags have been set.
		_view.DisplayAchieveAccomplishedEvent(achieveAccomplishedEventBody.entries);
	}

	#endregion

	#region GameSetting
	public void SendPotionAutoRateBattleSetting(int nPer)
	{

		PotionAutoRateBattleSettingCommandBody req = new PotionAutoRateBattleSettingCommandBody ();
		// Unlike the other preference requests, the new rate is stored on the character at send
		// time, before the server answers.
		Config.instance.SelectedPlayCharacter.HpPotionAutoRate = req.hpPotionAutoRate = nPer;

		SendGenericCommand (req, ClientCommon.ClientCommandName.ADVENTURER_PREF_POTION_AUTO_RATE_BATTLE_SETTING);
	}
	/// <summary>
	/// Left empty because SendPotionAutoRateBattleSetting has already applied the rate locally.
	/// </summary>
	public void ResponsePotionAutoRateBattleSetting()
	{
	}
	public void SendLootingBattleSetting (List<bool> list)
	{
		// The list is kept in m_lootList until ResponseLootingBattleSetting copies it to the
		// character, so the character changes only after the server replies. It must hold at least
		// ten flags in this order: gear grades 1 to 5, jewel, potion, gold, monster essence,
		// other.
		m_lootList = list;

		LootingBattleSettingCommandBody req = new LootingBattleSettingCommandBody ();
		req.isLootGearGrade1 = list [0];
		req.isLootGearGrade2 = list [1];
		req.isLootGearGrade3 = list [2];
		req.isLootGearGrade4 = list [3];
		req.isLootGearGrade5 = list [4];
		req.isLootJewel = list [5];
		req.isLootPotion = list [6];
		req.isLootGold = list [7];
		req.isLootMonsterEssense = list [8];
		req.isLootEtc = list [9];

		SendGenericCommand (req, ClientCommon.ClientCommandName.ADVENTURER_PREF_LOOTING_BATTLE_SETTING);
	}

	public void ResponseLootingBattleSetting ()
	{
		// Applies the flags saved by the most recent SendLootingBattleSetting, using the same
		// index order as when they were sent.
		Config.instance.SelectedPlayCharacter.IsLootGearGrade1 = m_lootList [0];
		Config.instance.SelectedPlayCharacter.IsLootGearGrade2 = m_lootList [1];
		Config.instance.SelectedPlayCharacter.IsLootGearGrade3 = m_lootList [2];
		Config.instance.SelectedPlayCharacter.IsLootGearGrade4 = m_lootList [3];
		Config.instance.SelectedPlayCharacter.IsLootGearGrade5 = m_lootList [4];
		Config.instance.SelectedPlayCharacter.IsLootJewel = m_lootList [5];
		Config.instance.SelectedPlayCharacter.IsLootPotion = m_lootList [6];
		Config.instance.SelectedPlayCharacter.IsLootGold = m_lootList [7];
		Config.instance.SelectedPlayCharacter.IsLootMonsterEssense = m_lootList [8];
		Config.instance.SelectedPlayCharacter.IsLootEtc = m_lootList [9];
	}

	public void SendGamePreferencesSetting(int nType, bool bValue){
		GamePreferencesSettingCommandBody req = new GamePreferencesSettingCommandBody ();

		// All four refusal flags are sent every time, starting from the character's current
		// values, so only the one chosen by nType differs. nType 0 is party invites, 1 whispers, 2
		// trade requests and 3 duel requests; any other value sends the current values unchanged.
		// For example, nType 1 with true sends the old party, trade and duel flags plus
		// whisperRefused = true.
		req.partyInviteRefused = Config.instance.SelectedPlayCharacter.PartyInviteRefused;
		req.whisperRefused = Config.instance.SelectedPlayCharacter.WhisperRefused;
		req.tradeRequestRefused = Config.instance.SelectedPlayCharacter.TradeRequestRefused;
		req.dualRequestRefused = Config.instance.SelectedPlayCharacter.DualRequestRefused;
		switch (nType) {
		case 0:
			req.partyInviteRefused = bValue;
			break;
		case 1:
			req.whisperRefused = bValue;
			break;
		case 2:
			req.tradeRequestRefused = bValue;
			break;
		case 3:
			req.dualRequestRefused = bValue;
			break;
		}
		// The chosen type and value are held until the reply, because
		// ResponseGamePreferencesSetting writes only that one flag to the character.
		gmPrefSettingType = nType;
		gmPrefSettingValue = bValue;

		SendGenericCommand (req, ClientCommon.ClientCommandName.ADVENTURER_PREF_GAME_SETTING);
	}
	public void ResponseGamePreferencesSetting()
	{
		// An nType outside 0 to 3 matches no case, so nothing on the character changes.
		switch (gmPrefSettingType) {
		case 0:
			Config.instance.SelectedPlayCharacter.PartyInviteRefused = gmPrefSettingValue;
			break;
		case 1:
			Config.instance.SelectedPlayCharacter.WhisperRefused = gmPrefSettingValue;
			break;
		case 2:
			Config.instance.SelectedPlayCharacter.TradeRequestRefused = gmPrefSettingValue;
			break;
		case 3:
			Config.instance.SelectedPlayCharacter.DualRequestRefused = gmPrefSettingValue;
			break;
		}
	}


	public void SendAccountPreferencesSetting (List<bool> list)
	{
		// The list is kept until the reply, as with the loot list. It needs at least four flags,
		// in this order: general push, training time push, ranking change push, mail push.
		m_acntList = list;

		AccountPreferencesSettingCommandBody req = new AccountPreferencesSettingCommandBody ();
		req.pushEnabled = list [0];
		req.trainingTimePushEnabled = list [1];
		req.arenaRankingChangePushEnabled = list [2];
		req.receiveMailPushEnabled = list [3];

		SendGenericCommand (req, ClientCommon.ClientCommandName.ADVENTURER_PREF_ACCOUNT_SETTING);
	}
	public void ResponseAccountPreferencesSetting()
	{
		// Index 2 is sent as arenaRankingChangePushEnabled but stored locally as
		// FieldOfHonorRankingChangePushEnabled.
		Config.instance.SelectedPlayCharacter.PushEnabled = m_acntList [0];
		Config.instance.SelectedPlayCharacter.TrainingTimePushEnabled = m_acntList [1];
		Config.instance.SelectedPlayCharacter.FieldOfHonorRankingChangePushEnabled = m_acntList [2];
		Config.instance.SelectedPlayCharacter.ReceiveMailPushEnabled = m_acntList [3];
	}
	#endregion

	#region MoneyBuff
	public void SendMoneyBuffUse (int nBuffId)
	{
		// The buff id is remembered because ResponseMoneyBuffUse reads it, not the reply, to
		// choose which local buff to add.
		m_nBuffId = nBuffId;

		MoneyBuffUseCommandBody req = new MoneyBuffUseCommandBody ();
		req.buffId = nBuffId;
		SendGenericCommand (req, ClientCommon.ClientCommandName.ADVENTURER_MONEYBUFF_USE);
	}
	public void ResponseMoneyBuffUse (MoneyBuffUseResponseBody response)
	{
		// Balances are reduced by the amounts the server reports as spent rather than replaced, so
		// they match the server only if they matched before the purchase. For example, Gold 1000
		// with usedGold 300 leaves 700.
		Config.instance.SelectedPlayCharacter.Dia -= response.usedDia;
		Config.instance.SelectedPlayCharacter.Gold -= response.usedGold;
		Config.instance.SelectedPlayCharacter.OwnGold -= response.usedOwnGold;

		// Battle power is saved before the buff is added, so the stored value is the one without
		// the new buff.
		_view.SaveCurrentBattlePower ();
		// Buff id 1 adds a gold buff; every other id adds a dia buff.
		if (m_nBuffId == 1) {
			Config.instance.SelectedPlayCharacter.AddGoldBuff ();
		} else {
			Config.instance.SelectedPlayCharacter.AddDiaBuff ();
		}
		_view.UpdateMoneyBuffUse ();
	}
	#endregion

	#region Teleport

	public void SendTeleportSame(Vector3 position, float fRotationY)
	{
		// The body is kept in teleportSameCommandBody because the reply handler takes the position
		// and rotation from it, not from the response.
		teleportSameCommandBody = new TeleportSameCommandBody ();
		teleportSameCommandBody.position = new PDVector3 (position.x, position.y, position.z);
		teleportSameCommandBody.rotationY = fRotationY;
		Debug.Log("Send Teleport :: " + position);
		SendGenericCommand(teleportSameCommandBody, ClientCommon.ClientCommandName.TeleportSame, true);
	}

	public void ResponseTeleportSame(ClientCommon.CommandBody.TeleportSameResponseBody response)
	{
		// If the pending body has already been cleared, the reply is ignored. Otherwise the local
		// player is moved to the sent position and rotation, and the body is cleared so that a
		// second reply does nothing.
		if(teleportSameCommandBody!=null){
			InGameController.Inst.HandleTeleportSameEvent(InGameController.Inst.PlayerId, teleportSameCommandBody.position, teleportSameCommandBody.rotationY);
			ClearTeleportSameCommand ();
		}
	}

	/// <summary>
	/// Dropping the pending body makes a later ResponseTeleportSame do nothing.
	/// </summary>
	public void ClearTeleportSameCommand()
	{
		teleportSameCommandBody = null;
	}

	public void ResponseTeleportOther(ClientCommon.CommandBody.TeleportOtherResponseBody response)
	{
		// This only clears the pending teleport-other body; nothing is moved here.
		if(teleportOtherCommandBody!=null){
			ClearTeleportOtherCommand ();
		}
	}

	public void ClearTeleportOtherCommand()
	{
		teleportOtherCommandBody = null;
	}

	#endregion

	#region DailyContent 
	public void EventDailyContentAdd(System.DateTime dateTime, PDAccountHeroDailyQuest newDailyQuest, PDAccountHeroSuppressionQuest newSuppressionQuest)
	{
		
		// Daily content is reset only when the calendar day changes. Both dates are turned into
		// short date strings and compared, so a new time on the same day is ignored. For example,
		// a stored 09:00 and an incoming 21:00 on one day give equal strings and skip the reset.
		if (Config.instance.SelectedPlayCharacter.Date.ToShortDateString().CompareTo( dateTime.ToShortDateString()) != 0 )
		{
			
			Config.instance.SelectedPlayCharacter.Date = dateTime;
			
			// On a new day the gear-upgrade daily active entry counts again from zero. If no such
			// entry exists, nothing is reset.
			DailyActiveEntry dailyActiveEntry = Config.instance.DailyActiveEntryList.Find(a => a.ObjectType == (int)ClientCommon.ActiveQuestObjectType.DailyQuestGearUpgrade);
			
			if(dailyActiveEntry != null)
			{
				dailyActiveEntry.CurrentObjectCount = 0;
			}
			
			// A null quest from the server clears the character's daily quest. Otherwise a fresh
			// DailyQuest is built, and its current round is copied only when the server sent one.
			if (newDailyQuest == null)
			{
				Config.instance.SelectedPlayCharacter.DailyQuest = null;
			}
			else
			{
				Config.instance.SelectedPlayCharacter.DailyQuest = new DailyQuest (newDailyQuest.chapterId,
				                                                                     newDailyQuest.completed,
				                                                                     newDailyQuest.rewardId, 
				                                                                     newDailyQuest.rewardItemGroupId);
				if (newDailyQuest.currentRound == null)
				{
					Config.instance.SelectedPlayCharacter.DailyQuest.CurrentRound = null;
				}
				else
				{
					Config.instance.SelectedPlayCharacter.DailyQuest.CurrentRound = new DailyQuestRound (newDailyQuest.currentRound.no,
					                                                                                       newDailyQuest.currentRound.monsterId,
					                                                                                       newDailyQuest.currentRound.monsterCount,
					                                                                                       newDailyQuest.currentRound.monsterKillCount,
					                                                                                       newDailyQuest.currentRound.rewardId,
					                                                                                       newDailyQuest.currentRound.rewardItemGroupId,
					                                                                                       newDailyQuest.currentRound.starGrade,
					                                                                                       newDailyQuest.currentRound.isStarGradeUp);
				}
			}
			
			// The suppression quest follows the same rule as the daily quest, with a shorter round
			// record.
			if (newSuppressionQuest == null)
			{
				Config.instance.SelectedPlayCharacter.SuppressionQuest = null;
			}
			else
			{
				Config.instance.SelectedPlayCharacter.SuppressionQuest = new SuppressionQuest (newSuppressionQuest.chapterId,
				                                                                               newSuppressionQuest.completed);
				if (newSuppressionQuest.currentRound == null)
				{
					Config.instance.SelectedPlayCharacter.SuppressionQuest.CurrentRound = null;
				}
				else
				{
					Config.instance.SelectedPlayCharacter.SuppressionQuest.CurrentRound = new SuppressionQuestRound (newSuppressionQuest.currentRound.no,
					                                                                                                  newSuppressionQuest.currentRound.monsterId,
					                                                                                                  newSuppressionQuest.currentRound.monsterCount,
					                                                                                                  newSuppressionQuest.currentRound.monsterKillCount,
					                                                                                                  newSuppressionQuest.currentRound.rewardId);
				}
			}
		}
		
		// Both quest views are refreshed on every call, including when the day did not change.
		_view.UpdateDailyQuest();
		_view.UpdateSuppressionQuest();		
	}

	public void SendEnterTown()
	{
		// An empty hero login body is sent under the HeroLogin command name.
		HeroLoginCommandBody heroLoginCommandBody = new HeroLoginCommandBody();
		SendGenericCommand(heroLoginCommandBody, 
		                   ClientCommon.ClientCommandName.HeroLogin);
	}

	public void SendDailyQuestRoundStarGradeUpgrade ()
	{
		DailyQuestRoundStarGradeUpgradeCommandBody dailyQuestRoundStarGradeUpgradeCommandBody = new DailyQuestRoundStarGradeUpgradeCommandBody();
		// This needs a daily quest with a current round. The date sent is the one stored on the
		// character, which EventDailyContentAdd updates when the day changes.
		dailyQuestRoundStarGradeUpgradeCommandBody.date = Config.instance.SelectedPlayCharacter.Date;
		dailyQuestRoundStarGradeUpgradeCommandBody.roundNo = Config.instance.SelectedPlayCharacter.DailyQuest.CurrentRound.No;
		
		SendGenericCommand(dailyQuestRoundStarGradeUpgradeCommandBody, 
		                   ClientCommon.ClientCommandName.ADVENTURER_DAILY_QUEST_ROUND_START_GRADE_UPGRADE);
	}

	public void ResponseDailyQuestRoundStarGradeUpgrade (DailyQuestRoundStarGradeUpgradeResponseBody response)
	{
		// Gold is replaced from the reply, and the current round is flagged as upgraded locally;
		// the other round fields keep their values.
		Config.instance.SelectedPlayCharacter.OwnGold = response.ownGold;
		Config.instance.SelectedPlayCharacter.DailyQuest.CurrentRound.IsStarGradeUp = true;		
		
		_view.UpdateDailyQuestRoundStarGradeUpgrade ();
	}
	
	public void SendDailyQuestRoundComplete ()
	{

		DailyQuestRoundCompleteCommandBody dailyQuestRoundCompleteCommandBody = new DailyQuestRoundCompleteCommandBody();
		dailyQuestRoundCompleteCommandBody.date = Config.instance.SelectedPlayCharacter.Date;
		dailyQuestRoundCompleteCommandBody.roundNo = Config.instance.SelectedPlayCharacter.DailyQuest.CurrentRound.No;

		SendGenericCommand(dailyQuestRoundCompleteCommandBody, 
		                   ClientCommon.ClientCommandName.ADVENTURER_DAILY_QUEST_ROUND_COMPLETE);     
		              
	}
	
	public void ResponseDailyQuestRoundComplete (DailyQuestRoundCompleteResponseBody response)
	{

		// A null next round means the last round is done, so the quest is marked completed and has
		// no current round. Otherwise the next round replaces the current one.
		if (response.nextRound == null) 
		{
			Config.instance.SelectedPlayCharacter.DailyQuest.Completed = true;
			Config.instance.SelectedPlayCharacter.DailyQuest.CurrentRound = null;
		}
		else
		{
			Config.instance.SelectedPlayCharacter.DailyQuest.CurrentRound = new DailyQuestRound (response.nextRound.no,
			                                                                                     response.nextRound.monsterId,
			                                                                                     response.nextRound.monsterCount,
			                                                                                     response.nextRound.monsterKillCount,
			                                                                                     response.nextRound.rewardId,
			                                                                                     response.nextRound.rewardItemGroupId,
			                                                                                     response.nextRound.starGrade,
			                                                                                     response.nextRound.isStarGradeUp);
		}

		// Each changed slot either updates the count of an existing slot or adds a new item slot,
		// and the gained amount is shown in a toast. For example, an existing count of 3 with
		// cm_count 5 shows 2, while a new slot with cm_count 5 shows 5.
		for (int i = 0; i < response.changedInventorySlots.Length; i++) 
		{
			PDInventorySlot slot 	= response.changedInventorySlots[i];
			int count 				= 0;

			var hslot = Config.instance.SelectedPlayCharacter.InventoryList.Find(a=> a.SlotNo == slot.slotNo);
			if (hslot != null)
			{
				count += slot.cm_count - hslot.Count;
				hslot.Count = slot.cm_count;
			}
			else
			{
				Config.instance.SelectedPlayCharacter.InventoryList.Add(new InventorySlot{SlotNo = slot.slotNo, SlotItemType = slot.inventoryItemType, SlotItem = new HeroItem{ItemId = slot.cm_itemId, Owned = slot.cm_owned}, Count = slot.cm_count});
				count += slot.cm_count;
			}
			// The item name comes from the item table by id. The toast format takes that name and
			// the gained count.
			Item item = Config.instance.ItemList.Find(a=>a.ItemId == slot.cm_itemId);
			_view.DisplayToastMessage(string.Format(Config.instance.Dic["A08_TXT_034"], item.Name, count), 0, ToastPosition.Center);

			if (item.ItemId == 27001 || item.ItemId == 27002)
			{
				_view.UpdateCharacterButton();
			}
		}
		
		// Battle power is saved before UpdateAccountHero applies the new hero data from the reply.
		_view.SaveCurrentBattlePower();
		
		UpdateAccountHero (response.accountHero);
		
		_view.UpdateDailyQuestRoundComplete();
		
	}
	
	public void SendDailyQuestRoundPayComplete ()
	{
		DailyQuestRoundPayCompleteCommandBody dailyQuestRoundPayCompleteCommandBody = new DailyQuestRoundPayCompleteCommandBody();
		dailyQuestRoundPayCompleteCommandBody.date = Config.instance.SelectedPlayCharacter.Date;
		dailyQuestRoundPayCompleteCommandBody.roundNo = Config.instance.SelectedPlayCharacter.DailyQuest.CurrentRound.No;
		
		SendGenericCommand(dailyQuestRoundPayCompleteCommandBody, 
		                   ClientCommon.ClientCommandName.ADVENTURER_DAILY_QUEST_ROUND_PAY_COMPLETE);
	}
	
	public void ResponseDailyQuestRoundPayComplete (DailyQuestRoundPayCompleteResponseBody response)
	{
		// This works like ResponseDailyQuestRoundComplete, except that dia is first set from the
		// reply for the paid completion.
		Config.instance.SelectedPlayCharacter.SetDia (response.dia);
		
		if (response.nextRound == null) 
		{
			Config.instance.SelectedPlayCharacter.DailyQuest.Completed = true;
			Config.instance.SelectedPlayCharacter.DailyQuest.CurrentRound = null;
		}
		else
		{
			Config.instance.SelectedPlayCharacter.DailyQuest.CurrentRound = new DailyQuestRound (response.nextRound.no,
			                                                                                     response.nextRound.monsterId,
			                                                                                     response.nextRound.monsterCount,
			                                                                                     response.nextRound.monsterKillCount,
			                                                                                     response.nextRound.rewardId,
			                                                                                     response.nextRound.rewardItemGroupId,
			                                                                                     response.nextRound.starGrade,
			                                                                                     response.nextRound.isStarGradeUp);
		}
		
		// Rewards are merged and announced exactly as in ResponseDailyQuestRoundComplete.
		for (int i = 0; i < response.changedInventorySlots.Length; i++) 
		{
			PDInventorySlot slot 	= response.changedInventorySlots[i];
			int count 				= 0;
			
			var hslot = Config.instance.SelectedPlayCharacter.InventoryList.Find(a=>a.SlotNo == slot.slotNo);
			if (hslot != null)
			{
				count += slot.cm_count - hslot.Count;
				hslot.Count = slot.cm_count;
			}
			else
			{
				Config.instance.SelectedPlayCharacter.InventoryList.Add(
					new InventorySlot
			               	{
								SlotNo = slot.slotNo, 
								SlotItemType = slot.inventoryItemType, 
								SlotItem = new HeroItem{ItemId = slot.cm_itemId, Owned = slot.cm_owned}, 
								Count = slot.cm_count
							}
				);
				count += slot.cm_count;
			}

			Item item = Config.instance.ItemList.Find(a=>a.ItemId == slot.cm_itemId);
			_view.DisplayToastMessage(string.Format(Config.instance.Dic["A08_TXT_034"], item.Name, count), 0, ToastPosition.Center);

			if (item.ItemId == 27001 || item.ItemId == 27002)
			{
				_view.UpdateCharacterButton();
			}
		}
		
		_view.SaveCurrentBattlePower();
		
		UpdateAccountHero (response.accountHero);
		
		_view.UpdateDailyQuestRoundPayComplete();
	}
	
	public void SendDailyQuestTotalComplete ()
	{
		DailyQuestTotalCompleteCommandBody dailyQuestTotalCompleteCommandBody = new DailyQuestTotalCompleteCommandBody();
		// Only the date is sent; no round number is needed to finish the whole quest.
		dailyQuestTotalCompleteCommandBody.date = Config.instance.SelectedPlayCharacter.Date;
		
		SendGenericCommand(dailyQuestTotalCompleteCommandBody, 
		                   ClientCommon.ClientCommandName.ADVENTURER_DAILY_QUEST_TOTAL_COMPLETE);
	}
		
	
	public void ResponseDailyQuestTotalComplete (DailyQuestTotalCompleteResponseBody response)
	{
		Config.instance.SelectedPlayCharacter.SetDia (response.dia);
		
		// The quest is marked completed and its round cleared whatever the reply holds, before the
		// rewards are merged.
		Config.instance.SelectedPlayCharacter.DailyQuest.Completed = true;
		Config.instance.SelectedPlayCharacter.DailyQuest.CurrentRound = null;
		
		for (int i = 0; i < response.changedInventorySlots.Length; i++) 
		{
			PDInventorySlot slot = response.changedInventorySlots[i];
			int count 				= 0;
			
			var hslot = Config.instance.SelectedPlayCharacter.InventoryList.Find(a=>a.SlotNo == slot.slotNo);
			if (hslot != null)
			{
				count += slot.cm_count - hslot.Count;
				hslot.Count = slot.cm_count;
			}
			else
			{
				Config.instance.SelectedPlayCharacter.InventoryList.Add(
					new InventorySlot
					{
						SlotNo = slot.slotNo, 
						SlotItemType = slot.inventoryItemType, 
						SlotItem = new HeroItem{ItemId = slot.cm_itemId, Owned = slot.cm_owned}, 
						Count = slot.cm_count
					}
				);
				count += slot.cm_count;
			}

			Item item = Config.instance.ItemList.Find(a=>a.ItemId == slot.cm_itemId);
			_view.DisplayToastMessage(string.Format(Config.instance.Dic["A08_TXT_034"], item.Name, count), 0, ToastPosition.Center);

			if (item.ItemId == 27001 || item.ItemId == 27002)
			{
				_view.UpdateCharacterButton();
			}				

		}
		
		_view.SaveCurrentBattlePower();
		
		UpdateAccountHero (response.accountHero);
		
		_view.UpdateDailyQuestTotalComplete();
	}
	
	public void SendSuppressionQuestRoundComplete ()
	{
		SuppressionQuestRoundCompleteCommandBody suppressionQuestRoundCompleteCommandBody = new SuppressionQuestRoundCompleteCommandBody();
		suppressionQuestRoundCompleteCommandBody.date = Config.instance.SelectedPlayCharacter.Date;
		// This requires a suppression quest with a current round.
		suppressionQuestRoundCompleteCommandBody.roundNo = Config.instance.SelectedPlayCharacter.SuppressionQuest.CurrentRound.No;
		
		SendGenericCommand(suppressionQuestRoundCompleteCommandBody, 
		                   ClientCommon.ClientCommandName.ADVENTURER_SUPPRESSION_QUEST_ROUND_COMPLETE);
	}

	
	public void ResponseSuppressionQuestRoundComplete (SuppressionQuestRoundCompleteResponseBody response)
	{
		if (response.nextRound == null) 
		{
			Config.instance.SelectedPlayCharacter.SuppressionQuest.Completed = true;
			Config.instance.SelectedPlayCharacter.SuppressionQuest.CurrentRound = null;
		}
		else
		{
			Config.instance.SelectedPlayCharacter.SuppressionQuest.CurrentRound = new SuppressionQuestRound (response.nextRound.no,
			                                                                                     response.nextRound.monsterId,
			                                                                                     response.nextRound.monsterCount,
			                                                                                     response.nextRound.monsterKillCount,
			                                                                                     response.nextRound.rewardId);
		}

		
		// The reward is the difference between the new and old diamond totals, so it must be taken
		// before OwnDia is overwritten. For example, 120 before and 150 after shows 30.
		int count = response.ownDia - Config.instance.SelectedPlayCharacter.OwnDia;
		
		Config.instance.SelectedPlayCharacter.OwnDia = response.ownDia;
		
		_view.UpdateSuppressionQuestRoundComplete();
		
		// The toast format gets a second dictionary string as its first argument and the gained
		// diamonds as its second. No inventory slots are merged for this quest.
		_view.DisplayToastMessage(string.Format(Config.instance.Dic["A08_TXT_033"], Config.instance.Dic["A11_TXT_018"], count), 0, ToastPosition.Center);
	}
	#endregion


	#region BattlePowerRankings
	public void SendBattlePowerRankings()
	{
		BattlePowerRankingsCommandBody battlePowerRankingsCommandBody = new BattlePowerRankingsCommandBody ();
		
		SendGenericCommand(battlePowerRankingsCommandBody, ClientCommon.ClientCommandName.ADVENTURER_ACHIEVE_RANKING_BATTLE_POWER_RANKINGS);
	}
	
	public void ResponseBattlePowerRankings(BattlePowerRankingsResponseBody response)
	{
		// The whole reply goes to the view, and nothing is stored on the character.
		_view.UpdateBattlePowerRankings (response);
	}	


	#endregion
}
