/*
 * Holds the LevelSceneConfig rows keyed by m_id and answers scene, wave and hatch questions by
 * chaining lookups. GetWaveData resolves a scene and then a wave index, and GetWaveDesc builds on
 * it. GetHatchData follows the wave's m_hatchId into DataManager's LevelHatchDescContainer, and
 * GetWaveDataByLevelId first asks DataManager's LevelDescContainer for the level's scene id. Every
 * lookup needs Load to have run; after that, a missing scene, wave list or wave yields null or an
 * empty string.
 */
using System;
using System.Collections.Generic;


public class LevelSceneDescContainer : DescContianer
{
    //对象数据容器
    private Dictionary<int, LevelSceneDesc> m_LevelSceneDescDic;

    public LevelSceneDescContainer()
    {

    }

    /// <summary>
    /// 获取对象数据
    /// </summary>
    public LevelSceneDesc GetData(int id)
    {
        LevelSceneDesc data = null;
        m_LevelSceneDescDic.TryGetValue(id, out data);
        return data;
    }

    /// <summary>
    /// 获取场景战斗事件列表
    /// </summary>
    public List<global::LevelSceneDesc.FightEvent> GetFightEventList(int sceneId)
    {
        LevelSceneDesc data = this.GetData(sceneId);
        if (data != null)
        {
            // Returns the row's own list object, so changes a caller makes to it are seen by every
            // later caller.
            return data.m_FightEventList;
        }
        return null;
    }

    /// <summary>
    /// 获取波数描述
    /// </summary>
    public string GetWaveDesc(int sceneId, int waveIndex)
    {
        LevelSceneDesc.Wave waveData = this.GetWaveData(sceneId, waveIndex);
        if (waveData != null)
        {
            return waveData.m_waveDesc;
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取波数数据
    /// </summary>
    public LevelSceneDesc.Wave GetWaveData(int sceneId, int waveIndex)
    {
        LevelSceneDesc data = this.GetData(sceneId);
        if (data == null)
        {
            return null;
        }
        if (data.m_WaveList != null)
        {
            // The index must lie between 0 and Count-1. With three waves, indexes 0 to 2 return a
            // wave, while 3 or -1 return null.
            if (waveIndex >= 0 && waveIndex < data.m_WaveList.Count)
            {
                return data.m_WaveList[waveIndex];
            }
        }
        return null;
    }
    /// <summary>
    /// 根据LevelId 获取波数数据
    /// </summary>
    public LevelSceneDesc.Wave GetWaveDataByLevelId(int levelId, int waveIndex)
    {
        // For an unknown level GetSceneId returns 0, so the lookup then uses scene id 0 and
        // returns null unless a scene with that id exists.
        int sceneId = DataManager.Instance.LevelDescContainer.GetSceneId(levelId);
        LevelSceneDesc data = this.GetData(sceneId);
        if (data == null)
        {
            return null;
        }
        if (data.m_WaveList != null)
        {
            if (waveIndex >= 0 && waveIndex < data.m_WaveList.Count)
            {
                return data.m_WaveList[waveIndex];
            }
        }
        return null;
    }

    /// <summary>
    /// 获取孵化数据
    /// </summary>
    public LevelHatchDesc GetHatchData(int sceneId, int waveIndex)
    {
        LevelSceneDesc.Wave waveData = this.GetWaveData(sceneId, waveIndex);
        if (waveData != null)
        {
            // The hatch row is found by the wave's m_hatchId and is null when that id has no hatch
            // row.
            return DataManager.Instance.LevelHatchDescContainer.GetData(waveData.m_hatchId);
        }
        return null;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_LevelSceneDescDic = new Dictionary<int, LevelSceneDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("LevelSceneConfig");
        LevelSceneDesc[] dataList = LevelSceneDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            if (!this.m_LevelSceneDescDic.ContainsKey(dataList[i].m_id))
            {
                this.m_LevelSceneDescDic.Add(dataList[i].m_id, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("LevelSceneConfig :id is repeated: " + dataList[i].m_id);
            }
        }
    }
}
