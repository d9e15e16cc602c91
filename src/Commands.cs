/*
 * Requests that finish on a later frame. Command.Run creates a GameObject with a CommandRunner,
 * because coroutines need a live behaviour, and drives Execute on it; when Execute ends the runner
 * is destroyed and Finished is raised. ASCommand posts a JSON object to the account server URL
 * plus its Path, maps the reply onto its response type, then calls Read for what the mapping
 * misses. NACommand waits one frame, then fills its response from NativeSide. The concrete
 * commands supply only a Path and a Write, or an Ask.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;

/// <summary>Runs a command's coroutine: the engine runs coroutines only on a live behaviour.</summary>
public class CommandRunner : MonoBehaviour
{
}

/// <summary>
/// A request that finishes on a later frame. isOK says the request itself went through; the response
/// says whether the other side agreed.
/// </summary>
public abstract class Command
{
    /// <summary>
    /// Raised once, after Execute has ended on either path; a handler tells success from failure
    /// with isOK and error.
    /// </summary>
    public event EventHandler Finished;
    /// <summary>
    /// Stays false on a transport or parse error; true means only that a response object exists.
    /// </summary>
    public bool isOK { get; protected set; }
    public object response { get; protected set; }
    public Exception error { get; protected set; }
    /// <summary>
    /// Kept for the caller and never read here.
    /// </summary>
    public object stateData { get; set; }

    public void Run()
    {
        // The GameObject is named after the concrete command type.
        CommandRunner runner = new GameObject(GetType().Name).AddComponent<CommandRunner>();
        runner.StartCoroutine(Execute(runner));
    }

    IEnumerator Execute(CommandRunner runner)
    {
        // Waits for the subclass's whole coroutine, including its early yield break on error.
        yield return Execute();
        UnityEngine.Object.Destroy(runner);
        if (Finished != null) Finished(this, EventArgs.Empty);
    }

    protected abstract IEnumerator Execute();

    public string Trace()
    {
        // Builds, for example, "LoginASCommand done" or "LoginASCommand failed: " followed by the
        // error's message, or nothing when no error was set.
        return GetType().Name + (isOK ? " done" : " failed: " + (error == null ? "" : error.Message));
    }

    public string TraceError()
    {
        // Gives exactly what Trace gives.
        return Trace();
    }
}

/// <summary>An account server reply: isOK is false when the server refused, with its message.</summary>
public class ASResponse
{
    /// <summary>
    /// Read from the reply JSON; false means the server refused the request, with message giving
    /// the reason.
    /// </summary>
    public bool isOK;
    public string message;

    /// <summary>Reads what the plain field mapping cannot.</summary>
    public virtual void Read(JsonData data)
    {
    }

    public string Trace()
    {
        return GetType().Name + (isOK ? " ok" : " refused: " + message);
    }
}

/// <summary>An account server command: its request goes as JSON over HTTP to Settings' account server URL.</summary>
public abstract class ASCommand<TResponse> : Command where TResponse : ASResponse
{
    protected abstract string Path { get; }

    /// <summary>
    /// The &amp;&amp; stops before the cast when isOK is false, which matters because response is
    /// still null then.
    /// </summary>
    public bool isAllOK { get { return isOK && ((TResponse)response).isOK; } }

    protected virtual void Write(JsonData request)
    {
    }

    protected override IEnumerator Execute()
    {
        JsonData request = new JsonData();
        // Typed as an object first, so a command whose Write adds nothing still sends an empty
        // JSON object.
        request.SetJsonType(JsonType.Object);
        Write(request);
        WWW www = new WWW(Config.instance.AccountServerUrl + Path, Encoding.UTF8.GetBytes(request.ToJson()));
        yield return www;

        // On a transport error response stays null and isOK stays false.
        if (www.error != null)
        {
            error = new Exception(www.error);
            yield break;
        }
        try
        {
            // The reply text is parsed twice: once onto the typed response and once as a tree for
            // Read. An exception from either is stored in error, and isOK is left false.
            TResponse reply = JsonMapper.ToObject<TResponse>(www.text);
            reply.Read(JsonMapper.ToObject(www.text));
            response = reply;
            isOK = true;
        }
        catch (Exception e)
        {
            error = e;
        }
    }
}

/// <summary>A call to the device's native side; its answer comes on the next frame.</summary>
public abstract class NACommand<TResponse> : Command where TResponse : NAResponse, new()
{
    protected abstract void Ask(TResponse reply);

    protected override IEnumerator Execute()
    {
        // Yields one frame so the answer always arrives on a frame after Run.
        yield return null;
        TResponse reply = new TResponse();
        Ask(reply);
        response = reply;
        // Always true here; whether the native side gave an answer is in the reply's own isOK.
        isOK = true;
    }
}

public class NAResponse
{
    public bool isOK;
}

public class TrackingLocationsASResponse : ASResponse
{
}

public class TrackingLocationsASCommand : ASCommand<TrackingLocationsASResponse>
{
    protected override string Path { get { return "tracking-locations"; } }
}

public class SystemSettingsASResponse : ASResponse
{
    public string latestClientVersion;
    public string downloadUrl;
}

public class SystemSettingsASCommand : ASCommand<SystemSettingsASResponse>
{
    protected override string Path { get { return "system-settings"; } }
}

public class GameServersASResponse : ASResponse
{
    public List<GameServerGroup> ServerGroupList;
    public List<Server> ServerList;
}

public class GameServersASCommand : ASCommand<GameServersASResponse>
{
    protected override string Path { get { return "game-servers"; } }
}

/// <summary>The new account of a create-user command.</summary>
public class CreateUserASResponse : ASResponse
{
    /// <summary>
    /// LoginASCommand sends fields with these same names, userId and userSecret.
    /// </summary>
    public string userId;
    public string userSecret;
}

public class CreateGuestUserASResponse : CreateUserASResponse
{
}

public class CreateGuestUserASCommand : ASCommand<CreateGuestUserASResponse>
{
    protected override string Path { get { return "users/guest"; } }
}

public class CreateGoogleUserASResponse : CreateUserASResponse
{
}

public class CreateGoogleUserASCommand : ASCommand<CreateGoogleUserASResponse>
{
    public string googleUserId;

    protected override string Path { get { return "users/google"; } }
    /// <summary>
    /// The JSON key matches the field name.
    /// </summary>
    protected override void Write(JsonData request) { request["googleUserId"] = googleUserId; }
}

public class CreateFacebookUserASResponse : CreateUserASResponse
{
}

public class CreateFacebookUserASCommand : ASCommand<CreateFacebookUserASResponse>
{
    public string facebookAppId;
    public string facebookUserId;

    protected override string Path { get { return "users/facebook"; } }

    protected override void Write(JsonData request)
    {
        request["facebookAppId"] = facebookAppId;
        request["facebookUserId"] = facebookUserId;
    }
}

public class CreateCalraroUserASResponse : CreateUserASResponse
{
}

public class CreateCalraroUserASCommand : ASCommand<CreateCalraroUserASResponse>
{
    public string calraroUserId;

    protected override string Path { get { return "users/calraro"; } }
    protected override void Write(JsonData request) { request["calraroUserId"] = calraroUserId; }
}

public class LoginASResponse : ASResponse
{
    public int userType;
    public string accessToken;
    public int lastVirtualGameServer;
    public List<int> UserGameServerList;
    /// <summary>The last server of each server group: group id to virtual game server id.</summary>
    public Dictionary<int, int> UserGameServerLasts;

    public override void Read(JsonData data)
    {
        // Created before the check, so after a successful Read the dictionary is empty rather than
        // null when "lastServers" is missing.
        UserGameServerLasts = new Dictionary<int, int>();
        if (!data.ContainsKey("lastServers")) return;
        foreach (JsonData last in data["lastServers"])
        {
            // For example, [{"groupId":2,"virtualGameServerId":15}] gives {2: 15}; if a group
            // appears twice, the later entry wins.
            UserGameServerLasts[(int)last["groupId"]] = (int)last["virtualGameServerId"];
        }
    }
}

public class LoginASCommand : ASCommand<LoginASResponse>
{
    public string userId;
    public string userSecret;
    public int languageId;

    protected override string Path { get { return "login"; } }

    protected override void Write(JsonData request)
    {
        request["userId"] = userId;
        request["userSecret"] = userSecret;
        request["languageId"] = languageId;
    }
}

public class GameAssetBundleListASResponse : ASResponse
{
    public List<ImageResource> bundles;
}

public class GameAssetBundleListASCommand : ASCommand<GameAssetBundleListASResponse>
{
    protected override string Path { get { return "asset-bundles"; } }
}

public class LoginWithGoogleNAResponse : NAResponse
{
    public string googleUserId;
}

public class LoginWithGoogleNACommand : NACommand<LoginWithGoogleNAResponse>
{
    protected override void Ask(LoginWithGoogleNAResponse reply)
    {
        reply.googleUserId = NativeSide.SignIn("google");
        // A null id from SignIn counts as no sign-in; the command itself still ends with isOK
        // true.
        reply.isOK = reply.googleUserId != null;
    }
}

public class LoginWithFacebookNAResponse : NAResponse
{
    public string facebookAppId;
    public string facebookUserId;
}

public class LoginWithFacebookNACommand : NACommand<LoginWithFacebookNAResponse>
{
    protected override void Ask(LoginWithFacebookNAResponse reply)
    {
        // The app id is read whether or not the sign-in succeeds.
        reply.facebookAppId = NativeSide.FacebookAppId;
        reply.facebookUserId = NativeSide.SignIn("facebook");
        reply.isOK = reply.facebookUserId != null;
    }
}

public class LoginWithCalraroNAResponse : NAResponse
{
    public string calraroUserId;
}

public class LoginWithCalraroNACommand : NACommand<LoginWithCalraroNAResponse>
{
    protected override void Ask(LoginWithCalraroNAResponse reply)
    {
        reply.calraroUserId = NativeSide.SignIn("calraro");
        reply.isOK = reply.calraroUserId != null;
    }
}

public class SystemLanguageNAResponse : NAResponse
{
    public string language;
}

public class SystemLanguageNACommand : NACommand<SystemLanguageNAResponse>
{
    protected override void Ask(SystemLanguageNAResponse reply)
    {
        reply.language = NativeSide.SystemLanguage();
        // Always true, whatever language string comes back, including null.
        reply.isOK = true;
    }
}
