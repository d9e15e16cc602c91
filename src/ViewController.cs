using System.Collections.Generic;
using ClientCommon;
using ExitGames.Client.Photon;
using UnityEngine;

/// <summary>
/// Base of the controllers. All controllers share one game-server connection, and the newest one
/// listens to it: a GenericCommand answer goes to the handler registered for its command code, a
/// GenericEvent to the one registered for its event code.
/// </summary>
public class ViewController : IViewController, IPhotonPeerListener
{
    static PhotonPeer s_peer;

    public View ControlledView { get; private set; }
    public byte SubOperationCode { get; private set; }

    // Dictionary.Add throws on a repeated code.
    protected Dictionary<short, OperationHandler> OperationHandlers = new Dictionary<short, OperationHandler>();
    protected Dictionary<short, EventSubCodeHandler> EventSubCodeHandlers = new Dictionary<short, EventSubCodeHandler>();

    public ViewController(View controlledView, byte subOperationCode)
    {
        ControlledView = controlledView;
        SubOperationCode = subOperationCode;

        if (s_peer == null) s_peer = new PhotonPeer(this);
        else s_peer.Listener = this;
    }

    public void AddOperationHandler(short code, OperationHandler handler)
    {
        OperationHandlers.Add(code, handler);
    }

    public void AddEventSubCodeHandler(short code, EventSubCodeHandler handler)
    {
        EventSubCodeHandlers.Add(code, handler);
    }

    /// <summary>Connects to the game server named in the settings unless already connected.</summary>
    public bool Connect()
    {
        if (s_peer.IsConnected) return true;
        if (s_peer.Connect(Config.instance.GameServerAddress, "Game")) return true;
        Debug.LogError("No game server at " + Config.instance.GameServerAddress);
        return false;
    }

    public void SendOperation(OperationRequest request, bool reliable, byte channel, bool encrypt)
    {
        if (Connect()) s_peer.OpCustom(request, reliable, channel, encrypt);
    }

    public void Service()
    {
        s_peer.Service();
    }

    public void OnOperationResponse(OperationResponse response)
    {
        if (response.OperationCode != (byte)OperationCode.GenericCommand) return;

        short code = (short)response.Parameters[(byte)ParameterCode.CommandCode];
        OperationHandler handler;
        if (OperationHandlers.TryGetValue(code, out handler))
        {
            object pack;
            response.Parameters.TryGetValue((byte)ParameterCode.CommandBodyPack, out pack);
            handler.Handle(response.ReturnCode, (byte[])pack);
        }
        else
        {
            Debug.LogError("No handler for command " + code);
        }
    }

    public void OnEvent(EventData eventData)
    {
        if (eventData.Code != (byte)OperationCode.GenericEvent) return;

        short code = (short)eventData.Parameters[(byte)ParameterCode.EventCode];
        EventSubCodeHandler handler;
        if (EventSubCodeHandlers.TryGetValue(code, out handler))
        {
            object pack;
            eventData.Parameters.TryGetValue((byte)ParameterCode.EventBodyPack, out pack);
            handler.Handle((byte[])pack);
        }
        else
        {
            Debug.LogError("No handler for event " + code);
        }
    }
}
