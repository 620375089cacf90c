/*
 * Sets up and joins two-player rooms through Unity's legacy Network and MasterServer APIs.
 * LocNetworkManager starts servers, connects to hosts and requests the host list. LocNetworkUI
 * receives Unity's network messages: it stores the received host list back into the manager and
 * turns connection and RPC events into LogicEventDispatcher events.
 */
using UnityEngine;

public class LocNetworkManager
{
    /// <summary>
    /// Fixed settings passed to InitializeServer and used as the master-server game type.
    /// </summary>
    bool useNat = false;
    int maxPlayerCount = 2;
    int serverPort = 10000;
    string gameName = "1v1";
    public HostData[] hostList;
    private static LocNetworkManager m_Instance = null;
    /// <summary>
    /// Created lazily on first access; it is a plain class, not a component, so it needs no scene
    /// object.
    /// </summary>
    public static LocNetworkManager Instance 
    {
        get 
        {
            if (m_Instance == null)
            {
                m_Instance = new LocNetworkManager();
            }

            return m_Instance; 
        } 
    }

    public void Disconnect()
    {
        Network.Disconnect();
    }
    /// <summary>
    /// An empty room name returns before any server starts. maxPlayerCount - 1 = 1 incoming
    /// connection, plus the host, makes two players on port 10000. Password rooms get a "[P]"
    /// prefix on their registered name.
    /// </summary>
    public void StartServer(string password,string roomName)
    {
        if (roomName != string.Empty)
        {
            if (password != string.Empty)
            {
                Network.incomingPassword = password;
                Network.InitializeServer(maxPlayerCount - 1, serverPort, useNat);
                MasterServer.RegisterHost(gameName, "[P]" + roomName);
                
            }
            else
            {
                Network.incomingPassword = string.Empty;
                Network.InitializeServer(maxPlayerCount - 1, serverPort, useNat);
                MasterServer.RegisterHost(gameName, roomName);
            }
        }
    }
    public void JoinServer(HostData host)
    {
        Network.Connect(host);
    }
    /// <summary>
    /// RequestHostList only sends a request, so the list logged here is whatever the previous reply
    /// left. The new list arrives later in LocNetworkUI.OnMasterServerEvent.
    /// </summary>
    public void RefreshHostList()
    {
        MasterServer.ClearHostList();
        MasterServer.RequestHostList(gameName);
        if (hostList != null)
        {
            Debug.Log("Hostlist != null, length = " + hostList.Length);
        }
        else
        {
            Debug.Log("Hostlist = null");
        }
    }
}


/// <summary>
/// Must sit on an object that has a networkView, since the callbacks below send RPCs through it.
/// </summary>
public class LocNetworkUI : MonoBehaviour
{
    void OnEnable()
    {
        MasterServer.ClearHostList();
    }

    #region Message log
    void OnServerInitialized()
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.LocRoomCreateSuc);
        Debug.Log("Server initialized and ready");
        // OthersBuffered stores the RPC, so a client that connects later still receives the host's
        // name.
        networkView.RPC("SetHostPlayerName", RPCMode.OthersBuffered, GamePlayer.Instance.Name);
    }
    void OnConnectedToServer()
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.LocRoomConnectSuc);
        Debug.Log("Server Joined");
        networkView.RPC("SetClientPlayerName", RPCMode.OthersBuffered, GamePlayer.Instance.Name);
    }
    void OnMasterServerEvent(MasterServerEvent msEvent)
    {
        if (msEvent == MasterServerEvent.HostListReceived)
        {
            // Copies the master server's reply into the manager, then announces the refresh so
            // listeners can read hostList.
            LocNetworkManager.Instance.hostList = MasterServer.PollHostList();
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.LochostRefresh);
        }
    }
    void OnFailedToConnect(NetworkConnectionError error)
    {
        Debug.Log("Could not connect to server: " + error);
    }
    void OnPlayerDisconnected(NetworkPlayer player)
    {
        Debug.Log("Cleaning up after player " + player);
        // Removes the leaving player's buffered RPCs and network objects, so new joiners do not
        // receive stale state.
        Network.RemoveRPCs(player);
        Network.DestroyPlayerObjects(player);
    }
    void OnDisconnectedFromServer(NetworkDisconnection info)
    {
        if (Network.isServer)
        {
            Debug.Log("Local server connection disconnected");
        }
        else
        {
            if (info == NetworkDisconnection.LostConnection)
                Debug.Log("Lost connection to the server");
            else
                Debug.Log("Successfully diconnected from the server");
        }
    }
    #endregion

    #region RPC
    /// <summary>
    /// Invoked on remote peers by the buffered RPC sent in OnServerInitialized; it forwards the
    /// name as a logic event.
    /// </summary>
    [RPC]
    void SetHostPlayerName(string name)
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.LocNetHostName, name);
    }

    [RPC]
    void SetClientPlayerName(string name)
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.LocNetClientName, name);
    }
    #endregion
}
