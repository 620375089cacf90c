/*
 * Routes incoming network messages by string id to registered callbacks, turning each payload into
 * the type given at registration. A lazily created shared instance holds two tables: handlers
 * keyed by message id, and a map from each csMsgId to the scMsgIds allowed for it. DispatchMessage
 * finds the handler, deserializes the stream with the serializer from NetworkManager, then calls
 * the callback. IsBlockMsg and IsUnBlocked query the map separately. Clear empties both tables,
 * while Release only drops the shared instance.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public delegate void NetMessageDelegate(object msg);

public class NetMessageHandler
{
    public Type MsgObjType;
    public NetMessageDelegate MsgHandleFunc;
}

public class NetMessageDispatcher
{
    private Dictionary<string, NetMessageHandler> m_NetMsgHandlerDic;
    /// <summary>
    /// Each csMsgId maps to a list of distinct scMsgIds added through AddNetMsgMap.
    /// </summary>
    private Dictionary<string, List<string>> m_NetMsgIdMapDic;

    private static NetMessageDispatcher m_Instance = null;
    public static NetMessageDispatcher Instance
    {
        get
        {
            if (m_Instance == null)
                m_Instance = new NetMessageDispatcher();
            return m_Instance;
        }
    }

    public NetMessageDispatcher()
    {
        m_NetMsgHandlerDic = new Dictionary<string, NetMessageHandler>();
        m_NetMsgIdMapDic = new Dictionary<string, List<string>>();
    }

    public void RegisterMsgHandler<T>(string messageId, NetMessageDelegate func) where T : new()
    {
        // When an id is registered twice, the first handler stays and the second is logged and
        // ignored.
        if (m_NetMsgHandlerDic.ContainsKey(messageId))
        {
            Debuger.LogError("RegisterNetMsg: message is repeated: " + messageId);
            return;
        }
        NetMessageHandler netMsgHandler = new NetMessageHandler();
        netMsgHandler.MsgObjType = typeof(T);
        netMsgHandler.MsgHandleFunc = func;
        m_NetMsgHandlerDic.Add(messageId, netMsgHandler);
    }

    public void UnRegisterMsgHandler(string messageId)
    {
        if (m_NetMsgHandlerDic.ContainsKey(messageId))
        {
            m_NetMsgHandlerDic.Remove(messageId);
        }
    }

    public void UnRegisterMsgHandler(object target)
    {
        // The keys are copied first because removing entries while enumerating the dictionary's
        // own Keys would throw.
        List<string> msgIdList = new List<string>(m_NetMsgHandlerDic.Keys);
        for (int i = 0; i < msgIdList.Count; i++) 
        {
            // Matches by the delegate's target object, so every handler bound to that instance is
            // removed; static-method handlers have a null target.
            if (m_NetMsgHandlerDic[msgIdList[i]].MsgHandleFunc.Target == target)
            {
                UnRegisterMsgHandler(msgIdList[i]);
            }
        }
    }

    public void DispatchMessage(string messageId, MemoryStream dataStream)
    {
        NetMessageHandler netMsgHandler = null;
        if (!m_NetMsgHandlerDic.TryGetValue(messageId, out netMsgHandler))
        {
            Debuger.LogError("DispatchMessage: message is not register: " + messageId);
            return;
        }

        if (netMsgHandler.MsgHandleFunc != null)
        {
            ProtoBuf.Meta.TypeModel serializer = NetworkManager.Instance.GetSeralizer();
            // Reads from the stream's current position into the registered type, so the caller
            // must position the stream at the payload.
            object data = serializer.Deserialize((Stream)dataStream, null, netMsgHandler.MsgObjType);
            // The callback runs only when deserialization yields an object.
            if (data != null)
            {
                netMsgHandler.MsgHandleFunc(data);
            }
        }
    }

    public void AddNetMsgMap(string csMsgId, string scMsgId)
    {
        List<string> scMsgIdList = null;
        if (!m_NetMsgIdMapDic.TryGetValue(csMsgId, out scMsgIdList))
        {
            scMsgIdList = new List<string>();
            m_NetMsgIdMapDic[csMsgId] = scMsgIdList;
        }

        // Skipping duplicates keeps each scMsgId in the list at most once.
        if (!scMsgIdList.Contains(scMsgId))
        {
            scMsgIdList.Add(scMsgId);
        }
    }

    public void DeleteNetMsgMap(string csMsgId)
    {
        if (m_NetMsgIdMapDic.ContainsKey(csMsgId))
        {
            m_NetMsgIdMapDic.Remove(csMsgId);
        }
    }

    public bool IsBlockMsg(string csMsgId)
    {
        // True whenever any mapping exists for the id, even if its list is empty.
        return m_NetMsgIdMapDic.ContainsKey(csMsgId);
    }

    public bool IsUnBlocked(string csMsgId, string scMsgId)
    {
        List<string> scMsgIdList = null;
        if (!m_NetMsgIdMapDic.TryGetValue(csMsgId, out scMsgIdList))
        {
            return false;
        }

        // True only when this scMsgId was mapped to the given csMsgId.
        return scMsgIdList.Contains(scMsgId);
    }

    public void Clear()
    {
        m_NetMsgHandlerDic.Clear();
        m_NetMsgIdMapDic.Clear();
    }

    public void Release()
    {
        // The next Instance access creates a fresh dispatcher with empty tables; the old tables
        // are not cleared here.
        m_Instance = null;
    }
}
