/*
 * Loads RandomeventSpecialConfig into a dictionary keyed by each row's m_eventId and reads an
 * event's type and log text from it. Both getters go through GetData and fall back to 0 or an
 * empty string for an unknown event. Load must run first, since it creates the dictionary.
 */
using System.Collections.Generic;

public class RandomeventSpecialDescContainer : DescContianer
{
    //对象数据容器
    private Dictionary<int, RandomeventSpecialDesc> m_RandomeventSpecialDic;

    public RandomeventSpecialDescContainer()
    {

    }

    /// <summary>
    /// 获取对象数据
    /// </summary>
    public RandomeventSpecialDesc GetData(int eventId)
    {
        RandomeventSpecialDesc data = null;
        this.m_RandomeventSpecialDic.TryGetValue(eventId, out data);
        return data;
    }

    /// <summary>
    /// 获取日志的等级
    /// </summary>
    public int GetType(int eventId)
    {
        RandomeventSpecialDesc data = this.GetData(eventId);
        if (data != null)
        {
            // 0 is also the fallback, so an event whose m_type is 0 looks the same as a missing
            // one.
            return data.m_type;
        }
        return 0;
    }
    /// <summary>
    /// 获取日志描述
    /// </summary>
    public string GetLogDesc(int eventId)
    {
        RandomeventSpecialDesc data = this.GetData(eventId);
        if (data != null)
        {
            return data.m_log;
        }
        return string.Empty;
    }
    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_RandomeventSpecialDic = new Dictionary<int, RandomeventSpecialDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("RandomeventSpecialConfig");
        RandomeventSpecialDesc[] dataList = RandomeventSpecialDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            // Rows are keyed by m_eventId, so every lookup here takes an event id.
            if (!this.m_RandomeventSpecialDic.ContainsKey(dataList[i].m_eventId))
            {
                this.m_RandomeventSpecialDic.Add(dataList[i].m_eventId, dataList[i]);
            }
            else
            {
                // Repeats are skipped and logged with Debuger.Log, not LogWarning as in the other
                // containers.
                Debuger.Log("RandomeventSpecialConfig: id is repeated: " + dataList[i].m_eventId);
            }
        }
    }
}
