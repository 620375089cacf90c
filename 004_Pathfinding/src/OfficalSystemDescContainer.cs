/*
 * Loads OfficeSystemConfig into a dictionary keyed by m_id and serves rows by id or returns the
 * whole dictionary. GetDics returns the container's own dictionary, so callers that add or remove
 * entries change what GetData sees, and before Load it returns null. When an id repeats, the first
 * row is kept and a warning is logged.
 */
using System.Collections.Generic;

public class OfficalSystemDescContainer : LazyDescContainer
{
    //数据容器
    private Dictionary<int, OfficeSystemDesc> m_offiecDescDic;

    public OfficalSystemDescContainer()
    {

    }
    /// <summary>
    /// 通过id获取 官衔对象数据
    /// </summary>
    public OfficeSystemDesc GetData(int id)
    {
        OfficeSystemDesc data = null;
        m_offiecDescDic.TryGetValue(id, out data);
        return data;
    }

    /// <summary>
    /// 获取官衔字典
    /// </summary>
    public Dictionary<int, OfficeSystemDesc> GetDics()
    {
        return this.m_offiecDescDic;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_offiecDescDic = new Dictionary<int, OfficeSystemDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("OfficeSystemConfig");
        OfficeSystemDesc[] dataList = OfficeSystemDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            if (!this.m_offiecDescDic.ContainsKey(dataList[i].m_id))
            {
                this.m_offiecDescDic.Add(dataList[i].m_id, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("OfficeSystemConfig :id is repeated: " + dataList[i].m_id);
            }
        }
    }
}
