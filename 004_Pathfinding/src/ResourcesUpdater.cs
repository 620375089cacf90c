#region Class Info
/*-------------------------------------------------------------------------------------------------
     Description：自动更新资源
                   1.启动游戏时，先将StreamingAssets中的资源移到本地
                   2.校验资源Md5值，自动更新需要更新的资源
---------------------------------------------------------------------------------------------------*/
#endregion

using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using SevenZip.Compression.LZMA;
using System.IO;

public class ResourcesUpdater : MonoBehaviour
{
    public class VersionAssetData
    {
        public string ID;
        public string Path;
        public string Md5;
        public int Size;
        public string Url;
    }

    public enum ErrorState
    {
        ServerRVLError = 1,
        LocalRVLError,
        WriteFileError,
        DeleteFileError,
        FileMD5InValid,
        NetError
    }

    public enum ResState
    {
        None,
        NeedMove,
        NeedUpdate,
    }

    //资源版本列表
    public const string RVL = "ResVersion.xml";
    private const string Suffix = ".w";

    //读写路径
    private string m_LocalResRootPath;
    private string m_StreamResRootPath;
    private string m_ServerResRootPath;

    private string m_LocalVersion = string.Empty;
    private string m_ServerVersion = string.Empty;

    private int m_CurrentUpdateSize;
    private int m_UpdatedSize;
    private int m_UpdatedResNumber;
    private int m_UpdateTotalNumber;


    private Dictionary<string, VersionAssetData> m_LocalRVLDic;
    private Dictionary<string, VersionAssetData> m_ServerRVLDic;
    private List<VersionAssetData> m_UpdateResList;

    private bool m_IsMovingRes;
    private float m_MoveStartTime;

    public bool IsNeedDecompressLZMA = true;
    private bool m_DownSucSign = true;
    public event UpdateStateDelegate MoveResFinishedEvent;
    public event CheckUpdateDelegate CheckUpdateEvent;
    public event UpdateErrorDelegate UpdateErrorEvent;
    public event UpdateStateDelegate OnUpdatingEvent;

    void Awake()
    {
        m_StreamResRootPath = "File://" + Application.dataPath + "/StreamingAssets/QuaberexRes";
        m_LocalResRootPath = Application.persistentDataPath + "/QuaberexRes";
#if UNITY_ANDROID
        m_StreamResRootPath = "jar:File://" + Application.dataPath + "!/assets/QuaberexRes";
        m_LocalResRootPath = Application.persistentDataPath + "/QuaberexRes";
#elif UNITY_IOS && !UNITY_EDITOR
        m_StreamResRootPath = "File://" + Application.streamingAssetsPath + "/QuaberexRes";
        m_LocalResRootPath = Application.persistentDataPath + "/QuaberexRes";
#elif UNITY_IOS&&UNITY_EDITOR
        m_StreamResRootPath = "File://" + Application.dataPath + "/Raw/QuaberexRes";
        m_LocalResRootPath = Application.dataPath + "/Raw/QuaberexRes";
#endif
    }

    public string Version
    {
        get { return m_LocalVersion; }
    }

    public int UpdatedSize
    {
        get { return m_UpdatedSize; }
    }

    public int UpdateTotalSize
    {
        get { return m_CurrentUpdateSize; }
    }

    public int UpdateTotalNumber
    {
        get { return m_UpdateTotalNumber; }
    }

    public int UpdatedNumber
    {
        get { return m_UpdatedResNumber; }
    }

    //设置服务器地址
    public void SetResServerUrl(string url)
    {
        m_ServerResRootPath = url;
    }

    //移动资源到本地目录
    public void PrepareResource()
    {
        m_MoveStartTime = Time.unscaledTime;
        m_ServerVersion = string.Empty;
        m_UpdatedSize = 0;
        m_CurrentUpdateSize = 0;
        m_UpdatedResNumber = 0;
        m_UpdateTotalNumber = 0;
        StartCoroutine(MoveStreamingAssets());
    }

    public void CheckUpdater()
    {
        if (m_ServerResRootPath == null)
        {
            Debuger.LogError("Resources Server Url is null...");
            return;
        }
        m_ServerVersion = string.Empty;
        m_UpdatedSize = 0;
        m_CurrentUpdateSize = 0;
        m_UpdatedResNumber = 0;
        m_UpdateTotalNumber = 0;
        StartCoroutine(OnUpdateVersionRes());
    }

    //开始更新服务器资源
    public void StartUpdate()
    {
        if (m_UpdateResList.Count > 0)
        {
            StartCoroutine(UpdateNewRes(m_UpdateResList));
        }
    }

    //移动资源
    private IEnumerator MoveStreamingAssets()
    {
        if (m_LocalRVLDic == null)
        {
            yield return StartCoroutine(ParserLocalRVL());
        }

        string path = m_StreamResRootPath + "/" + RVL;
        WWW streamWWW = new WWW(path);
        yield return streamWWW;

        if (string.IsNullOrEmpty(streamWWW.error))
        {
            m_ServerRVLDic = ParserResVersionList(streamWWW.text, ref m_ServerVersion);

            streamWWW.Dispose();
            if (CompareVersion(m_LocalVersion, m_ServerVersion))
            {
                MoveResFinished();
            }
            else
            {
                yield return StartCoroutine(CompareWithRVL());

                if (m_UpdateResList != null && m_UpdateResList.Count > 0)
                {
                    m_IsMovingRes = true;
                    if (CheckUpdateEvent != null)
                    {
                        CheckUpdateEvent(ResState.NeedMove);
                    }
                    StartCoroutine(UpdateNewRes(m_UpdateResList));
                }
                else
                {
                    MoveResFinished();
                }
            }
        }
        else
        {
            MoveResFinished();
        }
    }

    //解析本地资源列表
    private IEnumerator ParserLocalRVL()
    {
        string localPath = m_LocalResRootPath + "/" + RVL;
        if (File.Exists(localPath))
        {
            WWW localWWW = new WWW("File://" + localPath);
            yield return localWWW;

            if (!string.IsNullOrEmpty(localWWW.error))
            {
                Debuger.LogError(localWWW.error);
                SendErrorCode(ErrorState.LocalRVLError);
            }
            else
            {
                m_LocalRVLDic = ParserResVersionList(localWWW.text, ref m_LocalVersion);
            }
            localWWW.Dispose();
        }
    }

    //检测服务器上版本列表
    private IEnumerator OnUpdateVersionRes()
    {
        if (m_LocalRVLDic == null)
        {
            yield return StartCoroutine(ParserLocalRVL());
        }

        string path = m_ServerResRootPath + "/" + RVL;
        WWW serverWWW = new WWW(path);
        yield return serverWWW;

        if (!string.IsNullOrEmpty(serverWWW.error))
        {
            Debuger.LogError(serverWWW.error);
            SendErrorCode(ErrorState.ServerRVLError);
        }
        else
        {
            m_ServerRVLDic = ParserResVersionList(serverWWW.text, ref m_ServerVersion);
            serverWWW.Dispose();
            if (CompareVersion(m_LocalVersion, m_ServerVersion))
            {
                EndUpdate();
            }
            else
            {
                yield return StartCoroutine(CompareWithRVL());

                if (m_UpdateResList != null && m_UpdateResList.Count > 0)
                {
                    if (CheckUpdateEvent != null)
                    {
                        CheckUpdateEvent(ResState.NeedUpdate);
                    }
                }
                else
                {
                    EndUpdate();
                }

            }
        }
    }

    private IEnumerator CompareWithRVL()
    {
        if (m_LocalRVLDic != null)
        {
            List<string> deleteResList = new List<string>();
            foreach (string key in m_LocalRVLDic.Keys)
            {
                if (!m_ServerRVLDic.ContainsKey(key))
                {
                    deleteResList.Add(key);
                }
            }

            yield return StartCoroutine(DeleteLowVersionRes(deleteResList));
        }

        //搜集需要更新的资源列表
        m_UpdateResList = new List<VersionAssetData>();
        foreach (string key in m_ServerRVLDic.Keys)
        {
            if (m_LocalRVLDic != null && m_LocalRVLDic.ContainsKey(key))
            {
                if (m_LocalRVLDic[key].Md5 != m_ServerRVLDic[key].Md5)
                {
                    m_UpdateResList.Add(m_ServerRVLDic[key]);
                    m_CurrentUpdateSize += m_ServerRVLDic[key].Size;
                }
            }
            else
            {
                m_UpdateResList.Add(m_ServerRVLDic[key]);
                m_CurrentUpdateSize += m_ServerRVLDic[key].Size;
            }
        }
        m_UpdateTotalNumber = m_UpdateResList.Count;
    }

    //删除低版本资源
    private IEnumerator DeleteLowVersionRes(List<string> list)
    {
        if (list != null && list.Count > 0)
        {
            Debuger.Log("Delete low version resources...");
            string localPath = string.Empty;
            foreach (string name in list)
            {
                localPath = GetAssetLocalPath(m_LocalRVLDic[name].ID, m_LocalRVLDic[name].Path);
                DeleteAsset(localPath);

                m_LocalRVLDic.Remove(name);
            }
        }
        yield return null;
    }

    private bool CompareVersion(string versionStr1, string versionStr2)
    {
        if (string.IsNullOrEmpty(versionStr1))
        {
            return false;
        }

        if (string.IsNullOrEmpty(versionStr2))
        {
            return true;
        }

        System.Version v1 = new System.Version(versionStr1);
        System.Version v2 = new System.Version(versionStr2);

        return v1 >= v2;
    }

    private IEnumerator UpdateNewRes(List<VersionAssetData> list)
    {
        if (list != null && list.Count > 0)
        {
            foreach (VersionAssetData assetData in list)
            {
                m_DownSucSign = true;
                yield return StartCoroutine(DownloadAssetBundle(assetData));
                if (m_DownSucSign == false)
                {
                    yield break;
                }
                else
                {
                    m_UpdatedResNumber++;
                    m_UpdatedSize += assetData.Size;

                    if (OnUpdatingEvent != null)
                    {
                        OnUpdatingEvent();
                    }
                }
            }
        }
        yield return new WaitForEndOfFrame();
        if (m_IsMovingRes)
        {
            MoveResFinished();
        }
        else
        {
            EndUpdate();
        }
    }

    private IEnumerator DownloadAssetBundle(VersionAssetData data)
    {
        string loadPath = GetAssetServerPath(data.ID, data.Path);

        WWW www = new WWW(loadPath);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debuger.LogError(www.error);

            SendErrorCode(ErrorState.NetError);

            m_DownSucSign = false;
        }
        else
        {
            if (CheckDataValid(data, www.bytes))
            {
                WriteAssetOnLocal(data, www.bytes);
            }
            else
            {
                m_DownSucSign = false;
            }
        }
        www.Dispose();
    }

    private void WriteAssetOnLocal(VersionAssetData data, byte[] bytes)
    {
        string path = GetAssetLocalPath(data.ID, data.Path);
        if (!IsUnderLocalRoot(path))
        {
            Debuger.LogError("Invalid resource path: " + path);
            SendErrorCode(ErrorState.WriteFileError);
            return;
        }
        FileInfo file = new FileInfo(path);

        if (file.Exists)
        {
            DeleteAsset(path);
        }

        try
        {
            if (!file.Exists)
            {
                Directory.CreateDirectory(file.DirectoryName);
            }
            if (IsNeedDecompressLZMA)
            {
                File.WriteAllBytes(path, DeCompressBytesLZMA(ref bytes));
            }
            else
            {
                File.WriteAllBytes(path, bytes);
            }

        }
        catch (System.Exception e)
        {
            Debuger.LogError(e.ToString());
            SendErrorCode(ErrorState.WriteFileError);
            m_DownSucSign = false;
            return;
        }

        UpdateLocalRVL(data);
    }

    private byte[] DeCompressBytesLZMA(ref byte[] bytes)
    {
        SevenZip.Compression.LZMA.Decoder decoder = new SevenZip.Compression.LZMA.Decoder();
        MemoryStream newInStream = new MemoryStream(bytes);
        MemoryStream outStream = new MemoryStream();
        byte[] properties = new byte[5];
        newInStream.Read(properties, 0, 5);

        byte[] fileLengthBytes = new byte[8];
        newInStream.Read(fileLengthBytes, 0, 8);
        long fileLength = System.BitConverter.ToInt64(fileLengthBytes, 0);

        decoder.SetDecoderProperties(properties);
        decoder.Code(newInStream, outStream, newInStream.Length, fileLength, null);
        return outStream.ToArray();
    }

    private void UpdateLocalRVL(VersionAssetData data)
    {
        if (m_LocalRVLDic == null)
        {
            m_LocalRVLDic = new Dictionary<string, VersionAssetData>();
        }

        string name = GetAssetName(data.ID, data.Path);
        if (m_LocalRVLDic.ContainsKey(name))
        {
            m_LocalRVLDic[name] = data;
        }
        else
        {
            m_LocalRVLDic.Add(name, data);
        }
        WriteLocalRVL();
    }

    private void DeleteAsset(string path)
    {
        if (!IsUnderLocalRoot(path))
        {
            Debuger.LogError("Invalid resource path: " + path);
            SendErrorCode(ErrorState.DeleteFileError);
            return;
        }
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch (System.Exception e)
        {
            Debuger.LogError(e.ToString());
            SendErrorCode(ErrorState.DeleteFileError);
        }
    }

    private bool IsUnderLocalRoot(string path)
    {
        try
        {
            string root = System.IO.Path.GetFullPath(m_LocalResRootPath).TrimEnd('/', '\\') + System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(path);
            return full.StartsWith(root, System.StringComparison.Ordinal);
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    private void DeleteDir(string dir)
    {
        try
        {
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }
        catch (System.Exception e)
        {
            Debuger.LogError(e.ToString());
            SendErrorCode(ErrorState.DeleteFileError);
        }
    }


    private void MoveResFinished()
    {
        Debuger.Log("Move Finished... Total time: " + (Time.unscaledTime - m_MoveStartTime));
        if (!CompareVersion(m_LocalVersion, m_ServerVersion))
        {
            m_LocalVersion = m_ServerVersion;
        }
        WriteLocalRVL();

        if (MoveResFinishedEvent != null)
        {
            MoveResFinishedEvent();
        }

        if (m_ServerRVLDic != null)
        {
            m_ServerRVLDic.Clear();
            m_ServerRVLDic = null;
        }

        if (m_UpdateResList != null)
        {
            m_UpdateResList.Clear();
            m_UpdateResList = null;
        }

        m_IsMovingRes = false;
    }

    private void EndUpdate()
    {
        m_LocalVersion = m_ServerVersion;
        WriteLocalRVL();
        if (CheckUpdateEvent != null)
        {
            CheckUpdateEvent(ResState.None);
        }
        RemoveUpdater();
    }

    private void SendErrorCode(ErrorState errorState)
    {
        Debuger.LogError(errorState);
        if (UpdateErrorEvent != null)
        {
            UpdateErrorEvent(errorState);
        }
    }

    private bool CheckDataValid(VersionAssetData data, byte[] bytes)
    {
        string md5 = GetMd5(bytes);
        if (data.Md5 != md5)
        {
            SendErrorCode(ErrorState.FileMD5InValid);
            return false;
        }
        return true;
    }

    private string GetMd5(byte[] bytes)
    {
        MD5 m = MD5.Create();
        byte[] b = m.ComputeHash(bytes);
        string str = string.Empty;
        for (int i = 0; i < b.Length; i++)
        {
            str += b[i].ToString("X2");
        }
        return str;
    }

    private string GetAssetName(string id, string path)
    {
        string name = path + id;
        return name;
    }

    private string GetAssetServerPath(string id, string path)
    {
        string result = string.Empty;
        if (string.IsNullOrEmpty(path))
        {
            result = string.Format("{0}/{1}{2}", m_ServerResRootPath, id, Suffix);
            if (m_IsMovingRes)
            {
                result = string.Format("{0}/{1}{2}", m_StreamResRootPath, id, Suffix);
            }
        }
        else
        {
            result = string.Format("{0}/{1}/{2}{3}", m_ServerResRootPath, path, id, Suffix);
            if (m_IsMovingRes)
            {
                result = string.Format("{0}/{1}/{2}{3}", m_StreamResRootPath, path, id, Suffix);
            }
        }
        return result;
    }

    private string GetAssetLocalPath(string id, string path)
    {
        string result = string.Empty;
        if (string.IsNullOrEmpty(path))
        {
            result = string.Format("{0}/{1}{2}", m_LocalResRootPath, id, Suffix);
        }
        else
        {
            result = string.Format("{0}/{1}/{2}{3}", m_LocalResRootPath, path, id, Suffix);
        }
        return result;

    }

    private void RemoveUpdater()
    {
        if (m_LocalRVLDic != null)
        {
            m_LocalRVLDic.Clear();
            m_LocalRVLDic = null;
        }

        if (m_UpdateResList != null)
        {
            m_UpdateResList.Clear();
            m_UpdateResList = null;
        }

        if (m_ServerRVLDic != null)
        {
            m_ServerRVLDic.Clear();
            m_ServerRVLDic = null;
        }

        Destroy(this);
        System.GC.Collect();
    }

    //解析版本资源列表
    private Dictionary<string, VersionAssetData> ParserResVersionList(string xml, ref string version)
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(xml);

        Dictionary<string, VersionAssetData> dicRVL = new Dictionary<string, VersionAssetData>();

        XmlNode root = doc.SelectSingleNode("VersionAssets");
        XmlElement rootElement = root as XmlElement;
        if (rootElement != null)
        {
            version = rootElement.GetAttribute("Version");
        }
        foreach (XmlNode node in root.ChildNodes)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
            {
                continue;
            }
            if (element.Name == "VersionAsset")
            {
                VersionAssetData data = new VersionAssetData();
                data.ID = element.GetAttribute("ID");
                data.Md5 = element.GetAttribute("Md5");
                data.Path = element.GetAttribute("Path");
                data.Size = System.Convert.ToInt32(element.GetAttribute("Size"));

                string name = GetAssetName(data.ID, data.Path);

                if (!dicRVL.ContainsKey(name))
                {
                    dicRVL.Add(name, data);
                }
            }
        }
        return dicRVL;
    }

    //写入本地版本列表
    private void WriteLocalRVL()
    {
        if (m_LocalRVLDic == null || m_LocalRVLDic.Count == 0)
        {
            return;
        }

        XmlDocument doc = new XmlDocument();
        doc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
        XmlElement groupElement = doc.CreateElement("VersionAssets");
        groupElement.SetAttribute("Version", m_LocalVersion);
        foreach (VersionAssetData data in m_LocalRVLDic.Values)
        {
            XmlElement element = doc.CreateElement("VersionAsset");
            element.SetAttribute("ID", data.ID);
            element.SetAttribute("Md5", data.Md5);
            element.SetAttribute("Path", data.Path);
            element.SetAttribute("Size", data.Size.ToString());
            groupElement.AppendChild(element);
        }
        doc.AppendChild(groupElement);
        doc.Save(m_LocalResRootPath + "/" + RVL);
    }
}
