/*
 * Holds the state of the hero being played: stats, currencies, loot filters, refusal and push
 * settings, and the day's quests. IntroController.PlayHero builds it from the hero change answer
 * and stores it in Config.instance.SelectedPlayCharacter. Later answers refresh its level,
 * experience and stat points through Update.
 */
using System;
using System.Collections.Generic;
using ClientCommon.PacketData;

public enum PlayerLocation
{
    Region,
    Town,
    SkyDungeon,
}

/// <summary>Where the selected character is now.</summary>
public class InDungeonInfo
{
    public PlayerLocation Location { get; set; }
    public int DungeonId { get; set; }
}

/// <summary>The hero the player plays, Config.instance.SelectedPlayCharacter.</summary>
public class PlayCharacter
{
    public int CharacterAccountId { get; set; }
    public string Name { get; set; }
    public int Level { get; set; }
    public long Exp { get; set; }
    public int StatPoint { get; set; }
    public int ContinentId { get; set; }
    /// <summary>
    /// The location info and both lists are created once in the constructor and can't be replaced
    /// from outside, so they are never null. Callers change their contents instead.
    /// </summary>
    public InDungeonInfo InDungeonInfo { get; private set; }

    public List<InventorySlot> InventoryList { get; private set; }
    public List<PetInventorySlot> PetInventorySlotList { get; private set; }

    public long Gold { get; set; }
    public long OwnGold { get; set; }
    public int Dia { get; set; }
    public int OwnDia { get; set; }
    public int StarEssense { get; set; }
    public int MagicPowder { get; set; }
    public int AchievePoint { get; set; }
    /// <summary>
    /// Both counts only grow, by one per AddGoldBuff or AddDiaBuff call; nothing here lowers or
    /// resets them.
    /// </summary>
    public int GoldBuffCount { get; private set; }
    public int DiaBuffCount { get; private set; }

    public int ManualHpPotionId { get; set; }
    public int AutomaticHpPotionId { get; set; }
    public int HpPotionAutoRate { get; set; }

    public bool IsLootGearGrade1 { get; set; }
    public bool IsLootGearGrade2 { get; set; }
    public bool IsLootGearGrade3 { get; set; }
    public bool IsLootGearGrade4 { get; set; }
    public bool IsLootGearGrade5 { get; set; }
    public bool IsLootJewel { get; set; }
    public bool IsLootPotion { get; set; }
    public bool IsLootGold { get; set; }
    public bool IsLootMonsterEssense { get; set; }
    public bool IsLootEtc { get; set; }

    public bool PartyInviteRefused { get; set; }
    public bool WhisperRefused { get; set; }
    public bool TradeRequestRefused { get; set; }
    public bool DualRequestRefused { get; set; }

    public bool PushEnabled { get; set; }
    public bool TrainingTimePushEnabled { get; set; }
    public bool FieldOfHonorRankingChangePushEnabled { get; set; }
    public bool ReceiveMailPushEnabled { get; set; }

    /// <summary>The day the daily contents belong to.</summary>
    public DateTime Date { get; set; }
    public DailyQuest DailyQuest { get; set; }
    public SuppressionQuest SuppressionQuest { get; set; }

    public PlayCharacter()
    {
        InDungeonInfo = new InDungeonInfo();
        InventoryList = new List<InventorySlot>();
        PetInventorySlotList = new List<PetInventorySlot>();
    }

    /// <summary>Takes the level, experience and stat points of the server's hero.</summary>
    public void Update(PDAccountHero accountHero)
    {
        // Name, ContinentId and the currencies are left as they are. PlayHero and
        // MyAccountHeroInfoHandler call this to refresh only the hero's progress.
        Level = accountHero.level;
        Exp = accountHero.exp;
        StatPoint = accountHero.statPoint;
    }

    public void SetDia(int dia)
    {
        // Same as setting Dia; OwnDia is not touched.
        Dia = dia;
    }

    public void AddGoldBuff()
    {
        GoldBuffCount++;
    }

    public void AddDiaBuff()
    {
        DiaBuffCount++;
    }
}
