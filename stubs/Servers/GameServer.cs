// Stand-in for the game server: an in-process object registered with the Photon stand-in under the
// game server address of Settings.json. It keeps every request it gets, answers a command with the
// reply a run scripted for that command code, and pushes the events a run asks for. An unscripted
// command gets no answer, only a console line.
using System;
using System.Collections.Generic;
using ClientCommon;
using ExitGames.Client.Photon;

namespace Servers
{
    public class GameServer : IInProcessServer
    {
        class Reply
        {
            public Body Body;
            public short ReturnCode;
        }

        readonly Dictionary<short, Reply> _replies = new Dictionary<short, Reply>();
        readonly List<PhotonPeer> _peers = new List<PhotonPeer>();

        /// <summary>Every request received, oldest first.</summary>
        public readonly List<OperationRequest> Requests = new List<OperationRequest>();

        /// <summary>Makes a new server the one reachable under Settings' game server address.</summary>
        public static GameServer Start()
        {
            GameServer server = new GameServer();
            PhotonPeer.RegisterServer(Config.instance.GameServerAddress, server);
            return server;
        }

        /// <summary>From now on a command with this code is answered with this body and return code.</summary>
        public void Script(short commandCode, Body body, short returnCode = 0)
        {
            _replies[commandCode] = new Reply { Body = body, ReturnCode = returnCode };
        }

        /// <summary>Pushes an event to every connected client.</summary>
        public void Push(short eventCode, Body body)
        {
            if (_peers.Count == 0) Console.WriteLine("[GameServer] no client connected for event " + eventCode);
            foreach (PhotonPeer peer in _peers)
            {
                peer.Deliver(new EventData
                {
                    Code = (byte)OperationCode.GenericEvent,
                    Parameters = new Dictionary<byte, object>
                    {
                        { (byte)ParameterCode.EventCode, eventCode },
                        { (byte)ParameterCode.EventBodyPack, body == null ? null : Body.SerializeRaw(body) },
                    },
                });
            }
        }

        /// <summary>The command codes received, oldest first.</summary>
        public List<short> CommandCodes()
        {
            List<short> codes = new List<short>();
            foreach (OperationRequest request in Requests)
            {
                if (request.OperationCode == (byte)OperationCode.GenericCommand) codes.Add((short)request.Parameters[(byte)ParameterCode.CommandCode]);
            }
            return codes;
        }

        /// <summary>The body of the newest command or client event with this code, or null.</summary>
        public T LastBody<T>(short code) where T : Body
        {
            for (int i = Requests.Count - 1; i >= 0; i--)
            {
                Dictionary<byte, object> parameters = Requests[i].Parameters;
                bool command = Requests[i].OperationCode == (byte)OperationCode.GenericCommand;
                byte codeKey = command ? (byte)ParameterCode.CommandCode : (byte)ParameterCode.EventCode;
                byte packKey = command ? (byte)ParameterCode.CommandBodyPack : (byte)ParameterCode.EventBodyPack;
                if ((short)parameters[codeKey] == code) return Body.DeserializeRaw<T>((byte[])parameters[packKey]);
            }
            return null;
        }

        public void OnConnect(PhotonPeer peer)
        {
            if (!_peers.Contains(peer)) _peers.Add(peer);
        }

        public void OnOperationRequest(PhotonPeer peer, OperationRequest request, bool sendReliable, bool encrypt)
        {
            Requests.Add(request);
            if (request.OperationCode != (byte)OperationCode.GenericCommand) return;

            short code = (short)request.Parameters[(byte)ParameterCode.CommandCode];
            Reply reply;
            if (!_replies.TryGetValue(code, out reply))
            {
                Console.WriteLine("[GameServer] no reply scripted for command " + code);
                return;
            }

            peer.Deliver(new OperationResponse
            {
                OperationCode = request.OperationCode,
                ReturnCode = reply.ReturnCode,
                Parameters = new Dictionary<byte, object>
                {
                    { (byte)ParameterCode.CommandCode, code },
                    { (byte)ParameterCode.CommandBodyPack, reply.Body == null ? null : Body.SerializeRaw(reply.Body) },
                },
            });
        }
    }
}
