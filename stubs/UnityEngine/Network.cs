// Stand-in of the Unity engine: the legacy networking names (Network, MasterServer, NetworkView...); nothing ever connects.
using System;

namespace UnityEngine
{
    public enum RPCMode { OthersBuffered }
    public enum MasterServerEvent { HostListReceived }
    public enum NetworkDisconnection { LostConnection, Disconnected }

    public enum NetworkConnectionError { NoError, ConnectionFailed }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RPC : Attribute { }

    public struct NetworkPlayer
    {
        internal int m_Index;
        public override string ToString() { return m_Index.ToString(); }
    }

    public sealed class HostData
    {
        public string gameName = "";
    }

    /// <summary>No peers exist: a server starts alone, connections fail, RPCs reach nobody.</summary>
    public static class Network
    {
        public static string incomingPassword { get; set; } = "";
        public static bool isServer { get; private set; }

        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
        {
            isServer = true;
            PlayerLoop.Broadcast("OnServerInitialized");
            return NetworkConnectionError.NoError;
        }

        public static NetworkConnectionError Connect(HostData hostData)
        {
            PlayerLoop.Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
            return NetworkConnectionError.ConnectionFailed;
        }

        public static void Disconnect()
        {
            if (!isServer) return;
            isServer = false;
            PlayerLoop.Broadcast("OnDisconnectedFromServer", NetworkDisconnection.Disconnected);
        }

        public static void RemoveRPCs(NetworkPlayer player) { }
        public static void DestroyPlayerObjects(NetworkPlayer player) { }
    }

    /// <summary>The master server is never reached: the host list it returns is empty.</summary>
    public static class MasterServer
    {
        public static void RegisterHost(string gameTypeName, string gameName) { }
        public static void ClearHostList() { }
        public static void RequestHostList(string gameTypeName) { PlayerLoop.Broadcast("OnMasterServerEvent", MasterServerEvent.HostListReceived); }
        public static HostData[] PollHostList() { return new HostData[0]; }
    }

    public sealed class NetworkView : Behaviour
    {
        /// <summary>With no peers, an RPC to the others reaches nobody.</summary>
        public void RPC(string name, RPCMode mode, params object[] args) { Debug.Log("RPC " + name + " reaches no peer"); }
    }
}
