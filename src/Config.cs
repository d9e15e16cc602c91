using LitJson;
using UnityEngine;

/// <summary>
/// The client's settings, read from Resources/Settings.json, and the session's state. Config.instance
/// is made on first use.
/// </summary>
public class Config
{
    static Config s_instance;

    public static Config instance
    {
        get
        {
            if (s_instance == null) s_instance = new Config();
            return s_instance;
        }
    }

    public string GameServerAddress { get; set; }

    Config()
    {
        JsonData settings = JsonMapper.ToObject(Resources.Load<TextAsset>("Settings").text);
        GameServerAddress = (string)settings["GameServerAddress"];
    }
}
