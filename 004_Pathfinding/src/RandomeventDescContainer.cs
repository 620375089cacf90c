/*
 * Loads RandomeventConfig into a dictionary keyed by m_id and returns rows by id, or null when the
 * id is unknown. Load must run before GetData because the dictionary is created there. Rows that
 * repeat an id after the first are logged as warnings and skipped.
 */
using System.Collections.Generic;

public class RandomeventDescContainer : DescContianer
{
    //对象数据容器
    private Dictionary<int, RandomeventDesc> m_RandomeventDic;

    public RandomeventDescContainer()
    {

    }

    /// <summary>
    /// 获取对象数据
    /// </summary>
    public RandomeventDesc GetData(int id)
    {
        RandomeventDesc data = null;
        this.m_RandomeventDic.TryGetValue(id, out data);
        return data;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_RandomeventDic = new Dictionary<int, RandomeventDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("RandomeventConfig");
        RandomeventDesc[] dataList = RandomeventDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            if (!this.m_RandomeventDic.ContainsKey(dataList[i].m_id))
            {
                this.m_RandomeventDic.Add(dataList[i].m_id, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("RandomeventConfig id is repeated: " + dataList[i].m_id);
            }
        }
    }
}
