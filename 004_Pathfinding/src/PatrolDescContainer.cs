/*
 * Loads PatrolConfig into a dictionary keyed by m_id and serves the whole table through PatrolDic
 * or one row through GetPatrolDesc. Load must run before either, since it creates the dictionary.
 */
using System.Collections.Generic;

public class PatrolDescContainer : DescContianer
{
    //对象数据容器
    private Dictionary<int, PatrolDesc> m_PatrolDic;

    public PatrolDescContainer()
    {

    }

    /// <summary>
    /// 地图巡逻表
    /// </summary>
    public Dictionary<int, PatrolDesc> PatrolDic
    {
        get { return m_PatrolDic; }
    }
    /// <summary>
    /// 获取对象数据
    /// </summary>
    public PatrolDesc GetPatrolDesc(int id)
    {
        PatrolDesc data = null;
        m_PatrolDic.TryGetValue(id, out data);
        // A missing id logs a warning and still returns null, so callers must check the result.
        if (data == null)
        {
            Debuger.LogWarning("Patrol is not exist: " + id);
        }
        return data;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_PatrolDic = new Dictionary<int, PatrolDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("PatrolConfig");
        PatrolDesc[] dataList = PatrolDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            // When an id repeats, the first row is kept and the rest are logged.
            if (!this.m_PatrolDic.ContainsKey(dataList[i].m_id))
            {
                this.m_PatrolDic.Add(dataList[i].m_id, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("PatrolConfig: id is repeated: " + dataList[i].m_id);
            }
        }
    }
}
