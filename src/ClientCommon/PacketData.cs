/*
 * Plain data that the command, response and event bodies carry: inventory slots, positions, quests
 * and their rounds, pets, gear, heroes, monsters, friends, rankings and market products. The types
 * hold fields only, apart from PDVector3's two constructors. Ids for items, gear and pets that
 * live in the inventory are Guids; heroes, monsters and rounds use int ids, and monster instances
 * use long ones. Sky dungeon monsters extend PDMonsterInstance with a boss flag, and the Ex types
 * extend gear and pet without adding fields.
 */
using System;

namespace ClientCommon.PacketData
{
    public class PDInventorySlot
    {
        public int slotNo;
        public int inventoryItemType;
        /// <summary>
        /// A slot carries both eq_ and cm_ fields; inventoryItemType sits alongside them.
        /// </summary>
        public Guid eq_accountHeroGearId;
        public int cm_itemId;
        public bool cm_owned;
        public int cm_count;
    }

    public class PDVector3
    {
        public float x;
        public float y;
        public float z;

        /// <summary>
        /// Needed because declaring the three-argument constructor removes the implicit one;
        /// without it, new PDVector3() and mappers that require a parameterless constructor would
        /// fail.
        /// </summary>
        public PDVector3()
        {
        }

        public PDVector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class PDAccountHeroDailyQuest
    {
        public int chapterId;
        public bool completed;
        public int rewardId;
        public int rewardItemGroupId;
        public PDDailyQuestRound currentRound;
    }

    public class PDAccountHeroSuppressionQuest
    {
        public int chapterId;
        public bool completed;
        public PDSuppressionQuestRound currentRound;
    }

    public class PDSkyDungeonMonsterInstance : PDMonsterInstance
    {
        /// <summary>
        /// The only thing that marks the boss; the host sets it on instance 902 and leaves it false
        /// on 901.
        /// </summary>
        public bool isBoss;
    }

    public class PDAccountHeroPet
    {
        public int inventorySlotNo;
        public Guid accountHeroPetId;
        public int petId;
        public int level;
        public bool owned;
        /// <summary>
        /// The opt fields are int bonuses, one per stat.
        /// </summary>
        public int optDodge;
        public int optDamageReflection;
        public int optHPAmp;
        public int optHpPerHit;
        public int optAddDamage;
        public int optDamageReduction;
        public int optMaxHP;
        public int optAccuracy;
        public int optPhysicalOffenseAmp;
        public int optMagicalOffenseAmp;
        public int optPhysicalDefenseAmp;
        public int optMagicalDefenseAmp;
    }

    public class PDDailyQuestRound
    {
        public int no;
        public int monsterId;
        public int monsterCount;
        /// <summary>
        /// Progress is monsterKillCount out of monsterCount of the monsters with id monsterId.
        /// </summary>
        public int monsterKillCount;
        public int rewardId;
        public int rewardItemGroupId;
        /// <summary>
        /// starGrade is the round's current grade; DailyQuestRoundStarGradeUpgrade is the command
        /// that raises it.
        /// </summary>
        public int starGrade;
        public bool isStarGradeUp;
    }

    public class PDSuppressionQuestRound
    {
        public int no;
        public int monsterId;
        public int monsterCount;
        public int monsterKillCount;
        public int rewardId;
    }

    public class PDFriend
    {
        public int accountHeroId;
        public string name;
    }

    public class PDAccountHeroGear
    {
        public Guid accountHeroGearId;
        public int gearId;
    }

    /// <summary>
    /// Adds no fields; it is a distinct type so that detail replies name it, and the same holds for
    /// PDAccountHeroPetEx.
    /// </summary>
    public class PDAccountHeroGearEx : PDAccountHeroGear
    {
    }

    public class PDAccountHeroPetEx : PDAccountHeroPet
    {
    }

    public class PDAccountHero
    {
        public int level;
        public long exp;
        public int statPoint;
    }

    public class PDAccountHeroAchieveEntry
    {
        public int achieveId;
        public int entryNo;
    }

    public class PDBattlePowerRanking
    {
        public int ranking;
        public string name;
        public long battlePower;
    }

    public class PDMarketProduct
    {
        public Guid productId;
    }

    public class PDMonsterInstance
    {
        /// <summary>
        /// instanceId tells apart each monster standing in the world (801, 901, 902 in the host's
        /// script), while monsterId is shared by monsters of the same kind.
        /// </summary>
        public long instanceId;
        public int monsterId;
        public PDVector3 position;
    }

    public class PDHero
    {
        public int accountHeroId;
        public string name;
        public PDVector3 position;
        /// <summary>
        /// rotationY stays 0 unless a sender sets it; the host never does.
        /// </summary>
        public float rotationY;
    }
}
