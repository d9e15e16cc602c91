/*
 * Drives the intro scene through an IntroScene harness with a scripted account service and game
 * server. The tests cover start-up tracking and the server list, version and network failures, and
 * guest, saved, third-party and service-mode logins. They also cover server selection, returns
 * from the game scene, and game-server login with a hero choice. Shows and EngineLoop.RunUntil
 * return true once the output or a condition reaches the expected state, and steps that finish
 * later are awaited through them. PlayerPrefs and Config.instance carry login state from one step
 * to the next, which is why tests reload prefs or set Config fields before calling Load again.
 */
using System.Globalization;
using ClientCommon;
using ClientCommon.CommandBody;
using Servers;
using UnityEngine;
using Xunit;

public class IntroTests
{
    [Fact]
    public void StartUpListsTheServersAndOpensTheLoginOnAFirstVisit()
    {
        using (IntroScene intro = new IntroScene())
        {
            // On a first visit the login popup opens, the FirstLogin pref is written, and the
            // three listed servers form a single game server group.
            Assert.True(intro.Shows("Login popup opened"));
            string output = intro.Output.ToString();
            Assert.Contains("[Track] application_start", output);
            Assert.Contains("[Track] Complete_SplashScreen", output);
            Assert.Contains("Servers listed, first visit", output);
            Assert.Equal(3, intro.Controller.ServerList.Count);
            Assert.Single(intro.Controller.GameServerGroupList);
            Assert.True(PlayerPrefs.HasKey("FirstLogin"));
        }
    }

    [Fact]
    public void AnOutdatedClientSendsThePlayerToTheDownload()
    {
        // The UI culture is forced to English so the alert text matches; the finally block puts
        // the previous culture back.
        CultureInfo culture = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        try
        {
            // prepare changes the account service's latest client version so this client counts as
            // outdated, which the test expects to stop start-up before the server list.
            using (IntroScene intro = new IntroScene(prepare: accounts => accounts.LatestClientVersion = "1.2.0"))
            {
                Assert.True(intro.Shows("Alert: Please update the Game Version"));
                Assert.DoesNotContain("Servers listed", intro.Output.ToString());
                // Confirming the update alert is expected to open the download page through
                // Application.OpenURL.
                intro.View.Alert_OnClicked();
                Assert.Contains("Application.OpenURL http://127.0.0.1/download/client", intro.Output.ToString());
            }
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void AnUnreachableAccountServerAsksForARetryThenShowsTheNetworkErrorInTheSystemLanguage()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        try
        {
            // A right-to-left language is used to check that the button label passes through
            // RTLService's conversion before it is shown.
            CultureInfo.CurrentUICulture = new CultureInfo("ar-SA");
            // Passing false leaves the account server unreachable here, so the first request fails
            // with a retry prompt.
            using (IntroScene intro = new IntroScene(false))
            {
                Assert.True(intro.Shows("Retry: GetTrackingLocations_Finished Error"));
                // Asking for the system settings again fails too, this time with the network error
                // and its converted close button.
                intro.Controller.GetSystemSettings();
                string button = RTLService.RTL.Convert("إغلاق", RTLService.RTL.NumberFormat.Latin, false);
                Assert.True(intro.Shows("[" + button + "]"));
                // The converted label must differ from the raw text, which shows the conversion
                // actually ran.
                Assert.NotEqual("إغلاق", button);
                intro.View.Alert_OnClicked();
                // Confirming the network error quits the application.
                Assert.True(Application.isQuitting);
            }

            // A language with no text of its own falls back on the service code (KR in the settings).
            CultureInfo.CurrentUICulture = new CultureInfo("sv-SE");
            using (IntroScene intro = new IntroScene(false))
            {
                intro.Controller.GetSystemSettings();
                // The expected alert is the service code's text from the settings, used because
                // this language has none of its own.
                Assert.True(intro.Shows("Alert: 네트워크 상태가 불안정합니다."));
            }
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void GuestLoginCreatesAGuestOnceAndOpensTheLobby()
    {
        string userId;
        using (IntroScene intro = new IntroScene())
        {
            Assert.True(intro.Shows("Login popup opened"));
            // Guest login saves the new id under both credential keys and registers a guest user.
            // It selects virtual server 12 and leaves IsNoSelectServer true.
            intro.Controller.GuestLoginButton_OnClicked();
            Assert.True(intro.Shows("Lobby opened on Borealis"));
            userId = PlayerPrefs.GetString("GuestUserCredentialId");
            Assert.Equal(userId, PlayerPrefs.GetString("UserCredentialId"));
            Assert.Equal((int)UserType.USER_TYPE_GUEST, intro.Accounts.FindUser(userId).userType);
            Assert.Equal(12, Config.instance.SelectedVirtualServerId);
            Assert.True(intro.Controller.IsNoSelectServer);

            // The guest button again logs the saved guest in; no new user is made.
            intro.Controller.GuestLoginButton_OnClicked();
            // Splitting on the tracking line gives 3 parts once it has appeared twice, one per
            // login.
            Assert.True(EngineLoop.RunUntil(() => intro.Output.ToString().Split("[Track] login_complete").Length == 3, 600));
            Assert.Equal(userId, Config.instance.CurrentUser.userId);
            // Exactly one output line says the lobby opened, so the second guest login is expected
            // not to open it again.
            Assert.Single(intro.Output.ToString().Split('\n'), line => line.Contains("Lobby opened"));
        }
    }

    [Fact]
    public void ASavedCredentialLogsInAtStartAndAWrongOneIsRefused()
    {
        using (IntroScene intro = new IntroScene())
        {
            Assert.True(intro.Shows("Login popup opened"));
            intro.Controller.GuestLoginButton_OnClicked();
            Assert.True(intro.Shows("Lobby opened"));

            // A restart reads the saved credential and logs in without the popup.
            intro.Output.GetStringBuilder().Clear();
            // Reloading prefs and calling Load again acts as a restart that finds the stored
            // credential.
            PlayerPrefs.Reload();
            intro.Load();
            Assert.True(intro.Shows("Lobby opened on Borealis"));
            // The bare "Servers listed" line, not the first-visit variant, shows the saved-login
            // path; carriage returns are removed so either line ending matches.
            Assert.Contains("Servers listed\n", intro.Output.ToString().Replace("\r", ""));
            Assert.DoesNotContain("Login popup opened", intro.Output.ToString());

            // A wrong saved secret makes the start-up login fail with a retry prompt and a
            // login_fail track.
            PlayerPrefs.SetString("UserCredentialSecret", "wrong");
            intro.Load();
            Assert.True(intro.Shows("Retry: LoginASResponse Error"));
            Assert.Contains("[Track] login_fail", intro.Output.ToString());
        }
    }

    [Fact]
    public void CalraroModeSignsInThroughCalraro()
    {
        // load: false lets the test switch the service mode before the first load runs.
        using (IntroScene intro = new IntroScene(load: false))
        {
            Config.instance.ServiceMode = EnServiceMode.Calraro;
            intro.Load();
            Assert.True(intro.Shows("Lobby opened"));
            Assert.Equal((int)UserType.USER_TYPE_CALRARO, Config.instance.CurrentUser.userType);
            Assert.DoesNotContain("Login popup opened", intro.Output.ToString());

            // With no signed-in native account, the login button is expected to show a retry with
            // the A01_TXT_091 text.
            NativeSide.SignedInAccount = null;
            intro.Controller.CalraroLoginButton_OnClicked();
            Assert.True(intro.Shows("Retry: " + Config.instance.Dic["A01_TXT_091"]));
        }
    }

    [Fact]
    public void GoogleAndFacebookLoginsMakeTheirUserOnce()
    {
        using (IntroScene intro = new IntroScene())
        {
            Assert.True(intro.Shows("Login popup opened"));
            intro.Controller.GoogleLoginButton_OnClicked();
            Assert.True(intro.Shows("Lobby opened"));
            Assert.Equal((int)UserType.USER_TYPE_GOOGLE, Config.instance.CurrentUser.userType);
            string googleUser = Config.instance.CurrentUser.userId;

            // Switching providers makes a Facebook user and shows the A01_TXT_088 alert.
            intro.Controller.FacebookLoginButton_OnClicked();
            Assert.True(EngineLoop.RunUntil(() => Config.instance.CurrentUser.userType == (int)UserType.USER_TYPE_FACEBOOK, 600));
            Assert.Contains("Alert: " + Config.instance.Dic["A01_TXT_088"], intro.Output.ToString());

            // Google again is expected to log in the user made before rather than a new one.
            intro.Controller.GoogleLoginButton_OnClicked();
            Assert.True(EngineLoop.RunUntil(() => Config.instance.CurrentUser.userType == (int)UserType.USER_TYPE_GOOGLE, 600));
            Assert.Equal(googleUser, Config.instance.CurrentUser.userId);

            NativeSide.SignedInAccount = null;
            intro.Controller.FacebookLoginButton_OnClicked();
            Assert.True(intro.Shows("Retry: " + Config.instance.Dic["A01_TXT_091"]));
        }
    }

    [Fact]
    public void TheLastServerIsSelectedAndAnUnlistedOneFallsToTheListsLast()
    {
        using (IntroScene intro = new IntroScene())
        {
            Assert.True(intro.Shows("Login popup opened"));
            intro.Controller.GuestLoginButton_OnClicked();
            Assert.True(intro.Shows("Lobby opened"));
            AccountUser user = intro.Accounts.FindUser(Config.instance.CurrentUser.userId);

            // With 11 recorded as the last virtual server and listed in lastServers, a reload
            // selects Aurora and marks 11 as the group's last virtual server.
            user.lastVirtualGameServer = 11;
            user.lastServers.Add(new[] { 1, 11 });
            intro.Load();
            Assert.True(EngineLoop.RunUntil(() => Config.instance.SelectedServerName == "Aurora", 600));
            Assert.Equal(11, intro.Controller.GameServerGroupList[0].LastVirtualGameServerId);
            Assert.False(intro.Controller.IsNoSelectServer);

            // 99 is in no list, so selection falls to the list's last entry: virtual server 13,
            // server id 2, named Cygnus.
            user.lastVirtualGameServer = 99;
            intro.Load();
            Assert.True(EngineLoop.RunUntil(() => Config.instance.SelectedServerName == "Cygnus", 600));
            Assert.Equal(13, intro.Controller.GameServerGroupList[0].LastVirtualGameServerId);
            Assert.Equal(2, Config.instance.SelectedServerId);
        }
    }

    [Fact]
    public void LogoutAndCharacterSelectReturnsSkipTheAssetBundles()
    {
        using (IntroScene intro = new IntroScene())
        {
            Assert.True(intro.Shows("Login popup opened"));
            intro.Controller.GuestLoginButton_OnClicked();
            Assert.True(intro.Shows("Lobby opened on"));

            // The logout command answered in the Game scene brings the intro back, logged in with the saved guest.
            Config.instance.SelectedPlayCharacter = new PlayCharacter { CharacterAccountId = 7, ContinentId = 1 };
            intro.Server.Script((short)RESTAPI.LogOut, new Body());
            Application.LoadLevel("Game");
            EngineLoop.RunFrame();
            intro.Output.GetStringBuilder().Clear();
            // Sending LogOut from the game controller is expected to load the intro again with the
            // logout flag cleared.
            InGameController.Inst.SendGenericCommand(new Body(), (ClientCommandName)RESTAPI.LogOut, true, false);
            // This lobby line ends right after "opened" followed by the platform newline, unlike
            // the variant that names a server.
            Assert.True(intro.Shows("Lobby opened\n".Replace("\n", System.Environment.NewLine)));
            Assert.Equal("Intro", Application.loadedLevelName);
            Assert.False(Config.instance.isTransform_Logout);
            // The logo, agreement and loading screens are expected to be closed on this return
            // rather than played.
            foreach (string line in new[] { "Logo closed", "Agreement closed", "Loading closed" }) Assert.Contains(line, intro.Output.ToString());

            // With the character-select flag set, loading goes straight to game start and never
            // opens the lobby.
            Config.instance.isTransform_CharacterSelect = true;
            intro.Load();
            Assert.True(intro.Shows("Game start"));
            Assert.True(intro.View.isTransform_CharacterSelect);
            Assert.True(intro.Controller.m_bCharacterSelect);
            Assert.DoesNotContain("Lobby opened on", intro.Output.ToString());
        }
    }

    [Fact]
    public void TheServerListRefreshMergesKnownAndNewServers()
    {
        using (IntroScene intro = new IntroScene())
        {
            Assert.True(intro.Shows("Login popup opened"));
            // The first server object is kept and renamed and the third is removed, so the refresh
            // has one known and one missing entry to merge.
            Server aurora = intro.Controller.ServerList[0];
            aurora.ServerName = "Old name";
            intro.Controller.ServerList.RemoveAt(2);
            intro.Controller.GetServerList(1);
            Assert.True(intro.Shows("Server list refreshed"));
            Assert.Equal(3, intro.Controller.ServerList.Count);
            // The refresh keeps the same object for the known server and restores its name, and it
            // adds the missing server back at the end.
            Assert.Same(aurora, intro.Controller.ServerList[0]);
            Assert.Equal("Aurora", aurora.ServerName);
            Assert.Equal("Cygnus", intro.Controller.ServerList[2].ServerName);

            // With no network the refresh shows the A01_TXT_080 alert instead; reachability is
            // restored at once for later steps.
            Application.internetReachability = NetworkReachability.NotReachable;
            intro.Controller.GetServerList(1);
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Assert.Contains("Alert: " + Config.instance.Dic["A01_TXT_080"], intro.Output.ToString());
        }
    }

    [Fact]
    public void GameServerLoginListsTheHeroesAndPlaysTheChosenOne()
    {
        using (IntroScene intro = new IntroScene())
        {
            Assert.True(intro.Shows("Login popup opened"));
            intro.Controller.GuestLoginButton_OnClicked();
            Assert.True(intro.Shows("Lobby opened on"));

            // Both replies are scripted before the lobby starts the game, because LOGIN and then
            // CHANGE_HERO are sent in that order.
            intro.Server.Script((short)ClientCommandName.LOGIN, new LoginResponseBody { heroes = new[] { GameScene.Hero(7, "Me", 0, 0), GameScene.Hero(8, "Alt", 0, 0) } });
            intro.Server.Script((short)ClientCommandName.CHANGE_HERO, new ChangeHeroResponseBody
            {
                hero = GameScene.Hero(8, "Alt", 0, 0),
                continentId = 1,
                accountHero = new ClientCommon.PacketData.PDAccountHero { level = 9 },
            });
            intro.View.MainLobby_GameStart();
            Assert.True(intro.Shows("2 heroes listed"));
            // The login is expected to carry virtual server 12, the one chosen at guest login.
            Assert.Equal(12, intro.Server.LastBody<LoginCommandBody>((short)ClientCommandName.LOGIN).virtualGameServerId);

            // Index 1 picks the second hero, id 8. Its change-hero reply is expected to set the
            // selected character's id 8 and level 9 and to load the Game scene.
            intro.View.HeroList_Select(1);
            Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "Game", 10));
            Assert.Equal(8, intro.Server.LastBody<ChangeHeroCommandBody>((short)ClientCommandName.CHANGE_HERO).accountHeroId);
            Assert.Equal(8, Config.instance.SelectedPlayCharacter.CharacterAccountId);
            Assert.Equal(9, Config.instance.SelectedPlayCharacter.Level);
        }
    }

    [Fact]
    public void ADuplicatedLoginAlertsAndQuits()
    {
        using (IntroScene intro = new IntroScene())
        {
            Assert.True(intro.Shows("Login popup opened"));
            intro.Controller.GuestLoginButton_OnClicked();
            Assert.True(intro.Shows("Lobby opened on"));
            // An empty hero list is enough to get past the game-server login.
            intro.Server.Script((short)ClientCommandName.LOGIN, new LoginResponseBody { heroes = new ClientCommon.PacketData.PDHero[0] });
            intro.View.MainLobby_GameStart();
            Assert.True(intro.Shows("0 heroes listed"));

            // A duplicated-login event shows the A01_TXT_094 alert, and the application quits only
            // after the alert is confirmed.
            intro.Server.Push((short)EventSubCode.ADVENTURER_EVENT_USER_LOGIN_DUPLICATED, null);
            Assert.True(intro.Shows("Alert: " + Config.instance.Dic["A01_TXT_094"]));
            Assert.False(Application.isQuitting);
            intro.View.Alert_OnClicked();
            Assert.True(Application.isQuitting);
        }
    }
}
