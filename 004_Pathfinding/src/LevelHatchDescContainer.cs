/*
 * Loads the LevelHatchConfig table into a dictionary keyed by m_id and returns rows by id, or null
 * for an unknown id. The first row of each id is kept and repeats are logged. Load must run before
 * GetData, since the dictionary is only created there. LevelSceneDescContainer.GetHatchData
 * reaches these rows through a wave's m_hatchId.
 */
using System.Collections.Generic;


public class LevelHatchDescContainer : DescContianer
{
    //对象数据容器
    private Dictionary<int, LevelHatchDesc> m_LevelHatchDescDic;

    public LevelHatchDescContainer()
    {

    }

    /// <summary>
    /// 获取对象数据
    /// </summary>
    public LevelHatchDesc GetData(int id)
    {
        LevelHatchDesc data = null;
        m_LevelHatchDescDic.TryGetValue(id, out data);
        return data;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_LevelHatchDescDic = new Dictionary<int, LevelHatchDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("LevelHatchConfig");
        LevelHatchDesc[] dataList = LevelHatchDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            if (!this.m_LevelHatchDescDic.ContainsKey(dataList[i].m_id))
            {
                this.m_LevelHatchDescDic.Add(dataList[i].m_id, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("LevelHatchConfig :id is repeated: " + dataList[i].m_id);
            }
        }
    }
}
