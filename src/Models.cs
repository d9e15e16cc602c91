/*
 * Plain data types for items, inventory, pets, friends, daily contents, achievements, quests and
 * continents. Most only hold values. The few with logic look things up elsewhere: HeroItem finds
 * its Item in Config.instance.ItemList, InventorySlot reads an id from whatever its untyped
 * SlotItem holds, HeroPet takes its AccountId from the selected character, and AchieveMaster finds
 * one of its entries from a packet.
 */
using System.Collections.Generic;
using ClientCommon.PacketData;

public enum ItemType
{
    Etc,
    Potion,
    Marble,
    GoldBar,
    ExpTicket,
}

public enum ToastPosition
{
    Center,
}

/// <summary>An item of the game data.</summary>
public class Item
{
    public int ItemId { get; set; }
    public string Name { get; set; }
    public ItemType ItemType { get; set; }
}

/// <summary>An item the hero holds; its data comes from the game data's item list.</summary>
public class HeroItem
{
    public int ItemId { get; set; }
    public bool Owned { get; set; }
    /// <summary>
    /// Searched in Config.instance.ItemList on every read rather than cached, so it follows changes
    /// to that list. Gives null when no item has this ItemId, and the first match when several do.
    /// </summary>
    public Item Item { get { return Config.instance.ItemList.Find(a => a.ItemId == ItemId); } }
}

public class HeroGear
{
    public string AccountHeroGearId { get; set; }
    public int GearId { get; set; }
}

/// <summary>An inventory slot: SlotItemType 1 holds one HeroGear, 2 a stack of a HeroItem.</summary>
public class InventorySlot
{
    public int SlotNo { get; set; }
    public int Count { get; set; }
    public int SlotItemType { get; set; }
    public object SlotItem { get; set; }

    /// <summary>
    /// Chosen by the held object's type, not by SlotItemType: a HeroItem gives its ItemId, a
    /// HeroGear its GearId, and an empty slot or any other object gives 0. For example, a slot
    /// holding a HeroGear with GearId 30 gives 30.
    /// </summary>
    public int SlotItemId
    {
        get
        {
            HeroItem item = SlotItem as HeroItem;
            if (item != null) return item.ItemId;
            HeroGear gear = SlotItem as HeroGear;
            return gear != null ? gear.GearId : 0;
        }
    }
}

public class HeroPet
{
    public int AccountId { get; private set; }
    public string AccountHeroPetId { get; private set; }
    public int PetId { get; private set; }
    public int Level { get; private set; }
    public bool Owned { get; private set; }
    /// <summary>Dodge, damage reflection, HP amp, HP per hit, add damage, damage reduction, max HP, accuracy, then physical and magical offense and defense amps.</summary>
    public int[] Options { get; private set; }

    public HeroPet(int accountId, string accountHeroPetId, int petId, int level, bool owned, int optDodge, int optDamageReflection,
        int optHPAmp, int optHpPerHit, int optAddDamage, int optDamageReduction, int optMaxHP, int optAccuracy,
        int optPhysicalOffenseAmp, int optMagicalOffenseAmp, int optPhysicalDefenseAmp, int optMagicalDefenseAmp)
    {
        AccountId = accountId;
        AccountHeroPetId = accountHeroPetId;
        PetId = petId;
        Level = level;
        Owned = owned;
        // Options keeps the parameter order in twelve values: Options[0] is the dodge option and
        // Options[11] the magical defense amp. Code that reads it by index depends on this order.
        Options = new[] { optDodge, optDamageReflection, optHPAmp, optHpPerHit, optAddDamage, optDamageReduction, optMaxHP, optAccuracy,
            optPhysicalOffenseAmp, optMagicalOffenseAmp, optPhysicalDefenseAmp, optMagicalDefenseAmp };
    }

    /// <summary>
    /// AccountId comes from Config.instance.SelectedPlayCharacter, not from the packet, so this
    /// constructor needs a selected character. The packet's pet id is turned into a string with
    /// ToString.
    /// </summary>
    public HeroPet(PDAccountHeroPet pet)
        : this(Config.instance.SelectedPlayCharacter.CharacterAccountId, pet.accountHeroPetId.ToString(), pet.petId, pet.level, pet.owned,
            pet.optDodge, pet.optDamageReflection, pet.optHPAmp, pet.optHpPerHit, pet.optAddDamage, pet.optDamageReduction, pet.optMaxHP,
            pet.optAccuracy, pet.optPhysicalOffenseAmp, pet.optMagicalOffenseAmp, pet.optPhysicalDefenseAmp, pet.optMagicalDefenseAmp)
    {
    }
}

public class PetInventorySlot
{
    public int SlotNo { get; private set; }
    public HeroPet HeroPet { get; private set; }

    public PetInventorySlot(int slotNo, HeroPet heroPet)
    {
        SlotNo = slotNo;
        HeroPet = heroPet;
    }
}

public class Friend
{
    public int AccountHeroId { get; private set; }
    public string Name { get; private set; }

    public Friend(PDFriend friend)
    {
        AccountHeroId = friend.accountHeroId;
        Name = friend.name;
    }
}

/// <summary>A daily activity of the game data; ObjectType 1 counts minutes kept in seconds in ObjectValue.</summary>
public class DailyActiveEntry
{
    public int EntryId { get; set; }
    public int ObjectType { get; set; }
    public int ObjectValue { get; set; }
    public int ObjectCount { get; set; }
    public int CurrentObjectCount { get; set; }
}

public class VIPLevel
{
    public int VipLevel { get; set; }
    public bool Rewardable { get; set; }

    /// <summary>
    /// Same as setting Rewardable directly.
    /// </summary>
    public void SetRewardable(bool bRewardable)
    {
        Rewardable = bRewardable;
    }
}

public class AccountHeroAchieveEntry
{
    public int EntryNo { get; set; }
    public bool Completed { get; set; }
}

public class AchieveMaster
{
    public int AchieveId { get; set; }
    public List<AccountHeroAchieveEntry> Entries { get; set; }

    /// <summary>This achievement's entry that the packet names, or null when it names another achievement.</summary>
    public AccountHeroAchieveEntry GetAccountHeroAchieveEntry(PDAccountHeroAchieveEntry entry)
    {
        // The achievement id is checked first, so a packet for another achievement gives null
        // without a search. Otherwise the result is the first entry whose EntryNo equals the
        // packet's entryNo, or null if none has it. For example, with AchieveId 5, a packet naming
        // achievement 5 and entry 3 returns the entry numbered 3. Entries must not be null.
        if (entry.achieveId != AchieveId) return null;
        return Entries.Find(a => a.EntryNo == entry.entryNo);
    }
}

public class DailyQuestRound
{
    public int No { get; private set; }
    public int MonsterId { get; private set; }
    public int MonsterCount { get; private set; }
    public int MonsterKillCount { get; private set; }
    public int RewardId { get; private set; }
    public int RewardItemGroupId { get; private set; }
    public int StarGrade { get; private set; }
    /// <summary>
    /// The only round field that can change after construction; the constructor fixes the rest.
    /// </summary>
    public bool IsStarGradeUp { get; set; }

    public DailyQuestRound(int no, int monsterId, int monsterCount, int monsterKillCount, int rewardId, int rewardItemGroupId, int starGrade, bool isStarGradeUp)
    {
        No = no;
        MonsterId = monsterId;
        MonsterCount = monsterCount;
        MonsterKillCount = monsterKillCount;
        RewardId = rewardId;
        RewardItemGroupId = rewardItemGroupId;
        StarGrade = starGrade;
        IsStarGradeUp = isStarGradeUp;
    }
}

public class DailyQuest
{
    public int ChapterId { get; private set; }
    public bool Completed { get; set; }
    public int RewardId { get; private set; }
    public int RewardItemGroupId { get; private set; }
    /// <summary>
    /// Not set by the constructor, so it is null until a round is assigned.
    /// </summary>
    public DailyQuestRound CurrentRound { get; set; }

    public DailyQuest(int chapterId, bool completed, int rewardId, int rewardItemGroupId)
    {
        ChapterId = chapterId;
        Completed = completed;
        RewardId = rewardId;
        RewardItemGroupId = rewardItemGroupId;
    }
}

public class SuppressionQuestRound
{
    public int No { get; private set; }
    public int MonsterId { get; private set; }
    public int MonsterCount { get; private set; }
    public int MonsterKillCount { get; private set; }
    public int RewardId { get; private set; }

    public SuppressionQuestRound(int no, int monsterId, int monsterCount, int monsterKillCount, int rewardId)
    {
        No = no;
        MonsterId = monsterId;
        MonsterCount = monsterCount;
        MonsterKillCount = monsterKillCount;
        RewardId = rewardId;
    }
}

public class SuppressionQuest
{
    public int ChapterId { get; private set; }
    public bool Completed { get; set; }
    /// <summary>
    /// As with DailyQuest, null until a round is assigned.
    /// </summary>
    public SuppressionQuestRound CurrentRound { get; set; }

    public SuppressionQuest(int chapterId, bool completed)
    {
        ChapterId = chapterId;
        Completed = completed;
    }
}

public class Monster
{
    public int MonsterId { get; set; }
    public string Name { get; set; }
}

public class SkyDungeon
{
    public int SkyDungeonId { get; set; }
    public string Name { get; set; }
}

public class ContinentMonster
{
    public int MonsterId { get; set; }
}

/// <summary>A continent of the game data with its height map; Heights are its height samples.</summary>
public class Continent
{
    public int ContinentId { get; set; }
    public List<ContinentMonster> ContinentMonsterList { get; set; }
    public int HeightMapWidth { get; set; }
    public int HeightMapHeight { get; set; }
    public int HeightMapZeroX { get; set; }
    public int HeightMapZeroY { get; set; }
    public int HeightMapZeroZ { get; set; }
    /// <summary>
    /// Only holds the height map's data and has no lookup of its own, so the layout of Heights is
    /// up to the code that reads it.
    /// </summary>
    public int[] Heights { get; set; }
}
