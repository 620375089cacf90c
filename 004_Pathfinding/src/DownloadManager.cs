using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Text;
using UnityEngine;
using System;
using System.Security.Cryptography;

public class DownloadManager : MonoBehaviour {
    public static DownloadManager Instance
    {
        get { return _Instance; }
    }

    private const string SUFFIX = ".w";

    //加载进度事件
    public delegate void DelegateProgress();
    public event DelegateProgress UpdateProgressEvent;

    //webroot
    private string m_DownloadURL;
    private string DownloadURL
    {
        get
        {
            if (string.IsNullOrEmpty(m_DownloadURL))
            {
#if AB_BUILD
                m_DownloadURL = Application.persistentDataPath + "/QuaberexRes";
#else
                m_DownloadURL = Application.persistentDataPath + "/QuaberexRes";
#endif
            }

            return m_DownloadURL;
        }
    }

    //加载进度
    private float m_DownProgress;
    public float DownloadProgress
    {
        get { return m_DownProgress; }
    }

    //资源总数，小块为单位
    private int m_AssetTotalCount;

    //场景贴图
    private AssetBundle m_SceneAssetBundle;

    //已加载模块
    private List<string> m_LoadedModuleList = new List<string>();

    //当前场景名
    private string m_CurrentSceneName = string.Empty;

    // bundle 资源
    //Key: Bundle Name
    //Value: Assets
    private Dictionary<string, List<Asset>> m_BundleDic = new Dictionary<string, List<Asset>>();

    //需要缓存的bundle
    //key:Bundle name       value:Asset bundle
    private Dictionary<string, AssetBundle> m_CacheBundleDic = new Dictionary<string, AssetBundle>();
    //Asset模块对应的数据
    private Dictionary<string, List<Asset>> m_AssetModuleDataDic;

    //加载队列
    private Queue<DownloadHandle> m_DownloadHandleQueue = new Queue<DownloadHandle>();

    //Bundle依赖关系列表，key：BundleID， value：依赖关系数据
    private Dictionary<string, Dependence> m_BundleDependenceDic;

    //资源数据列表
    //key:<name, path>   value:name在path目录下的数据
    private Dictionary<KeyValuePair<string,string>, Asset> m_AssetDataList;
    
    //OTA的下载资源
    private Queue<OTADowanloadHandle> m_OTADownloadHandleQueue = new Queue<OTADowanloadHandle>();
    private bool m_IsOTADownlodLanuch = false;

    private static DownloadManager _Instance = null;

    struct DownloadHandle
    {
        public string[] module;
        public LoadCallBack callback;
        public bool additive;
        public object[] args;
    }

    struct OTADowanloadHandle
    {
        public string url;
        public int width;
        public int height;
        public LoadCallBack loadCallBack;
        public object[] args;
    }

    void Awake()
    {
        _Instance = this;
    }

    void Start()
    {
        StartCoroutine(Run());
    }

    //下载循环
    IEnumerator Run()
    {
        while (true)
        {
            if (m_DownloadHandleQueue.Count > 0)
            {
                DownloadHandle handler = m_DownloadHandleQueue.Dequeue();

                yield return StartCoroutine(LoadAssetByModules_Internal(handler.module, handler.callback, handler.additive, handler.args));

                if (m_DownloadHandleQueue.Count == 0)
                {
                    Resources.UnloadUnusedAssets();
                    GC.Collect();
                }
            }
            yield return null;
        }
    }

    //OTA资源下载
    IEnumerator OTARun()
    {
        while(m_IsOTADownlodLanuch)
        {
            if (m_OTADownloadHandleQueue.Count > 0)
            {
                OTADowanloadHandle handler = m_OTADownloadHandleQueue.Dequeue();
                yield return StartCoroutine(DownloadOTATexture(handler.url, handler.width, handler.height, handler.loadCallBack, handler.args));
            }
            else
            {
                m_IsOTADownlodLanuch = false;
            }
            yield return null;
        }
    }

    public void LoadAssetConfig( string name, LoadCallBack loadHandler, params object[] args)
    {
        StartCoroutine(LoadAssetXML(name, loadHandler, args));
    }
    //加载加载配置
    IEnumerator LoadAssetXML(string name, LoadCallBack loadHandler, params object[] args)
    {
        Debuger.Log("Load XML: " + name);
        string assetDataName = GetAssetName(name, "Config");
        if (!ResourcesManager.Instance.IsExsitRes(assetDataName))
        {
            string assetDataPath = GetBundleLoadPath(name, "Config");
            AssetBundle assetBundle = AssetBundle.CreateFromFile(assetDataPath);
            if (assetBundle == null)
            {
                Debuger.LogError(assetDataPath + " bundle is not exist...");
                yield break;
            }

            UnityEngine.Object resObject = assetBundle.Load(name, GetResType("TextAsset"));
            if (resObject != null)
            {
                ResourcesManager.Instance.CacheResources(assetDataName, resObject);
            }
            else
            {
                Debuger.LogError(assetDataName + " asset is not exist...");
                yield break;
            }

            assetBundle.Unload(false);
        }

        yield return null;
        if (loadHandler != null)
        {
            loadHandler(args);
        }
    }

    /// <summary>
    /// 模块为单位加载-------------------------------------Interface=========================================---
    /// </summary>
    public void LoadMoudleAsset(string module, LoadCallBack loadHandler, params object[] args)
    {
        string[] modules = new string[1] { module };
        LoadModulesAsset(modules, loadHandler, args);
    }

    public void LoadModulesAsset(string[] modules, LoadCallBack loadHandler, params object[] args)
    {
        if (modules == null)
        {
            if (loadHandler != null)
            {
                loadHandler(args);
            }
            Debuger.LogWarning("AssetBundle load modules is null...");
            return;
        }
        AddDownloadQueue(modules, loadHandler, false, args);
    }

    /// <summary>
    /// 模块为单位加载 累加式
    /// </summary>
    public void LoadMoudleAssetAdditive(string module, LoadCallBack loadHandler, params object[] args)
    {
        string[] modules = new string[] { module };
        LoadModulesAssetAdditive(modules, loadHandler, args);
    }
    public void LoadModulesAssetAdditive(string[] modules, LoadCallBack loadHandler, params object[] args)
    {
        if (modules == null)
        {
            if (loadHandler != null)
            {
                loadHandler(args);
            }
            Debuger.LogWarning("AssetBundle load modules is null...");
            return;
        }
        AddDownloadQueue(modules, loadHandler, true, args);
    }

    /// <summary>
    /// 立即加载资源  从已缓存的Bundle中读取
    /// </summary>
    public T LoadAssetImmediately<T>(string name, string path) where T : UnityEngine.Object
    {
        Asset assetData = GetAssetData(name, path);
        if (assetData != null)
        {
            string bundlename = GetAssetName(assetData.Bundle, assetData.Path);
            AssetBundle assetBundle = null;
            m_CacheBundleDic.TryGetValue(bundlename, out assetBundle);
            if (assetBundle != null)
            {
                T asset = assetBundle.Load(name, typeof(T)) as T;
                if (asset != null)
                {
                    string strTemp = GetAssetName(name, path);
                    ResourcesManager.Instance.CacheResources(strTemp, asset);
                    return asset;
                }
            }
            else
            {
                Debuger.LogWarning("AssetBundle is not exist: " + bundlename);
            }
        }
        return null;
    }

    /// <summary>
    /// 卸载关卡资源
    /// </summary>
    /// <param name="module"></param>
    public void UnloadModuleAsset(string module)
    {
        UnloadAssets(module);
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }
    /// <summary>
    /// 卸载多个关卡资源
    /// </summary>
    /// <param name="modules"></param>
    public void UnloadModulesAsset(string[] modules)
    {
        for (int i = 0; i < modules.Length; i++ )
        {
            UnloadAssets(modules[i]);
        }
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    public void UnloadAllAsset()
    {
        for (int i = m_LoadedModuleList.Count - 1; i >= 0; i--)
        {
            UnloadAssets(m_LoadedModuleList[i]);
        }
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    public void ClearCacheBundle()
    {
        if (m_CacheBundleDic.Count > 0)
        {
            foreach(string bundleKey in m_CacheBundleDic.Keys)
            {
                m_CacheBundleDic[bundleKey].Unload(false);
            }
        }
        m_CacheBundleDic.Clear();
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>
	/// 加载OTA的Texture
	/// </summary>
	public void LoadOTATexture(string url, int width, int height, LoadCallBack loadHandler, params object[] args)
    {
        if (string.IsNullOrEmpty(url) || width == 0 || height == 0)
        {
            return;
        }

        //最后部分URL做为资源名
        string resName = GetFileNameWithoutSuffix(url);
        if (ResourcesManager.Instance.IsExsitRes(resName))
        {
            if (loadHandler != null)
            {
                loadHandler(args);
            }
            return;
        }

        OTADowanloadHandle handler;
        handler.url = url;
        handler.width = width;
        handler.height = height;
        handler.loadCallBack = loadHandler;
        handler.args = args;
        m_OTADownloadHandleQueue.Enqueue(handler);
        if (!m_IsOTADownlodLanuch)
        {
            m_IsOTADownlodLanuch = true;
            StartCoroutine(OTARun());
        }
    }

    private IEnumerator DownloadOTATexture(string url, int width, int height, LoadCallBack loadHandler, params object[] args)
    {
        string resName = GetFileNameWithoutSuffix(url);
        if (ResourcesManager.Instance.IsExsitRes(resName))
        {
            if (loadHandler != null)
            {
                loadHandler(args);
            }
            yield break;
        }
        bool needDownload = false;
        string savePath = DownloadURL + "/" + resName;
        FileInfo fileInfo = new FileInfo(savePath);
        if (fileInfo.Exists)
        {
            url = "File://" + savePath;
        }
        else
        {
            if (!Directory.Exists(fileInfo.DirectoryName))
            {
                Directory.CreateDirectory(fileInfo.DirectoryName);
            }
            needDownload = true;
        }

        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            Texture2D tex = new Texture2D(width, height, TextureFormat.ARGB32, false);
            tex.LoadImage(www.bytes);
            if (needDownload)
            {
                File.WriteAllBytes(savePath, www.bytes);
            }
            ResourcesManager.Instance.CacheResources(resName, tex);

            yield return null;

            if (loadHandler != null)
            {
                loadHandler(args);
            }
        }
        else
        {
            Debuger.LogWarning("DownloadOTATexture: " + url + " : " + www.error);
        }
    }

    //生成下载队列
    private void AddDownloadQueue(string[] modules, LoadCallBack loadHandler, bool additive, params object[] args)
    {
        DownloadHandle handle;
        handle.module = modules;
        handle.callback = loadHandler;
        handle.additive = additive;
        handle.args = args;
        if (!m_DownloadHandleQueue.Contains(handle))
        {
            m_DownloadHandleQueue.Enqueue(handle);
        }
    }


    /// <summary>
    /// 加载场景
    /// </summary>
    public void LoadScene(string name, LoadCallBack loadHandler, params object[] args)
    {
        StartCoroutine(LoadSceneBundle(name, loadHandler, args));
    }

    //开始加载
    IEnumerator LoadAssetByModules_Internal(string[] modules, LoadCallBack loadHandler, bool additive, params object[] args)
    {
        if (!additive)
        {
            for (int i = m_LoadedModuleList.Count - 1; i >= 0; i--)
            {
                bool isExist = false;
                for (int j = 0; j < modules.Length; j++)
                {
                    if (m_LoadedModuleList[i].Equals(modules[j]))
                    {
                        isExist = true;
                        break;
                    }
                }
                if (!isExist)
                {
                    UnloadAssets(m_LoadedModuleList[i]);
                }
            }
        }

        ColletAssetCount(modules);
        yield return StartCoroutine(StartLoadAsset());

        for (int i = 0; i < modules.Length; i++)
        {
            if (!m_LoadedModuleList.Contains(modules[i]))
            {
                m_LoadedModuleList.Add(modules[i]);
            }
        }

        ClearBundleList();
        if (loadHandler != null)
        {
            loadHandler(args);
        }
    }

    //清除Bundle列表，
    //非缓存bundle直接卸载
    private void ClearBundleList()
    {
        m_BundleDic.Clear();
        List<string> removeKeyList = new List<string>();
        foreach(string bundleKey in m_CacheBundleDic.Keys)
        {
            if (!IsCacheBundle(bundleKey))
            {
                m_CacheBundleDic[bundleKey].Unload(false);
                removeKeyList.Add(bundleKey);
            }
        }
        for(int i = removeKeyList.Count - 1 ; i >= 0; --i)
        {
            m_CacheBundleDic.Remove(removeKeyList[i]);
        }
    }

    //实始加载资源
    IEnumerator StartLoadAsset()
    {
        if (m_BundleDic != null && m_BundleDic.Count > 0)
        {
            foreach (string bundle in new List<string>(m_BundleDic.Keys))
            {
                AssetBundle assetBundle = null;
                m_CacheBundleDic.TryGetValue(bundle, out assetBundle);
                yield return StartCoroutine(LoadAssetBundle(bundle, assetBundle));

                m_DownProgress += 1.0f / m_AssetTotalCount;
                if (UpdateProgressEvent != null)
                {
                    UpdateProgressEvent();
                }
            }

            Debuger.Log("Load Module Finish...");
        }

        yield return null;
    }

    //加载资源
    IEnumerator LoadAssetBundle(string bundle, AssetBundle assetBundle)
    {
        string assetName = string.Empty;
        string bundlePath = GetBundleLoadPath(bundle);
        if (assetBundle == null)
        {
            assetBundle = AssetBundle.CreateFromFile(bundlePath);
            if (assetBundle == null)
            {
                Debuger.LogError(bundlePath + " bundle is not exist...");
                m_BundleDic.Remove(bundle);
                yield break;
            }
        }

        List<Asset> containAssets = m_BundleDic[bundle];
        if (containAssets != null && containAssets.Count > 0)
        {
            for (int i = 0; i < containAssets.Count; i++)
            {
                if (!containAssets[i].IsCache)
                {
                    continue;
                }
                assetName = GetAssetName(containAssets[i].Name, containAssets[i].Path);
                //加载资源
                System.Type resType = GetResType(containAssets[i].AType);
                if (!ResourcesManager.Instance.IsExsitRes(assetName) && resType != null)
                {
                    UnityEngine.Object resObject = null;
                    if (containAssets.Count == 1)
                    {
                        resObject = assetBundle.mainAsset;
                    }
                    else
                    {
                        resObject = assetBundle.Load(containAssets[i].Name, resType);
                    }
                    //添加到资源管理器中
                    ResourcesManager.Instance.CacheResources(assetName, resObject);
                }
            }
        }
        m_BundleDic.Remove(bundle);

        if (!IsDependenceBundle(bundle))
        {
            assetBundle.Unload(false);
            DisposeDependence(bundle);
        }
        else
        {
            if (!m_CacheBundleDic.ContainsKey(bundle))
            {
                m_CacheBundleDic.Add(bundle, assetBundle);
            }
        }
        yield return null;
    }

    //释放依赖关系Bundle
    private void DisposeDependence(string bundle)
    {
        if (m_CacheBundleDic.Count == 0)
        {
            return;
        }

        if (m_CacheBundleDic.ContainsKey(bundle))
        {
            return;
        }
        Dependence dependence = null;
        m_BundleDependenceDic.TryGetValue(bundle, out dependence);
        if (dependence == null)
        {
            return;
        }
        foreach(string bundleKey in m_BundleDic.Keys)
        {
            if (!m_BundleDependenceDic.ContainsKey(bundleKey))
            {
                continue;
            }

            if (dependence.DependenceID == m_BundleDependenceDic[bundleKey].DependenceID)
            {
                return;
            }
        }

        if (!dependence.IsCache)
        {
            AssetBundle assetBundle = null;
            m_CacheBundleDic.TryGetValue(dependence.DependenceID, out assetBundle);
            if (assetBundle != null)
            {
                Debuger.Log("Dispose dependence image: " + dependence.DependenceID);
                assetBundle.Unload(false);
                m_CacheBundleDic.Remove(dependence.DependenceID);
            }
        }
    }

    //Asset总数
    private void ColletAssetCount(string[] modules)
    {
        string name = string.Empty;

        for (int i = 0; i < modules.Length; i++)
        {
            if (m_LoadedModuleList.Contains(modules[i]))
            {
                continue;
            }

            List<Asset> assets = GetLoadAsset(modules[i]);
            if (assets == null)
            {
                continue;
            }

            for (int j = 0; j < assets.Count; j++)
            {
                name = GetAssetName(assets[j].Bundle, assets[j].Path);

                AddDependencies(name);

                if (!m_BundleDic.ContainsKey(name))
                {
                    m_BundleDic.Add(name, new List<Asset>());
                }
                if (!m_BundleDic[name].Contains(assets[j]))
                {
                    m_BundleDic[name].Add(assets[j]);
                }
            }
        }

        m_AssetTotalCount = m_BundleDic.Count;
        m_DownProgress = 0.0f;
    }

    //加入依赖关系Bundle
    private void AddDependencies(string bundleNo)
    {
        if (m_BundleDic.ContainsKey(bundleNo))
        {
            return;
        }

        if (!m_BundleDependenceDic.ContainsKey(bundleNo))
        {
            return;
        }

        AddDependencies(m_BundleDependenceDic[bundleNo].DependenceID);

        if (!m_BundleDic.ContainsKey(m_BundleDependenceDic[bundleNo].DependenceID))
        {
            m_BundleDic.Add(m_BundleDependenceDic[bundleNo].DependenceID, new List<Asset>());
        }
    }

    //加载场景
    IEnumerator LoadSceneBundle(string name, LoadCallBack loadHandler, params object[] args)
    {
        AsyncOperation asyn = Application.LoadLevelAsync(name);
        yield return StartCoroutine(Loading(asyn));
        yield return new WaitForEndOfFrame();
        Resources.UnloadUnusedAssets();
        GC.Collect();

        Debuger.Log("Load Scene Finish..." + name);
        if (loadHandler != null)
        {
            loadHandler(args);
        }
    }

    //加载场景进度
    IEnumerator Loading(AsyncOperation asyn)
    {
        int toProgress = 0;
        int displayProgress = 0;
        asyn.allowSceneActivation = false;
        while (asyn.progress < 0.9f)
        {
            toProgress = (int)(asyn.progress * 100);
            while (displayProgress < toProgress)
            {
                displayProgress += 1;
                m_DownProgress = displayProgress / 100.0f;
                if (UpdateProgressEvent != null)
                {
                    UpdateProgressEvent();
                }
                yield return new WaitForEndOfFrame();
            }

            yield return new WaitForEndOfFrame();
        }

        asyn.allowSceneActivation = true;
        yield return new WaitForEndOfFrame();
        m_DownProgress = 1.0f;
        if (UpdateProgressEvent != null)
        {
            UpdateProgressEvent();
        }
    }

    //卸载模块资源
    private void UnloadAssets(string module)
    {
        List<Asset> assets = GetLoadAsset(module);
        if (assets != null && assets.Count > 0)
        {
            for (int i = 0; i < assets.Count; i++)
            {
                UnloadAsset_Internal(assets[i].Name, assets[i].Path);
            }

            Debuger.Log("Unload Module Finish: " + module);
        }

        //卸载后从Module队列中移除
        if (m_LoadedModuleList.Contains(module))
        {
            m_LoadedModuleList.Remove(module);
        }
    }

    //卸载资源
    private void UnloadAsset_Internal(string name, string path)
    {
        ResourcesManager.Instance.RemoveResource(name, path);
    }

    //通过Bundle写入或者读取的文件命名规则
    private string GetAssetName(string bundleName, string path)
    {
        string name = path + "/" + bundleName;
        if (string.IsNullOrEmpty(path))
        {
            name = bundleName;
        }

        return name;
    }

    //获取bundle的加载路径
    private string GetBundleLoadPath(string bundlePath)
    {
        string[] partNames = bundlePath.Split('/');
        string bundleName = partNames.Length > 1 ? partNames[partNames.Length - 1] : bundlePath;
        string bundlePathEx = partNames.Length > 1 ? bundlePath.Substring(0, bundlePath.Length - bundleName.Length) : string.Empty;
        bundleName = GetMd5Code(bundleName);
        string absolutePath = string.Empty;
        if (string.IsNullOrEmpty(bundlePathEx))
        {
            absolutePath = string.Format("{0}/{1}{2}", DownloadURL, bundleName, SUFFIX);
        }
        else
        {
            absolutePath = string.Format("{0}/{1}/{2}{3}", DownloadURL, bundlePathEx, bundleName, SUFFIX);
        }
        return absolutePath;
    }

    private string GetBundleLoadPath(string bundleName, string path)
    {
        string absolutePath = string.Empty;
        bundleName = GetMd5Code(bundleName);
        if (string.IsNullOrEmpty(path))
        {
            absolutePath = string.Format("{0}/{1}{2}", DownloadURL, bundleName, SUFFIX);
        }
        else
        {
            absolutePath = string.Format("{0}/{1}/{2}{3}", DownloadURL, path, bundleName, SUFFIX);
        }
        return absolutePath;
    }

    //获取不带后缀的文件名
    public string GetFileNameWithoutSuffix(string url)
    {
        string[] partNames = url.Split('/');
        string fileName = partNames.Length > 1 ? partNames[partNames.Length - 1] : url;
        string[] fileNames = fileName.Split('.');
        int suffixSize = fileNames.Length > 1 ? fileNames[fileNames.Length - 1].Length + 1: 0;
        fileName = fileName.Substring(0, fileName.Length - suffixSize);
        return fileName;
    }

    //得到类型
    private Type GetResType(string aType)
    {
        aType = "UnityEngine." + aType;
        Type type = Types.GetType(aType, "UnityEngine");
        if (type == null)
        {
            Debuger.LogError("res type is error..." + aType);
        }
        return type;
    }

    //获取BundleName的Md5值
    private string GetMd5Code(string str)
    {
        MD5 md5Hash = MD5.Create();
        byte[] bytes = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(str));
        StringBuilder stringBuilder = new StringBuilder();
        for (int i = 0; i < bytes.Length; i++)
        {
            stringBuilder.Append(bytes[i].ToString("X2"));
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    ///  获取模块资源列表
    /// </summary>
    public List<Asset> GetLoadAsset(string module)
    {
        if (m_AssetModuleDataDic == null)
        {
            ParserAssetData();
        }
        List<Asset> assetList = null;
        m_AssetModuleDataDic.TryGetValue(module, out assetList);
        if (assetList == null)
        {
            Debuger.LogWarning(module + " module is not find : LoadAsset");
        }
        return assetList;
    }

    /// <summary>
    /// 获取Bundle相信数据信息
    /// </summary>
    public Asset GetAssetData(string name, string path)
    {
        if (m_AssetDataList == null)
        {
            ParserAssetData();
        }

        Asset assetData = null;
        m_AssetDataList.TryGetValue(new KeyValuePair<string, string>(name, path), out assetData);

        return assetData;
    }

    public bool IsCacheBundle(string bundleId)
    {
        if (m_BundleDependenceDic == null)
        {
            return false;
        }

        foreach (Dependence d in m_BundleDependenceDic.Values)
        {
            if (bundleId == d.DependenceID)
            {
                return d.IsCache;
            }
        }

        return false;
    }

    public bool IsDependenceBundle(string bundleId)
    {
        if (m_BundleDependenceDic == null)
        {
            return false;
        }

        foreach (Dependence d in m_BundleDependenceDic.Values)
        {
            if (bundleId == d.DependenceID)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 解析LoadAsset.xml文件
    /// </summary>
    //XML---> ModuleData
    private void ParserAssetData()
    {
        XmlDocument xmlDoc = new XmlDocument();
        string xmlContent = ResourcesManager.Instance.LoadConfigXML("LoadAsset");
        xmlDoc.LoadXml(xmlContent);
        m_AssetModuleDataDic = new Dictionary<string, List<Asset>>();
        m_AssetDataList = new Dictionary<KeyValuePair<string, string>, Asset>();
        m_BundleDependenceDic = new Dictionary<string, Dependence>();
        XmlNode xmlNode = xmlDoc.SelectSingleNode("LoadAsset");
        foreach (XmlNode node in xmlNode.ChildNodes)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
            {
                continue;
            }

            if (element.Name == "Assets")
            {
                foreach (XmlNode assetNode in element.ChildNodes)
                {
                    XmlElement assetEle = assetNode as XmlElement;
                    if (assetEle == null)
                    {
                        continue;
                    }
                    if (assetEle.Name == "Asset")
                    {
                        Asset data = new Asset();

                        data.Name = assetEle.GetAttribute("Name");
                        data.AType = assetEle.GetAttribute("AType");
                        data.Bundle = assetEle.GetAttribute("Bundle");
                        data.Path = assetEle.GetAttribute("Path");
                        data.Module = assetEle.GetAttribute("Module");
                        data.IsCache = Convert.ToBoolean(assetEle.GetAttribute("Cache"));
                        
                        if (!m_AssetModuleDataDic.ContainsKey(data.Module))
                        {
                            List<Asset> newList = new List<Asset>();
                            m_AssetModuleDataDic.Add(data.Module, newList);
                        }
                        m_AssetModuleDataDic[data.Module].Add(data);

                        KeyValuePair<string, string> kv = new KeyValuePair<string, string>(data.Name, data.Path);
                        m_AssetDataList[kv] = data;
                    }
                }
            }
            else if (element.Name == "Dependencies")
            {
                foreach (XmlNode dependenceNode in element.ChildNodes)
                {
                    XmlElement dependenceEle = dependenceNode as XmlElement;
                    if (dependenceEle == null)
                    {
                        continue;
                    }
                    if (dependenceEle.Name == "Dependence")
                    {
                        Dependence d = new Dependence();
                        d.BundleID = dependenceEle.GetAttribute("BundleID");
                        d.DependenceID = dependenceEle.GetAttribute("DependenceID");
                        d.IsCache = Convert.ToBoolean(dependenceEle.GetAttribute("IsCache"));
                        if (!m_BundleDependenceDic.ContainsKey(d.BundleID))
                        {
                            m_BundleDependenceDic.Add(d.BundleID, d);
                        }
                    }
                }
            }
        }
    }
}
