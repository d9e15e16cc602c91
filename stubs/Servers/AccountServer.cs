// Replacement of the account server: JSON over HTTP on 127.0.0.1, at the account server URL of
// Settings.json. It lists the game server groups and servers of its own data file
// (AccountServerData.json), creates guest, Google, Facebook and Calraro users and keeps them in a file,
// and logs a user in when the id and secret match.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using LitJson;

namespace Servers
{
    public class AccountUser
    {
        public string userId;
        public string userSecret;
        public int userType;
        /// <summary>The account at a sign-in provider, for the users made from one.</summary>
        public string externalId;
        public int lastVirtualGameServer;
        /// <summary>The last server of each group, as pairs of group id and virtual game server id.</summary>
        public List<int[]> lastServers = new List<int[]>();
    }

    public class AccountServer : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        readonly string _usersFile;
        readonly JsonData _data;
        readonly List<AccountUser> _users;
        volatile bool _closed;

        public string LatestClientVersion { get; set; }

        AccountServer(string url, string usersFile)
        {
            _usersFile = usersFile;
            _data = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "AccountServerData.json")));
            LatestClientVersion = (string)_data["latestClientVersion"];
            _users = File.Exists(usersFile) ? JsonMapper.ToObject<List<AccountUser>>(File.ReadAllText(usersFile)) : new List<AccountUser>();
            _listener.Prefixes.Add(url);
        }

        /// <summary>Serves at the URL (http://127.0.0.1:port/) and keeps its users in the file.</summary>
        public static AccountServer Start(string url, string usersFile)
        {
            AccountServer server = new AccountServer(url, usersFile);
            server._listener.Start();
            new Thread(server.Serve) { IsBackground = true }.Start();
            return server;
        }

        /// <summary>A user by id, or null.</summary>
        public AccountUser FindUser(string userId)
        {
            lock (_users) return _users.Find(a => a.userId == userId);
        }

        public void Dispose()
        {
            _closed = true;
            _listener.Close();
        }

        /// <summary>Answers the requests one by one on its own thread until the server is closed.</summary>
        void Serve()
        {
            while (true)
            {
                try
                {
                    Handle(_listener.GetContext());
                }
                catch (Exception e)
                {
                    if (_closed) return; // closed, perhaps while a request was answered
                    Console.WriteLine("[AccountServer] " + e.Message);
                }
            }
        }

        void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.Trim('/');
            JsonData request = JsonMapper.ToObject(new StreamReader(context.Request.InputStream).ReadToEnd());
            JsonData reply;
            lock (_users) reply = Answer(path, request);

            context.Response.StatusCode = reply == null ? 404 : 200;
            byte[] bytes = Encoding.UTF8.GetBytes(reply == null ? "" : reply.ToJson());
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        JsonData Answer(string path, JsonData request)
        {
            JsonData reply = new JsonData();
            reply["isOK"] = true;
            switch (path)
            {
                case "tracking-locations":
                    return reply;
                case "system-settings":
                    reply["latestClientVersion"] = LatestClientVersion;
                    reply["downloadUrl"] = _data["downloadUrl"];
                    return reply;
                case "game-servers":
                    reply["ServerGroupList"] = _data["ServerGroupList"];
                    reply["ServerList"] = _data["ServerList"];
                    return reply;
                case "asset-bundles":
                    reply["bundles"] = _data["bundles"];
                    return reply;
                case "users/guest":
                    return Created(reply, CreateUser((int)UserType.USER_TYPE_GUEST, null));
                case "users/google":
                    return Created(reply, UserOf((int)UserType.USER_TYPE_GOOGLE, (string)request["googleUserId"]));
                case "users/facebook":
                    return Created(reply, UserOf((int)UserType.USER_TYPE_FACEBOOK, (string)request["facebookAppId"] + "/" + (string)request["facebookUserId"]));
                case "users/calraro":
                    return Created(reply, UserOf((int)UserType.USER_TYPE_CALRARO, (string)request["calraroUserId"]));
                case "login":
                    return Login(reply, (string)request["userId"], (string)request["userSecret"]);
                default:
                    return null;
            }
        }

        JsonData Login(JsonData reply, string userId, string userSecret)
        {
            AccountUser user = _users.Find(a => a.userId == userId);
            if (user == null || user.userSecret != userSecret)
            {
                reply["isOK"] = false;
                reply["message"] = "wrong user id or secret";
                return reply;
            }
            reply["userType"] = user.userType;
            reply["accessToken"] = Guid.NewGuid().ToString("N");
            reply["lastVirtualGameServer"] = user.lastVirtualGameServer;
            reply["lastServers"] = new JsonData();
            reply["lastServers"].SetJsonType(JsonType.Array);
            reply["UserGameServerList"] = new JsonData();
            reply["UserGameServerList"].SetJsonType(JsonType.Array);
            foreach (int[] last in user.lastServers)
            {
                JsonData pair = new JsonData();
                pair["groupId"] = last[0];
                pair["virtualGameServerId"] = last[1];
                reply["lastServers"].Add(pair);
                reply["UserGameServerList"].Add(last[1]);
            }
            return reply;
        }

        static JsonData Created(JsonData reply, AccountUser user)
        {
            reply["userId"] = user.userId;
            reply["userSecret"] = user.userSecret;
            return reply;
        }

        /// <summary>The user made from a provider's account, made on its first sign-in.</summary>
        AccountUser UserOf(int userType, string externalId)
        {
            return _users.Find(a => a.userType == userType && a.externalId == externalId) ?? CreateUser(userType, externalId);
        }

        AccountUser CreateUser(int userType, string externalId)
        {
            AccountUser user = new AccountUser { userId = Guid.NewGuid().ToString("N"), userSecret = Guid.NewGuid().ToString("N"), userType = userType, externalId = externalId };
            _users.Add(user);
            SaveUsers();
            return user;
        }

        /// <summary>Writes the users to their file.</summary>
        public void SaveUsers()
        {
            lock (_users)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_usersFile)));
                File.WriteAllText(_usersFile, JsonMapper.ToJson(_users));
            }
        }
    }
}
