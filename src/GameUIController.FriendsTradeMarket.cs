/*
 * Sends the friend, trade, VIP reward and market commands through SendGenericCommand, handles
 * their responses and server events, and mostly turns server bodies into client objects for _view.
 * When an item is registered for trade, its slot leaves the selected character's InventoryList and
 * goes into m_DealSlot, and m_DealSlotNoDic records which inventory slot each trade slot came
 * from. Trade delete, cancel (requested or from the server) and completion then return or clear
 * those slots. Several send methods store a value in a field that the matching response reads, so
 * each of those responses relies on the last send of its kind. Market and VIP responses apply
 * changed inventory slots by slot number and add qualifying item slots to MarbleInventorySlotList.
 */
using System;
using System.Collections.Generic;
using ClientCommon;
using ClientCommon.CommandBody;
using ClientCommon.PacketData;
using ClientCommon.ServerEventBody;
using LitJson;

// 2011.12.07 GameScene의 인게임 외 UI(옷장, 설정, 보급상점 등)를 담당하는 클래스
public partial class GameUIController
{
    #region Friends
    // 친구목록 다시받기 응답처리
    public void ResponseFriendAdd(FriendAddResponseBody friendAddResponseBody)
    {
        // Converts each server friend entry into a Friend in the response's order and hands the
        // view whatever array the response carries; an empty array gives the view an empty list.
        var friends = new Friend[friendAddResponseBody.friends.Length];
        for (var i = 0; i < friends.Length; i++)
        { friends[i] = new Friend(friendAddResponseBody.friends[i]); }

        _view.UpdateFriendAdd(friends);
    }

    // 최근 캐릭터 친구목록 추가
    // nAccountHeroIdArr 최근 접속 캐릭터들 ID
    public void SendFriendAddRecommend(Int32[] nAccountHeroIdArr)
    {
        // The selected hero ids go to the server as one batch, with the array assigned to the body
        // without any check.
        var body = new FriendAddRecommendCommandBody();
        body.friendAccountHeroIds = nAccountHeroIdArr;
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_FRIEND_ADD_RECOMMEND, true, false);
    }

    // 최근 캐릭터 친구목록 추가 응답
    public void ResponseFriendAddRecommend(FriendAddRecommendResponseBody friendAddRecommendResponseBody)
    {
        // Reads addedFriends rather than a friends field, so the view receives the entries the
        // response reports as added, in the same order.
        var friends = new Friend[friendAddRecommendResponseBody.addedFriends.Length];
        for (var i = 0; i < friends.Length; i++)
        { friends[i] = new Friend(friendAddRecommendResponseBody.addedFriends[i]); }

        _view.UpdateFriendAddRecommend(friends);
    }

    // 친구목록 이름으로 추가
    public void SendFriendAddToName(String sName, Int32 nType)
    {
        // Both the name and nType are passed to the body without any check.
        var body = new FriendAddToNameCommandBody();
        body.name = sName;
        body.type = nType;
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_FRIEND_ADD_TONAME, true, false);
    }

    // 친구목록 이름으로 추가 응답
    public void ResponseFriendAddToName(FriendAddToNameResponseBody friendAddToNameResponseBody)
    {
        // Same conversion as ResponseFriendAdd, applied to this response's friends array.
        var friends = new Friend[friendAddToNameResponseBody.friends.Length];
        for (var i = 0; i < friends.Length; i++)
        { friends[i] = new Friend(friendAddToNameResponseBody.friends[i]); }

        _view.UpdateFriendAddToName(friends);
    }

    // 친구삭제
    // nAccountHeroId 삭제할 친구의 캐릭터 ID
    public void SendFriendDelete(Int32 nAccountHeroId)
    {
        // Only the hero id is sent. No friend is removed locally; the view's list comes from
        // ResponseFriendDelete.
        var body = new FriendDeleteCommandBody();
        body.accountHeroId = nAccountHeroId;
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_FRIEND_DELETE, true, false);
    }

    // 친구삭제 응답
    public void ResponseFriendDelete(FriendDeleteResponseBody friendDeleteResponseBody)
    {
        // The view gets the list from the response instead of a single local removal.
        var friends = new Friend[friendDeleteResponseBody.friends.Length];
        for (var i = 0; i < friends.Length; i++)
        { friends[i] = new Friend(friendDeleteResponseBody.friends[i]); }

        _view.UpdateFriendDelete(friends);
    }
    #endregion // Friends

    #region FriendException
    // 이름으로 추가 에러처리
    public void NotFoundFriendName()
    {
        // Forwards a failed name lookup to the view; no friend state changes here.
        _view.NotFoundFriendName();
    }
    #endregion FriendException

    #region Trade
    // 거래(거래시작)
    // nHeroId 보낸 상대방ID
    public void SendTradeBegin(Int32 nHeroId)
    {
        // No trade fields are reset when a trade starts. m_DealSlot and m_DealSlotNoDic are filled
        // only by ResponseTradeRegisterInventory and emptied by the delete, cancel and completion
        // handlers.
        var body = new TradeBeginCommandBody();
        body.accountHeroId = nHeroId;
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_TRADE_BEGIN, true, false);
    }

    // 거래(거래시작) 응답
    public void ResponseTradeBegin()
    {
        _view.UpdateTradeBegin();
    }

    // 거래(수락)
    public void SendTradeAccept()
    {
        // Accept, reject, cancel, lock, confirm and confirm cancel send bodies with no fields set,
        // so no trade or hero id goes with them.
        var body = new TradeAcceptCommandBody();
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_TRADE_ACCEPT, true, false);
    }


    // 거래(수락) 응답
    public void ResponseTradeAccept()
    {
        _view.UpdateTradeAccept();
    }

    // 거래(거부)
    public void SendTradeReject()
    {
        var body = new TradeRejectCommandBody();
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_TRADE_REJECT, true, false);
    }

    // 거래(거부) 응답
    public void ResponseTradeReject()
    {
        _view.UpdateTradeReject();
    }

    // 거래(거래아이템등록)
    // nSlotNo 등록할 아이템 Inventory의 slotNo
    public void SendTradeRegisterInventory(Int32 nCount, Int32 nSlotNo)
    {
        // The response only carries the trade slot number, so the source slot and the count
        // offered are kept here for ResponseTradeRegisterInventory.
        m_nTmpSlotNo = nSlotNo;
        m_nTmpCnt = nCount;

        // A second call before the response arrives overwrites both fields, and the response then
        // reads the later slot and count.
        var body = new TradeRegisterInventoryCommandBody();
        body.slotNo = nSlotNo;
        body.count = nCount;
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_TRADE_REGISTER_INVENTORY, true, false);
    }

    // 거래(거래아이템등록) 응답
    public void ResponseTradeRegisterInventory(TradeRegisterInventoryResponseBody response)
    {
        // Requires that the slot recorded by SendTradeRegisterInventory is still in InventoryList,
        // since oldSlot is dereferenced without a null check.
        var oldSlot = Config.instance.SelectedPlayCharacter.InventoryList.Find(a => a.SlotNo == m_nTmpSlotNo);
        // bDel tells the view whether the registered slot was type 2. It is set whether that stack
        // was reduced or removed, and it stays false for type 1.
        var bDel = false;
        // Type 1 slots are removed outright, whatever count was offered.
        if (oldSlot.SlotItemType == 1)
        {
            Config.instance.SelectedPlayCharacter.InventoryList.Remove(oldSlot);
        }
        else if (oldSlot.SlotItemType == 2)
        {
            // The stack is only reduced when it holds more than one and a count other than the one
            // offered. Otherwise the whole slot is removed.
            if (oldSlot.Count > 1 && Config.instance.SelectedPlayCharacter.InventoryList.Find(a => a.SlotNo == m_nTmpSlotNo).Count != m_nTmpCnt)
            {
                // With a stack of 5 and 2 offered, Count becomes 3 and the slot stays; with 5 and
                // 5 offered, the else branch removes the slot.
                Config.instance.SelectedPlayCharacter.InventoryList.Find(a => a.SlotNo == m_nTmpSlotNo).Count -= m_nTmpCnt;
            }
            else
            {
                Config.instance.SelectedPlayCharacter.InventoryList.Remove(oldSlot);
            }

            bDel = true;
        }

        // The deal slot takes the count offered, so 2 of a stack of 5 appear in the trade window
        // as 2.
        var dealSlot = new InventorySlot();
        // The deal slot is identified by the server's trade slot number, not by the inventory slot
        // it came from.
        dealSlot.SlotNo = response.tradeSlotNo;
        dealSlot.SlotItem = oldSlot.SlotItem;
        dealSlot.SlotItemType = oldSlot.SlotItemType;
        dealSlot.Count = m_nTmpCnt;

        m_DealSlot.Add(dealSlot);
        // Maps trade slot number to original inventory slot number, for example trade slot 0 to
        // inventory slot 12, which the cancel handlers use to restore the item. Dictionary.Add
        // throws ArgumentException if the trade slot number is already present.
        m_DealSlotNoDic.Add(response.tradeSlotNo, m_nTmpSlotNo);

        // The view is told after the inventory and the deal lists change.
        _view.UpdateTradeRegisterInventory(dealSlot, response.tradeSlotNo, bDel);

        // Types 1 and 2 are handled above, and a reduced stack stays; this line only matters for
        // other slot types.
        if (oldSlot.SlotItemType != 2) Config.instance.SelectedPlayCharacter.InventoryList.Remove(oldSlot);
    }

    // 거래(거래돈등록)
    public void SendTradeRegisterGold(Int64 lGold)
    {
        // Gold is sent without a local check or deduction. The character's Gold changes only in
        // the cancel, completion and purchase handlers.
        var body = new TradeRegisterGoldCommandBody();
        body.gold = lGold;
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_TRADE_REGISTER_GOLD, true, false);
    }

    // 거래(거래돈등록) 응답
    public void ResponseTradeRegisterGold()
    {
        _view.UpdateTradeRegisterGold();
    }

    // 거래(거래아이삭제)
    // nSlotNo 삭제할 아이템 거래slotNO
    public void SendTradeDeleteInventory(Int32 nSlotNo)
    {
        var body = new TradeDeleteInventoryCommandBody();
        body.tradeSlotNo = nSlotNo;
        // The trade slot number is kept in m_nDealSlotNo because the response returns only the
        // inventory slot number. A later call before the response replaces it.
        m_nDealSlotNo = nSlotNo;
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_TRADE_DELETE_INVENTORY, true, false);
    }

    // 거래(거래아이삭제) 응답
    public void ResponseTradeDeleteInventory(TradeDeleteInventoryResponseBody response)
    {
        // If no deal slot matches, nothing is restored locally, but the view is still updated with
        // the returned slot number.
        var slot = m_DealSlot.Find(match => match.SlotNo == m_nDealSlotNo);
        if (slot != null)
        {
            // Builds a new slot instead of reusing the deal slot. SlotNo is first copied from the
            // trade slot and then overwritten with the server's inventorySlotNo, not the number in
            // m_DealSlotNoDic. Unlike the cancel handlers, it adds a new slot without merging into
            // an existing slot with that number.
            var pSlot = new InventorySlot();
            pSlot.SlotNo = slot.SlotNo;
            pSlot.SlotItem = slot.SlotItem;
            pSlot.SlotItemType = slot.SlotItemType;
            pSlot.Count = slot.Count;
            pSlot.SlotNo = response.inventorySlotNo;
            Config.instance.SelectedPlayCharacter.InventoryList.Add(pSlot);

            m_DealSlot.Remove(slot);
            m_DealSlotNoDic.Remove(m_nDealSlotNo);
        }

        _view.UpdateTradeDeleteInventory(response.inventorySlotNo);
    }

    // 거래(거래취소)
    public void SendTradeCancel()
    {
        var body = new TradeCancelCommandBody();
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_TRADE_CANCEL, true, false);
    }

    // 거래(거래취소) 응답
    public void ResponseTradeCancel(TradeCancelResponseBody response)
    {
        // A null response leaves Gold unchanged, but every deal slot is still returned to the
        // inventory.
        if (null != response)
        {
            Config.instance.SelectedPlayCharacter.Gold = response.gold;
        }

        // Example: 2 of a stack of 5 in slot 12 were registered, leaving 3 there. On cancel the
        // deal slot maps back to 12, finds the kept stack and raises it to 5. A type 1 slot was
        // removed at registration, so it is re-added as it is.
        for (var i = 0; i < m_DealSlot.Count; i++)
        {
            var pSlot = m_DealSlot[i];
            // Each deal slot gets its original inventory slot number back before it is re-added, or
            // joins the part of its stack that stayed there. A trade slot missing from the map
            // throws KeyNotFoundException.
            pSlot.SlotNo = m_DealSlotNoDic[pSlot.SlotNo];
            var kept = Config.instance.SelectedPlayCharacter.InventoryList.Find(a => a.SlotNo == pSlot.SlotNo);
            if (kept != null) kept.Count += pSlot.Count; else Config.instance.SelectedPlayCharacter.InventoryList.Add(pSlot);
        }
        // Both collections are cleared together so the next trade starts with no leftover slots or
        // mappings.
        m_DealSlot.Clear();
        m_DealSlotNoDic.Clear();

        _view.UpdateTradeCancel();
    }

    // 거래(거래완료요청)
    public void SendTradeLock()
    {
        // Lock, confirm and confirm cancel change no local trade state. Their responses only
        // update the view.
        var body = new TradeLockCommandBody();
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_TRADE_LOCK, true, false);
    }

    // 거래(거래완료요청) 응답
    public void ResponseTradeLock()
    {
        _view.UpdateTradeLock();
    }

    // 거래(거래확인)
    public void SendTradeConfirm()
    {
        var body = new TradeConfirmCommandBody();
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_TRADE_CONFIRM, true, false);
    }

    // 거래(거래확인) 응답
    public void ResponseTradeConfirm()
    {
        _view.UpdateTradeConfirm();
    }

    // 거래(거래확인취소)
    public void SendTradeConfirmCancel()
    {
        var body = new TradeConfirmCancelCommandBody();
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_TRADE_CONFIRM_CANCEL, true, false);
    }

    // 거래(거래확인취소) 응답
    public void ResponseTradeConfirmCancel()
    {
        _view.UpdateTradeConfirmCancel();
    }
    #endregion // Trade

    #region TradeException

    // 거래 에러
    public void TradeExceptionMessage(Int32 nMessageIndex)
    {
        // Maps trade error indexes to toast texts looked up in Config.instance.Dic. Indexes 1 and
        // 3 share a text, as do 6 and 7, and an index not listed shows nothing. Every toast is
        // centered and passes 0 as the second argument.
        switch (nMessageIndex)
        {
            case 0: _view.DisplayToastMessage(Config.instance.Dic["A22_TXT_033"], 0, ToastPosition.Center); break;
            case 1: _view.DisplayToastMessage(Config.instance.Dic["A22_TXT_036"], 0, ToastPosition.Center); break;
            case 2: _view.DisplayToastMessage(Config.instance.Dic["A22_TXT_037"], 0, ToastPosition.Center); break;
            case 3: _view.DisplayToastMessage(Config.instance.Dic["A22_TXT_036"], 0, ToastPosition.Center); break;
            case 4: _view.DisplayToastMessage(Config.instance.Dic["A22_TXT_041"], 0, ToastPosition.Center); break;
            case 5: _view.DisplayToastMessage(Config.instance.Dic["A22_TXT_040"], 0, ToastPosition.Center); break;
            case 6: _view.DisplayToastMessage(Config.instance.Dic["A22_TXT_042"], 0, ToastPosition.Center); break;
            case 7: _view.DisplayToastMessage(Config.instance.Dic["A22_TXT_042"], 0, ToastPosition.Center); break;
            case 8: _view.DisplayToastMessage(Config.instance.Dic["A22_TXT_043"], 0, ToastPosition.Center); break;
            case 9: _view.DisplayToastMessage(Config.instance.Dic["A22_TXT_044"], 0, ToastPosition.Center); break;
            case 99: _view.DisplayToastMessage(Config.instance.Dic["A22_TXT_039"], 0, ToastPosition.Center); break;
        }
    }
    #endregion TradeException

    #region Event
    // 거래시작(이벤트)
    public void EventTradeBegin(SEBTradeBeginEventBody eventBody)
    {
        // Only the other party's name is passed on; no trade state is set up when a trade is
        // offered.
        _view.EventTradeBegin(eventBody.name);
    }

    // 거래수락(이벤트)
    public void EventTradeAccept()
    {
        _view.UpdateEventTradeAccept();
    }

    // 거래거부(이벤트)
    public void EventTradeReject()
    {
        _view.UpdateEventTradeReject();
    }

    // 거래아이템등록(이벤트)
    public void EventTradeRegisterInventory(SEBTradeRegisterInventoryEventBody eventBody)
    {
        // Builds a display-only slot for an item the other party registered. It goes into neither
        // m_DealSlot nor the inventory. For a type other than 1 or 2, dealSlot stays null and the
        // view receives null.
        InventorySlot dealSlot = null;
        if (eventBody.type == 1)
        {
            // 거래 장비
            var heroGear = MakeHeroGear(eventBody.accountHeroGear);

            dealSlot = new InventorySlot();
            dealSlot.SlotNo = eventBody.tradeSlotNo;
            dealSlot.SlotItem = heroGear;
            dealSlot.SlotItemType = eventBody.type;
            // Gear slots always show a count of 1.
            dealSlot.Count = 1;
        }
        else if (eventBody.type == 2)
        {
            // 거래 아이템
            var heroItem = new HeroItem();
            heroItem.ItemId = eventBody.itemId;
            // Owned is always false here; this event does not supply an owned flag.
            heroItem.Owned = false;

            dealSlot = new InventorySlot();
            dealSlot.SlotNo = eventBody.tradeSlotNo;
            dealSlot.SlotItem = heroItem;
            dealSlot.SlotItemType = eventBody.type;
            dealSlot.Count = eventBody.count;
        }

        _view.UpdateEventTradeRegisterInventory(dealSlot, eventBody.tradeSlotNo);
    }

    // 거래돈등록(이벤트)
    public void EventTradeRegisterGold(SEBTradeRegisterGoldEventBody eventBody)
    {
        // Only the view is updated; the amount is not applied to the character's Gold.
        _view.UpdateEventTradeRegisterGold(eventBody.gold);
    }

    // 거래아이템삭제(이벤트)
    public void EventDeleteInventory(SEBTradeDeleteInventoryEventBody eventBody)
    {
        // m_DealSlot is not changed; only the view drops the slot.
        _view.UpdateEventDeleteInventory(eventBody.tradeSlotNo);
    }

    // 거래취소(이벤트)
    public void EventTradeCancel(SEBTradeCancelEventBody eventBody)
    {
        // Runs the same restoration as ResponseTradeCancel when the server reports the cancel,
        // with Gold taken from the event body.
        if (null != eventBody)
        {
            Config.instance.SelectedPlayCharacter.Gold = eventBody.gold;
        }

        // As in ResponseTradeCancel, each deal slot is mapped back through m_DealSlotNoDic and
        // either merged into a remaining stack or re-added.
        for (var i = 0; i < m_DealSlot.Count; i++)
        {
            var pSlot = m_DealSlot[i];
            pSlot.SlotNo = m_DealSlotNoDic[pSlot.SlotNo];
            var kept = Config.instance.SelectedPlayCharacter.InventoryList.Find(a => a.SlotNo == pSlot.SlotNo);
            if (kept != null) kept.Count += pSlot.Count; else Config.instance.SelectedPlayCharacter.InventoryList.Add(pSlot);
        }
        m_DealSlot.Clear();
        m_DealSlotNoDic.Clear();

        _view.UpdateEventTradeCancel();
    }

    // 거래완료요청(이벤트)
    public void EventTradeLock()
    {
        _view.UpdateEventTradeLock();
    }

    // 거래완료(이벤트)
    public void EventTradeComplete(SEBTradeCompleteEventBody eventBody)
    {
        if (null != eventBody)
        {
            // Gold is replaced with the server's value rather than adjusted by the traded amounts.
            Config.instance.SelectedPlayCharacter.Gold = eventBody.gold;

            // Received gear is converted first so the inventory loop can match it by
            // AccountHeroGearId, which is compared with eq_accountHeroGearId.ToString().
            var heroGearList = new List<HeroGear>();
            for (var i = 0; i < eventBody.gears.Length; i++)
            {
                heroGearList.Add(this.MakeHeroGear(eventBody.gears[i]));
            }

            // Only slots listed in changeInventorySlots are updated. Items given away already left
            // the inventory at registration, so clearing the deal lists below completes their
            // removal.
            if (eventBody.changeInventorySlots.Length > 0)
            {
                for (var i = 0; i < eventBody.changeInventorySlots.Length; i++)
                {
                    var pSlot = Config.instance.SelectedPlayCharacter.InventoryList.Find(a => a.SlotNo == eventBody.changeInventorySlots[i].slotNo);
                    if (eventBody.changeInventorySlots[i].inventoryItemType == 1)
                    {
                        // An existing slot with the same number is left as it is; only a free slot
                        // number gets the received gear. If no converted gear has the matching id,
                        // the slot is added with a null SlotItem.
                        if (pSlot == null)
                        {
                            // 인벤슬롯에 헤로장비 추가시
                            var pHeroGear = heroGearList.Find(a => a.AccountHeroGearId == eventBody.changeInventorySlots[i].eq_accountHeroGearId.ToString());
                            var pTmpSlot = new InventorySlot();
                            pTmpSlot.SlotNo = eventBody.changeInventorySlots[i].slotNo;
                            pTmpSlot.SlotItem = pHeroGear;
                            pTmpSlot.SlotItemType = 1;
                            pTmpSlot.Count = 1;
                            Config.instance.SelectedPlayCharacter.InventoryList.Add(pTmpSlot);
                        }
                    }
                    else if (eventBody.changeInventorySlots[i].inventoryItemType == 2)
                    {
                        // A free slot number gets a new item slot. An existing slot is updated
                        // only when both its type and its item id match; a slot holding a
                        // different item keeps its contents.
                        if (pSlot == null)
                        {
                            // 인벤슬롯에 헤로아이템 추가시
                            var heroItem = new HeroItem();
                            heroItem.ItemId = eventBody.changeInventorySlots[i].cm_itemId;
                            heroItem.Owned = eventBody.changeInventorySlots[i].cm_owned;

                            pSlot = new InventorySlot();
                            pSlot.SlotNo = eventBody.changeInventorySlots[i].slotNo;
                            pSlot.SlotItem = heroItem;
                            pSlot.SlotItemType = eventBody.changeInventorySlots[i].inventoryItemType;
                            pSlot.Count = eventBody.changeInventorySlots[i].cm_count;
                            Config.instance.SelectedPlayCharacter.InventoryList.Add(pSlot);
                        }
                        else if (pSlot.SlotItemType == eventBody.changeInventorySlots[i].inventoryItemType && ((HeroItem)pSlot.SlotItem).ItemId == eventBody.changeInventorySlots[i].cm_itemId)
                        {
                            // 인벤슬롯에 헤로아이템 갯수변경시
                            pSlot.Count = eventBody.changeInventorySlots[i].cm_count;
                        }

                        // Runs for every type 2 entry, whether its slot was added, updated or left
                        // as it was.
                        var slotItem = pSlot.SlotItem as HeroItem;
                        if (IsItemUsePopup(slotItem.Item.ItemType))
                            MarbleInventorySlotList.Add(pSlot);
                    }
                }
            }

            // The deal lists are cleared only when the event body is present. With a null body
            // they keep their entries, while the view is still updated.
            m_DealSlot.Clear();
            m_DealSlotNoDic.Clear();
        }

        // UpdateIllustButton runs before the completion update, whether or not a body arrived.
        _view.UpdateIllustButton();
        _view.UpdateEventTradeComplete();
    }

    // 2014.07.16 일일미션 이벤트 처리
    public void EventDailyActiveEntry(SEBDailyActiveEntryEventBody eventBody)
    {
        // The entry must already be in DailyActiveEntryList, since the Find result is dereferenced
        // without a null check.
        var pDailyActiveEntry = Config.instance.DailyActiveEntryList.Find(a => a.EntryId == eventBody.entryId);
        // For ObjectType 1 the current count is ObjectValue / 60, so 3600 gives 60. Other types
        // copy ObjectCount.
        if (pDailyActiveEntry.ObjectType == 1)
            pDailyActiveEntry.CurrentObjectCount = pDailyActiveEntry.ObjectValue / 60;
        else
            pDailyActiveEntry.CurrentObjectCount = pDailyActiveEntry.ObjectCount;

        // The result popup opens before the reward notice.
        _view.OpenDailyActiveResPopup(pDailyActiveEntry);
        _view.NoticeActiveReward();
    }
    #endregion TradeEvent

    #region VIP
    // 2014.10.13 VIP 레벨 보상받기
    public void SendAcquireVipLevelReward(Int32 nSelectedVip)
    {
        var body = new AcquireVipLevelRewardCommandBody();
        // 이벤트 중 똑같은거 또 선택해서 연달아 보낼 경우 Response 처리를 못한채로 또 보낼수 있기 때문.
        m_nSelectedVip = nSelectedVip;
        body.vipLevel = nSelectedVip;

        SendGenericCommand(body, ClientCommandName.ADVENTURER_VIP_LEVEL_REWARD_ACQUIRE, true, false);
    }

    // 2014.10.13 VIP 레벨 보상받기 처리
    public void ResponseAcquireVipLevelReward(AcquireVipLevelRewardResponseBody response)
    {
        // The level is found through m_nSelectedVip, not through the response. It must be in
        // VIPLevelList, since SetRewardable is called on the result without a null check.
        var pVIPLevel = Config.instance.VIPLevelList.Find(a => a.VipLevel == m_nSelectedVip);
        pVIPLevel.SetRewardable(false);

        // Star essence and magic powder are replaced with the server's totals. Gold and dia are
        // not changed by this response.
        Config.instance.SelectedPlayCharacter.StarEssense = response.starEssence;
        Config.instance.SelectedPlayCharacter.MagicPowder = response.magicPowder;

        // Changed slots are applied by slot number. An unknown number adds a slot, an existing
        // slot with a matching type and item id gets the new count, and any other existing slot is
        // left unchanged. Each new slot is built with a HeroItem, even when inventoryItemType is
        // not 2.
        for (var i = 0; i < response.changedInventorySlots.Length; i++)
        {
            var pSlot = Config.instance.SelectedPlayCharacter.InventoryList.Find(a => a.SlotNo == response.changedInventorySlots[i].slotNo);
            if (pSlot == null)
            {
                // 인벤슬롯에 헤로아이템 추가시
                pSlot = new InventorySlot()
                {
                    SlotNo = response.changedInventorySlots[i].slotNo,
                    SlotItemType = response.changedInventorySlots[i].inventoryItemType,
                    SlotItem = new HeroItem()
                    { ItemId = response.changedInventorySlots[i].cm_itemId, Owned = response.changedInventorySlots[i].cm_owned },
                    Count = response.changedInventorySlots[i].cm_count
                };
                Config.instance.SelectedPlayCharacter.InventoryList.Add(pSlot);
                // Only type 2 slots are checked with IsItemUsePopup, so a new slot of another type
                // never enters MarbleInventorySlotList.
                if (pSlot.SlotItemType == 2)
                {
                    var pItem = pSlot.SlotItem as HeroItem;
                    if (IsItemUsePopup(pItem.Item.ItemType))
                        MarbleInventorySlotList.Add(pSlot);
                }
            }
            else if (pSlot.SlotItemType == response.changedInventorySlots[i].inventoryItemType && ((HeroItem)pSlot.SlotItem).ItemId == response.changedInventorySlots[i].cm_itemId)
            {
                // 인벤슬롯에 헤로아이템 갯수변경시
                pSlot.Count = response.changedInventorySlots[i].cm_count;
                // An existing slot whose count changed is added to MarbleInventorySlotList again
                // if its item type passes IsItemUsePopup.
                if (pSlot.SlotItemType == 2)
                {
                    var pItem = pSlot.SlotItem as HeroItem;
                    if (IsItemUsePopup(pItem.Item.ItemType))
                        MarbleInventorySlotList.Add(pSlot);
                }
            }
        }

        // Each pet is appended as a new PetInventorySlot. Unlike ResponseBuyMarketProduct, no slot
        // with the same number is removed first.
        for (var i = 0; i < response.changedPetInventorySlots.Length; i++)
        {
            var heroPet = response.changedPetInventorySlots[i];
            var petSlot = new PetInventorySlot(response.changedPetInventorySlots[i].inventorySlotNo,
                new HeroPet(Config.instance.SelectedPlayCharacter.CharacterAccountId
                , heroPet.accountHeroPetId.ToString(), heroPet.petId, heroPet.level, heroPet.owned, heroPet.optDodge, heroPet.optDamageReflection,
                heroPet.optHPAmp, heroPet.optHpPerHit, heroPet.optAddDamage, heroPet.optDamageReduction, heroPet.optMaxHP, heroPet.optAccuracy,
                heroPet.optPhysicalOffenseAmp, heroPet.optMagicalOffenseAmp, heroPet.optPhysicalDefenseAmp, heroPet.optMagicalDefenseAmp));
            Config.instance.SelectedPlayCharacter.PetInventorySlotList.Add(petSlot);
        }

        _view.UpdateAcquireVipLevelReward();
    }
    #endregion VIP

    #region Market
    // 상점(input 상품 리스트 검색하기)
    // bNameAsc,bPriceAsc,bTierAsc,bPerPriceAsc 정렬순서(true는 오름차순), nCategoryId1, nCategoryId2, nCategoryId3 찾을 카테고리 Id, nPage 페이지, nSearchGrade 찾을 등급, sSearchWord 단어
    public void SendSearchMarketProducts(bool bNameAsc, bool bPriceAsc, bool bTierAsc, bool bPerPriceAsc, Int32 nCategoryId1, Int32 nCategoryId2, Int32 nCategoryId3, Int32 nPage, Int32 nPaymentMoneyType, Int32 nRowsPerPage, Int32 nSearchGrade, string sSearchWord)
    {
        // Every argument is copied into the body without validation. Paging uses nPage with
        // nRowsPerPage rows, and the response returns the page and a total count to the view.
        var body = new SearchMarketProductsCommandBody();
        body.bSortNameAsc = bNameAsc;
        body.bSortPriceAsc = bPriceAsc;
        body.bSortTierAsc = bTierAsc;
        body.bSortUnitPriceAsc = bPerPriceAsc;
        body.nCategoryId1 = nCategoryId1;
        body.nCategoryId2 = nCategoryId2;
        body.nCategoryId3 = nCategoryId3;
        body.nPage = nPage;
        body.nPaymentMoneyType = nPaymentMoneyType;
        body.nRowsPerPage = nRowsPerPage;
        body.nSearchGrade = nSearchGrade;
        body.sSearch = sSearchWord;
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_MARKET_PRODUCT_SEARCH, true, false);
    }

    // 상점(input 상품 리스트 검색하기) 응답
    public void ResponseSearchMarketProducts(SearchMarketProductsResponseBody searchMarketProductsResponseBody)
    {
        _view.UpdateSearchMarketProducts(searchMarketProductsResponseBody.searchMarketProductItems, searchMarketProductsResponseBody.totalCount, searchMarketProductsResponseBody.page);
    }

    // 장비상품 상세
    public void SendGearDetailMarketProduct(String productId)
    {
        var body = new GearDetailMarketProductCommandBody();
        // new Guid throws FormatException before anything is sent if productId is not a valid GUID
        // string, and ArgumentNullException if it is null. The pet detail and buy commands parse
        // their ids the same way.
        body.productId = new Guid(productId);
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_MARKET_GEAR_PRODUCT_DETAIL, true, false);
    }

    // 장비상품 상세 응답
    public void ResponseGearDetailMarketProduct(GearDetailMarketProductResponseBody gearDetailMarketProductResponseBody)
    {
        // The gear goes through MakeHeroGear, the same converter used for traded and bought gear.
        _view.UpdateGearDetailMarketProduct(this.MakeHeroGear(gearDetailMarketProductResponseBody.accountHeroGearEx));
    }

    // 펫 상세
    public void SendPetDetailMarketProduct(String productId)
    {
        var body = new PetDetailMarketProductCommandBody();
        body.productId = new Guid(productId);
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_MARKET_PET_PRODUCT_DETAIL, true, false);
    }

    // 펫 상세 응답
    public void ResponsePetDetailMarketProduct(PetDetailMarketProductResponseBody petDetailMarketProductResponseBody)
    {
        // The pet is built only for display and is not added to PetInventorySlotList.
        var pet = new HeroPet(petDetailMarketProductResponseBody.accountHeroPetEx);
        _view.UpdatePetDetailMarketProduct(pet);
    }

    // 상점(구매하기)
    public void SendBuyMarketProduct(String productId)
    {
        var body = new BuyMarketProductCommandBody();
        body.productId = new Guid(productId);
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_MARKET_PRODUCT_BUY, true, false);
    }

    /// <summary>
    /// 상점 구매 응답
    /// 2014.06.05 상점 아이템 구매 버그 #1543 수정. 아이템 갯수 다 팔 수 있게 수정.
    /// </summary>
    /// <param name="buyMarketProductResponseBody"></param>
    public void ResponseBuyMarketProduct(BuyMarketProductResponseBody buyMarketProductResponseBody)
    {
        // Each changed slot is applied according to its inventoryItemType: 0 clears the slot
        // number, 1 puts the bought gear there, and 2 rebuilds the item slot with the server's
        // count.
        var pChangeSlots = buyMarketProductResponseBody.changedInventorySlots;

        for (var i = 0; i < pChangeSlots.Length; i++)
        {
            // 서버 asp코드를 보면 무조건 장비 1개 증가되거나 감소가 된다. 이번 상품은 장비아이템이 아니다. 상품 구매시 몇개 추가되도 1회만 보내짐
            if (pChangeSlots[i].inventoryItemType == 0)
            {
                // RemoveAll clears every slot with this number, not only the first.
                Config.instance.SelectedPlayCharacter.InventoryList.RemoveAll(item => item.SlotNo == pChangeSlots[i].slotNo);
            }
            else if (pChangeSlots[i].inventoryItemType == 1)
            {
                // Gear slots are written only when the response carries accountHeroGear. Every
                // type 1 entry in the same response gets a slot built from that one gear.
                if (null != buyMarketProductResponseBody.accountHeroGear)
                {
                    var heroGear = MakeHeroGear(buyMarketProductResponseBody.accountHeroGear);

                    var tmpSlot = new InventorySlot
                    {
                        Count = pChangeSlots[i].cm_count,
                        SlotNo = pChangeSlots[i].slotNo,
                        SlotItemType = pChangeSlots[i].inventoryItemType,
                        SlotItem = heroGear
                    };

                    Config.instance.SelectedPlayCharacter.InventoryList.RemoveAll(slot => slot.SlotNo == pChangeSlots[i].slotNo);
                    Config.instance.SelectedPlayCharacter.InventoryList.Add(tmpSlot);
                }
            }
            else if (pChangeSlots[i].inventoryItemType == 2)
            {
                // The old slot is replaced rather than updated, so the count becomes the server's
                // cm_count instead of being added to the old count. Remove drops only the first
                // slot with that number.
                var pCopySlot = Config.instance.SelectedPlayCharacter.InventoryList.Find(slot => slot.SlotNo == pChangeSlots[i].slotNo);
                if (null != pCopySlot)
                    Config.instance.SelectedPlayCharacter.InventoryList.Remove(pCopySlot);

                var tmpInv = new HeroItem();
                tmpInv.ItemId = pChangeSlots[i].cm_itemId;
                tmpInv.Owned = pChangeSlots[i].cm_owned;

                pCopySlot = new InventorySlot();
                pCopySlot.SlotItem = tmpInv;
                pCopySlot.SlotNo = pChangeSlots[i].slotNo;
                pCopySlot.SlotItemType = pChangeSlots[i].inventoryItemType;
                pCopySlot.Count = pChangeSlots[i].cm_count;

                Config.instance.SelectedPlayCharacter.InventoryList.Add(pCopySlot);

                // 2014.07.08 칭호를 획득했을 경우
                if (pChangeSlots[i].cm_itemId.ToString().Substring(0, 2) == "13")
                {
                    _view.UpdateIllustButton();
                }

                // The rebuilt slot goes into MarbleInventorySlotList when IsItemUsePopup accepts
                // its item type.
                if (IsItemUsePopup(tmpInv.Item.ItemType))
                    MarbleInventorySlotList.Add(pCopySlot);

                if (tmpInv.ItemId == 27001 || tmpInv.ItemId == 27002)
                {
                    // 외형 변신 아이템으로 착용 상태를 바꾸었을때
                    _view.UpdateCharacterButton();
                }

                // If the bought item matches either potion id set on the character, both potion
                // slots are refreshed, with the automatic id passed first and the manual id
                // second.
                if (pCopySlot.SlotItemId == Config.instance.SelectedPlayCharacter.ManualHpPotionId || pCopySlot.SlotItemId == Config.instance.SelectedPlayCharacter.AutomaticHpPotionId)
                {
                    _view.SetHpPotionSlot(Config.instance.SelectedPlayCharacter.AutomaticHpPotionId, Config.instance.SelectedPlayCharacter.ManualHpPotionId);
                }
            }
        }
        // A pet purchase replaces any pet slot with the same inventorySlotNo, so each slot number
        // holds one pet.
        if (null != buyMarketProductResponseBody.accountHeroPet)
        {
            var heroPet = new HeroPet(buyMarketProductResponseBody.accountHeroPet);
            var slotNo = buyMarketProductResponseBody.accountHeroPet.inventorySlotNo;
            var pTmpPetSlot = new PetInventorySlot(slotNo, heroPet);

            // 펫인벤에 슬롯 추가
            Config.instance.SelectedPlayCharacter.PetInventorySlotList.RemoveAll(match => match.SlotNo == slotNo);
            Config.instance.SelectedPlayCharacter.PetInventorySlotList.Add(pTmpPetSlot);
        }
        // Dia goes through SetDia while Gold is assigned directly. Both take the server's totals,
        // and this runs even when no slot changed.
        Config.instance.SelectedPlayCharacter.SetDia(buyMarketProductResponseBody.dia);
        Config.instance.SelectedPlayCharacter.Gold = buyMarketProductResponseBody.gold;

        _view.UpdateBuyMarketProduct();
    }

    // 상점(구매하기) 에러처리
    public void NotFoundProduct()
    {
        // Only the view is told; no inventory or currency changes.
        _view.NotFoundProduct();
    }

    // 상점(팔기)
    //     nCount 팔 장비 갯수, nInvenSlotNo 인벤슬롯 번호, nPaymentType 결제방법(1: 다이아, 2: 골드), lPrice 판매가격, nType: 물건's 종류(1: 장비, 2: 아이템, 3:펫)
    public void SendAddMarketProduct(Int32 nCount, Int32 nInvenSlotNo, Int32 nPaymentType, long lPrice, Int32 nType, Int32 nUnownGold)
    {
        var body = new AddMarketProductCommandBody();
        body.cm_Count = nCount;
        body.InventorySlotNo = nInvenSlotNo;
        body.paymentMoneyType = nPaymentType;
        body.price = lPrice;
        body.type = nType;
        body.unOwnGold = nUnownGold;
        // For type 3 the pet's AccountHeroPetId is also sent, found in PetInventorySlotList by
        // nInvenSlotNo. That slot must exist, since the lookup result is dereferenced, and its id
        // must parse as a GUID.
        if (nType == 3)
        {
            body.accountHeroPetId = new Guid(Config.instance.SelectedPlayCharacter.PetInventorySlotList.Find(match => match.SlotNo == nInvenSlotNo).HeroPet.AccountHeroPetId);
        }

        // Nothing is removed from the local inventory when this command is sent.
        this.SendGenericCommand(body, ClientCommandName.ADVENTURER_MARKET_PRODUCT_REGISTER, true, false);
    }


    #endregion // Market
}
