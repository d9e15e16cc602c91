/*
 * Drives the intro screen from launch to game entry: it asks the account server for tracking
 * locations and the game server list, signs the user in with a stored credential, a guest account
 * or a Google or Facebook account, picks a game server, and then hands control to the view for
 * asset loading or the main lobby. Each network step is a command object whose Finished event
 * calls the next handler, so the order of steps is chained through callbacks. Login depends on
 * GameServersASCommand_Finished having filled GameServerGroupList and ServerList first.
 * Credentials persist in PlayerPrefs under fixed keys and are reloaded in the constructor.
 * Failures reach the view as retry prompts or quit alerts.
 */
using System;
using System.Collections.Generic;
using ClientCommon;
using UnityEngine;


public partial class IntroController : ViewController
{
    /// <summary>
    /// Filled only when the server list is requested with nDv 0; the login handler reads and
    /// updates each group's LastVirtualGameServerId in this list.
    /// </summary>
    public List<GameServerGroup> GameServerGroupList { get; private set; }
    /// <summary>
    /// Replaced by an nDv 0 load and merged into by an nDv 1 load; the login handler and
    /// OpenGameStart index its last element, so it must be non-empty before they run.
    /// </summary>
    public List<Server> ServerList { get; private set; }
    public List<int> UserGameServerList { get; private set; }
    /// <summary>
    /// Set during login to the last used, recommended or final server; its name, time zone and id
    /// are mirrored into Config.
    /// </summary>
    public Server SelectedServer { get; private set; }

    /// <summary>
    /// Credential of the last successful login of any type; null makes AuthenticateUser open the
    /// login view instead of signing in without asking.
    /// </summary>
    private UserCredential m_userCredential = null;
    /// <summary>
    /// Kept apart from m_userCredential so the guest button can return to the same guest account
    /// after another account type has been used.
    /// </summary>
    private UserCredential m_guestUserCredential = null;
    /// <summary>
    /// Text label of the account type, rewritten by SetUserType after each login; an unrecognised
    /// type leaves the previous label in place.
    /// </summary>
    private String m_userType = "Guest";

    /// <summary>
    /// Null until the first successful login; that null is what limits the asset bundle list
    /// request to one time.
    /// </summary>
    private User m_currentUser = null;

    private List<ImageResource> DownloadList { get; set; }
    public List<String> NoticeList { get; private set; }
    /// <summary>
    /// Starts true and is cleared when either stored credential is found; passed to the view's Init
    /// once the server list has loaded.
    /// </summary>
    public bool IsFirstVisit { get; set; }
    public Intro _view = null;
    public CsHttpDownload m_csHttpDownload;

    private int m_nLastAccountId;
    private LitJson.JsonData m_jLoginData;
    /// <summary>
    /// Raised when login found no previous server and one was chosen automatically.
    /// </summary>
    public bool IsNoSelectServer = false;
    public bool m_bCharacterSelect = false;
    private string m_sDownLoadUrl;
    /// <summary>
    /// Holds the last code given to SetEmbeddedErrorMessage; ShowEmbeddedError acts only on the
    /// network-unstable and outdated-client values.
    /// </summary>
    private int m_nEmbeddedErrorCode = -1;
    private string m_sServerTime = null;

    /// <summary>
    /// Registers handlers for server replies to login, hero change and account hero info, plus the
    /// duplicated-login event. It then loads both saved credentials so AuthenticateUser and the
    /// guest button can tell whether a new account is needed.
    /// </summary>
    public IntroController(View controlledView, byte subOperationCode = (byte)USubOpSynchro.Basic) : base(controlledView, subOperationCode)
    {
        OperationHandlers.Add((short)ClientCommandName.LOGIN, new LoginHandler(this));
        OperationHandlers.Add((short)ClientCommandName.CHANGE_HERO, new ChangeHeroHandler(this));
        OperationHandlers.Add((short)ClientCommandName.MY_ACCOUNT_HERO_INFO, new MyAccountHeroInfoHandler(this));
        AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_EVENT_USER_LOGIN_DUPLICATED, new LoginDuplicatedEventHandler(this));

        // The cast throws if the controlled view is not an Intro; every view call below goes
        // through this field.
        _view = (Intro)controlledView;
        NoticeList = new List<string>();
        IsFirstVisit = true;

        // Both loads may clear IsFirstVisit, which is why it is set to true just before them.
        LoadUserCredential();
        LoadGuestUserCredential();
    }

    /// <summary>
    /// Starts the launch sequence; on success the finished handler moves on to GetSystemSettings.
    /// </summary>
    public void GetTrackingLocations()
    {
        TrackingLocationsASCommand command = new TrackingLocationsASCommand();
        command.Finished += GetTrackingLocations_Finished;
        command.Run();
    }

    /// <summary>
    /// Both the transport result and the response result must be OK. Either failure logs the trace
    /// and shows the view's retry prompt, and system settings are not requested.
    /// </summary>
    void GetTrackingLocations_Finished(object sender, EventArgs e)
    {
        TrackingLocationsASCommand command = (TrackingLocationsASCommand)sender;
        if (command.isOK)
        {
            TrackingLocationsASResponse response = (TrackingLocationsASResponse)command.response;
            if (response.isOK)
            {
                // The application_start event is sent only after the tracking locations have
                // loaded.
                Config.instance.SendTrackEvent("application_start", null);
                GetSystemSettings();
            }
            else
            {
                Util.LogError(response.Trace());
                _view.ReTry("GetTrackingLocations_Finished Error");
            }
        }
        else
        {
            Util.LogError(command.Trace());
            _view.ReTry("GetTrackingLocations_Finished Error");
        }
    }

    /// <summary>
    /// Both the saved id and the saved secret must be non-empty to form a credential; otherwise
    /// m_userCredential ends up null. Example: a saved id with an empty secret counts as no
    /// credential and leaves IsFirstVisit unchanged.
    /// </summary>
    private void LoadUserCredential()
    {
        string sUserId = PlayerPrefs.GetString("UserCredentialId");
        string sUserSecret = PlayerPrefs.GetString("UserCredentialSecret");
        
        UserCredential userCredential = null;

        if (!string.IsNullOrEmpty(sUserId) && !string.IsNullOrEmpty(sUserSecret))
        {
            userCredential = new UserCredential(sUserId, sUserSecret);
            IsFirstVisit = false;
        }

        m_userCredential = userCredential;
    }

    /// <summary>
    /// Same rule as LoadUserCredential, applied to the guest keys, so a device that has only signed
    /// in as a guest still counts as a returning visitor.
    /// </summary>
    private void LoadGuestUserCredential()
    {
        string sUserId = PlayerPrefs.GetString("GuestUserCredentialId");
        string sUserSecret = PlayerPrefs.GetString("GuestUserCredentialSecret");

        UserCredential userCredential = null;

        if (!string.IsNullOrEmpty(sUserId) && !string.IsNullOrEmpty(sUserSecret))
        {
            userCredential = new UserCredential(sUserId, sUserSecret);
            IsFirstVisit = false;
        }

        m_guestUserCredential = userCredential;
    }

    /// <summary>
    /// In the Calraro service mode, sign-in always goes through that mode's button handler.
    /// Otherwise a stored credential signs in directly, and a missing one opens the login view so
    /// the user can choose an account type.
    /// </summary>
    public void AuthenticateUser()
    {
        if (Config.instance.ServiceMode == EnServiceMode.Calraro)
        {
            Debug.Log("[IntroController] AuthenticateUser() \n\n 1. CalraroLoginButton_OnClicked() \n");

            CalraroLoginButton_OnClicked();
        }
        else
        {
            Debug.Log("[IntroController] AuthenticateUser() \n\n 1. m_userCredential == null ?  _view.Login_Open() : Login(m_userCredential.userId, m_userCredential.userSecret) \n");

            if (m_userCredential == null)
            {
                _view.Login_Open();
            }
            else
            {
                Login(m_userCredential.userId, m_userCredential.userSecret);
            }
        }
        
    }

    #region GOOGLE_LOGIN
    void OnInitError(string sErrorMessage)
    {
        Debug.Log("OnInitError " + sErrorMessage);
    }

    /// <summary>
    /// First half of a two-step sign-in: the native command obtains the Google user id, and its
    /// finished handler passes that id to the account server to create or find the user.
    /// </summary>
    public void GoogleLoginButton_OnClicked()
    {
        Debug.Log("GoogleLogin");
		LoginWithGoogleNACommand command = new LoginWithGoogleNACommand();
		command.Finished += OnLoginWithGoogleNACommand_Finished;
		command.Run();
	}

	/// <summary>
	/// Only a successful native result with a successful response leads on to the account-server
	/// step. Every failure shows the localized retry text and sends a login_fail tracking event.
	/// </summary>
	void OnLoginWithGoogleNACommand_Finished(object sender, EventArgs e)
    {
        Debug.Log("GoogleLoginNA");

        LoginWithGoogleNACommand command = (LoginWithGoogleNACommand)sender;
		if (command.isOK)
		{
            LoginWithGoogleNAResponse response = (LoginWithGoogleNAResponse)command.response;
			if (response.isOK)
			{
                CreateGoogleUserASCommand nextCommand = new CreateGoogleUserASCommand();
                nextCommand.Finished += OnCreateGoogleUserASCommand_Finished;

                nextCommand.googleUserId = response.googleUserId;
                nextCommand.Run();
			}
			else
			{
                _view.ReTry(Config.instance.Dic["A01_TXT_091"]);
                Config.instance.SendTrackEvent("login_fail", null);
			}
		}
		else
		{
            Util.LogError(command.TraceError());
            _view.ReTry(Config.instance.Dic["A01_TXT_091"]);
            Config.instance.SendTrackEvent("login_fail", null);
        }
    }

    /// <summary>
    /// Checks isAllOK rather than isOK. On success it closes the login view, shows a localized
    /// alert, and sends the returned id and secret through the normal Login path, which saves them.
    /// </summary>
    public void OnCreateGoogleUserASCommand_Finished(object sender, EventArgs e)
    {
        Debug.Log("OnCreateGoogleUserASCommand_Finished");
        Util.Log("OnCreateGoogleUserASCommand_Finished");

        CreateGoogleUserASCommand command = (CreateGoogleUserASCommand)sender;
        if (command.isAllOK)
        {
            CreateGoogleUserASResponse response = (CreateGoogleUserASResponse)command.response;

            _view.Login_Close();

            _view.Alert(Config.instance.Dic["A01_TXT_088"], Config.instance.Dic["A03_BTN_011"]);

            Login(response.userId, response.userSecret);
        }
        else
        {
            Util.LogError(command.Trace());
            _view.ReTry(Config.instance.Dic["A01_TXT_091"]);
            Config.instance.SendTrackEvent("login_fail", null);
        }
    }
    #endregion //GOOGLE_LOGIN

    #region FACEBOOK_LOGIN
    /// <summary>
    /// Facebook version of the Google flow: the native step yields an app id and a user id, which
    /// the account-server command turns into a game user id and secret.
    /// </summary>
    public void FacebookLoginButton_OnClicked()
    {
        LoginWithFacebookNACommand command = new LoginWithFacebookNACommand();
        command.Finished += OnLoginWithFacebookNACommand_Finished;
        command.Run();
    }

    /// <summary>
    /// Same success and failure rules as the Google native handler; only the two Facebook ids are
    /// passed on.
    /// </summary>
    void OnLoginWithFacebookNACommand_Finished(object sender, EventArgs e)
    {
        LoginWithFacebookNACommand command = (LoginWithFacebookNACommand)sender;
        if (command.isOK)
        {
            LoginWithFacebookNAResponse response = (LoginWithFacebookNAResponse)command.response;
            if (response.isOK)
            {
                Util.Log("facebookAppId = " + response.facebookAppId + ", facebookUserId = " + response.facebookUserId);

                CreateFacebookUserASCommand nextCommand = new CreateFacebookUserASCommand();
                nextCommand.Finished += OnCreateFacebookUserASCommand_Finished;

                nextCommand.facebookAppId = response.facebookAppId;
                nextCommand.facebookUserId = response.facebookUserId;
                nextCommand.Run();
            }
            else
            {
                Config.instance.SendTrackEvent("login_fail", null);
                _view.ReTry(Config.instance.Dic["A01_TXT_091"]);
            }
        }
        else
        {
            Util.LogError(command.TraceError());
            _view.ReTry(Config.instance.Dic["A01_TXT_091"]);
            Config.instance.SendTrackEvent("login_fail", null);
        }
    }

    /// <summary>
    /// On success this mirrors the Google handler: it closes the login view, shows the alert and
    /// hands the returned id and secret to Login.
    /// </summary>
    void OnCreateFacebookUserASCommand_Finished(object sender, EventArgs e)
    {
        Util.Log("OnCreateFacebookUserASCommand_Finished");

        CreateFacebookUserASCommand command = (CreateFacebookUserASCommand)sender;
        if (command.isOK)
        {
            CreateFacebookUserASResponse response = (CreateFacebookUserASResponse)command.response;

            _view.Login_Close();

            _view.Alert(Config.instance.Dic["A01_TXT_088"], Config.instance.Dic["A03_BTN_011"]);

            Login(response.userId, response.userSecret);
        }
        else
        {
            Util.LogError(command.Trace());
            _view.ReTry(command.error.Message);
            Config.instance.SendTrackEvent("login_fail", null);
            _view.ReTry(Config.instance.Dic["A01_TXT_091"]);
        }
    }
    #endregion //FACEBOOK_LOGIN

    /// <summary>
    /// Single entry point for every account type. The language id from Config is sent with the id
    /// and secret, and all post-login work happens in the finished handler.
    /// </summary>
    private void Login(string sUserId, string sUserSecret)
    {
        Debug.Log("[IntroController] Login(string sUserId, string sUserSecret, languageId) \n\n 1. sUserId : " + sUserId + "\n 2. Finished -> _view.Server_DisplayList() \n 3. GetGameAssetBundleList() or Next Operation \n");

        LoginASCommand command = new LoginASCommand();
        command.Finished += OnLoginASCommand_Finished;

        command.userId = sUserId;
        command.userSecret = sUserSecret;
        command.languageId = Config.instance.LanguageId;
        command.Run();
    }

    /// <summary>
    /// Central post-login step: it records the user, picks the game server, saves credentials, and
    /// then returns to the lobby, re-enters character selection, or starts the first asset
    /// download. It needs GameServerGroupList and ServerList from an earlier GetServerList(0) call,
    /// because both are dereferenced here without a null check.
    /// </summary>
    private void OnLoginASCommand_Finished(object sender, EventArgs e)
    {
        LoginASCommand command = (LoginASCommand)sender;
        if (command.isOK)
        {
            LoginASResponse response = (LoginASResponse)command.response;
            if (response.isOK)
            {
                Debug.Log("=============================================================");
                Config.instance.SendTrackEvent("login_complete", null);

                // Id and secret are copied from the command that was sent, so the saved credential
                // is exactly the pair used to sign in.
                User user = new User();
                user.userType = response.userType;
                user.userId = command.userId;
                user.userSecret = command.userSecret;
                user.accessToken = response.accessToken;

                Config.instance.CurrentUser = user;
                UserGameServerList = response.UserGameServerList;

                // Copies each group's last-used virtual server from the response; a group the
                // response does not mention keeps its current value.
                for (int i = 0; i < GameServerGroupList.Count; i++)
                {
                    if (response.UserGameServerLasts.ContainsKey(GameServerGroupList[i].GroupId))
                    {
                        GameServerGroupList[i].LastVirtualGameServerId = response.UserGameServerLasts[GameServerGroupList[i].GroupId];
                    }
                }

                // A positive value means the account has played before. Example: a value of 12
                // selects the server whose VirtualGameServerId is 12. If no listed server has that
                // id, the final server in the list is used instead, while Config and the user
                // still record 12.
                if (response.lastVirtualGameServer > 0)
                {
                    user.LastVirtualGameServer = Config.instance.SelectedVirtualServerId = response.lastVirtualGameServer;

                    SelectedServer = ServerList.Find(a => a.VirtualGameServerId == user.LastVirtualGameServer);

                    if (SelectedServer == null)
                    {
                        SelectedServer = ServerList[ServerList.Count - 1];

                        // The FirstLogin key is only written when exactly one server group
                        // existed. Seeing it while several groups now exist means that state no
                        // longer holds, so the key is removed and saved at once.
                        if (PlayerPrefs.HasKey("FirstLogin") && GameServerGroupList.Count > 1)
                        {
                            PlayerPrefs.DeleteKey("FirstLogin");
                            PlayerPrefs.Save();
                        }
                    }

                    Config.instance.SelectedServerName = SelectedServer.ServerName;
                    Config.instance.SelectedServerTimeZone = SelectedServer.TimeZone;
                    Config.instance.SelectedServerId = SelectedServer.GameServerId;

                    // Keeps the group's last-used id in step with the server actually chosen,
                    // which can differ from the response after the fallback.
                    GameServerGroup g = GameServerGroupList.Find((GameServerGroup a) => { return a.GroupId == SelectedServer.GroupId; });
                    if (g != null)
                    {
                        g.LastVirtualGameServerId = SelectedServer.VirtualGameServerId;
                    }
                }
                else
                {
                    // With no previous server, the first recommended server is taken, or else the
                    // final server in the list, and that choice is recorded as the user's last
                    // server.
                    SelectedServer = ServerList.Find(a => a.IsRecommend == true);

                    if (SelectedServer == null)
                    {
                        SelectedServer = ServerList[ServerList.Count - 1];
                    }

                    user.LastVirtualGameServer = Config.instance.SelectedVirtualServerId = SelectedServer.VirtualGameServerId;
                    Config.instance.SelectedServerName = SelectedServer.ServerName;
                    Config.instance.SelectedServerTimeZone = SelectedServer.TimeZone;
                    Config.instance.SelectedServerId = SelectedServer.GameServerId;

                    
                    if (PlayerPrefs.HasKey("FirstLogin") && GameServerGroupList.Count > 1)
                    {
                        PlayerPrefs.DeleteKey("FirstLogin");
                        PlayerPrefs.Save();
                    }

                    IsNoSelectServer = true;

                }

                // Overwritten after every successful login, so the next AuthenticateUser call
                // signs in as this account.
                SetUserCredential(user.userId, command.userSecret);

                // Guest accounts are also stored under the guest keys, so the guest button can
                // reuse them after the main credential changes.
                if (user.userType == (int)UserType.USER_TYPE_GUEST)
                {
                    SetGuestUserCredential(user.userId, command.userSecret);
                }

                SetUserType(user);
                _view.CloseBackground();


                // The two Config transform flags mark a re-login that comes from logout or from
                // character selection. Each flag is cleared here so it applies only once, and
                // neither path requests the asset bundle list again.
                if (Config.instance.isTransform_Logout)
                {
                    UnloadUnusedAssets(false);
                    GC.Collect();
                    Config.instance.isTransform_Logout = false;
                    m_currentUser = user;
                    _view.Logo_Dispose();
                    _view.Agreement_Dispose();
                    _view.Loading_Dispose();
                    _view.MainLobby_Open();

                }
                else if (Config.instance.isTransform_CharacterSelect)
                {
                    UnloadUnusedAssets(false);
                    GC.Collect();
                    Config.instance.isTransform_CharacterSelect = false;
                    m_currentUser = user;
                    _view.isTransform_CharacterSelect = true;
                    m_bCharacterSelect = true;
                    _view.Agreement_Dispose();
                    _view.Loading_Dispose();
                    _view.MainLobby_GameStart();
                }
                else
                {
                    // Only the first login in this controller's lifetime starts the asset bundle
                    // list request; later logins just replace the current user.
                    if (m_currentUser == null)
                    {
                        GetGameAssetBundleList();
                    }

                    m_currentUser = user;
                }
            }
            else
            {
                // Failures show a retry prompt with fixed text and send login_fail; no credential
                // is saved or cleared.
                _view.ReTry("LoginASResponse Error");
                Config.instance.SendTrackEvent("login_fail", null);
            }
        }
        else
        {
            Util.LogError(command.Trace());
            _view.ReTry("LoginASCommand Error");
            Config.instance.SendTrackEvent("login_fail", null);
        }

    }

    //에셋 번들을 되도록 메모리에서 언로드함 
    void UnloadUnusedAssets(bool bForceUnloadInAndroid = false)
    {
        // Resources.UnloadUnusedAssets runs only when the caller passes true.
        if (bForceUnloadInAndroid)
        {
            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// Maps the numeric user type to a label; a type outside the four listed here leaves m_userType
    /// unchanged.
    /// </summary>
    private void SetUserType(User user)
    {
        if (user.userType == (int)UserType.USER_TYPE_GUEST)
        {
            m_userType = "Guest";
        }
        else if (user.userType == (int)UserType.USER_TYPE_FACEBOOK)
        {
            m_userType = "Facebook";
        }
        else if (user.userType == (int)UserType.USER_TYPE_GOOGLE)
        {
            m_userType = "Google";
        }
        else if (user.userType == (int)UserType.USER_TYPE_CALRARO)
        {
            m_userType = "Calraro";
        }
    }

    /// <summary>
    /// An empty id or secret leaves a null credential in memory, so the next AuthenticateUser call
    /// opens the login view.
    /// </summary>
    private void SetUserCredential(string sUserId, string sUserSecret)
    {
        UserCredential userCredential = null;

        if (!string.IsNullOrEmpty(sUserId) && !string.IsNullOrEmpty(sUserSecret))
        {
            userCredential = new UserCredential(sUserId, sUserSecret);
        }

        m_userCredential = userCredential;

        SaveUserCredential();
    }

    /// <summary>
    /// Writes the credential to PlayerPrefs and saves right away, so the pair survives even if the
    /// app stops soon after login.
    /// </summary>
    private void SaveUserCredential()
    {
        string sUserId = null;
        string sUserSecret = null;

        if (m_userCredential != null)
        {
            sUserId = m_userCredential.userId;
            sUserSecret = m_userCredential.userSecret;
        }

        UnityEngine.PlayerPrefs.SetString("UserCredentialId", sUserId);
        UnityEngine.PlayerPrefs.SetString("UserCredentialSecret", sUserSecret);
        UnityEngine.PlayerPrefs.Save();
    }

    /// <summary>
    /// Same rule as SetUserCredential, applied to the guest slot.
    /// </summary>
    private void SetGuestUserCredential(string sUserId, string sUserSecret)
    {
        UserCredential userCredential = null;

        if (!string.IsNullOrEmpty(sUserId) && !string.IsNullOrEmpty(sUserSecret))
        {
            userCredential = new UserCredential(sUserId, sUserSecret);
        }

        m_guestUserCredential = userCredential;

        SaveGuestUserCredential();
    }

    /// <summary>
    /// Called right after SetUserCredential with the same id and secret; it writes them under the
    /// guest keys and saves at once.
    /// </summary>
    private void SaveGuestUserCredential()
    {
        string sUserId = null;
        string sUserSecret = null;

        if (m_userCredential != null)
        {
            sUserId = m_guestUserCredential.userId;
            sUserSecret = m_guestUserCredential.userSecret;
        }

        PlayerPrefs.SetString("GuestUserCredentialId", sUserId);
        PlayerPrefs.SetString("GuestUserCredentialSecret", sUserSecret);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// A stored guest credential signs in right away; without one, the account server first creates
    /// a new guest user.
    /// </summary>
    public void GuestLoginButton_OnClicked()
    {
        Debug.Log("GuestLoginButton_OnClicked");

        if (m_guestUserCredential != null)
        {
            Login(m_guestUserCredential.userId, m_guestUserCredential.userSecret);
        }
        else
        {
            CreateGuestUserASCommand command = new CreateGuestUserASCommand();
            command.Finished += OnCreateGuestUserASCommand_Finished;

            command.Run();
        }
    }

    /// <summary>
    /// Checks isAllOK. On success it closes the login view and passes the new guest id and secret
    /// to Login, which stores them under both sets of keys.
    /// </summary>
    private void OnCreateGuestUserASCommand_Finished(object sender, EventArgs e)
    {
        CreateGuestUserASCommand command = (CreateGuestUserASCommand)sender;
        if (command.isAllOK)
        {
            CreateGuestUserASResponse response = (CreateGuestUserASResponse)command.response;

            _view.Login_Close();
            Login(response.userId, response.userSecret);
        }
        else
        {
            Util.LogError(command.Trace());
            _view.ReTry("CreateGuestUserASCommand Error");
        }
    }

    /// <summary>
    /// Opens the main lobby only after a user has logged in; with no user, nothing happens. A
    /// LastVirtualGameServer of 0 falls back to the final server in ServerList, and Config is
    /// updated to match.
    /// </summary>
    public void OpenGameStart()
    {
        Debug.Log("[IntroController] OpenGameStart() \n\n 1. LastConnected Server Read -> _view.MainLobby_Open( EnterServer or Server ) \n ");

        if (m_currentUser != null )
        {
            if(m_currentUser.LastVirtualGameServer == 0)   
            {
                m_currentUser.LastVirtualGameServer = Config.instance.SelectedVirtualServerId = ServerList[ServerList.Count - 1].VirtualGameServerId;
                SelectedServer = ServerList[ServerList.Count - 1];

                Config.instance.SelectedServerName = SelectedServer.ServerName;
                Config.instance.SelectedServerTimeZone = SelectedServer.TimeZone;
                Config.instance.SelectedServerId = SelectedServer.GameServerId;

                _view.MainLobby_Open(SelectedServer);
            }
            else
            {
                _view.MainLobby_Open(SelectedServer);
            }
        }

    }

    /// <summary>
    /// An nDv of 0 loads the full list at launch, and 1 refreshes it for the server popup; the
    /// value reaches the finished handler through stateData. With no network, the only choice
    /// offered is to quit.
    /// </summary>
    public void GetServerList(int nDv)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            _view.Alert(Config.instance.Dic["A01_TXT_080"], Config.instance.Dic["A01_BTN_019"], () => Application.Quit());
        }
        else
        {
            Debug.Log("[IntroController] GetServerList(int nDv) \n\n 1. nDv : " + nDv + "\n 2. Finished -> _view.Init() \n");

            GameServersASCommand command = new GameServersASCommand();
            command.Finished += GameServersASCommand_Finished;
            command.stateData = nDv;
            command.Run();
        }
    }

    /// <summary>
    /// Any command or response failure shows an alert whose only action quits the app.
    /// </summary>
    private void GameServersASCommand_Finished(object sender, EventArgs e)
    {
        GameServersASCommand command = (GameServersASCommand)sender;
        if (command.isOK)
        {
            GameServersASResponse response = (GameServersASResponse)command.response;
            if (response.isOK)
            {
                // Launch load: replaces the groups and servers. The view is initialised only if at
                // least one server came back; an empty list leaves the intro without a next step.
                if ((int)command.stateData == 0)
                {
                    GameServerGroupList = response.ServerGroupList;
                    // FirstLogin is set only when the service has a single group, and only once;
                    // the login handler removes it if more than one group appears later.
                    if(GameServerGroupList != null && GameServerGroupList.Count == 1 && !PlayerPrefs.HasKey("FirstLogin"))
                    {
                        PlayerPrefs.SetInt("FirstLogin", 1);
                        PlayerPrefs.Save();
                    }
                    ServerList = response.ServerList;
                    if (ServerList.Count > 0)
                    {
                        Config.instance.SendTrackEvent("Complete_SplashScreen", null);
                        _view.Init(IsFirstVisit);
                    }
                }
                else if((int)command.stateData == 1)
                {
                    // Refresh: merges by VirtualGameServerId, updating known servers in place so
                    // SelectedServer keeps pointing at a live entry, and appending new ones.
                    // Servers that are no longer returned stay in the list, and groups are not
                    // refreshed. Example: old ids 1 and 2 merged with new ids 2 and 3 give 1, 2
                    // (updated) and 3.
                    List<Server> newServerList = response.ServerList;

                    for(int i = 0; i < newServerList.Count; i++)
                    {
                        Server oldServer = ServerList.Find(a => a.VirtualGameServerId == newServerList[i].VirtualGameServerId);

                        if(oldServer == null)
                        {
                            ServerList.Add(newServerList[i]);
                        }
                        else
                        {
                            oldServer.Update(newServerList[i]);
                        }
                    }
                    _view.Server_OpenPopup();
                }
            }
            else
            {
                Util.LogError(response.Trace());
                _view.Alert("GameServersASResponse Error", Config.instance.Dic["A01_BTN_016"], () => Application.Quit());
            }
        }
        else
        {
            Util.LogError(command.Trace());
            _view.Alert("GameServersASCommand Error", Config.instance.Dic["A01_BTN_016"], () => Application.Quit());
        }
    }

    /// <summary>
    /// Chooses the message and button text by language first. A language outside the listed cases
    /// falls back to the service code, and an unknown code falls back to English. The network alert
    /// quits the app, the outdated-client alert opens m_sDownLoadUrl, and any other stored code
    /// shows nothing.
    /// </summary>
    private void ShowEmbeddedError(string sLanguage, int nServiceCode)
    {
        if (m_nEmbeddedErrorCode == (int)EmbeddedResult.NetworkInstable)
        {
            string sMessage;
            string sButtonMessage;

            switch (Config.instance.ConvertToServerLanguage(sLanguage))
            {
            case EnServerLanguage.Korean:
                sMessage    = "네트워크 상태가 불안정합니다.\n네트워크를 확인하신 후 다시 시도해주세요.";
                sButtonMessage = "닫기";
                break;
            case EnServerLanguage.German:
                sMessage    = "Die Netzwerk Verbindung is instabil.\nBitte überprüfe dein Netzwerk und versuche es erneut.";
                sButtonMessage = "Schließen";
                break;
            case EnServerLanguage.French:
                sMessage    = "Votre connexion réseau est instable.\nVérifiez votre connexion et réessayez";
                sButtonMessage = "Fermer";
                break;
            case EnServerLanguage.Chinese:
                sMessage    = "網路狀態不穩定，\n請於網路確認完畢後再試一次。";
                sButtonMessage = "關閉";
                break;
            case EnServerLanguage.Japanese:
                sMessage    = "通信エラーにより接続出来ません。\n電波の良い場所で再度お試しください。";
                sButtonMessage = "Close";
                break;
            case EnServerLanguage.Arabic:
                sMessage    = RTLService.RTL.Convert("اتصال هاتفك بشبكة الإنترنت غير مستقر.", RTLService.RTL.NumberFormat.Latin, false) + "\n" + RTLService.RTL.Convert("لرجاء التأكد من استقرار الاتصال و", RTLService.RTL.NumberFormat.Latin, false) + "\n" + RTLService.RTL.Convert("المحاولة من جديد.", RTLService.RTL.NumberFormat.Latin, false);
                sButtonMessage = RTLService.RTL.Convert("إغلاق", RTLService.RTL.NumberFormat.Latin, false);
                break;
            case EnServerLanguage.English:
            case EnServerLanguage.Thai:
                sMessage    = "The network status is unstable.\nPlease check your network and try again.";
                sButtonMessage = "Close";
                break;
            default:
                // Region fallback, used only when the language matched none of the cases above.
                switch ((EnServiceCode)nServiceCode)
                {
                    case EnServiceCode.KR:
                        sMessage    = "네트워크 상태가 불안정합니다.\n네트워크를 확인하신 후 다시 시도해주세요.";
                        sButtonMessage = "닫기";
                        break;
                    case EnServiceCode.PH:
                        sMessage    = "The network status is unstable.\nPlease check your network and try again.";
                        sButtonMessage = "Close";
                        break;
                    case EnServiceCode.JP:
                        sMessage    = "通信エラーにより接続出来ません。\n電波の良い場所で再度お試しください。";
                        sButtonMessage = "Close";
                        break;
                    case EnServiceCode.US:
                        sMessage    = "The network status is unstable.\nPlease check your network and try again.";
                        sButtonMessage = "Close";
                        break;
                    case EnServiceCode.TW:
                        sMessage    = "網路狀態不穩定，\n請於網路確認完畢後再試一次。";
                        sButtonMessage = "關閉";
                        break;
                    case EnServiceCode.ME:
                        sMessage    = RTLService.RTL.Convert("تصال هاتفك بشبكة الإنترنت غير مستقر.", RTLService.RTL.NumberFormat.Latin, false) + "\n" + RTLService.RTL.Convert("لرجاء التأكد من استقرار الاتصال و", RTLService.RTL.NumberFormat.Latin, false) + "\n" + RTLService.RTL.Convert("المحاولة من جديد.", RTLService.RTL.NumberFormat.Latin, false);
                        sButtonMessage = RTLService.RTL.Convert("إغلاق", RTLService.RTL.NumberFormat.Latin, false);
                        break;
                    default:
                        sMessage    = "The network status is unstable.\nPlease check your network and try again.";
                        sButtonMessage = "Close";
                        break;
                }
                break;
            }

            // The only button action ends the application.
            _view.Alert(sMessage, sButtonMessage, () =>
            {
                Application.Quit();
            });
        }
        else if (m_nEmbeddedErrorCode == (int)EmbeddedResult.ClientVersionOutdated)
        {
            string sMessage;
            string sButtonMessage;

            switch (Config.instance.ConvertToServerLanguage(sLanguage))
            {
            case EnServerLanguage.Korean:
                sMessage    = "게임 버전 업데이트 후 다시 실행해주세요.\n'확인'버튼을 누르시면 업데이트 링크로 이동합니다.";
                sButtonMessage = "확인";
                break;
            case EnServerLanguage.German:
                sMessage    = "Bitte aktualisiere die Spielversion and versuche es erneut.\nKlicke \"OK\" um zur Update-Seite zu gelangen.";
                sButtonMessage = "OK";
                break;
            case EnServerLanguage.French:
                sMessage    = "Veuillez mettre à jour Flyff Legacy et réessayez.";
                sButtonMessage = "OK";
                break;
            case EnServerLanguage.Chinese:
                sMessage    = "請於遊戲版本更新後再執行一次，\n點擊「確認」按鈕後，將移動至更新連結。";
                sButtonMessage = "確認";
                break;
            case EnServerLanguage.Japanese:
                sMessage    = "アプリの最新バージョンが公開されています。\nアップデートをお願いします。";
                sButtonMessage = "OK";
                break;
            case EnServerLanguage.Arabic:
                sMessage    = RTLService.RTL.Convert("الرجاء تحديث نسخة اللعبة لديك ثم المحاولة من جديد", RTLService.RTL.NumberFormat.Latin, false) + "\n" + RTLService.RTL.Convert("أضغط 'موافق' للانتقال إلى صفحة التحديث", RTLService.RTL.NumberFormat.Latin, false);
                sButtonMessage = RTLService.RTL.Convert("موافق", RTLService.RTL.NumberFormat.Latin, false);
                break;
            case EnServerLanguage.English:
            case EnServerLanguage.Thai:
                sMessage    = "Please update the Game Version and try again.\nClick the 'OK' button to go to the update page.";
                sButtonMessage = "OK";
                break;
            default:
                switch ((EnServiceCode)nServiceCode)
                {
                case EnServiceCode.KR:
                    sMessage    = "게임 버전 업데이트 후 다시 실행해주세요.\n'확인'버튼을 누르시면 업데이트 링크로 이동합니다.";
                    sButtonMessage = "확인";
                    break;
                case EnServiceCode.PH:
                    sMessage    = "Please update the Game Version and try again.\nClick the 'OK' button to go to the update page.";
                    sButtonMessage = "OK";
                    break;
                case EnServiceCode.JP:
                    sMessage    = "アプリの最新バージョンが公開されています。\nアップデートをお願いします。";
                    sButtonMessage = "OK";
                    break;
                case EnServiceCode.US:
                    sMessage    = "Please update the Game Version and try again.\nClick the 'OK' button to go to the update page.";
                    sButtonMessage = "OK";
                    break;
                case EnServiceCode.TW:
                    sMessage    = "請於遊戲版本更新後再執行一次，\n點擊「確認」按鈕後，將移動至更新連結。";
                    sButtonMessage = "確認";
                    break;
                case EnServiceCode.ME:
                    sMessage    = RTLService.RTL.Convert("الرجاء تحديث نسخة اللعبة لديك ثم المحاولة من جديد", RTLService.RTL.NumberFormat.Latin, false) + "\n" + RTLService.RTL.Convert("أضغط 'موافق' للانتقال إلى صفحة التحديث", RTLService.RTL.NumberFormat.Latin, false);
                    sButtonMessage = RTLService.RTL.Convert("موافق", RTLService.RTL.NumberFormat.Latin, false);
                    break;
                default:
                    sMessage    = "Please update the Game Version and try again.\nClick the 'OK' button to go to the update page.";
                    sButtonMessage = "OK";
                    break;
                }
                break;
            }

            // The button sends the user to the download URL; the app is not closed here.
            _view.Alert(sMessage, sButtonMessage, () =>
            {
                Application.OpenURL(m_sDownLoadUrl);
            });
        }
    }

    /// <summary>
    /// The code is stored first because, outside UNITY_ONLY mode, the message depends on a language
    /// that arrives later through a callback. In UNITY_ONLY mode, ShowEmbeddedError is called at
    /// once with "ko" and the configured service code. Otherwise SystemLanguageNACommand runs with
    /// SetEmbeddedErrorMessage_Finished as its handler.
    /// </summary>
    private void SetEmbeddedErrorMessage(int nEmbeddedErrorCode)
    {
        m_nEmbeddedErrorCode = nEmbeddedErrorCode;

        if (Config.instance.ConnectMode == EnConnectMode.UNITY_ONLY)
        {
            ShowEmbeddedError( "ko", (int) Config.instance.ServiceCode );
        }
        else
        {
            SystemLanguageNACommand command = new SystemLanguageNACommand();
            command.Finished += SetEmbeddedErrorMessage_Finished;
            command.Run();
        }
    }
}
