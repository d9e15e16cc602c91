using UnityEngine;

/// <summary>The sub-operation codes of the intro's requests.</summary>
public enum USubOpSynchro : byte
{
    Basic,
}

public enum UserType
{
    USER_TYPE_GUEST = 1,
    USER_TYPE_FACEBOOK = 2,
    USER_TYPE_GOOGLE = 3,
    USER_TYPE_CALRARO = 4,
}

public enum EmbeddedResult
{
    NetworkInstable,
    ClientVersionOutdated,
}

public enum EnServerLanguage
{
    Unknown,
    Korean,
    German,
    French,
    Chinese,
    Japanese,
    Arabic,
    English,
    Thai,
}

public enum EnServiceCode
{
    KR,
    PH,
    JP,
    US,
    TW,
    ME,
}

public enum EnServiceMode
{
    Normal,
    Calraro,
}

public enum EnConnectMode
{
    NATIVE,
    UNITY_ONLY,
}

/// <summary>A game server as the account server lists it.</summary>
public class Server
{
    public int VirtualGameServerId { get; set; }
    public int GameServerId { get; set; }
    public int GroupId { get; set; }
    public string ServerName { get; set; }
    public string TimeZone { get; set; }
    public bool IsRecommend { get; set; }

    /// <summary>Takes the newer listing's values, keeping this object.</summary>
    public void Update(Server server)
    {
        GameServerId = server.GameServerId;
        GroupId = server.GroupId;
        ServerName = server.ServerName;
        TimeZone = server.TimeZone;
        IsRecommend = server.IsRecommend;
    }
}

public class GameServerGroup
{
    public int GroupId { get; set; }
    public string GroupName { get; set; }
    public int LastVirtualGameServerId { get; set; }
}

/// <summary>The account logged in to the account server.</summary>
public class User
{
    public int userType;
    public string userId;
    public string userSecret;
    public string accessToken;
    public int LastVirtualGameServer;
}

public class UserCredential
{
    public string userId { get; private set; }
    public string userSecret { get; private set; }

    public UserCredential(string userId, string userSecret)
    {
        this.userId = userId;
        this.userSecret = userSecret;
    }
}

/// <summary>An asset bundle the account server lists for download.</summary>
public class ImageResource
{
    public string name;
    public string url;
}

/// <summary>Downloads the listed asset bundles; there are none to fetch outside the engine.</summary>
public class CsHttpDownload
{
}

public static class Util
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    public static void LogError(string message)
    {
        Debug.LogError(message);
    }
}
