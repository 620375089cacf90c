/*
 * Keeps one TCP connection to the game server. Each outgoing protobuf message is framed as a
 * 4-byte big-endian length followed by a serialized ApcData envelope, and incoming frames are
 * unpacked the same way. Socket callbacks run off the main thread and only copy bytes into
 * m_HandleBuffer under m_Lock. Update, driven from the main loop, parses those bytes and
 * dispatches them through NetMessageDispatcher, sends heartbeats, times the one pending blocking
 * request, and turns any recorded ErrorCode into UI prompts and reconnect attempts. Init must run
 * before ConnectToServer, because it creates the serializer and both buffers the callbacks use.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

public partial class NetworkManager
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
        /// <summary>
        /// 待反馈消息超时
        /// </summary>
        TimeOut,
    }
}

public partial class NetworkManager
{
    //Lock
    private object m_Lock = new object();

    //是否初始化过
    private bool m_IsInit = false;

    /// <summary>
    /// Created on first read of Instance; nothing else is set up by that, so Init still has to be
    /// called before connecting.
    /// </summary>
    private static NetworkManager m_Instance = null;

    /// <summary>
    /// 单例对象
    /// </summary>
    public static NetworkManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new NetworkManager();
            }

            return m_Instance;
        }
    }

    /// <summary>
    /// 是否是初始化状态
    /// </summary>
    public bool IsInit
    {
        get { return m_IsInit; }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Calling Init again replaces both buffers, so bytes already received but not yet parsed
        // are dropped.
        m_IsInit = true;
        m_Seralizer = new ProtocolSeralizer();
        m_ReadBuffer = new NetBuffer();
        m_HandleBuffer = new NetBuffer();
    }

    /// <summary>
    /// 获取反序列化
    /// </summary>
    public ProtocolSeralizer GetSeralizer()
    {
        return m_Seralizer;
    }
}

public partial class NetworkManager
{
    private TcpClient m_Socket;

    /// <summary>
    /// Holds the raw bytes of the latest socket read only; they are copied into m_HandleBuffer
    /// before the next read is issued.
    /// </summary>
    private NetBuffer m_ReadBuffer;

    /// <summary>
    /// Accumulates bytes across reads until whole frames can be parsed; shared by the receive
    /// thread and Update, and touched only under m_Lock by OnProcessBuffer and ProcessBytes.
    /// </summary>
    private NetBuffer m_HandleBuffer;

    private ProtocolSeralizer m_Seralizer;

    //是否已连接
    private bool m_IsConnect = false;
    //是否强制断线
    private bool m_IsForceDisconnect = false;

    /// <summary>
    /// True between BeginConnect and its callback, so a second ConnectToServer during that window
    /// does nothing.
    /// </summary>
    private bool m_IsConnecting = false;

    /// <summary>
    /// Set when a retry was started from a prompt; ReqConnectAndLogin clears it and asks for a
    /// re-login once the new connection is up.
    /// </summary>
    private bool m_IsReqReConnect = false;

    /// <summary>
    /// 是否已连接
    /// </summary>
    public bool IsConnected
    {
        get { return m_IsConnect; }
    }

    /// <summary>
    /// 是否在线
    /// </summary>
    public bool IsOnline
    {
        get { return m_IsOnline; }
    }

    //阻塞等待
    //阻塞消息要发送的消息ID
    private string m_BlockCSMsgId = string.Empty;

    //是否在等待
    private bool m_IsBlocking = false;

    //阻塞消息开始的时间
    private float m_LastSendBlockMsgTime = 0f;
    //最近一次发送的消息id
    private string m_LastSendMsgId = string.Empty;
    //最近一次发送的内容
    private object m_LastSendModelObj = null;

    //错误类型
    private ErrorCode m_ErrorCode = ErrorCode.None;

    /// <summary>
    /// While true, a Disconnect error stays pending in ProcessNetworkError until OnResumeBackground
    /// handles it.
    /// </summary>
    private bool m_IsBackground = false;

    /// <summary>
    /// 连接服务器
    /// </summary>
    /// <param name="ip">服务器IP</param>
    /// <param name="port">服务器端口</param>
    public void ConnectToServer(string ip, int port) 
    {
        // Ignored while connected or while an attempt is in flight; the outcome arrives in
        // OnConnectCallBack, which sets either m_IsConnect or ErrorCode.ConnectFailed.
        if (!m_IsConnect && !m_IsConnecting)
        {
            Debuger.Log("NetworkManger: connect to server@ " + ip + ":" + port);
            m_Socket = new TcpClient();
            m_IsConnecting = true;
            m_Socket.BeginConnect(ip, port, OnConnectCallBack, m_Socket);
        }
    }

    /// <summary>
    /// 连接回调
    /// </summary>
    private void OnConnectCallBack(IAsyncResult result)
    {
        // Cleared before anything else, so a failed attempt also lets ConnectToServer be called
        // again.
        m_IsConnecting = false;
        try
        {
            TcpClient _client = result.AsyncState as TcpClient;
            // A callback that arrives after m_Socket was cleared does not start reading.
            if (_client != null && _client.Client != null && m_Socket != null)
            {
                _client.EndConnect(result);
                Debuger.Log("Connect success...");
                m_IsConnect = true;
                m_IsForceDisconnect = false;
                // Starts the receive loop: OnReceiveMsg re-issues this read after each batch, so
                // one read is outstanding while connected.
                m_Socket.GetStream().BeginRead(m_ReadBuffer.m_Buffer, 0, NetworkDefine.BufferSize, OnReceiveMsg, null);
            }
        }
        catch (Exception e)
        {
            Debug.Log("Connect failed");
            Debug.Log(e.ToString());
            // Only recorded here, on the socket thread; ProcessNetworkError shows the prompt
            // during Update.
            m_ErrorCode = ErrorCode.ConnectFailed;
        }
    }

    /// <summary>
    /// 强制断开
    /// </summary>
    public void Disconnect()
    {
        Debuger.Log("Force disconnect...");
        if (m_IsConnect)
        {
            // The flag is set before closing, so the exception the pending read then throws is not
            // reported as a disconnect by OnReceiveMsg.
            m_IsForceDisconnect = true;
            m_IsConnect = false;
            m_IsOnline = false;
            // The failed-send record and any blocking wait are dropped, so neither carries over
            // into a later connection.
            ClearFailedMsg();
            ClearBlock();
            m_Socket.Close();
            m_Socket = null;
            // Fresh buffers discard partial frames from the old connection, so they cannot be
            // parsed as the start of the next one's data.
            m_ReadBuffer = new NetBuffer();
            m_HandleBuffer = new NetBuffer();
        }
    }

    /// <summary>
    /// 发送消息到服务器
    /// </summary>
    /// <param name="netMsgId">网络消息Id</param>
    /// <param name="modelObj">protoMessage对象</param>
    public void Send(string netMsgId, object modelObj) { Send(netMsgId, modelObj, string.Empty); }

    /// <summary>
    /// 发送消息到服务器
    /// </summary>
    /// <param name="netMsgId">网络消息id</param>
    /// <param name="modelObj">protoMessage对象</param>
    /// <param name="sign">需要md5加密的字段(可为空)</param>
    public void Send(string netMsgId, object modelObj, string sign)
    {
        // Nothing is queued while disconnected; only the latest message is kept for SendFailedMsg,
        // overwriting any earlier one.
        if (!m_IsConnect)
        {
            Debuger.LogError("Send net message error: Connection is missing...");
            m_LastSendMsgId = netMsgId;
            m_LastSendModelObj = modelObj;
            return;
        }
        // Only one blocking request is tracked at a time; if one is already pending, a later
        // blocking message is sent without resetting the wait or its timer.
        if (string.IsNullOrEmpty(m_BlockCSMsgId))
        {
            m_BlockCSMsgId = NetMessageDispatcher.Instance.IsBlockMsg(netMsgId) ? netMsgId : string.Empty;
            if (!string.IsNullOrEmpty(m_BlockCSMsgId))
            {
                m_LastSendBlockMsgTime = Time.realtimeSinceStartup;
                m_IsBlocking = true;
                // WaitingView stays up until ClearBlock runs: on a matching reply or "cbError", on
                // timeout, or on a connection error.
                GUIManager.Instance.ShowView<WaitingView>();
            }
        }

        MemoryStream stream = new MemoryStream();

        // Two passes: the model is serialized into ApcData.bytes, then the whole ApcData envelope
        // is serialized again to form the frame body.
        m_Seralizer.Serialize(stream, modelObj);
        netData.ApcData sendData = new netData.ApcData();
        sendData.functionName = netMsgId;
        sendData.bytes = stream.ToArray();
        // sign is hashed by CommonHelper.GetMD5Code; without one the field is an empty string, not
        // null.
        sendData.sign = string.IsNullOrEmpty(sign) ? string.Empty : CommonHelper.GetMD5Code(sign);

        stream = new MemoryStream();
        m_Seralizer.Serialize(stream, sendData);

        // Frame = 4-byte length in network byte order + body. For a 10-byte body the prefix is 00
        // 00 00 0A and 14 bytes go out; ParseBytes reads the same layout.
        byte[] sendBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)stream.Length));
        byte[] sendBuffer = new byte[stream.Length + 4];
        sendBytes.CopyTo(sendBuffer, 0);
        // GetBuffer can return a larger array than the stream holds, so only stream.Length bytes
        // are copied.
        Array.Copy(stream.GetBuffer(), 0, sendBuffer, 4, stream.Length);

        Send(sendBuffer, sendBuffer.Length);

        Debuger.Log("Network:SendMessage: " + netMsgId + " |Length: " + sendBuffer.Length);
    }

    /// <summary>
    /// 发送消息到服务器
    /// </summary>
    /// <param name="sendBuffer">消息字节数组</param>
    /// <param name="size">字节长度</param>
    private void Send(byte[] sendBuffer, int size)
    {
        // Write is synchronous on the calling thread; when the socket is gone the frame is dropped
        // without any error.
        if (m_IsConnect && m_Socket != null && m_Socket.Connected)
        {
            m_Socket.GetStream().Write(sendBuffer, 0, size);
            m_Socket.GetStream().Flush();
        }
    }

    /// <summary>
    /// 重发最近失败的发送
    /// </summary>
    public void SendFailedMsg() {
        if (!string.IsNullOrEmpty(m_LastSendMsgId) && m_LastSendModelObj != null) { 
            Debuger.Log("NetworkManager: send failed message...");
            string msgId = m_LastSendMsgId;
            object modelObj = m_LastSendModelObj;
            // Cleared before resending, so if the connection is still missing, Send records the
            // message again instead of losing it.
            m_LastSendMsgId = string.Empty;
            m_LastSendModelObj = null;
            Send(msgId, modelObj);
        }
    }

    /// <summary>
    /// 被剔除
    /// </summary>
    public void KickOut()
    {
        // Takes the forced-disconnect path, so no Disconnected prompt follows.
        Disconnect();
    }
}

public partial class NetworkManager
{
    /// <summary>
    /// 接收服务器消息
    /// </summary>
    /// <param name="async"></param>
    private void OnReceiveMsg(IAsyncResult async)
    {
        // Runs on a socket thread once per completed BeginRead; m_Socket may already be null after
        // Disconnect or ExitGame.
        if (m_Socket == null)
        {
            return;
        }
        try
        {
            int length = m_Socket.GetStream().EndRead(async);
            // A zero-length read means the peer closed the connection.
            if (length < 1)
            {
                Debuger.Log("Disconnect...");
                OnDisconnect();
            }
            else
            {
                m_ReadBuffer.m_PosIndex = length;
                // Drains bytes already waiting, up to NetworkDefine.BufferSize, so one callback
                // can hand several frames to OnProcessBuffer at once.
                while (m_ReadBuffer.m_PosIndex < NetworkDefine.BufferSize && m_Socket.GetStream().DataAvailable)
                {
                    int readSize = m_Socket.GetStream().Read(m_ReadBuffer.m_Buffer, m_ReadBuffer.m_PosIndex, NetworkDefine.BufferSize - m_ReadBuffer.m_PosIndex);
                    m_ReadBuffer.m_PosIndex += readSize;
                }
                //处理数据
                OnProcessBuffer(m_ReadBuffer);

                // The read is re-armed only after the copy, so m_ReadBuffer is never refilled
                // while OnProcessBuffer is still reading it.
                m_Socket.GetStream().BeginRead(m_ReadBuffer.m_Buffer, 0, NetworkDefine.BufferSize, OnReceiveMsg, null);
            }
        }
        catch (Exception ex)
        {
            // After Disconnect or ExitGame the closed stream throws here; the force flag keeps
            // that from being reported as a server disconnect.
            if (!m_IsForceDisconnect)
            {
                Debuger.Log("Disconnect... : " + ex);
                OnDisconnect();
            }
        }
    }

    /// <summary>
    /// 断开连接 通知
    /// </summary>
    private void OnDisconnect()
    {
        Debuger.Log("Server closed...");
        // Only records the error; ProcessNetworkError shows the prompt on the next Update.
        m_ErrorCode = ErrorCode.Disconnect;
        m_IsConnect = false;
        m_IsOnline = false;
        m_Socket.Close();
        m_Socket = null;
        m_ReadBuffer = new NetBuffer();
        m_HandleBuffer = new NetBuffer();
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void ExitGame()
    {
        // Unlike Disconnect, this leaves the online flag, buffers, failed message and block as
        // they are.
        if (m_IsConnect)
        {
            m_IsForceDisconnect = true;
            m_IsConnect = false;
            m_Socket.Close();
            m_Socket = null;
        }
    }

    /// <summary>
    /// 反序列化
    /// </summary>
    public object Deserialize<T>(byte[] bytesBuff)
    {
        MemoryStream memStream = new MemoryStream(bytesBuff);
        return m_Seralizer.Deserialize(memStream, null, typeof(T));
    }

    /// <summary>
    /// 处理原始数据
    /// </summary>
    private void OnProcessBuffer(NetBuffer readBuffer)
    {
        // Copies in chunks with one lock per chunk. When m_HandleBuffer is full, the lock is
        // released and the thread sleeps 1 ms so Update can parse and empty the buffer. Example:
        // 600 bytes read with 400 free copies 400, sleeps, then copies the other 200 once
        // ParseBytes has reset m_PosIndex.
        int copied = 0;
        while (copied < readBuffer.m_PosIndex)
        {
            lock (m_Lock)
            {
                // After a disconnect the rest is dropped, so it cannot reach the fresh buffer.
                if (!m_IsConnect)
                {
                    break;
                }
                int count = Math.Min(readBuffer.m_PosIndex - copied, m_HandleBuffer.m_Buffer.Length - m_HandleBuffer.m_PosIndex);
                // Reached when m_HandleBuffer has no free space; the loop keeps retrying, logging
                // each time, until Update frees room or a disconnect ends it.
                if (count <= 0)
                {
                    Debuger.Log("Receive buffer is full...");
                }
                else
                {
                    Array.Copy(readBuffer.m_Buffer, copied, m_HandleBuffer.m_Buffer, m_HandleBuffer.m_PosIndex, count);
                    m_HandleBuffer.m_PosIndex += count;
                    copied += count;
                }
            }
            if (copied < readBuffer.m_PosIndex)
            {
                Thread.Sleep(1);
            }
        }
    }

    /// <summary>
    /// 处理原始消息数组
    /// </summary>
    private void ProcessBytes()
    {
        // The unlocked check only skips taking the lock when nothing is buffered; parsing itself
        // always holds m_Lock, so the receive thread cannot append mid-parse.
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
            // With fewer than 4 bytes left, the length cannot be read, so len is 0 and the
            // incomplete-frame branch below keeps those bytes.
            int len = remain < 4 ? 0 : IPAddress.NetworkToHostOrder(BitConverter.ToInt32(m_HandleBuffer.m_Buffer, _posIndex));
            //消息长度无效
            if (len < 0 || len > m_HandleBuffer.m_Buffer.Length - 4)
            {
                // A negative length, or one that could never fit in the buffer, means the framing
                // is lost; everything buffered is discarded.
                Debuger.Log("Network: invalid message length: " + len);
                m_HandleBuffer.m_PosIndex = 0;
                return;
            }
            //没有消息长度
            if (remain < 4 || remain < (len + 4))
            {
                // Example: 17 bytes buffered hold a 14-byte frame and 3 bytes of the next. After
                // the first frame _posIndex is 14, the 3 bytes move to the front, and m_PosIndex
                // becomes 3 for the next Update.
                if (_posIndex != 0)
                {
                    Array.Copy(m_HandleBuffer.m_Buffer, _posIndex, m_HandleBuffer.m_Buffer, 0, m_HandleBuffer.m_PosIndex - _posIndex);
                    m_HandleBuffer.m_PosIndex -= _posIndex;
                }
                return;
            }
            MemoryStream stream = new MemoryStream(m_HandleBuffer.m_Buffer, _posIndex + 4, len);
            // Advancing before deserializing keeps the loop moving even if this frame yields null.
            _posIndex += (len + 4);
            netData.ApcData apcData = m_Seralizer.Deserialize(stream, null, typeof(netData.ApcData)) as netData.ApcData;
            //dispatch apcData to apcHandle
            if (apcData != null)
            {
                Debuger.Log("Network: receive message: " + apcData.functionName + " |Length: " + len);
                // The block clears when the dispatcher says this reply releases the pending
                // request, or on any "cbError" reply.
                if (NetMessageDispatcher.Instance.IsUnBlocked(m_BlockCSMsgId, apcData.functionName) || apcData.functionName == "cbError") { 
                    ClearBlock();
                }

                // A reply with isSucc false still clears the block, but its payload is not
                // dispatched.
                if (apcData.isSucc)
                {
                    stream = new MemoryStream(apcData.bytes);
                    NetMessageDispatcher.Instance.DispatchMessage(apcData.functionName, stream);
                }
            }
        }
        // Reached only when every byte formed a whole frame, so the buffer is empty again.
        m_HandleBuffer.m_PosIndex = 0;
    }

    //发送心搏
    private float m_LastHeartBeat = -60f;
    /// <summary>
    /// Set only by SetOnline and cleared on disconnect or cancel; IsOnline and heartbeats depend on
    /// it.
    /// </summary>
    private bool m_IsOnline = false;
    private void HeartBeat()
    {
        if(!IsOnline || !m_IsConnect)
        {
            return;
        }
        if (Time.realtimeSinceStartup - m_LastHeartBeat > NetworkDefine.HeartBeatTime)
        {
            m_LastHeartBeat = Time.realtimeSinceStartup;
            netData.LongData req = new netData.LongData();
            req.data = CommonHelper.ServerTimestamp;
            Send("heartbeat", req);
        }
    }
    public void SetOnline()
    {
        m_IsOnline = true;
        // Resetting the clock here delays the first heartbeat by a full
        // NetworkDefine.HeartBeatTime after going online.
        m_LastHeartBeat = Time.realtimeSinceStartup;
    }
    /// <summary>
    /// Order matters. Replies are parsed first, so a block they release is cleared before
    /// ProcessTimeOut measures it. Errors are handled before ReqConnectAndLogin checks for a
    /// finished reconnect.
    /// </summary>
    public void Update()
    {
        ProcessBytes();
        HeartBeat();
        ProcessTimeOut();
        ProcessNetworkError();
        ReqConnectAndLogin();
    }

    private void ProcessTimeOut()
    {
        if(!m_IsConnect)
        {
            return;
        }
        if (!m_IsBlocking)
        {
            return;
        }
        // Only one error is held at a time; a timeout is not recorded while another error is still
        // pending.
        if (m_ErrorCode == ErrorCode.None && Time.realtimeSinceStartup - m_LastSendBlockMsgTime > NetworkDefine.MsgTimeOut)
        {
            m_ErrorCode = ErrorCode.TimeOut;
        }
    }

    /// <summary>
    /// 处理断网
    /// </summary>
    private void ProcessNetworkError()
    {
        // These events fire on every Update while an error is pending, including a Disconnect held
        // back while in the background.
        if (m_ErrorCode != ErrorCode.None)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.NetworkError);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "NetworkError");
        }
        if (m_ErrorCode == ErrorCode.ConnectFailed)
        {
            m_ErrorCode = ErrorCode.None; 
            ClearBlock();
            // On the login screen a single-button popup is used; with
            // SDK_ENVIRONMENT.AsyncLoginCer its callback retries the connection, otherwise it only
            // closes. Elsewhere a dialog offers retry (OnConncetFailed) or return to login
            // (OnCancelConnect).
            if(GameMain.Instance.IsGameState<GameLogin>())
            { 
                if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
                {
                    // Setting the request flag here is what makes OnConncetFailed reconnect
                    // instead of only hiding WaitingView.
                    m_IsReqReConnect = true;
                    GUIManager.Instance.ShowModePopView("ConnectFailed", OnConncetFailed);
                }
                else
                {
                    GUIManager.Instance.ShowModePopView("ConnectFailed", null);
                }
            }
            else { 
                GUIManager.Instance.ShowDialogView("ConnectFailed", OnConncetFailed, null, OnCancelConnect, null, "RetryConnect", "RebackLogin");
            }
        }
        else if (m_ErrorCode == ErrorCode.Disconnect && !m_IsBackground)
        {
            m_ErrorCode = ErrorCode.None;
            ClearBlock();
            // A forced disconnect (Disconnect, KickOut, ExitGame) clears the error without any
            // prompt.
            if (!m_IsForceDisconnect)
            {
                if (GameMain.Instance.IsGameState<GameLogin>())
                {
                    if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
                    {
                        GUIManager.Instance.ShowModePopView("Disconnected", OnAutoConnect);
                    }
                    else { 
                        GUIManager.Instance.ShowModePopView("Disconnected", null);
                    }
                }
                else { 
                    GUIManager.Instance.ShowDialogView("Disconnected", OnAutoConnect, null, OnCancelConnect, null, "RetryConnect", "RebackLogin");
                }
            }
        }
        else if (m_ErrorCode == ErrorCode.TimeOut)
        {
            m_ErrorCode = ErrorCode.None;
            ClearBlock();
            // The connection stays open after a timeout; only the wait is released.
            GUIManager.Instance.ShowPopView("SendTimeOut");
        }
    }

    private void OnConncetFailed(params object[] args)
    { 
        if(m_IsReqReConnect)
        {
            GUIManager.Instance.ShowView<WaitingView>();
            ConnectToServer(CommonDefine.Server_IP, CommonDefine.Server_Port);
        }
        else {
            GUIManager.Instance.HideView<WaitingView>();
        }
    }

    private void OnAutoConnect(params object[] args)
    {
        GUIManager.Instance.ShowView<WaitingView>();
        ConnectToServer(CommonDefine.Server_IP, CommonDefine.Server_Port);
        // Set after ConnectToServer starts, so ReqConnectAndLogin re-logs in once
        // OnConnectCallBack marks the link connected.
        m_IsReqReConnect = true;
    }

    private void ReqConnectAndLogin() { 
        if(m_IsReqReConnect && m_IsConnect)
        {
            m_IsReqReConnect = false;
            // Runs once per reconnect, because the flag is cleared first.
            NetLogicManager.Instance.GetNetLogic<LoginNetLogic>().ReqReLoginServer();
        }
    }

    private void OnCancelConnect(params object[] args)
    {
        // Returning to login drops the unsent message and the online state before GameMain resets.
        ClearFailedMsg();
        m_IsOnline = false;
        GameMain.Instance.ResetGame();
    }
    
    /// <summary>
    /// 解除阻塞
    /// </summary>
    private void ClearBlock() {
        if (m_IsBlocking)
        {
            m_IsBlocking = false;
        }
        // WaitingView is always hidden, even with no block pending, so this also closes one shown
        // by the reconnect paths.
        GUIManager.Instance.HideView<WaitingView>();
        m_BlockCSMsgId = string.Empty;
    }
    /// <summary>
    /// 清除最近发送不成功的消息
    /// </summary>
    private void ClearFailedMsg() { 
        m_LastSendMsgId = string.Empty;
        m_LastSendModelObj = null;
    }

    /// <summary>
    /// 挂到后台
    /// </summary>
    public void OnPauseBackground() { 
        m_IsBackground = true;
    }
    /// <summary>
    /// 回到前台
    /// </summary>
    public void OnResumeBackground() {
        m_IsBackground = false;
        // A disconnect that happened in the background is handled here with an automatic reconnect
        // instead of a prompt, unless it was forced.
        if(m_ErrorCode == ErrorCode.Disconnect){
            Debuger.Log("Background auto connect...");
            m_ErrorCode = ErrorCode.None;
            ClearBlock();
            if (!m_IsForceDisconnect)
            {
                OnAutoConnect();
            }
        }
    }
}
