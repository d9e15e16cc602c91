// Stand-in for the Photon client library (namespace ExitGames.Client.Photon). There is no network:
// Connect attaches the peer to the in-process server registered under that address, and the answers
// and events that server hands back wait in the peer until Service() passes them to the listener.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class OperationRequest
    {
        public byte OperationCode;
        public Dictionary<byte, object> Parameters;
    }

    public class OperationResponse
    {
        public byte OperationCode;
        public short ReturnCode;
        public string DebugMessage;
        public Dictionary<byte, object> Parameters;
    }

    public class EventData
    {
        public byte Code;
        public Dictionary<byte, object> Parameters;
    }

    public interface IPhotonPeerListener
    {
        void OnOperationResponse(OperationResponse operationResponse);
        void OnEvent(EventData eventData);
    }

    /// <summary>What a server object does with the requests of the peers attached to it.</summary>
    public interface IInProcessServer
    {
        void OnConnect(PhotonPeer peer);
        void OnOperationRequest(PhotonPeer peer, OperationRequest request, bool sendReliable, bool encrypt);
    }

    public class PhotonPeer
    {
        static readonly Dictionary<string, IInProcessServer> s_servers = new Dictionary<string, IInProcessServer>();
        readonly Queue<object> _incoming = new Queue<object>();
        string _address;
        IInProcessServer _server;

        public IPhotonPeerListener Listener { get; set; }

        /// <summary>False once another server object has been registered under the peer's address.</summary>
        public bool IsConnected
        {
            get
            {
                IInProcessServer server;
                return _server != null && s_servers.TryGetValue(_address, out server) && server == _server;
            }
        }

        public PhotonPeer(IPhotonPeerListener listener)
        {
            Listener = listener;
        }

        /// <summary>Makes a server object reachable under an address, in place of any earlier one.</summary>
        public static void RegisterServer(string address, IInProcessServer server) { s_servers[address] = server; }

        public bool Connect(string serverAddress, string applicationName)
        {
            _address = serverAddress;
            _incoming.Clear();
            if (!s_servers.TryGetValue(serverAddress, out _server)) return false;
            _server.OnConnect(this);
            return true;
        }

        public bool OpCustom(OperationRequest request, bool sendReliable, byte channelId, bool encrypt)
        {
            if (!IsConnected) return false;
            _server.OnOperationRequest(this, request, sendReliable, encrypt);
            return true;
        }

        /// <summary>Called by the server object: the answer waits here until Service().</summary>
        public void Deliver(OperationResponse response) { _incoming.Enqueue(response); }

        /// <summary>Called by the server object: the event waits here until Service().</summary>
        public void Deliver(EventData eventData) { _incoming.Enqueue(eventData); }

        public void Service()
        {
            int count = _incoming.Count;
            for (int i = 0; i < count; i++)
            {
                object message = _incoming.Dequeue();
                if (message is OperationResponse) Listener.OnOperationResponse((OperationResponse)message);
                else Listener.OnEvent((EventData)message);
            }
        }
    }
}
