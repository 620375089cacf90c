/*
 * Loads MotionConfig into a dictionary keyed by each motion's m_Name and returns rows by name, or
 * null for an unknown name. A null or empty parse result leaves the dictionary empty instead of
 * failing. When a name repeats, the first row is kept and a warning that omits the name is logged.
 */
using System.Collections.Generic;


public class MotionDescContainer : DescContianer
{
    //对象数据容器
    private Dictionary<string, MotionDesc> m_MotionList;

    public MotionDescContainer()
    {
    }

    /// <summary>
    /// 获取动作数据
    /// </summary>
    public MotionDesc GetData(string name)
    {
        MotionDesc data = null;
        // Dictionary.TryGetValue throws ArgumentNullException for a null name, so callers must
        // pass a non-null string.
        m_MotionList.TryGetValue(name, out data);
        return data;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_MotionList = new Dictionary<string, MotionDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("MotionConfig");
        MotionDesc[] dataList = MotionDesc.Parse(xml);
        if (dataList != null&&dataList.Length>0)
        {
            for (int i = 0; i < dataList.Length; i++)
            {
                if (!this.m_MotionList.ContainsKey(dataList[i].m_Name))
                {
                    this.m_MotionList.Add(dataList[i].m_Name, dataList[i]);
                }
                else
                {
                    Debuger.LogWarning("MotionConfig: name is repeated...");
                }

            }
        }
    }


}
