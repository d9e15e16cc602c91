/*
 * Connects the game server's answers during the intro to IntroController. The login answer hands
 * its heroes to KeepHeroes, a hero change answer goes to PlayHero, and a hero info answer
 * refreshes the selected character. A duplicated login event shows an alert whose button quits the
 * application.
 */
using ClientCommon;
using ClientCommon.CommandBody;
using UnityEngine;

// The game server login of the intro.
public class LoginHandler : OperationHandler<IntroController, LoginResponseBody>
{
    public LoginHandler(IntroController controller) : base(controller) { }
    protected override void OnResponse(LoginResponseBody body) { _controller.KeepHeroes(body.heroes); }
    /// <summary>
    /// A failed login shows the return code in the retry text.
    /// </summary>
    protected override void OnError(short returnCode) { _controller._view.ReTry("Game server login failed: " + returnCode); }
}
public class ChangeHeroHandler : OperationHandler<IntroController, ChangeHeroResponseBody>
{
    public ChangeHeroHandler(IntroController controller) : base(controller) { }
    protected override void OnResponse(ChangeHeroResponseBody body) { _controller.PlayHero(body); }
}
public class MyAccountHeroInfoHandler : OperationHandler<IntroController, MyAccountHeroInfoResponseBody>
{
    public MyAccountHeroInfoHandler(IntroController controller) : base(controller) { }
    /// <summary>
    /// Needs SelectedPlayCharacter to be set already, as PlayHero does; before that there is no
    /// character for this line to update.
    /// </summary>
    protected override void OnResponse(MyAccountHeroInfoResponseBody body) { Config.instance.SelectedPlayCharacter.Update(body.accountHero); }
}
public class LoginDuplicatedEventHandler : EventSubCodeHandler<IntroController, Body>
{
    public LoginDuplicatedEventHandler(IntroController controller) : base(controller) { }
    protected override void OnEvent(Body body) { _controller._view.Alert(Config.instance.Dic["A01_TXT_094"], Config.instance.Dic["A01_BTN_016"], () => Application.Quit()); }
}
