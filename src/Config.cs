using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The client's settings (Resources/Settings.json), the game data (Resources/GameData.json) and the
/// session's state. Config.instance is made on first use.
/// </summary>
public class Config
{
    /// <summary>The tables of GameData.json.</summary>
    class GameData
    {
        public Dictionary<string, string> Dic;
        public List<Item> Items;
        public List<VIPLevel> VIPLevels;
        public List<AchieveMaster> Achieves;
        public List<DailyActiveEntry> DailyActiveEntries;
        public List<Continent> Continents;
        public List<SkyDungeon> SkyDungeons;
        public List<Monster> Monsters;
    }

    static Config s_instance;

    public static Config instance
    {
        get
        {
            if (s_instance == null) s_instance = new Config();
            return s_instance;
        }
    }

    // Settings
    public string GameServerAddress { get; set; }

    // Game data
    public Dictionary<string, string> Dic { get; private set; }
    public List<Item> ItemList { get; private set; }
    public List<VIPLevel> VIPLevelList { get; private set; }
    public List<AchieveMaster> AchieveMasterList { get; private set; }
    public List<DailyActiveEntry> DailyActiveEntryList { get; private set; }
    public List<Continent> ContinentList { get; private set; }
    public List<SkyDungeon> SkyDungeonList { get; private set; }
    public List<Monster> MonsterList { get; private set; }

    // Session
    public PlayCharacter SelectedPlayCharacter { get; set; }

    Config()
    {
        JsonData settings = JsonMapper.ToObject(Resources.Load<TextAsset>("Settings").text);
        GameServerAddress = (string)settings["GameServerAddress"];

        GameData data = JsonMapper.ToObject<GameData>(Resources.Load<TextAsset>("GameData").text);
        Dic = data.Dic;
        ItemList = data.Items;
        VIPLevelList = data.VIPLevels;
        AchieveMasterList = data.Achieves;
        DailyActiveEntryList = data.DailyActiveEntries;
        ContinentList = data.Continents;
        SkyDungeonList = data.SkyDungeons;
        MonsterList = data.Monsters;
    }

    /// <summary>Starts a new session: the next use of Config.instance reads the files again.</summary>
    public static void Reload()
    {
        s_instance = null;
    }
}
