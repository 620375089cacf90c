/*
 * Groups LoadingTipsConfig rows into one list per scene type and hands out a random tip for a
 * given type. Load must run first. It creates lists only for types 1, 2 and 3, so every other type
 * has no entry.
 */
using System;
using System.Collections.Generic;

public class LoadingTipsDescContainer : LazyDescContainer
{
    //对象数据容器
    private Dictionary<int, List<LoadingTipsDesc>> m_LoadingTipsDic;

    public LoadingTipsDescContainer()
    {

    }
    /// <summary>
    /// 获取对象数据
    /// </summary>
    public LoadingTipsDesc GetData(int sceneType)
    {
        List<LoadingTipsDesc> data = null;
        this.m_LoadingTipsDic.TryGetValue(sceneType, out data);
        if (data != null && data.Count > 0)
        {
            // UnityEngine.Random.Range with int arguments excludes the upper bound, so for a list
            // of four tips the index is 0 to 3.
            int rand = UnityEngine.Random.Range(0, data.Count);
            return data[rand];
        }
        // Types without a list, including 0, and types with an empty list give null.
        return null;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_LoadingTipsDic = new Dictionary<int, List<LoadingTipsDesc>>();

        //LoadingTipsConfig.txt 表里面的sceneType字段为0的都是全类型
        for (int i = 1; i < 4; i++)
        {
            this.m_LoadingTipsDic.Add(i, new List<LoadingTipsDesc>());
        }

        string xml = ResourcesManager.Instance.LoadConfigXML("LoadingTipsConfig");
        LoadingTipsDesc[] dataList = LoadingTipsDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            // A sceneType 0 row is added to the lists of types 1 to 3 and then skipped, so it
            // never gets a key of its own.
            if(dataList[i].m_sceneType == 0)
            {
                for (int j = 1; j < 4; j++)
                {
                    this.m_LoadingTipsDic[j].Add(dataList[i]);
                }
                continue;
            }

            if (this.m_LoadingTipsDic.ContainsKey(dataList[i].m_sceneType))
            {
                this.m_LoadingTipsDic[dataList[i].m_sceneType].Add(dataList[i]);
            }
            else
            {
                // A type above 3 or below 0 has no list, so the row is dropped with a warning.
                Debuger.LogWarning("LoadingTipsConfig: sceneType is not support: " + dataList[i].m_sceneType);
            }
        }
    }
}
