/*
 * Gives the client a second, peer-to-peer TCP link. It can act as host, listening on RPC_PORT for
 * one peer, or as a client connecting to such a host. It uses the same 4-byte big-endian length
 * plus ApcData framing as NetworkManager, but without signing, blocking or success checks. Socket
 * callbacks copy received bytes into m_HandleBuffer under m_Lock, and Update parses whole frames
 * and hands them to NetMessageDispatcher. Errors are only recorded by the callbacks and handled in
 * ProcessNetworkError, where a host that loses its peer stops listening.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using UnityEngine;
using System.Net;
using ProtoBuf;

/// <summary>
/// RPC网络传输管理(无逻辑)
/// </summary>
public class RPCNetManager : MonoBehaviour
{
    /// <summary>
    /// 错误类型
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// 无错误
        /// </summary>
        None,
        /// <summary>
        /// 连接失败
        /// </summary>
        ConnectFailed,
        /// <summary>
        /// 断线
        /// </summary>
        Disconnect,
    }

    /// <summary>
    /// The host listens on this port on every local interface; clients pass their port to
    /// ConnectToHost themselves.
    /// </summary>
    public const int RPC_PORT = 8001;

    //Lock
    private object m_Lock = new object();

    private static RPCNetManager m_Instance = null;

    /// <summary>
    /// 单例对象
    /// </summary>
    public static RPCNetManager Instance
    {
        get
        {
            // Null until some instance's Awake has run; nothing is created on demand.
            return m_Instance;
        }
    }

    //是否初始化过
    private TcpListener m_TcpListner = null;
    /// <summary>
    /// Guards CreateHost against a second listener; DisposeHost resets it so hosting can start
    /// again.
    /// </summary>
    private bool m_IsInitHost = false;

    /// <summary>
    /// In host mode this is the accepted peer, in client mode the outgoing connection; both paths
    /// share the receive code below.
    /// </summary>
    private TcpClient m_ClientSocket;

    private NetBuffer m_ReadBuffer;

    private NetBuffer m_HandleBuffer;

    private ProtocolSeralizer m_Seralizer;

    //是否已连接
    private bool m_IsConnect = false;
    //是否强制断线
    private bool m_IsForceDisconnect = false;

    private bool m_IsConnecting = false;

    /// <summary>
    /// 心搏时间
    /// </summary>
    private float m_LastHeartBeat = 0f;

    /// <summary>
    /// 是否是Host
    /// </summary>
    private bool m_IsHost = false;

    //错误类型
    private ErrorCode m_ErrorCode = ErrorCode.None;

    void Awake()
    {
        // A newer instance replaces the registered one and destroys the earlier component, so the
        // last Awake wins.
        if (m_Instance != this)
        {
            GameObject.Destroy(m_Instance);
        }

        m_Instance = this;
        m_Seralizer = new ProtocolSeralizer();
        m_ReadBuffer = new NetBuffer();
        m_HandleBuffer = new NetBuffer();
    }

    /// <summary>
    /// 创建Host
    /// </summary>
    public void CreateHost() {
        if (m_IsInitHost)
        {
            return;
        }
        Debuger.Log("RPC: run host...");
        m_IsHost = true;
        m_IsInitHost = true;
        m_IsForceDisconnect = false;
        m_TcpListner = new TcpListener(IPAddress.Any, RPC_PORT); 
        // A backlog of 1 and a single BeginAcceptSocket mean only one peer is accepted per
        // CreateHost.
        m_TcpListner.Start(1);
        m_TcpListner.BeginAcceptSocket(OnReceiveConnect, m_TcpListner);
    }

    /// <summary>
    /// 接收连接
    /// </summary>
    /// <param name="result"></param>
    private void OnReceiveConnect(IAsyncResult result){
        try
        {
            TcpListener _listener = result.AsyncState as TcpListener;
            if (_listener != null)
            {
                // The accepted peer becomes m_ClientSocket and reading starts at once; a failure
                // here is only logged, so no error reaches ProcessNetworkError.
                m_ClientSocket = _listener.EndAcceptTcpClient(result); 
                Debuger.Log("receive connect success...");
                m_IsConnect = true;
                m_ClientSocket.GetStream().BeginRead(m_ReadBuffer.m_Buffer, 0, NetworkDefine.BufferSize, OnReceiveMsg, null);
            }
        }
        catch (Exception e)
        {
            Debuger.Log(e.ToString());
        }
    }

    /// <summary>
    /// 连接服务器
    /// </summary>
    /// <param name="ip">服务器IP</param>
    /// <param name="port">服务器端口</param>
    public void ConnectToHost(string ip, int port)
    {
        // m_IsHost is only ever set to true, so after CreateHost has run this instance cannot
        // connect as a client.
        if (m_IsHost)
        {
            Debuger.LogWarning("RPC: client is host! is not need to connect other host...");
            return;
        }
        // Ignored while connected or while an attempt is pending; the outcome arrives in
        // OnConnectCallBack.
        if (!m_IsConnect && !m_IsConnecting)
        {
            Debuger.Log("RPC: connect to host@ " + ip + ":" + port);
            m_IsConnecting = true;
            m_IsForceDisconnect = false;
            m_ClientSocket = new TcpClient();
            m_ClientSocket.BeginConnect(ip, port, OnConnectCallBack, m_ClientSocket);
        }
    }

    /// <summary>
    /// 发送消息到服务器
    /// </summary>
    /// <param name="netMsgId">网络消息Id</param>
    /// <param name="modelObj">protoMessage对象</param>
    public void Send(string netMsgId, object modelObj)
    {
        if (!m_IsConnect)
        {
            Debuger.Log("RPC: Send net message error: Connection is missing...");
            return;
        }

        MemoryStream stream = new MemoryStream();

        m_Seralizer.Serialize(stream, modelObj);
        netData.ApcData apcObj = new netData.ApcData();
        apcObj.functionName = netMsgId;
        apcObj.bytes = stream.ToArray();

        stream = new MemoryStream();
        m_Seralizer.Serialize(stream, apcObj);

        // Frame = big-endian 4-byte length + serialized ApcData; for a 20-byte envelope the prefix
        // is 00 00 00 14 and 24 bytes are written.
        byte[] sendBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)stream.Length));
        byte[] sendBuffer = new byte[stream.Length + 4];
        sendBytes.CopyTo(sendBuffer, 0);
        // Only stream.Length bytes are copied, because GetBuffer may return a larger array.
        Array.Copy(stream.GetBuffer(), 0, sendBuffer, 4, stream.Length);

        Send(sendBuffer, sendBuffer.Length);

        Debuger.Log("RPC send : " + netMsgId + " |Length: " + sendBuffer.Length);
    }

    /// <summary>
    /// 发送消息到服务器
    /// </summary>
    /// <param name="sendBuffer">消息字节数组</param>
    /// <param name="size">字节长度</param>
    public void Send(byte[] sendBuffer, int size)
    {
        // No length prefix is added here, so callers must pass complete frames.
        if (m_IsConnect)
        {
            m_ClientSocket.GetStream().Write(sendBuffer, 0, size);
            m_ClientSocket.GetStream().Flush();
        }
    }

    /// <summary>
    /// 强制断开
    /// </summary>
    public void Disconnect()
    {
        m_IsConnect = false;
        // The force flag makes OnReceiveMsg ignore the exception the pending read throws on the
        // closed socket.
        m_IsForceDisconnect = true;
        if (m_ClientSocket != null)
        {
            m_ClientSocket.Close();
            m_ClientSocket = null;
        }
        if (m_IsHost)
        {
            Debuger.Log("RPC: Host dispose...");
            // A host also stops its listener, which lets CreateHost run again.
            DisposeHost();
        }
        else
        {
            Debuger.Log("RPC: Force Disconnect...");
        }
    }

    /// <summary>
    /// Host释放，主机类释放
    /// </summary>
    void DisposeHost()
    {
        if (m_TcpListner != null)
        {
            m_TcpListner.Stop();
            m_TcpListner = null;
            m_IsInitHost = false;
        }
    }

    /// <summary>
    /// 断开连接 通知
    /// </summary>
    private void OnDisconnect()
    {
        m_IsConnect = false;
        if (m_ClientSocket != null)
        {
            m_ClientSocket.Close();
            m_ClientSocket = null;
        }
        // Only recorded here, on the socket thread; ProcessNetworkError acts on it in Update.
        m_ErrorCode = ErrorCode.Disconnect;
    }

    /// <summary>
    /// 连接回调
    /// </summary>
    private void OnConnectCallBack(IAsyncResult result)
    {
        m_IsConnecting = false;
        try
        {
            TcpClient client = result.AsyncState as TcpClient;
            if (client.Client != null)
            {
                client.EndConnect(result);
                Debuger.Log("Connect success...");
                m_IsConnect = true;

                // The read is issued on m_ClientSocket, the same client passed as the async state
                // to BeginConnect.
                m_ClientSocket.GetStream().BeginRead(m_ReadBuffer.m_Buffer, 0, NetworkDefine.BufferSize, OnReceiveMsg, null);
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Connect failed");
            Debuger.Log(e.ToString());
            m_ErrorCode = ErrorCode.ConnectFailed;
        }
    }

    /// <summary>
    /// 接收服务器消息
    /// </summary>
    /// <param name="async"></param>
    private void OnReceiveMsg(IAsyncResult async)
    { 
        try
        {
            // A zero-length read means the peer closed the connection.
            int length = m_ClientSocket.GetStream().EndRead(async);
            if (length < 1)
            {
                OnDisconnect();
            }
            else
            {
                m_ReadBuffer.m_PosIndex = length;
                // Drains bytes already waiting, up to NetworkDefine.BufferSize, before handing the
                // batch on; the next BeginRead is issued only after the copy.
                while (m_ReadBuffer.m_PosIndex < NetworkDefine.BufferSize && m_ClientSocket.GetStream().DataAvailable)
                {
                    int readSize = m_ClientSocket.GetStream().Read(m_ReadBuffer.m_Buffer, m_ReadBuffer.m_PosIndex, NetworkDefine.BufferSize - m_ReadBuffer.m_PosIndex);
                    m_ReadBuffer.m_PosIndex += readSize;
                }
                //处理数据
                OnProcessBuffer(m_ReadBuffer);

                m_ClientSocket.GetStream().BeginRead(m_ReadBuffer.m_Buffer, 0, NetworkDefine.BufferSize, OnReceiveMsg, null);
            }
        }
        catch (Exception ex)
        {
            // A forced Disconnect closes the socket under this read; the flag keeps that from
            // being reported as a lost peer.
            if (!m_IsForceDisconnect)
            {
                Debuger.LogError("RPC: Disconnect... : " + ex);
                OnDisconnect();
            }
        }
    }

    /// <summary>
    /// 处理原始数据
    /// </summary>
    private void OnProcessBuffer(NetBuffer readBuffer)
    {
        // The whole copy runs under m_Lock. When m_HandleBuffer is full, Monitor.Wait releases the
        // lock for up to 10 ms so Update can parse and empty the buffer, then the copy retries.
        // Example: 600 bytes with 400 free copies 400, waits, then copies the other 200 after
        // ParseBytes resets m_PosIndex.
        lock (m_Lock)
        {
            int copyIndex = 0;
            while (copyIndex < readBuffer.m_PosIndex)
            {
                int size = Math.Min(readBuffer.m_PosIndex - copyIndex, m_HandleBuffer.m_Buffer.Length - m_HandleBuffer.m_PosIndex);
                if (size <= 0)
                {
                    // After a disconnect the rest of the read is dropped instead of waiting for
                    // room.
                    if (!m_IsConnect)
                    {
                        break;
                    }
                    Debuger.Log("RPC: Receive buffer is full...");
                    System.Threading.Monitor.Wait(m_Lock, 10);
                    continue;
                }
                Array.Copy(readBuffer.m_Buffer, copyIndex, m_HandleBuffer.m_Buffer, m_HandleBuffer.m_PosIndex, size);
                m_HandleBuffer.m_PosIndex += size;
                copyIndex += size;
            }
        }
    }

    void Update()
    {
        // Parsing runs before error handling, and OnDisconnect leaves the buffer intact, so frames
        // that arrived before a disconnect are still dispatched.
        ProcessBytes();
        ProcessNetworkError();
    }

    /// <summary>
    /// 处理原始消息数组
    /// </summary>
    private void ProcessBytes()
    {
        if (m_HandleBuffer != null && m_HandleBuffer.m_PosIndex > 0)
        {
            lock (m_Lock)
            {
                ParseBytes();
            }
        }
    }

    /// <summary>
    /// 解析字节流
    /// </summary>
    private void ParseBytes()
    {
        int _posIndex = 0;
        while (_posIndex < m_HandleBuffer.m_PosIndex)
        {
            int remain = m_HandleBuffer.m_PosIndex - _posIndex;
            // Fewer than 4 bytes left gives len 0, which falls into the incomplete-frame branch
            // and keeps those bytes.
            int len = remain < 4 ? 0 : IPAddress.NetworkToHostOrder(BitConverter.ToInt32(m_HandleBuffer.m_Buffer, _posIndex));
            //消息长度无效
            if (len < 0 || len > m_HandleBuffer.m_Buffer.Length - 4)
            {
                // A negative length, or one larger than the buffer can hold, means the framing is
                // lost; all buffered bytes are discarded.
                Debuger.Log("RPC: invalid message length: " + len);
                m_HandleBuffer.m_PosIndex = 0;
                return;
            }
            //没有消息长度
            if (remain < 4 || remain < (len + 4))
            {
                // Leftover bytes of an incomplete frame move to the front, so the next copy
                // appends after them.
                if (_posIndex != 0)
                {
                    Array.Copy(m_HandleBuffer.m_Buffer, _posIndex, m_HandleBuffer.m_Buffer, 0, m_HandleBuffer.m_PosIndex - _posIndex);
                    m_HandleBuffer.m_PosIndex -= _posIndex;
                }
                return;
            }
            MemoryStream stream = new MemoryStream(m_HandleBuffer.m_Buffer, _posIndex + 4, len);
            _posIndex += (len + 4);
            netData.ApcData apcData = m_Seralizer.Deserialize(stream, null, typeof(netData.ApcData)) as netData.ApcData;
            //dispatch apcData to apcHandle
            if (apcData != null)
            {
                Debuger.Log("RPC: receive message: " + apcData.functionName + " |Length: " + len);
                // Every decoded envelope is dispatched; this link has no success flag or block
                // handling.
                stream = new MemoryStream(apcData.bytes);
                NetMessageDispatcher.Instance.DispatchMessage(apcData.functionName, stream);
            }
        }
        m_HandleBuffer.m_PosIndex = 0;
    }

    //发送心搏
    private void HeartBeat()
    {
        // Sends only once m_LastHeartBeat has been set above zero, then at most once per
        // NetworkDefine.HeartBeatTime.
        if (m_LastHeartBeat > 0 && Time.realtimeSinceStartup - m_LastHeartBeat > NetworkDefine.HeartBeatTime)
        {
            m_LastHeartBeat = Time.realtimeSinceStartup;
            netData.IntData beatData = new netData.IntData();
            beatData.data = 1;
            Send("heartbeat", beatData); 
        }
    }

    /// <summary>
    /// 处理断网
    /// </summary>
    private void ProcessNetworkError()
    {
        if (m_ErrorCode == ErrorCode.ConnectFailed)
        {
            m_ErrorCode = ErrorCode.None;
            if (m_IsHost) { 
                Debuger.Log("RPC: no client connected...");
            }
        }
        else if (m_ErrorCode == ErrorCode.Disconnect)
        {
            m_ErrorCode = ErrorCode.None;
            if (m_IsHost)
            {
                Debuger.Log("RPC: client is lost...");
                // Losing the peer ends hosting: the listener stops and m_IsInitHost is cleared, so
                // CreateHost may be called again.
                DisposeHost();
            }
            else {
                Debuger.Log("RPC: disconnect...");   
            }
        }
    }

    void OnDestroy() {
        // Closes the link when the object is destroyed, unless Disconnect already ran.
        if(!m_IsForceDisconnect)
        {
            Disconnect();
        }
    }
}
