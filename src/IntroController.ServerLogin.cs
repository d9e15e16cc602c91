/*
 * Carries the intro from the account server into the game. System settings are fetched first: a
 * client older than the latest one stops with an error, and a current one moves on to the server
 * list. The asset bundle list is stored in DownloadList before OpenGameStart runs, and the Calraro
 * login runs two account-server commands in a chain before handing the new user's id and secret to
 * Login. The game server is reached through Photon generic commands, whose answers come back
 * through the handlers that call KeepHeroes and PlayHero. PlayHero stores the chosen character in
 * Config before the Game scene loads.
 */
using System;
using System.Collections.Generic;
using ClientCommon;
using ClientCommon.CommandBody;
using ClientCommon.PacketData;
using UnityEngine;

// The intro's system settings, asset bundle list and Calraro login, and the game server login.
public partial class IntroController
{
    /// <summary>
    /// Null until the game server's login answer reaches KeepHeroes.
    /// </summary>
    public PDHero[] Heroes { get; private set; }

    /// <summary>An older client than the latest one, or no answer, shows its embedded error; otherwise the server list follows.</summary>
    public void GetSystemSettings()
    {
        SystemSettingsASCommand command = new SystemSettingsASCommand();
        // The handler is attached before Run, so the answer is handled even if the command
        // finishes inside Run.
        command.Finished += (sender, e) =>
        {
            if (!command.isAllOK)
            {
                Util.LogError(command.Trace());
                SetEmbeddedErrorMessage((int)EmbeddedResult.NetworkInstable);
                return;
            }
            SystemSettingsASResponse response = (SystemSettingsASResponse)command.response;
            // System.Version compares part by part, so 1.10.0 counts as newer than 1.9.0, where a
            // string comparison would get it wrong. Equal versions go on to the server list, and a
            // string that is not a version makes the constructor throw inside this handler.
            if (new Version(response.latestClientVersion) > new Version(Config.instance.ClientVersion))
            {
                m_sDownLoadUrl = response.downloadUrl;
                SetEmbeddedErrorMessage((int)EmbeddedResult.ClientVersionOutdated);
            }
            else
            {
                GetServerList(0);
            }
        };
        command.Run();
    }

    /// <summary>
    /// Finished handler for a SystemLanguageNACommand. The sender is cast to that type, so
    /// attaching this handler to any other command throws. The answer's language and the service
    /// code are passed to ShowEmbeddedError.
    /// </summary>
    void SetEmbeddedErrorMessage_Finished(object sender, EventArgs e)
    {
        SystemLanguageNACommand command = (SystemLanguageNACommand)sender;
        ShowEmbeddedError(((SystemLanguageNAResponse)command.response).language, (int)Config.instance.ServiceCode);
    }

    /// <summary>Keeps the account server's asset bundle list, then opens the lobby.</summary>
    void GetGameAssetBundleList()
    {
        GameAssetBundleListASCommand command = new GameAssetBundleListASCommand();
        command.Finished += (sender, e) =>
        {
            // On failure DownloadList keeps its old value, and the view offers a retry with the
            // command's name as its text.
            if (!command.isAllOK)
            {
                Util.LogError(command.Trace());
                _view.ReTry("GameAssetBundleListASCommand Error");
                return;
            }
            // Stored before OpenGameStart, so that call already sees the new list.
            DownloadList = ((GameAssetBundleListASResponse)command.response).bundles;
            OpenGameStart();
        };
        command.Run();
    }

    /// <summary>
    /// Runs two commands in a chain: the second starts only inside the first's Finished handler and
    /// carries its calraroUserId. A failure at either step shows the same retry text.
    /// </summary>
    public void CalraroLoginButton_OnClicked()
    {
        LoginWithCalraroNACommand command = new LoginWithCalraroNACommand();
        command.Finished += (sender, e) =>
        {
            LoginWithCalraroNAResponse response = (LoginWithCalraroNAResponse)command.response;
            if (!response.isOK)
            {
                _view.ReTry(Config.instance.Dic["A01_TXT_091"]);
                return;
            }
            CreateCalraroUserASCommand nextCommand = new CreateCalraroUserASCommand();
            nextCommand.calraroUserId = response.calraroUserId;
            nextCommand.Finished += (nextSender, nextEvent) =>
            {
                if (!nextCommand.isAllOK)
                {
                    Util.LogError(nextCommand.Trace());
                    _view.ReTry(Config.instance.Dic["A01_TXT_091"]);
                    return;
                }
                CreateCalraroUserASResponse user = (CreateCalraroUserASResponse)nextCommand.response;
                Login(user.userId, user.userSecret);
            };
            nextCommand.Run();
        };
        command.Run();
    }

    /// <summary>Connects to the game server and logs in to the selected server with the account's token.</summary>
    public void LoginGameServer()
    {
        // The account's access token and the chosen virtual server go together in one LOGIN
        // command. LoginHandler passes the heroes in its answer to KeepHeroes.
        SendGenericCommand(new LoginCommandBody { accessToken = Config.instance.CurrentUser.accessToken, virtualGameServerId = Config.instance.SelectedVirtualServerId }, ClientCommandName.LOGIN);
    }

    public void KeepHeroes(PDHero[] heroes)
    {
        Heroes = heroes;
        _view.HeroList_Open(heroes);
    }

    public void ChangeHero(int accountHeroId)
    {
        // ChangeHeroHandler passes the answer to PlayHero.
        SendGenericCommand(new ChangeHeroCommandBody { accountHeroId = accountHeroId }, ClientCommandName.CHANGE_HERO);
    }

    /// <summary>The chosen hero becomes the one played, and the game scene is loaded.</summary>
    public void PlayHero(ChangeHeroResponseBody body)
    {
        PlayCharacter character = new PlayCharacter
        {
            CharacterAccountId = body.hero.accountHeroId,
            Name = body.hero.name,
            ContinentId = body.continentId,
            Date = body.date,
        };
        character.Update(body.accountHero);
        // Stored before LoadLevel, so the character is in place when the Game scene is loaded.
        // Level, Exp and StatPoint come from the Update call above.
        Config.instance.SelectedPlayCharacter = character;
        Application.LoadLevel("Game");
    }

    void SendGenericCommand(Body body, ClientCommandName name)
    {
        // Every command travels as one GenericCommand operation: CommandTime as a long zero, the
        // command name as a short code, and the body packed by Body.SerializeRaw.
        SendOperation(new ExitGames.Client.Photon.OperationRequest
        {
            OperationCode = (byte)OperationCode.GenericCommand,
            Parameters = new Dictionary<byte, object>
            {
                { (byte)ParameterCode.CommandTime, 0L },
                { (byte)ParameterCode.CommandCode, (short)name },
                { (byte)ParameterCode.CommandBodyPack, Body.SerializeRaw(body) },
            },
        }, true, 0, false);
    }
}
