/*
 * Holds one object for the client's settings, its game data tables and the state of the current
 * session. The first access to instance reads Settings.json and GameData.json from Resources in
 * the constructor. Reload drops the instance, so the next access reads both files again and starts
 * with empty session fields. Game data setters are private and change only on such a reload, while
 * settings and session values can be set by any code.
 */
using System;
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
        /// <summary>
        /// LitJson matches these field names to the keys of GameData.json; a table missing from the
        /// file stays null.
        /// </summary>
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
            // If the constructor throws, s_instance stays null, so the next access tries to read
            // the files again.
            if (s_instance == null) s_instance = new Config();
            return s_instance;
        }
    }

    // Settings
    public string AccountServerUrl { get; set; }
    public string GameServerAddress { get; set; }
    public EnServiceMode ServiceMode { get; set; }
    public EnConnectMode ConnectMode { get; set; }
    public EnServiceCode ServiceCode { get; set; }
    public int LanguageId { get; set; }
    public string ClientVersion { get; set; }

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
    public User CurrentUser { get; set; }
    /// <summary>
    /// Filled in as the player logs in and picks a server and a character; a Reload clears them.
    /// </summary>
    public int SelectedVirtualServerId { get; set; }
    public int SelectedServerId { get; set; }
    public string SelectedServerName { get; set; }
    public string SelectedServerTimeZone { get; set; }
    public bool isTransform_Logout { get; set; }
    public bool isTransform_CharacterSelect { get; set; }
    public PlayCharacter SelectedPlayCharacter { get; set; }

    Config()
    {
        JsonData settings = JsonMapper.ToObject(Resources.Load<TextAsset>("Settings").text);
        AccountServerUrl = (string)settings["AccountServerUrl"];
        GameServerAddress = (string)settings["GameServerAddress"];
        // Enum.Parse is case-sensitive here; a name that does not match exactly throws
        // ArgumentException.
        ServiceMode = (EnServiceMode)Enum.Parse(typeof(EnServiceMode), (string)settings["ServiceMode"]);
        ConnectMode = (EnConnectMode)Enum.Parse(typeof(EnConnectMode), (string)settings["ConnectMode"]);
        ServiceCode = (EnServiceCode)Enum.Parse(typeof(EnServiceCode), (string)settings["ServiceCode"]);
        // The JSON value must be a number; a string such as "1" fails this cast.
        LanguageId = (int)settings["LanguageId"];
        ClientVersion = (string)settings["ClientVersion"];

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

    /// <summary>The analytics stand-in: an event is one console line.</summary>
    public void SendTrackEvent(string name, object data)
    {
        // Only the name is written; data is ignored.
        Debug.Log("[Track] " + name);
    }

    /// <summary>The server language of a two-letter language code; Unknown for the others.</summary>
    public EnServerLanguage ConvertToServerLanguage(string language)
    {
        // The match is exact and case-sensitive, so "EN" or "en-US" gives Unknown.
        switch (language)
        {
            case "ko": return EnServerLanguage.Korean;
            case "de": return EnServerLanguage.German;
            case "fr": return EnServerLanguage.French;
            case "zh": return EnServerLanguage.Chinese;
            case "ja": return EnServerLanguage.Japanese;
            case "ar": return EnServerLanguage.Arabic;
            case "en": return EnServerLanguage.English;
            case "th": return EnServerLanguage.Thai;
            default: return EnServerLanguage.Unknown;
        }
    }

    /// <summary>Starts a new session: the next use of Config.instance reads the files again.</summary>
    public static void Reload()
    {
        // The session state lives on the same instance, so it is dropped too.
        s_instance = null;
    }
}
