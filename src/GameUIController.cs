/*
 * Fills the routing tables of a ViewController, mapping command and event codes to handler
 * objects, and sends the stat-reset command. RegisterHandlers makes two kinds of calls on the
 * controller it is given. AddOperationHandler takes entries keyed by a ClientCommandName member,
 * and AddEventSubCodeHandler takes entries keyed by an EventSubCode member. Every key is cast to
 * short, and every handler is a new object built with this GameUIController instance, so all
 * handlers share whatever state the rest of the partial class holds. SendInitStat sends
 * ADVENTURER_STAT_INIT, the same command name that RegisterHandlers binds to InitStatHandler as
 * its first entry.
 */
using UnityEngine;
using ClientCommon;
using ClientCommon.CommandBody;

public partial class GameUIController
{
    /// <summary>
    /// Members of controller are called with no null check, so a null argument throws at the first
    /// AddOperationHandler call and nothing is registered. Each call builds a complete new set of
    /// handler objects. Calling this twice on one ViewController therefore offers it a second
    /// handler for every key, and what happens to a key it already holds is decided by
    /// ViewController, not here. Registration runs top to bottom with no branching, so the same
    /// keys are registered every time.
    /// </summary>
    public void RegisterHandlers(ViewController controller)
    {
        // Each key is an enum member narrowed with an explicit (short) cast. That conversion is
        // unchecked unless the project enables checked arithmetic, so any enum value outside
        // -32768 to 32767 would wrap rather than fail. For example, 32768 would arrive as -32768
        // and could then collide with another key. The three stat entries that open the list each
        // get their own handler class.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_STAT_INIT, new InitStatHandler(this));
        // The class name does not echo the key here. ADVENTURER_STAT_AUTO_DISTRIBUTE is bound to
        // SetStatAutoDistributionHandler, so a search by command name and a search by class name
        // lead to different words. The same mismatch recurs in several later rows.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_STAT_AUTO_DISTRIBUTE, new SetStatAutoDistributionHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_STAT_SET, new SetStatHandler(this));
        // The gear inventory group binds equip, unequip and disassemble to separate handler
        // classes. Pet disassembly and costume disassembly are registered much further down under
        // their own keys, not here.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_INVENTORY_GEAR_EQUIP, new EquipGearHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_INVENTORY_GEAR_UNEQUIP, new UnequipGearHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_INVENTORY_GEAR_DISASSEMBLE, new DisassembleGearHandler(this));
        // ADVENTURER_WHISPER is registered in the operation table. The chat entry that follows the
        // same naming lives in the event table as EventSubCode.ADVENTURER_CHAT, with
        // ChatEventHandler, at the start of the event section.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_WHISPER, new WhisperChatHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_INVENTORY_ITEM_ARRANGE, new ArrangeInventoryHandler(this));
        // Completing a main quest has this operation entry. Objective completion is a separate
        // event-table entry, MainQuestObjectiveCompletedHandler, keyed by
        // EventSubCode.ADVENTURER_MAIN_QUEST_OBJECTIVE_COMPLETED.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MAIN_QUEST_COMPLETE, new CompleteMainQuestHandler(this));
        // This is the plain enchant entry. The attribute and rune enchant commands are registered
        // much later, next to the pattern scroll entry, as GearAttributeEnchantHandler and
        // GearRuneEnchantHandler.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GEAR_ENCHANT, new EnchantGearHandler(this));
        // The key ADVENTURER_GEAR_GATHER is bound to ComposeGearHandler, so the handler is found
        // under a different word than the command.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GEAR_GATHER, new ComposeGearHandler(this));
        // The six inherit entries come in twins. Enchant level, attribute enchant level and rune
        // each have a plain key here and a _BY_DIA key three rows below. Each key gets its own
        // class, and the dia classes spell it "byDia" with a lowercase b.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GEAR_ENCHANT_INHERIT, new InheritGearEnchantLevelHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GEAR_ATTRIBUTE_ENCHANT_INHERIT, new InheritGearAttrEnchantLevelHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GEAR_RUNE_INHERIT, new InheritGearRuneHandler(this));
        // This opens the _BY_DIA half of the inherit group. Its order matches the plain half
        // above: enchant level, then attribute enchant level, then rune.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GEAR_ENCHANT_INHERIT_BY_DIA, new InheritGearEnchantLevelbyDiaHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GEAR_ATTRIBUTE_ENCHANT_INHERIT_BY_DIA, new InheritGearAttrEnchantLevelbyDiaHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GEAR_RUNE_INHERIT_BY_DIA, new InheritGearRunebyDiaHandler(this));
        // The three create entries (jewel, shining orichalcum, marble) each have their own
        // handler. Marble use is a different key, ADVENTURER_MARBLE_USE, registered with the other
        // item-use entries further down.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_JEWEL_CREATE, new CreateJewelHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SHINING_ORICHALCUM_CREATE, new CreateShiningOrichalcumHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MARBLE_CREATE, new CreateMarbleHandler(this));
        // ADVENTURER_ACHIEVE_ACQUIRE_FAME and ADVENTURER_ACHIEVE_ACQUIRE are distinct keys with
        // distinct handlers, even though one name extends the other. Ranking, constellation and
        // seal entries that also start with ACHIEVE appear in later groups.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACHIEVE_ACQUIRE_FAME, new AcquireFameHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACHIEVE_ACQUIRE, new AcquireAchieveHandler(this));
        // Skill level-up and skill equip are the only two skill commands in this list.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SKILL_LEVEL_UP, new LevelUpSkillHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SKILL_EQUIP, new EquipSkillHandler(this));
        // Item divide and item sell sit apart from the gear entries above, although both operate
        // on the inventory by name.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_INVENTORY_ITEM_DIVIDE, new DivideInventoryItemHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_INVENTORY_ITEM_SELL, new SellInventoryItemHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADITION_ACQUIRE, new AcquireTraditionHandler(this));
        // Mail uses four command keys: info, list, receive and delete. Arrival of new mail is
        // handled through the event table instead, by NewMailEventHandler under
        // ADVENTURER_NEW_MAIL.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MAIL_INFO, new MailInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MAIL_LIST, new MailListHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MAIL_RECEIVE, new MailReceiveHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MAIL_DELETE, new MailDeleteHandler(this));

        // The warehouse group keeps item and gold movement as separate keys in both directions,
        // plus an arrange entry, five in all. Warehouse slot extension is registered a few rows
        // below, next to inventory slot extension.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_WAREHOUSE_ITEM_DEPOSIT, new WarehouseDepositItemHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_WAREHOUSE_ITEM_WITHDRAW, new WarehouseWithdrawItemHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_WAREHOUSE_GOLD_DEPOSIT, new WarehouseDepositGoldHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_WAREHOUSE_GOLD_WITHDRAW, new WarehouseWithdrawGoldHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_WAREHOUSE_ITEM_ARRANGE, new ArrangeWarehouseHandler(this));

        // ADVENTURER_ACCOUNT_HERO_DETAIL_INFO is bound to AccountHeroGearInfoHandler. The related
        // ADVENTURER_ACCOUNT_HERO_ALL_INFO, registered a few rows later, is bound to
        // AccountHeroInfoHandler. The class names do not follow the DETAIL/ALL wording of the
        // keys.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACCOUNT_HERO_DETAIL_INFO, new AccountHeroGearInfoHandler(this));

        // 몬스터 정수 제물 바치기
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ESSENCE_BARTER_SACRIFICE, new SubmitMonsterEssenceHandler(this));
        // 인벤토리 확장
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_INVENTORY_SLOT_EXTEND, new ExtendInventorySlotHandler(this));
        // 창고 확장
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_WAREHOUSE_SLOT_EXTEND, new ExtendWarehouseSlotHandler(this));
        // The three dungeon info entries (story, exp, gold) are followed by a single sweep entry
        // that covers only the story dungeon. Abyss tower sweep has its own key further down.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_STORY_DUNGEON_INFO, new StoryDungeonInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_EXP_DUNGEON_INFO, new ExpDungeonInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GOLD_DUNGEON_INFO, new GoldDungeonInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACCOUNT_HERO_ALL_INFO, new AccountHeroInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_STORY_DUNGEON_SWEEP, new StoryDungeonSweepHandler(this));
        // HP potion use appears in several forms. This operation entry is one.
        // ADVENTURER_USE_HP_POTION is an event-table entry. The preference entries
        // ADVENTURER_PREF_HP_POTION_SETTING and ADVENTURER_PREF_HP_POTION_USE_AUTO_CHANGE sit near
        // the end of the operation table, and ADVENTURER_AUTO_HP_POTION_CHANGE is the last event
        // registered.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_HP_POTION_USE, new UseHPPotionHandler(this));
        // 수련
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRAINING_START, new StartTrainingHandler(this));
        // Training start and end exist as command keys here and also as EventSubCode keys of the
        // same spelling. The event versions are bound to TrainingStartEventHandler and
        // TrainingEndEventHandler, so each name is registered twice, once per table.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRAINING_END, new EndTrainingHandler(this));
        // The training exp receive command has three keys: plain, _2X and _4X. Each has its own
        // handler class rather than one class taking a multiplier, so adding another multiplier
        // means adding a key and a class here.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRAINING_EXP_RECEIVE, new ReceiveTrainingExpHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRAINING_EXP_RECEIVE_2X, new ReceiveTrainingExp2xHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRAINING_EXP_RECEIVE_4X, new ReceiveTrainingExp4xHandler(this));
        //상점
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_LIMITED_PRODUCT_MASTER_INFO, new LimitedProductMasterInfoHandler(this));
        // Normal and limited product purchases are separate keys. The limited product master info
        // key, registered just above, has its own handler too.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BUY_PRODUCT, new BuyProductHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BUY_LIMITED_PRODUCT, new BuyLimitedProductHandler(this));
        // The purchase flow is split into four keys (begin, complete, cancel, fail), each bound to
        // its own class. ADVENTURER_PURCHASE_PRODUCT_LIST is registered apart from them, as the
        // final operation entry.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PURCHASE_PRODUCT_BEGIN, new PurchaseProductBeginHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PURCHASE_PRODUCT_COMPLETE, new PurchaseProductCompleteHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PURCHASE_PRODUCT_CANCEL, new PurchaseProductCancelHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PURCHASE_PRODUCT_FAIL, new PurchaseProductFailHandler(this));
        // Daily exchange and magic powder exchange follow the same pattern. Each has a
        // BUY_COUNT_LIST key and a BUY key with separate handlers. Pick point exchange, on the
        // next rows, has only a BUY key.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAILY_EXCHANGE_PRODUCT_BUY_COUNT_LIST, new DailyExchangeProductBuyCountListHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAILY_EXCHANGE_PRODUCT_BUY, new DailyExchangeProductBuyHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MAGIC_POWDER_EXCHANGE_PRODUCT_BUY_COUNT_LIST, new MagicPowderExchangeProductBuyCountListHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MAGIC_POWDER_EXCHANGE_PRODUCT_BUY, new MagicPowderExchangeProductBuyHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PICK_POINT_EXCHANGE_PRODUCT_BUY, new PickPointExchangeProductBuyHandler(this));
        // Each pick type has a single key and a TEN key bound to different classes:
        // PickCostumeHandler and PickTenCostumeHandler, PickProductHandler and
        // PickTenProductHandler. The pet variants below follow the same split.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PICK_COSTUME, new PickCostumeHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PICK_TEN_COSTUME, new PickTenCostumeHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PICK_PRODUCT, new PickProductHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PICK_TEN_PRODUCT, new PickTenProductHandler(this));
        // Pick warehouse withdraw and arrange are separate from the ordinary warehouse keys
        // registered earlier. The pet pick warehouse gets its own withdraw and arrange keys in the
        // rows that follow.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PICK_WAREHOUSE_WITHDRAW_ITEM, new PickWarehouseWithdrawItemHandler(this));


        // Pet picks register single, warehouse withdraw and TEN in that order. The ten-pet key
        // comes after the withdraw key, unlike the costume and product pairs above.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PICK_PET, new PickPetHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PICK_PET_WAREHOUSE_WITHDRAW, new PickPetWarehouseWithdrawHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PICK_TEN_PET, new PickTenPetHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PICK_WAREHOUSE_ARRANGE, new ArrangePickWarehouseHandler(this));

        // ADVENTURER_PICK_PET_WAREHOUSE_ARRANGE is separate from ADVENTURER_PICK_WAREHOUSE_ARRANGE
        // two rows up, and from ADVENTURER_PET_INVENTORY_ARRANGE in the pet group.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PICK_PET_WAREHOUSE_ARRANGE, new ArrangePickPetWarehouseHandler(this));

        //던전
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_CURSED_DOCK_CREATE, new CursedDockCreateHandler(this));
        // Cursed dock, fallen city and secret chamber each register create, enter, exit and list
        // in that order. Each also has a _START key in the event table
        // (CursedDockStartEventHandler, FallenCityStartEventHandler,
        // SecretChamberStartEventHandler) with no matching command key.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_CURSED_DOCK_ENTER, new CursedDockEnterHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_CURSED_DOCK_EXIT, new CursedDockExitHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_CURSED_DOCK_LIST, new CursedDockListHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FALLEN_CITY_CREATE, new FallenCityCreateHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FALLEN_CITY_ENTER, new FallenCityEnterHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FALLEN_CITY_EXIT, new FallenCityExitHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FALLEN_CITY_LIST, new FallenCityListHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SECRET_CHAMBER_CREATE, new SecretChamberCreateHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SECRET_CHAMBER_ENTER, new SecretChamberEnterHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SECRET_CHAMBER_EXIT, new SecretChamberExitHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SECRET_CHAMBER_LIST, new SecretChamberListHandler(this));
        // The sky dungeon block registers list, enter, create and exit, in a different order from
        // the three dungeons above. Its start event, ADVENTURER_SKY_DUNGEON_START, is registered
        // near the end of the event table.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SKY_DUNGEON_LIST, new SkyDungeonListHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SKY_DUNGEON_ENTER, new SkyDungeonEnterHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SKY_DUNGEON_CREATE, new SkyDungeonCreateHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SKY_DUNGEON_EXIT, new SkyDungeonExitHandler(this));
        // Party dungeon ready change, master change and banish have command keys here. Their
        // matching event keys are bound to classes named without the Handler suffix:
        // PartyDungeonMemberReadyChanged, PartyDungeonMemberBanished and
        // PartyDungeonMasterChanged.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_DUNGEON_MEMBER_CHANGE_READY, new PartyDungeonMemberChangeReadyHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_DUNGEON_CHANGE_MASTER, new PartyDungeonChangeMasterHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_DUNGEON_BANISH_MEMBER, new PartyDungeonBanishMemberHandler(this));
        //"친구" 관련
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FRIEND_LIST, new FriendListHandler(this));
        // Friend entries come in two pairs of list and add. Plain list and plain add use one pair,
        // and recommend list and add-recommend use the other. ADVENTURER_FRIEND_ADD_TONAME is
        // bound to FriendAddToNameHandler, and delete completes the group.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FRIEND_RECOMMEND_LIST, new FriendRecommendListHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FRIEND_ADD, new FriendAddHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FRIEND_ADD_RECOMMEND, new FriendAddRecommendHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FRIEND_ADD_TONAME, new FriendAddToNameHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FRIEND_DELETE, new FriendDeleteHandler(this));

        // Ankou tomb and trade ship each pair an INFO key with a RECEIVE_ADDITIONAL_REWARD key.
        // Boss annihilation and arena have only an INFO key.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ANKOU_TOMB_INFO, new AnkouTombInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ANKOU_TOMB_RECEIVE_ADDITIONAL_REWARD, new AnkouTombReceiveAdditionalRewardHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BOSS_ANNIHILATION_INFO, new BossAnnihilationInfoHandler(this));

        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_SHIP_INFO, new TradeShipInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_SHIP_RECEIVE_ADDITIONAL_REWARD, new TradeShipReceiveAdditionalRewardHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ARENA_INFO, new ArenaInfoHandler(this));

        //거래
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_BEGIN, new TradeBeginHandler(this));
        // Trade has ten command keys, from TRADE_BEGIN to TRADE_CONFIRM_CANCEL. Each one reappears
        // in the event table with an EventHandler class of the same stem. The event table adds an
        // eleventh, ADVENTURER_TRADE_COMPLETE, which has no command key.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_ACCEPT, new TradeAcceptHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_REJECT, new TradeRejectHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_REGISTER_INVENTORY, new TradeRegisterInventoryHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_REGISTER_GOLD, new TradeRegisterGoldHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_DELETE_INVENTORY, new TradeDeleteInventoryHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_CANCEL, new TradeCancelHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_LOCK, new TradeLockHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_CONFIRM, new TradeConfirmHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_CONFIRM_CANCEL, new TradeConfirmCancelHandler(this));

        // The VIP level reward acquire key stands alone between the trade and market groups.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_VIP_LEVEL_REWARD_ACQUIRE, new AcquireVipLevelRewardHandler(this));

        //거래소
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MARKET_PRODUCT_SEARCH, new SearchMarketProductsHandler(this));
        // ADVENTURER_MARKET_PRODUCT_REGISTER is bound to AddMarketProductHandler, so the class
        // name uses "Add" where the key says "REGISTER".
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MARKET_PRODUCT_REGISTER, new AddMarketProductHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MARKET_GEAR_PRODUCT_DETAIL, new GearDetailMarketProductHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MARKET_PET_PRODUCT_DETAIL, new PetDetailMarketProductHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MARKET_PRODUCT_BUY, new BuyMarketProductHandler(this));
        // MARKET_PRODUCT_LIST uses MarketProductsHandler (plural) and MARKET_MY_PRODUCT_LIST uses
        // MarketProductHandler (singular). The trailing s is the only difference between the two
        // class names, so take care when editing either row.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MARKET_PRODUCT_LIST, new MarketProductsHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MARKET_MY_PRODUCT_LIST, new MarketProductHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MARKET_PRODUCT_CANCEL, new CancelMarketProductHandler(this));
        // ADVENTURER_MARKET_PRODUCT_RECEIVED and ADVENTURER_MARKET_PRODUCT_LOG_LIST are bound to
        // ReceivedMarketProductHandler and MarketProductLogsHandler. These class names reorder or
        // pluralise the key's words.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MARKET_PRODUCT_RECEIVED, new ReceivedMarketProductHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MARKET_PRODUCT_LOG_LIST, new MarketProductLogsHandler(this));

        // Four PREF keys are registered here: potion auto rate, looting, game and account. The HP
        // potion setting, automatic HP potion use and small potion battle setting PREF keys are
        // registered near the end of the operation table.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PREF_POTION_AUTO_RATE_BATTLE_SETTING, new PotionAutoRateBattleSettingHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PREF_LOOTING_BATTLE_SETTING, new LootingBattleSettingHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PREF_GAME_SETTING, new GamePreferencesSettingHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PREF_ACCOUNT_SETTING, new AccountPreferencesSettingHandler(this));

        // ADVENTURER_MONEYBUFF_USE is bound to MoneyBuffUseHandler, one of the few item-use
        // entries whose class name does not start with "Use".
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MONEYBUFF_USE, new MoneyBuffUseHandler(this));

        //투신의 임무
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAILY_QUEST_TOTAL_COMPLETE, new DailyQuestTotalCompleteHandler(this));
        // The key says ROUND_START_GRADE_UPGRADE but the class is
        // DailyQuestRoundStarGradeUpgradeHandler, with "Star" where the key has "START".
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAILY_QUEST_ROUND_START_GRADE_UPGRADE, new DailyQuestRoundStarGradeUpgradeHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAILY_QUEST_ROUND_COMPLETE, new DailyQuestRoundCompleteHandler(this));
        // Round complete and round pay complete are separate keys. Suppression quest round
        // completion, on the next row, is grouped here although its key does not begin with
        // DAILY_QUEST.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAILY_QUEST_ROUND_PAY_COMPLETE, new DailyQuestRoundPayCompleteHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SUPPRESSION_QUEST_ROUND_COMPLETE, new SuppressionQuestRoundCompleteHandler(this));
        
        //업적
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACHIEVE_RANKING_BATTLE_POWER_RANKINGS, new BattlePowerRankingsHandler(this));
        // The ranking keys all begin ADVENTURER_ACHIEVE_RANKING_ while their classes drop that
        // prefix. For example, ADVENTURER_ACHIEVE_RANKING_LEVEL_RANKINGS maps to
        // LevelRankingsHandler.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACHIEVE_RANKING_LEVEL_RANKINGS, new LevelRankingsHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACHIEVE_RANKING_GOLD_RANKINGS, new GoldRankingsHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACHIEVE_RANKING_FIELD_OF_HONOR_RANKINGS, new FieldOfHonorRankingsHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACHIEVE_RANKING_ABYSS_TOWER_RANKINGS, new AbyssTowerRankingsHandler(this));

        //응원
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ARENA_RANKING_SEND_CHEER, new SendCheerHandler(this));
        // Arena cheer and field-of-honor cheer are separate keys. The cheer count key ends in
        // HERO_CHEER_COUNT and is bound to AccountHeroCheerCountHandler.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ARENA_RANKING_FIELD_OF_HONOR_SEND_CHEER, new SendFieldOfHonorCheerHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ARENA_RANKING_HERO_CHEER_COUNT, new AccountHeroCheerCountHandler(this));

        // Keys named DAILY_QUEST_LAST_ROUND_REWARD_ACCOMPLISHED_GOLD and _DIA are bound to
        // LastTaskRewardGoldAccomplishedHandler and LastTaskRewardDiaAccomplishedHandler.
        // ADVENTURER_DAILY_QUEST_LAST_INFO, registered much later, likewise maps to
        // LastTaskInfoHandler.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAILY_QUEST_LAST_ROUND_REWARD_ACCOMPLISHED_GOLD, new LastTaskRewardGoldAccomplishedHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAILY_QUEST_LAST_ROUND_REWARD_ACCOMPLISHED_DIA, new LastTaskRewardDiaAccomplishedHandler(this));

        //아이템 사용 가능 생성
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MARBLE_USE, new UseMarbleHandler(this));
        // Gold bar and gold pocket are separate keys. Each item-use entry in this block maps one
        // consumable command to one Use-prefixed class.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GOLD_BAR_USE, new UseGoldBarHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GOLD_POCKET_USE, new UseGoldPocketHandler(this));
        // Achievement and fame seals have plain keys here. The HIGH_RANK variants are registered
        // later with UseHighRankAchieveSealHandler and UseHighRankFameSealHandler.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACHIEVE_SEAL_USE, new UseAchieveSealHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FAME_SEAL_USE, new UseFameSealHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MAGIC_POWDER_BUNDLE_USE, new UseMagicPowderBundleHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_EXP_TICKET_USE, new UseExpTicketHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_OWN_DIA_POCKET_USE, new UseOwnDiaPocketHandler(this));
        // ADVENTURER_GEAR_IDENTIFICATION is registered among the item-use entries but its class is
        // IdentifyGearHandler, without the Use prefix.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GEAR_IDENTIFICATION, new IdentifyGearHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ELIXIR_USE, new UseElixirHandler(this));
        
        //파티
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_CREATE, new PartyCreateHandler(this));                     //파티 생성   
        // Each party command has its own class. Invitation accept is here, but
        // ADVENTURER_PARTY_INVITATION_REJECT is registered much further down with
        // PartyInvitationRejectHandler, and an event of the same name is the second-to-last event
        // registered.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_EXIT, new PartyExitHandler(this));                         //파티 나가기  
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_APPLY, new PartyApplyHandler(this));                       //파티 신청   
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_ACCEPT, new PartyAcceptHandler(this));                     //파티 수락   
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_REJECT, new PartyRejectHandler(this));                     //파티 거절   
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_MINE, new PartyMyPartyHandler(this));                       //파티 조회   
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_BANISH, new PartyBanishHandler(this));                     //파티 추방   
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_CHANGE_MASTER, new PartyChangeMasterHandler(this));        //파티장변경  
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_SETTING_CHANGE, new PartySettingChangeHandler(this));      //파티 세팅변경
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_INVITE, new PartyInviteHandler(this));                     //파티 초대
        // The invitation accept key is bound to PartyInvitationAcceptHandler. It differs from
        // ADVENTURER_PARTY_ACCEPT two rows up, which answers an application rather than an
        // invitation.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_INVITATION_ACCEPT, new PartyInvitationAcceptHandler(this));                                //파티 초대 수락
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_APPLICATION_LIST, new PartyApplicationListHandler(this));   //파티 신청자 리스트
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_SURROUNDING_PARTY_LIST, new PartySurroundingPartyListHandler(this)); //주변 파티 목록   
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_SURROUNDING_USER_LIST, new PartySurroundingUserListHandler(this));  //주변 유저 목록   
        
        //출석체크 
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAILY_ACCESS_GET_REWARD, new DailyAccessGetRewardHandler(this));//데일리 출석 
        // Daily, accumulated and continuation login rewards are three separate keys and classes.
        // Hero level and daily active rewards complete the attendance block.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACCUMULATE_LOGIN_GET_REWARD, new AccumulateLoginGetRewardHandler(this));  //누적 출석 
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_CONTINUATION_LOGIN_GET_REWARD, new ContinuationLoginGetRewardHandler(this));  //연속 출석 
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_HERO_LEVEL_GET_REWARD, new HeroLevelGetRewardHandler(this));          //레벨달성보상 
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAILY_ACTIVE_GET_REWARD, new DailyActiveGetRewardHandler(this));      //데일리 이벤트 보상

        //서버 시간(초)
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TIME_GET, new GetTimeHandler(this));
        // The mount FP potion key sits after the server time entry. Its class is
        // UseFPPotionHandler, while ADVENTURER_POTION_NORMAL_FP_USE, registered later, maps to
        // UseNormalFPPotionHandler.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MOUNT_FP_POTION_USE, new UseFPPotionHandler(this));

        //마운트 관련
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MOUNT_ANCIENT_ENCHANT, new EnchantMountHandler(this));
        // Mount ancient enchant and evolution form the mount group. Automatic FP recovery for the
        // mount appears only as an event key.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_MOUNT_EVOLUTION, new EvolveMountHandler(this));

        //이벤트 "7의 비밀" 별자리 관련
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACHIEVE_CONSTELLATION, new AcquireConstellationHandler(this));
        // Constellation acquisition uses two keys, the whole constellation and a single step, each
        // bound to its own class.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACHIEVE_CONSTELLATION_STEP, new AcquireConstellationStepHandler(this));

        //순위전
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FIELD_OF_HONOR_MATCHING_RANKER_LIST, new FieldOfHonorMatchingRankerListHandler(this));      //매칭 순위 리스트
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FIELD_OF_HONOR_TOP_RANKER_LIST, new FieldOfHonorTopRankerListHandler(this));              //최상위 랭커 리스트
        // The six field-of-honor keys cover the matching list, the top ranker list, the challenge,
        // battle records, waiting time removal and ranking reward receipt. The field-of-honor
        // ranking and cheer entries registered earlier use different key prefixes.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FIELD_OF_HONOR_CHALLENGE, new FieldOfHonorChallengeHandler(this));                                    //(순위전)도전하기
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FIELD_OF_HONOR_BATTLE_RECORD_LIST, new FieldOfHonorBattleRecordListHandler(this)); //(순위전)전투 기록 보기
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FIELD_OF_HONOR_WAITING_TIME_REMOVE, new FieldOfHonorWaitingTimeRemoveHandler(this));          //(순위전)잔여 시간 해제
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FIELD_OF_HONOR_RANKING_REWARD_RECEIVE, new FieldOfHonorRankingRewardReceiveHandler(this));   //(순위전)순위 보상 받기

        //어비스타워
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ABYSS_TOWER_INFO, new AbyssTowerInfoHandler(this));          //어비스타워 정보
        // Abyss tower has info and sweep keys here. Its ranking key is in the achievement ranking
        // block earlier.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ABYSS_TOWER_SWEEP, new AbyssTowerSweepHandler(this));       //어비스타워 소탕하기

        // pet
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PET_EQUIP, new EquipPetHandler(this));
        // Equip and participate are separate pet actions, each with its own un- counterpart. Only
        // participate and unparticipate also appear as event keys, through
        // ParticipatePetEventHandler and UnParticipatePetEventHandler.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PET_UNEQUIP, new UnEquipPetHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PET_PARTICIPATE, new ParticipatePetHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PET_UNPARTICIPATE, new UnParticipatePetHandler(this));

        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PET_INVENTORY_ARRANGE, new ArrangePetInventoryHandler(this));

        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PET_DISASSEMBLE, new DisassemblePetHandler(this));
        // ADVENTURER_PET_DISASSEMBLE_BY_DIA is bound to DisassemblePetDiaHandler, which drops the
        // "By" found in the gear inherit classes.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PET_DISASSEMBLE_BY_DIA, new DisassemblePetDiaHandler(this));

        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PET_LEVELUP, new LevelUpPetHandler(this));

        // bead
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BEAD_MAKE_ONE, new BeadMakeOneHandler(this));
        // The bead group has MAKE_ONE and MAKE_DOZEN as separate keys, plus equip, unequip and
        // inventory arrange. Step change, enchant, pet slot extend and socket extend follow, with
        // ADVENTURER_BEAD_EXTEND bound to BeadSocketExtendHandler.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BEAD_MAKE_DOZEN, new BeadMakeDozenHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BEAD_EQUIP, new BeadEquipHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BEAD_UNEQUIP, new BeadUnEquipHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BEAD_ARRANGE_INVEN, new BeadArrangeInventoryHandler(this));

        // bead make step
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BEAD_MAKE_STEP_CHANGE, new BeadMakeStepChangeHandler(this));
        // bead enchant
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BEAD_ENCHANT, new BeadEnchantHandler(this));

        // pet slot 확장
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PET_SLOT_EXTEND, new PetSlotExtendHandler(this));

        // bead 홀 확장
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BEAD_EXTEND, new BeadSocketExtendHandler(this));

        // The key is spelled STAR_ESSENSE and the class UseStarEssensePocketHandler follows that
        // spelling. The normal variant registered later uses the same spelling.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_STAR_ESSENSE_POCKET_USE, new UseStarEssensePocketHandler(this));

        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_HIGH_RANK_ACHIEVE_SEAL_USE, new UseHighRankAchieveSealHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_HIGH_RANK_FAME_SEAL_USE, new UseHighRankFameSealHandler(this));

        // ADVENTURER_PRAISE_BONUS_DIA is bound to ArenaUnOwnDiaPraiseHandler. The guild
        // battlefield START_BONUS_DIA key likewise maps to GuildBattlefieldUnOwnDiaPraiseHandler,
        // so "bonus dia" in keys reads as "UnOwnDia" in class names.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PRAISE_GOLD, new ArenaGoldPraiseHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PRAISE_BONUS_DIA, new ArenaUnOwnDiaPraiseHandler(this));

        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_BATTLEFIELD_PRAISE_START_GOLD, new GuildBattlefieldGoldPraiseHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_BATTLEFIELD_PRAISE_START_BONUS_DIA, new GuildBattlefieldUnOwnDiaPraiseHandler(this));

        // The ping log entry is registered like any game command.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PING_LOG_ADD, new PingLogAddHandler(this));

        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BEAD_POCKET_USE, new UseBeadPocketHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ATONE_POTION_USE, new UseAtonePotionHandler(this));
        // Atone potion use and PvP mode set are registered next to each other. The event table has
        // no counterpart for either.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PVP_MODE_SET, new SetPvpModeHandler(this));

        // guild
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_CREATE, new GuildCreateHandler(this));
        // The guild block registers about forty keys, each bound to one class. Many class names
        // insert "Request", "Apply" or "Invite" where the key says LIST, APPLICATION or
        // INVITATION, so match rows by the key, not by the class name.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_MESSAGE_REGISTER, new GuildMessageRegisterHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_DISBAND_CANCEL, new GuildDisbandCancelHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_DISBAND, new GuildDisbandHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_EXIT, new GuildExitHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_BANISH, new GuildBanishHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_INFO, new GuildInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_INFO_OTHER, new GuildInfoOtherHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_SEARCH_BY_NAME, new GuildSearchByNameHandler(this));
        // ADVENTURER_GUILD_LIST, MEMBER_LIST, APPLICATION_LIST and INVITATION_LIST are bound to
        // GuildRequestGuildListHandler, GuildRequestGuildMemberListHandler,
        // GuildRequestApplyUserListHandler and GuildRequestGuildInviteListHandler.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_LIST, new GuildRequestGuildListHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_MEMBER_LIST, new GuildRequestGuildMemberListHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_APPLICATION_LIST, new GuildRequestApplyUserListHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_INVITATION_LIST, new GuildRequestGuildInviteListHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_APPLY, new GuildApplyHandler(this));
        // Application accept, refuse and refuse-all map to GuildApplyAcceptHandler,
        // GuildApplyRefuseHandler and GuildApplyRefuseAllHandler. Invitation accept, refuse and
        // refuse-all below follow the same pattern with GuildInvite.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_APPLICATION_ACCEPT, new GuildApplyAcceptHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_APPLICATION_REFUSE, new GuildApplyRefuseHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_APPLICATION_REFUSE_ALL, new GuildApplyRefuseAllHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_INVITE, new GuildInviteHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_INVITE_BY_NAME, new GuildInviteByNameHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_INVITATION_ACCEPT, new GuildInviteAcceptHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_INVITATION_REFUSE, new GuildInviteRefuseHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_INVITATION_REFUSE_ALL, new GuildInviteRefuseAllHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_ACTIVE_JOURNAL, new GuildActiveJournalHandler(this));
        // Auto-join change and auto-join-refused change are separate keys with separate classes.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_AUTO_JOIN_CHANGE, new GuildChangeAutoJoinHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_AUTO_JOIN_REFUSED_CHANGE, new GuildChangeAutoJoinRefusedHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_MEMBER_GRADE_CHANGE, new GuildChangeMemberGradeHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_MANDATE, new GuildMandateHandler(this));
        // The donation block has one info key and two donation keys, water of life and
        // UN_OWN_GOLD, each with its own class.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_DONATION_INFO, new GuildDonationInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_DONATION_WATER_OF_LIFE, new GuildDonationWaterOfLifeHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_DONATION_UN_OWN_GOLD, new GuildDonationUnOwnGoldHandler(this));
        // The guild buff has info, receive and level-up keys. Guild dungeon info and list, and
        // guild product list and buy, finish the guild commands.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_OWN_BUFF_INFO, new GuildOwnBuffInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_OWN_BUFF_RECEIVE, new GuildOwnBuffReceiveHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_OWN_BUFF_LEVEL_UP, new GuildOwnBuffLevelUpHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_DUNGEON_INFO, new GuildDungeonInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_DUNGEON_LIST, new GuildDungeonListHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_PRODUCT_LIST, new GuildProductListHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_PRODUCT_BUY, new GuildProductBuyHandler(this));

        // Bead powder, guild point, heart, unique gear ticket and exchange ticket uses are each a
        // separate key with a Use-prefixed class.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BEAD_POWDER_USE, new UseBeadPowderHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_POINT_USE, new UseGuildPointHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_HEART_USE, new UseHeartHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_UNIQUE_GEAR_TICKET_USE, new UseUniqueGearTicketHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_EXCHANGE_TICKET_USE, new UseExchangeTicketHandler(this));

        // account
        controller.AddOperationHandler((short)ClientCommandName.LOGIN, new LoginUIHandler(this));
        // CHANGE_HERO, MY_ACCOUNT_HERO_INFO, USER_WITHDRAWAL_CHECK and USER_WITHDRAW, with LOGIN
        // just above, are the keys in either table without the ADVENTURER_ prefix. The first three
        // classes end in UIHandler rather than Handler.
        controller.AddOperationHandler((short)ClientCommandName.CHANGE_HERO, new ChangeHeroUIHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.MY_ACCOUNT_HERO_INFO, new MyAccountHeroInfoUIHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.USER_WITHDRAWAL_CHECK, new UserWithdrawalCheckHandler(this));
        // USER_WITHDRAW has a separate check key on the row above, bound to
        // UserWithdrawalCheckHandler.
        controller.AddOperationHandler((short)ClientCommandName.USER_WITHDRAW, new UserWithdrawHandler(this));

        //대륙보스
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_CONTINENT_BOSS_INFO, new ContinentBossInfoHandler(this));

        //레벨업 활동 마스터 이벤트
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_LEVEL_UP_MASTER_EVENT_ENTRY_REWARD_RECEIVE, new LevelUpMasterEventEntryRewardReceiveHandler(this));
        // The five events (level-up master, boss slayer, charge master, consume master, super
        // cashback) register their reward receive keys in this order. Their INFO keys follow in
        // the same order. The event table adds RANKING_DETERMINED keys for the last four, but not
        // for level-up master.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BOSS_SLAYER_EVENT_REWARD_RECEIVE, new BossSlayerEventRewardReceiveHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_CHARGE_MASTER_EVENT_REWARD_RECEIVE, new ChargeMasterEventRewardReceiveHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_CONSUME_MASTER_EVENT_REWARD_RECEIVE, new ConsumeMasterEventRewardReceiveHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SUPER_CASHBACK_EVENT_REWARD_RECEIVE, new SuperCashbackEventRewardReceiveHandler(this));

        // The INFO keys mirror the reward keys just above one for one, so adding an event of this
        // kind means adding a key and class in both runs.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_LEVEL_UP_MASTER_EVENT_INFO, new LevelUpMasterEventInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BOSS_SLAYER_EVENT_INFO, new BossSlayerEventInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_CHARGE_MASTER_EVENT_INFO, new ChargeMasterEventInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_CONSUME_MASTER_EVENT_INFO, new ConsumeMasterEventInfoHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_SUPER_CASHBACK_EVENT_INFO, new SuperCashbackEventInfoHandler(this));

        // Continuation charge, daily charge, accumulated charge and accumulated consume rewards
        // are registered here. These are separate from the master events above.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_CONTINUATION_CHARGE_REWARD_RECEIVE, new ContinuationChargeRewardReceiveHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAILY_CHARGE_REWARD_RECEIVE, new DailyChargeRewardReceiveHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACCUMULATE_CHARGE_REWARD_RECEIVE, new AccumulateChargeRewardReceiveHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ACCUMULATE_CONSUME_REWARD_RECEIVE, new AccumulateConsumeRewardReceiveHandler(this));
        // The lucky bag reward key is spelled LUCKY_BAG, while the lucky bag info key registered
        // near the end is spelled LUCKYBAG and maps to LuckybagEventInfoHandler. The acquisition
        // event uses LUCKY_BAG again.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_LUCKY_BAG_EVENT_REWARD_RECEIVE, new LuckyBagEventRewardReceiveHandler(this));
        // The dungeon king event has this reward key and an event-table key,
        // DUNGEON_KING_EVENT_CLEAR_COUNT_CHANGED, but no INFO key.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DUNGEON_KING_EVENT_REWARD_RECEIVE, new DungeonKingEventRewardReceiveHandler(this));

        // The level-up package event has three separate keys and classes: plain, EVENT2 and
        // EVENT3.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_LEVEL_UP_PACKAGE_EVENT_REWARD_RECEIVE, new LevelUpPackageEventRewardReceiveHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_LEVEL_UP_PACKAGE_EVENT2_REWARD_RECEIVE, new LevelUpPackageEvent2RewardReceiveHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_LEVEL_UP_PACKAGE_EVENT3_REWARD_RECEIVE, new LevelUpPackageEvent3RewardReceiveHandler(this));

        // The DAY30 reward has a plain key and a DIA key, each with its own class.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAY30_REWARD_RECEIVE, new Day30RewardReceiveHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAY30_DIA_REWARD_RECEIVE, new Day30DiaRewardReceiveHandler(this));

        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_FIRST_CHARGE_EVENT_REWARD_RECEIVE, new FirstChargeEventRewardReceiveHandler(this));

        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_BONUS_DIA_POCKET_USE, new UseBonusDiaPocketHandler(this));

        // The package product list key stands alone after the reward entries.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PACKAGE_PRODUCT_LIST, new PackageProductListHandler(this));

        // team battlefield
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TEAM_BATTLEFIELD_INFO, new TeamBattlefieldInfoHandler(this));
        // Team battlefield and guild battlefield each register info, enter, exit and abandon in
        // the same order, four keys per group.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TEAM_BATTLEFIELD_ENTER, new TeamBattlefieldEnterHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TEAM_BATTLEFIELD_EXIT, new TeamBattlefieldExitHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TEAM_BATTLEFIELD_ABANDON, new TeamBattlefieldAbandonHandler(this));

        // guild battlefield
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_BATTLEFIELD_INFO, new GuildBattlefieldInfoHandler(this));
        // The guild battlefield block matches the team block's four keys. The guild battlefield
        // praise keys are registered earlier with the arena praise keys.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_BATTLEFIELD_ENTER, new GuildBattlefieldEnterHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_BATTLEFIELD_EXIT, new GuildBattlefieldExitHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GUILD_BATTLEFIELD_ABANDON, new GuildBattlefieldAbandonHandler(this));

        // team dungeon advertising
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_DUNGEON_ADVERTISE, new PartyDungeonAdvertiseHandler(this));

        // essence exchange
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ESSENCE_EXCHANGE_SUBMIT, new EssenceExchangeSubmitHandler(this));
        // Essence exchange has submit, continent init, next round and round reward receive keys. A
        // separate ADVENTURER_ESSENCE_EXCHANGE_INIT event key is registered in the event table.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ESSENCE_EXCHANGE_CONTINENT_INIT, new EssenceExchangeContinentInitHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ESSENCE_EXCHANGE_NEXT_ROUND, new EssenceExchangeNextRoundHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_ESSENCE_EXCHANGE_ROUND_REWARD_RECEIVE, new EssenceExchangeRoundRewardReceiveHandler(this));

        // last daily quest
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_DAILY_QUEST_LAST_INFO, new LastTaskInfoHandler(this));

        // These are the attribute and rune enchant keys. Their class names put "Gear" first
        // (GearAttributeEnchantHandler, GearRuneEnchantHandler), unlike EnchantGearHandler for the
        // plain enchant.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GEAR_ENCHANT_ATTR, new GearAttributeEnchantHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_GEAR_ENCHANT_RUNE, new GearRuneEnchantHandler(this));

        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PATTERN_SCROLL_USE, new UsePatternScrollHandler(this));
        // costume
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_COSTUME_ENCHANT, new CostumeEnchantHandler(this));
        // The costume group has seven keys: enchant, equip, unequip, visibility change, ticket
        // use, ticket disassemble and disassemble. Pick costume keys are in the pick block, not
        // here.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_COSTUME_EQUIP, new CostumeEquipHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_COSTUME_UNEQUIP, new CostumeUnequipHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_COSTUME_VISIBILITY_CHANGE, new CostumeVisibilityChangeHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_COSTUME_TICKET_USE, new UseCostumeTicketHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_COSTUME_TICKET_DISASSEMBLE, new CostumeTicketDisassembleHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_COSTUME_DISASSEMBLE, new CostumeDisassembleHandler(this));

        // potion fp
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_POTION_NORMAL_FP_USE, new UseNormalFPPotionHandler(this));

        // The normal star essence pocket key is separate from the plain STAR_ESSENSE key
        // registered earlier.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_NORMAL_STAR_ESSENSE_POCKET_USE, new UseNormalStarEssensePocketHandler(this));

        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_COUPON_USE, new CouponUseHandler(this));
        // These two HP potion PREF keys and the small potion battle setting PREF key are
        // registered apart from the four PREF keys earlier.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PREF_HP_POTION_SETTING, new HpPotionSettingHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PREF_HP_POTION_USE_AUTO_CHANGE, new AutomaticUseHpPotionHandler(this));
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PREF_SMALL_POTION_BATTLE_SETTING, new SmallPotionPreferenceBattleSettingHandler(this));
        
        // ADVENTURER_EXCHANGE_NAME_COUPON_USE is bound to UseExchangeNameTicketHandler, so the key
        // says COUPON where the class says Ticket. ADVENTURER_COUPON_USE above is bound to
        // CouponUseHandler.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_EXCHANGE_NAME_COUPON_USE, new UseExchangeNameTicketHandler(this));

        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PARTY_INVITATION_REJECT, new PartyInvitationRejectHandler(this));

        //럭키백
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_LUCKYBAG_INFO, new LuckybagEventInfoHandler(this));

        // This is the last operation entry. From the next registration on, entries go through
        // AddEventSubCodeHandler and are keyed by EventSubCode, a separate enum from
        // ClientCommandName.
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_PURCHASE_PRODUCT_LIST, new PurchaseProductListHandler(this));
        //아이템, 사냥터 이벤트 핸들링
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_CHAT, new ChatEventHandler(this));
        // Several event keys share spelling with command keys (training start and end, all ten
        // trade steps, party invite, party invitation reject, pet participate, guild disband
        // cancel). Each is still a separate registration in the other table, with its own class.
        // Most event classes end in EventHandler.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_MAIN_QUEST_OBJECTIVE_COMPLETED, new MainQuestObjectiveCompletedHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_NEW_MAIL, new NewMailEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_USE_HP_POTION, new HPPotionUsedEventHandler(this));

        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRAINING_START, new TrainingStartEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRAINING_END, new TrainingEndEventHandler(this));
        // The three party dungeon event classes have no Handler suffix. Search for
        // PartyDungeonMemberReadyChanged, PartyDungeonMemberBanished and PartyDungeonMasterChanged
        // by exact name.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_DUNGEON_MEMBER_READY_CHANGED, new PartyDungeonMemberReadyChanged(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_DUNGEON_MEMBER_BANISHED, new PartyDungeonMemberBanished(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_DUNGEON_MASTER_CHANGED, new PartyDungeonMasterChanged(this));
        // These three start events have no command key of their own. Their dungeons are created
        // and entered through the CREATE and ENTER command keys registered earlier.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_CURSED_DOCK_START, new CursedDockStartEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_FALLEN_CITY_START, new FallenCityStartEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_SECRET_CHAMBER_START, new SecretChamberStartEventHandler(this));
        // The trade event run follows the same order as the trade command run and ends with
        // TRADE_COMPLETE. TRADE_COMPLETE exists only on the event side.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRADE_BEGIN, new TradeBeginEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRADE_ACCEPT, new TradeAcceptEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRADE_REJECT, new TradeRejectEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRADE_REGISTER_INVENTORY, new TradeRegisterInventoryEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRADE_REGISTER_GOLD, new TradeRegisterGoldEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRADE_DELETE_INVENTORY, new TradeDeleteInventoryEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRADE_CANCEL, new TradeCancelEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRADE_LOCK, new TradeLockEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRADE_CONFIRM, new TradeConfirmEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRADE_CONFIRM_CANCEL, new TradeConfirmCancelEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRADE_COMPLETE, new TradeCompleteEventHandler(this));
        // Achievement accomplished, daily content add and system message events are registered
        // here.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_ACHIEVE_ACCOMPLISHED, new AchieveAccomplishedEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_DAILY_CONTENT_ADD, new DailyContentAddEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_SYSTEM_MESSAGE, new SystemMessageEventHandler(this));

        // Party events cover member enter, exit and banish, master change, application received
        // and accepted, settings change, invite, drop pickup and the daily active entry.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_MEMBER_ENTER, new PartyMemberEnterEventHandler(this));                     //파티원 참여
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_MEMBER_EXIT, new PartyMemberExitEventHandler(this));                       //파티원 탈퇴
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_MEMBER_BANISHED, new PartyMemberBanishedEventHandler(this));               //파티원 추방
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_MASTER_CHANGED, new PartyMasterChangedEventHandler(this));                 //파티장 변경
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_APPLICATION_RECEIVED, new PartyApplicationReceivedEventHandler(this));     //파티원 신청 수신
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_APPLICATION_ACCEPTED, new PartyApplicationAcceptedEventHandler(this));     //파티원 신청 수락  
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_SETTINGS_CHANGE, new PartySettingsChangeEventHandler(this));               //파티 세팅 변경  
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_INVITE, new PartyInviteEventHandler(this));                               //파티 초대  
        // The drop object acquired event is the only event under the party heading that is not
        // about membership or settings.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_DROP_OBJECT_ACQUIRED, new PartyDropObjectAcquiredEventHandler(this));     //파티 필드 습득 이펙트
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_DAILY_ACTIVE_ENTRY, new DailyActiveEntryEventHandler(this));                   //데일리 엑티브 연출 

        //길드
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_GUILD_APPLICATION_ACCEPTED, new GuildApplicationAcceptedEventHandler(this));
        // The guild events cover application accepted and received, banished, disbanded, invited,
        // grade changed, and hero joined and exited. GAME_NOTICE is registered in the same run
        // under the guild heading.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_GUILD_APPLICATION_RECEIVED, new GuildApplicationReceivedEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_GUILD_BANISHED, new GuildBanishedEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_GUILD_DISBANDED, new GuildDisbandedEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_GUILD_INVITED, new GuildInvitedEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_GUILD_MEMBER_GRADE_CHANGED, new GuildMemberGradeChangedEventHandler(this));
        // Hero guild joined and exited use the HERO_GUILD prefix rather than GUILD like the rows
        // above.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_HERO_GUILD_JOINED, new HeroGuildJoinedEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_HERO_GUILD_EXITED, new HeroGuildExitedEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_GAME_NOTICE, new GameNoticeEventHandler(this));

        // pet
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PET_PARTICIPATE, new ParticipatePetEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PET_UNPARTICIPATE, new UnParticipatePetEventHandler(this));

        // Continent boss death and spawn are event-only. The continent boss info key in the
        // operation table is the only command for this boss.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_CONTINENT_BOSS_MONSTER_DEAD, new ContinentBossMonsterDeadEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_CONTINENT_BOSS_MONSTER_SPAWNED, new ContinentBossMonsterSpawnedEventHandler(this));

        // Four of the five master events have a RANKING_DETERMINED event. Level-up master has
        // none.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_BOSS_SLAYER_EVENT_RANKING_DETERMINED, new BossSlayerEventRankingDeterminedEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_CHARGE_MASTER_EVENT_RANKING_DETERMINED, new ChargeMasterEventRankingDeterminedEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_CONSUME_MASTER_EVENT_RANKING_DETERMINED, new ConsumeMasterEventRankingDeterminedEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_SUPER_CASHBACK_EVENT_RANKING_DETERMINED, new SuperCashbackEventRankingDeterminedEventHandler(this));

        // Gear skill degree changes arrive as an event and have no command key.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_GEAR_SKILL_DEGREE_CHANGED, new GearSkillDegreeChangedEventHandler(this));

        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_LUCKY_BAG_ACQUIRED, new LuckyBagAcquiredEventHandler(this));

        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_DUNGEON_KING_EVENT_CLEAR_COUNT_CHANGED, new DungeonKingEventClearCountChangedEventHandler(this));

        // ADVENTURER_EVENT_USER_LOGIN_DUPLICATED carries an extra EVENT_ segment in its key,
        // unlike the other event keys, and is bound to UserLoginDuplicatedEventHandler.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_EVENT_USER_LOGIN_DUPLICATED, new UserLoginDuplicatedEventHandler(this));

        // The advertisement event is paired with the ADVENTURER_PARTY_DUNGEON_ADVERTISE command
        // key registered earlier. The two names differ in ending.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_DUNGEON_ADVERTISEMENT, new PartyDungeonAdvertisementEventHandler(this));

        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_SKY_DUNGEON_START, new SkyDungeonStartEventHandler(this));

		// The essence exchange init event is separate from the four essence exchange command keys.
		controller.AddEventSubCodeHandler((short) EventSubCode.ADVENTURER_ESSENCE_EXCHANGE_INIT, new EssenceExchangeInitEventHandler (this));

		// Mount FP automatic recovery appears only as an event. The mount FP potion use is a
		// command key.
		controller.AddEventSubCodeHandler ((short) EventSubCode.ADVENTURER_MOUNT_FP_AUTO_RECOVERY, new MountFPAutoRecoveryEventHandler (this));

        // Guild disband start and cancel events are registered together. The command table has
        // ADVENTURER_GUILD_DISBAND and ADVENTURER_GUILD_DISBAND_CANCEL, whose names match START
        // only by meaning, not spelling.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_GUILD_DISBAND_START, new GuildDisbandStartEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_GUILD_DISBAND_CANCEL, new GuildDisbandCancelEventHandler(this));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_PARTY_INVITATION_REJECT, new PartyInvitationRejectEventHandler(this));
        // This is the final registration. No value is returned, so a caller learns nothing here
        // about whether any entry was accepted.
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_AUTO_HP_POTION_CHANGE, new AutoHpPotionChangeEventHandler(this));
    }

    /// <summary>
    /// Takes no input and returns nothing. Each call builds a fresh InitStatCommandBody and sends
    /// it under ADVENTURER_STAT_INIT. Results, if any, reach the caller only through whatever
    /// SendGenericCommand and the registered handlers do.
    /// </summary>
    public void SendInitStat()
    {
        // The log line is written unconditionally on every call, before the body is built.
        Debug.Log("SendInit");
        // No fields are set after construction. The body sent is whatever the InitStatCommandBody
        // constructor produces.
        InitStatCommandBody commandBody = new InitStatCommandBody();
        // The command name passed here is the same key that RegisterHandlers binds to
        // InitStatHandler first. If it changes, the registration should change with it so both
        // keep the same code. The two booleans are passed in fixed positions, true then false.
        SendGenericCommand(commandBody
        , ClientCommandName.ADVENTURER_STAT_INIT
        , true
        , false);
    }
}
