using ClientCommon;
using UnityEngine;

/// <summary>Base of the command-reply handlers: a non-zero return code takes the error path.</summary>
public abstract class OperationHandler
{
    public void Handle(short returnCode, byte[] bodyPack)
    {
        if (returnCode != 0) OnError(returnCode);
        else HandleBody(bodyPack);
    }

    protected abstract void HandleBody(byte[] bodyPack);

    protected virtual void OnError(short returnCode)
    {
        Debug.LogError(GetType().Name + ": return code " + returnCode);
    }
}

/// <summary>A command-reply handler of one controller kind, with its reply body decoded.</summary>
public class OperationHandler<TController, TBody> : OperationHandler where TBody : Body
{
    protected readonly TController _controller;

    public OperationHandler(TController controller)
    {
        _controller = controller;
    }

    protected sealed override void HandleBody(byte[] bodyPack)
    {
        OnResponse(Body.DeserializeRaw<TBody>(bodyPack));
    }

    protected virtual void OnResponse(TBody body)
    {
    }
}

/// <summary>Base of the handlers of the events the server pushes.</summary>
public abstract class EventSubCodeHandler
{
    public abstract void Handle(byte[] bodyPack);
}

/// <summary>An event handler of one controller kind, with its event body decoded.</summary>
public class EventSubCodeHandler<TController, TBody> : EventSubCodeHandler where TBody : Body
{
    protected readonly TController _controller;

    public EventSubCodeHandler(TController controller)
    {
        _controller = controller;
    }

    public sealed override void Handle(byte[] bodyPack)
    {
        OnEvent(Body.DeserializeRaw<TBody>(bodyPack));
    }

    protected virtual void OnEvent(TBody body)
    {
    }
}
