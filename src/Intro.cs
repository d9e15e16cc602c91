using System;
using ClientCommon.PacketData;
using UnityEngine;

/// <summary>
/// The intro scene's view: server list, login and lobby. There is no renderer: each thing shown is one
/// console line, and an alert keeps its button's action until a player presses it.
/// </summary>
public class Intro : View
{
    Action m_alertAction;

    public bool isTransform_CharacterSelect;

    public IntroController IntroController { get { return (IntroController)Controller; } }

    static void Show(string line)
    {
        Debug.Log("[Intro] " + line);
    }

    public override void Awake()
    {
        Controller = new IntroController(this);
    }

    protected override void Start()
    {
        IntroController.GetTrackingLocations();
    }

    /// <summary>The server list is in: the player is signed in next.</summary>
    public void Init(bool bFirstVisit)
    {
        Show("Servers listed" + (bFirstVisit ? ", first visit" : ""));
        IntroController.AuthenticateUser();
    }

    public void ReTry(string message) { Show("Retry: " + message); }
    public void Login_Open() { Show("Login popup opened"); }
    public void Login_Close() { Show("Login popup closed"); }
    public void CloseBackground() { Show("Background closed"); }
    public void Logo_Dispose() { Show("Logo closed"); }
    public void Agreement_Dispose() { Show("Agreement closed"); }
    public void Loading_Dispose() { Show("Loading closed"); }
    public void Server_OpenPopup() { Show("Server list refreshed"); }
    public void MainLobby_Open() { Show("Lobby opened"); }
    public void MainLobby_Open(Server server) { Show("Lobby opened on " + server.ServerName); }
    public void HeroList_Open(PDHero[] heroes) { Show(heroes.Length + " heroes listed"); }

    public void Alert(string message, string button)
    {
        Alert(message, button, null);
    }

    public void Alert(string message, string button, Action onClose)
    {
        m_alertAction = onClose;
        Show("Alert: " + message + " [" + button + "]");
    }

    /// <summary>The alert's button: runs the action the alert was shown with.</summary>
    public void Alert_OnClicked()
    {
        Action action = m_alertAction;
        m_alertAction = null;
        if (action != null) action();
    }

    /// <summary>The lobby's game start: logs in to the selected game server.</summary>
    public void MainLobby_GameStart()
    {
        Show("Game start");
        IntroController.LoginGameServer();
    }

    /// <summary>A hero of the list chosen by the player.</summary>
    public void HeroList_Select(int index)
    {
        IntroController.ChangeHero(IntroController.Heroes[index].accountHeroId);
    }
}
