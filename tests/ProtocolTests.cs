using System;
using ClientCommon;
using ClientCommon.CommandBody;
using ClientCommon.PacketData;
using ClientCommon.ServerEventBody;
using Servers;
using UnityEngine;
using Xunit;

public class ProtocolTests
{
    class Probe
    {
        public TradeCancelResponseBody Reply;
        public short Error;
        public SEBTradeBeginEventBody Event;
    }

    class ProbeReplyHandler : OperationHandler<Probe, TradeCancelResponseBody>
    {
        public ProbeReplyHandler(Probe probe) : base(probe) { }
        protected override void OnResponse(TradeCancelResponseBody body) { _controller.Reply = body; }
        protected override void OnError(short returnCode) { _controller.Error = returnCode; }
    }

    class ProbeEventHandler : EventSubCodeHandler<Probe, SEBTradeBeginEventBody>
    {
        public ProbeEventHandler(Probe probe) : base(probe) { }
        protected override void OnEvent(SEBTradeBeginEventBody body) { _controller.Event = body; }
    }

    [Fact]
    public void BodyRoundTripKeepsGuidsFloatsDatesAndPacketArrays()
    {
        Guid id = Guid.NewGuid();
        AddMarketProductCommandBody add = Body.DeserializeRaw<AddMarketProductCommandBody>(Body.SerializeRaw(new AddMarketProductCommandBody { accountHeroPetId = id, price = 5000000000L }));
        Assert.Equal(id, add.accountHeroPetId);
        Assert.Equal(5000000000L, add.price);

        TeleportSameCommandBody teleport = Body.DeserializeRaw<TeleportSameCommandBody>(Body.SerializeRaw(new TeleportSameCommandBody { position = new PDVector3(1.5f, 2f, -3.25f), rotationY = 90.5f }));
        Assert.Equal(-3.25f, teleport.position.z);
        Assert.Equal(90.5f, teleport.rotationY);

        DateTime date = new DateTime(2026, 12, 14);
        DailyQuestTotalCompleteCommandBody quest = Body.DeserializeRaw<DailyQuestTotalCompleteCommandBody>(Body.SerializeRaw(new DailyQuestTotalCompleteCommandBody { date = date }));
        Assert.Equal(date, quest.date);

        AddMarketProductResponseBody slots = Body.DeserializeRaw<AddMarketProductResponseBody>(Body.SerializeRaw(new AddMarketProductResponseBody { changedInventorySlots = new[] { new PDInventorySlot { slotNo = 4, cm_count = 7 } } }));
        Assert.Equal(7, slots.changedInventorySlots[0].cm_count);
        Assert.Null(Body.DeserializeRaw<TradeCancelResponseBody>(null));
    }

    [Fact]
    public void RepliesAndEventsReachTheHandlerOfTheirCode()
    {
        EngineLoop.Reset();
        GameServer server = GameServer.Start();
        Probe probe = new Probe();
        ViewController controller = new ViewController(null, 0);
        controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_CANCEL, new ProbeReplyHandler(probe));
        controller.AddEventSubCodeHandler((short)EventSubCode.ADVENTURER_TRADE_BEGIN, new ProbeEventHandler(probe));
        Assert.Throws<ArgumentException>(() => controller.AddOperationHandler((short)ClientCommandName.ADVENTURER_TRADE_CANCEL, new ProbeReplyHandler(probe)));

        server.Script((short)ClientCommandName.ADVENTURER_TRADE_CANCEL, new TradeCancelResponseBody { gold = 300 });
        controller.SendOperation(Command(ClientCommandName.ADVENTURER_TRADE_CANCEL), true, 0, false);
        server.Push((short)EventSubCode.ADVENTURER_TRADE_BEGIN, new SEBTradeBeginEventBody { name = "Ann" });
        Assert.Null(probe.Reply);
        controller.Service();
        Assert.Equal(300, probe.Reply.gold);
        Assert.Equal("Ann", probe.Event.name);

        // A non-zero return code takes the error path and decodes no body.
        probe.Reply = null;
        server.Script((short)ClientCommandName.ADVENTURER_TRADE_CANCEL, new TradeCancelResponseBody { gold = 1 }, 4);
        controller.SendOperation(Command(ClientCommandName.ADVENTURER_TRADE_CANCEL), true, 0, false);
        controller.Service();
        Assert.Equal(4, probe.Error);
        Assert.Null(probe.Reply);
        Assert.Equal(new short[] { (short)ClientCommandName.ADVENTURER_TRADE_CANCEL, (short)ClientCommandName.ADVENTURER_TRADE_CANCEL }, server.CommandCodes().ToArray());
    }

    static ExitGames.Client.Photon.OperationRequest Command(ClientCommandName name)
    {
        return new ExitGames.Client.Photon.OperationRequest
        {
            OperationCode = (byte)OperationCode.GenericCommand,
            Parameters = new System.Collections.Generic.Dictionary<byte, object>
            {
                { (byte)ParameterCode.CommandCode, (short)name },
                { (byte)ParameterCode.CommandBodyPack, Body.SerializeRaw(new TradeCancelCommandBody()) },
            },
        };
    }
}
