/*
 * Bodies of events the server pushes without a request: the steps of a trade, daily active entries
 * and achievements, heroes entering, leaving and moving, monsters entering and leaving the hero's
 * interest area, new daily content, and the start of a sky dungeon. Each is a plain set of fields
 * on Body. Entering events carry full PDHero or PDMonsterInstance data, while leaving events carry
 * only the ids, so a receiver must already hold whatever the enter event gave it.
 */
using System;
using ClientCommon.PacketData;

namespace ClientCommon.ServerEventBody
{
    public class SEBTradeBeginEventBody : Body
    {
        public string name;
    }

    public class SEBTradeRegisterInventoryEventBody : Body
    {
        public int type;
        public PDAccountHeroGear accountHeroGear;
        public int tradeSlotNo;
        public int itemId;
        public int count;
    }

    public class SEBTradeRegisterGoldEventBody : Body
    {
        public long gold;
    }

    public class SEBTradeDeleteInventoryEventBody : Body
    {
        public int tradeSlotNo;
    }

    public class SEBTradeCancelEventBody : Body
    {
        public long gold;
    }

    public class SEBTradeCompleteEventBody : Body
    {
        public long gold;
        /// <summary>
        /// A completed trade sends the final gold, the gears received and the inventory slots that
        /// changed.
        /// </summary>
        public PDAccountHeroGear[] gears;
        public PDInventorySlot[] changeInventorySlots;
    }

    public class SEBDailyActiveEntryEventBody : Body
    {
        public int entryId;
    }

    public class SEBAchieveAccomplishedEventBody : Body
    {
        public int ownDia;
        public int achievePoint;
        public PDAccountHeroAchieveEntry[] entries;
    }

    public class SEBHeroEnterEventBody : Body
    {
        public PDHero hero;
    }

    public class SEBHeroExitEventBody : Body
    {
        /// <summary>
        /// Only the id is sent; the hero's data comes from the earlier SEBHeroEnterEventBody.
        /// </summary>
        public int accountHeroId;
    }

    /// <summary>A hero's new place: sent for a move and for a teleport within the continent.</summary>
    public class SEBHeroMoveEventBody : Body
    {
        public int accountHeroId;
        public PDVector3 position;
        public float rotationY;
    }

    public class SEBMonsterInterestAreaEnterEventBody : Body
    {
        public PDMonsterInstance[] monsters;
    }

    public class SEBMonsterInterestAreaExitEventBody : Body
    {
        /// <summary>
        /// Long instance ids of monsters sent earlier by SEBMonsterInterestAreaEnterEventBody.
        /// </summary>
        public long[] instanceIds;
    }

    public class SEBDailyContentAddEventBody : Body
    {
        /// <summary>
        /// The day that the included daily and suppression quests belong to.
        /// </summary>
        public DateTime date;
        public PDAccountHeroDailyQuest dailyQuest;
        public PDAccountHeroSuppressionQuest suppressionQuest;
    }

    /// <summary>The sky dungeon's place when it starts: its heroes (the player among them) and its monsters, the boss among them.</summary>
    public class SEBSkyDungeonStartEventBody : Body
    {
        public PDHero[] heroes;
        /// <summary>
        /// The boss is found through isBoss; the host sends one ordinary monster and one boss.
        /// </summary>
        public PDSkyDungeonMonsterInstance[] monsters;
    }
}
