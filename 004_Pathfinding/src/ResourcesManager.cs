/*
 * Loads Unity assets and keeps a name-keyed cache of objects handed to it. The typed loaders for
 * prefabs, textures, audio and the client config go through LoadInternalAsset, which calls
 * Resources.Load on "path/name" each time and never touches the cache. LoadXMLAsset, LoadConfigXML
 * and LoadAssetOTA read only entries stored earlier by CacheResources, so those entries must be
 * cached before they are read. Some Get and Create methods instantiate the loaded prefab, while
 * others return the asset itself. RemoveResource and UnloadAllAssets drop cache entries, and the
 * latter also asks Unity to unload unused assets and runs a collection.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;

public class ResourcesManager
{
    private static ResourcesManager _Instance = null;
    /// <summary>
    /// Created on the first read of Instance. Because the constructor is public, any instance made
    /// with new has its own separate cache.
    /// </summary>
    public static ResourcesManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new ResourcesManager();
            }

            return _Instance;
        }
    }
    //缓存
    private Dictionary<string, UnityEngine.Object> m_ResourcesDic = null;

    public ResourcesManager()
    {
        m_ResourcesDic = new Dictionary<string, UnityEngine.Object>();
    }
    #region 缓存

    #region 缓存机制

    /// <summary>
    /// The first object stored under a name stays. A later call with the same name logs an error
    /// and leaves the existing entry unchanged.
    /// </summary>
    public void CacheResources(string name, UnityEngine.Object res) {
        if(!m_ResourcesDic.ContainsKey(name)) {
            m_ResourcesDic.Add(name, res);
        } else {
            Debuger.LogError(name + " : has loaded...");
        }
    }
    /// <summary>
    /// Checks the raw key, so callers must pass the same combined path/name string that was used
    /// when caching.
    /// </summary>
    public bool IsExsitRes(string name) {
        return m_ResourcesDic.ContainsKey(name);
    }

    public string GetClientConfig() {
        // An empty path makes LoadInternalAsset use the name alone, so this reads from the
        // Resources root through Resources.Load, not from the cache.
        TextAsset asset = LoadInternalAsset<TextAsset>(RES_DEF.XML_CLIENT_CONFIG, string.Empty);
        if (asset != null) {
            // The asset's bytes are decrypted first and then decoded as UTF-8. A missing asset
            // yields an empty string instead.
            byte[] data = CommonHelper.UnEncryptionBinary(asset.bytes);
            return Encoding.UTF8.GetString(data);
        }
        return string.Empty;
    }

    /// <summary>
    /// 载入犹豫加密过的xml
    /// 默认在Config路径下
    /// </summary>
    public string LoadConfigXML(string name) {
        return LoadXMLAsset(name, RES_DEF.RESPATH_CONFIG_DATA, true);
    }

    public string LoadXMLAsset(string name, string path, bool encryption = true) {
        UnityEngine.Object target = null;
        string objName = GetAssetName(name, path);
        // Only the cache is consulted. Name "HeroConfig" with path "Config" looks up key
        // "Config/HeroConfig", and a miss logs a warning and returns an empty string.
        if(!m_ResourcesDic.TryGetValue(objName, out target)) {
            Debug.LogWarning("It not exist Config: " + name);
            return string.Empty;
        }

        // The as cast gives null if the cached object is not a TextAsset, and reading bytes or
        // text from it would then throw.
        TextAsset xmlAsset = target as TextAsset;
        // When encryption is true, the raw bytes are decrypted and decoded as UTF-8; otherwise the
        // asset's text is returned as stored.
        if (encryption) {
            byte[] data = CommonHelper.UnEncryptionBinary(xmlAsset.bytes);
            return Encoding.UTF8.GetString(data);
        }
        return xmlAsset.text;
    }

    #region 载入预设

    /// <summary>
    /// 载入人物预设
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject GetCharacterPrefab(string name) {
        var target = LoadPrefab(name, RES_DEF.RESPATH_PREFABS_CHARACTER);
        // Each call loads through Resources.Load and creates a new scene instance, which the
        // caller then holds.
        return GameObject.Instantiate(target) as GameObject;
    }
    public GameObject GetBattleItemPrefab(string name) {
        return GameObject.Instantiate(LoadPrefab(name, RES_DEF.RESPATH_BATTLE_ITEM)) as GameObject;
    }
    /// <summary>
    /// 载入技能预设
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject GetPrefab(string name) {
        return GameObject.Instantiate(LoadPrefab(name, RES_DEF.RESPATH_EFFECTS)) as GameObject;
    }

    public GameObject LoadTerrain(string name) {
        return LoadPrefab(name, RES_DEF.RESPATH_TERRAIN);
    }

    public GameObject CreateFashionModel(string name) {
        // A null or empty name returns null before any load or warning.
        if (string.IsNullOrEmpty(name)) {
            return null;
        }

        GameObject fashionModel = LoadPrefab(name, RES_DEF.RESPATH_FASHION);
        // A missing prefab is reported and returns null rather than being passed to Instantiate.
        if(fashionModel == null) {
            Debuger.LogWarning("ResourcesManager: it not exist fashion @prefab in " + RES_DEF.RESPATH_FASHION + ": " + name);
            return null;
        }
        return GameObject.Instantiate(fashionModel) as GameObject;
    }

    public GameObject LoadEffectPrefab(string name) {
        return LoadPrefab(name, RES_DEF.RESPATH_EFFECTS);
    }
    /// <summary>
    /// Uses the same folder as GetCharacterPrefab but returns the prefab asset, not an instance.
    /// </summary>
    public GameObject LoadCharactorPrefab(string name) {
        var target = LoadPrefab(name, RES_DEF.RESPATH_PREFABS_CHARACTER);
        return target;
    }
    /// <summary>
    /// 载入UI预设
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject GetUIPrefab(string name) {
        return LoadPrefab(name, RES_DEF.RESPATH_UI_View);
    }


    public GameObject LoadPrefab(string name, string path) {
        return LoadAsset<GameObject>(name, path);
    }


    #region  ==================  获得缓存道具  ==================

    /// <summary>
    /// 载入UIAtlas预设
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject LoadUIAtlas(string name) {
        return LoadPrefab(name, RES_DEF.RESPATH_UI_ATLAS);
    }


    public Texture2D LoadHeroCard(string name) {
        return LoadTexture(name, RES_DEF.RESPATH_UI_HEROCARD);
    }
    public Texture2D LoadBeautyCard(string name) {
        return LoadTexture(name, RES_DEF.RESPATH_UI_BEAUTYCARD);
    }
    public Texture2D LoadHeroSketch(string name) {
        return LoadTexture(name, RES_DEF.RESPATH_UI_HEROSKETCH);
    }
     public Texture2D LoadUITexture(string name) {
        return LoadTexture(name, RES_DEF.RESPATH_UI_TEXTURE);
    }

    public Texture2D LoadTexture(string name, string path) {
        return LoadAsset<Texture2D>(name, path);
    }

    public AudioClip LoadAudio(string name) {
        return LoadAsset<AudioClip>(name, RES_DEF.RESPATH_AUDIO);
    }
    #endregion
    #endregion

    /// <summary>
    /// Private alias that forwards to LoadInternalAsset unchanged.
    /// </summary>
    private T LoadAsset<T>(string name, string path) where T : UnityEngine.Object {
        return LoadInternalAsset<T>(name, path);
    }

    public T LoadInternalAsset<T>(string name, string path) where T : UnityEngine.Object {
        // Combines the arguments as path/name: "UI/HeroCard" and "h1" give "UI/HeroCard/h1". A
        // null or empty path uses the name alone.
        string assetName = path + "/" + name;
        if (string.IsNullOrEmpty(path)) {
            assetName = name;
        }

        T target = Resources.Load<T>(assetName);
        // A missing asset returns null. The warning is skipped only when the name is exactly "0".
        if(target == null && name != "0") {
            Debuger.LogWarning("LoadInteranlAsset: " + typeof(T) + " is not exist: " + assetName);
        }
        return target;
    }

    public T LoadAssetOTA<T>(string name) where T : UnityEngine.Object {
        UnityEngine.Object target = null;
        // Reads only the cache, using the exact name with no path. A miss logs a warning and
        // returns null, and an entry of another type also comes back null through the as cast.
        if(!m_ResourcesDic.TryGetValue(name, out target)) {
            Debuger.LogWarning("It not exist in air. You must be download first: " + name);
        }
        return (target as T);
    }

    #endregion 载入预设



    //ASSETBUNDLE资源和一般资源载入缓存是不同的地址

    private string GetAssetName(string bundleName, string path) {
  
        // Same key rule as LoadInternalAsset, so keys built here have the same shape as Resources
        // paths.
        string assetName = path+"/" + bundleName;
        if (string.IsNullOrEmpty(path)) {
            assetName = bundleName;
        }
        return assetName;
    }

    public void RemoveResource(string name, string path) {
        string objName = GetAssetName(name, path);
        if (m_ResourcesDic.ContainsKey(objName)) {
            // The value is set to null before the entry is removed. A key that is not present
            // leaves the cache untouched.
            m_ResourcesDic[objName] = null;
            m_ResourcesDic.Remove(objName);
        }
    }

    public void UnloadAllAssets() {
        // The cache drops its references first, so Resources.UnloadUnusedAssets can then unload
        // objects nothing else still references, and GC.Collect runs afterwards.
        m_ResourcesDic.Clear();

        Resources.UnloadUnusedAssets();
        GC.Collect();
    }
    #endregion 缓存机制


}
