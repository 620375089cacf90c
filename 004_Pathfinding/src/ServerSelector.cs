/*
 * Downloads the server list from a configured URL, keeps it parsed, and remembers up to two
 * recently used servers in PlayerPrefs. Init or a refresh starts LoadServerConfig, whose parse
 * rebuilds the recent list and picks a default server in ReadCache, then reports success through
 * OnFinsihed. SaveCache records a chosen server as most recent. Instance is the component that
 * last ran Awake, and Dispose clears it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ServerSelector : MonoBehaviour
{
    private static ServerSelector m_Instance = null;

    public static ServerSelector Instance
    {
        get
        {
            return m_Instance;
        }
    }

    private string m_Url = string.Empty;

    private ServerDesc[] m_ServerList;
    public ServerDesc[] ServerList
    {
        get
        {
            return m_ServerList;
        }
    }

    private List<ServerDesc> m_LastServerList;
    public List<ServerDesc> LastServerList
    {
        get
        {
            return m_LastServerList;
        }
    }

    private ServerDesc m_LastServer;
    public ServerDesc LastServer
    {
        get
        {
            return m_LastServer;
        }
    }

    public CommonObjectDelegate OnFinsihed;

    private const int MAX_SERVER_CACHE = 2;

    private void Awake()
    {
        m_Instance = this;
    }

    private float m_LastRequestTime;
    public void Init(string url)
    {
        m_Url = url;

        StartCoroutine(LoadServerConfig(url));
    }

    public void RefreshNow()
    {
        if (string.IsNullOrEmpty(m_Url))
        {
            return;
        }

        StartCoroutine(LoadServerConfig(m_Url));
    }

    /// <summary>
    /// Ignored within 5 seconds of the last request start, so a call at 12.0s after a request at
    /// 9.0s returns; RefreshNow skips this check.
    /// </summary>
    public void Refresh()
    {
        if (string.IsNullOrEmpty(m_Url))
        {
            return;
        }

        //防止连续点击
        if ((UnityEngine.Time.realtimeSinceStartup - m_LastRequestTime) < 5)
        {
            return;
        }

        StartCoroutine(LoadServerConfig(m_Url));
    }

    public ServerDesc GetServerDesc(int serverId)
    {
        if (m_ServerList != null)
        {
            for (int i = 0; i < m_ServerList.Length; i++)
            {
                if (m_ServerList[i].m_id == serverId)
                {
                    return m_ServerList[i];
                }
            }
        }
        return null;
    }

    System.Collections.IEnumerator LoadServerConfig(string url)
    {
        m_LastRequestTime = Time.realtimeSinceStartup;

        // Appending the frame count gives each request a different URL.
        url = url + "?p=" + Time.frameCount;
        WWW www = new WWW(url);

        yield return www;

        bool result = false;

        if (string.IsNullOrEmpty(www.error))
        {
            try
            {
                ParseConfig(www.text);
                result = true;
            }
            catch (System.Exception e)
            {
                Debuger.LogError(e.ToString());
            }
        }
        else 
        {
            Debuger.LogError(www.error);
        }

        // One more frame passes before the callback, which gets true only when download and parse
        // both succeeded.
        yield return null;

        if (OnFinsihed != null)
        {
            OnFinsihed(result);
        }
    }

    private void ParseConfig(string xmlText)
    {
        m_ServerList = ServerDesc.Parse(xmlText);
        ReadCache();
    }

    public void Dispose()
    {
        m_Instance = null;
        UnityEngine.Object.Destroy(this);
    }

    private void ReadCache()
    {
        // Missing keys read as 0 and ids not in the list are skipped, so the recent list holds
        // zero to two entries.
        m_LastServerList = new List<ServerDesc>();

        int lastServerId = 0;
        for (int i = 0; i < MAX_SERVER_CACHE; i++)
        {
            lastServerId = UnityEngine.PlayerPrefs.GetInt("ServerId" + i);

            ServerDesc desc = GetServerDesc(lastServerId);
            if (desc != null)
            {
                m_LastServerList.Add(desc);
            }
        }

        m_LastServer = m_LastServerList.Count == 0 ? null : m_LastServerList[0];
        // With no recent server, the scan skips the special server id: the first eligible server
        // is taken, a later one with m_recommend 2 replaces it, and the first with m_recommend 1
        // wins and stops. With A(0), B(2), C(1), D(2) the result is C; with A(0), B(2), D(2) it is
        // D.
        if (m_LastServer == null && m_ServerList != null)
        {
            for (int i = 0; i < m_ServerList.Length; i++)
            {
                if (m_ServerList[i].m_id == CommonDefine.SURPER_SERVER_ID)
                {
                    continue;
                }

                if (m_LastServer == null)
                {
                    m_LastServer = m_ServerList[i];
                }
                //火爆服务器
                if(m_ServerList[i].m_recommend == 2)
                {
                    m_LastServer = m_ServerList[i];
                }
                //新服推荐服务器
                if (m_ServerList[i].m_recommend == 1)
                {
                    m_LastServer = m_ServerList[i];
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Needs a loaded list; before the first successful parse nothing is saved.
    /// </summary>
    public void SaveCache(int serverId)
    {
        if (m_LastServerList == null)
        {
            return;
        }

        if (m_LastServerList.Count > 0)
        {
            // Backward loop so removals do not skip entries.
            for (int i = m_LastServerList.Count - 1; i >= 0; i--)
            {
                if (m_LastServerList[i].m_id == serverId)
                {
                    m_LastServerList.RemoveAt(i);
                }
            }
        }

        ServerDesc desc = GetServerDesc(serverId);
        if (desc != null)
        {
            m_LastServerList.Insert(0, desc);
        }

        //最多记录两个
        for (int i = 0; i < MAX_SERVER_CACHE; i++)
        {
            // With [5, 3] and saving 7 the list becomes [7, 5, 3]; prefs hold 7 and 5 and the
            // third key is deleted, while memory keeps all three.
            if (i < m_LastServerList.Count)
            {
                UnityEngine.PlayerPrefs.SetInt("ServerId" + i, m_LastServerList[i].m_id);
            }
            else
            {
                UnityEngine.PlayerPrefs.DeleteKey("ServerId" + i);
            }
        }
    }

}
