/*
 * Loads MonsterConfig into a dictionary keyed by each row's m_tempId and exposes per-monster
 * fields. Unknown ids get an empty string, false or zero as a fallback. Load must run before any
 * getter, since the dictionary is created there. When an m_tempId repeats, the first row is kept
 * and the rest are logged.
 */
using System.Collections.Generic;

public class MonsterDescContainer : DescContianer
{
    //对象数据容器
    private Dictionary<int, MonsterDesc> m_MonsterDescDic;

    public MonsterDescContainer()
    {

    }

    /// <summary>
    /// 获取对象数据
    /// </summary>
    public MonsterDesc GetData(int id)
    {
        MonsterDesc data = null;
        m_MonsterDescDic.TryGetValue(id, out data);
        return data;
    }

    /// <summary>
    /// 只能获取主角位的资源代号
    /// </summary>
    public string GetResCode(int id)
    {
        MonsterDesc data = this.GetData(id);
        if (data != null)
        {
            return data.m_resCode;
        }
        return string.Empty;
    }

    /// <summary>
    /// 只能获取主角位的资源代号
    /// </summary>
    public string GetCardCode(int id)
    {
        MonsterDesc data = this.GetData(id);
        if (data != null)
        {
            // Reads m_resCode, the same field GetResCode returns, or an empty string for an
            // unknown id.
            return data.m_resCode;
        }
        return string.Empty;
    }

    public string GetFlag(int id)
    {
        MonsterDesc data = this.GetData(id);
        if (data != null)
        {
            return data.m_flag;
        }
        return string.Empty;
    }

    /// <summary>
    /// 是否boss
    /// </summary>
    public bool GetIsBoss(int id)
    {
        MonsterDesc data = this.GetData(id);
        if (data != null)
        {
            // An unknown id counts as not a boss.
            return data.m_isBoss;
        }
        return false;
    }

    /// <summary>
    /// 名字
    /// </summary>
    public string GetMonsterName(int id)
    {
        MonsterDesc data = this.GetData(id);
        if (data != null)
        {
            return data.m_name;
        }
        return string.Empty;
    }

    /// <summary>
    /// 初始血量
    /// </summary>
    public float GetMonsterHp(int id)
    {
        MonsterDesc data = GetData(id);
        if (data != null)
        {
            return data.m_hp;
        }
        // An unknown id gives 0 hp, which a caller cannot tell apart from a row whose m_hp is 0.
        return 0f;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_MonsterDescDic = new Dictionary<int, MonsterDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("MonsterConfig");
        MonsterDesc[] dataList = MonsterDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            // Keys are m_tempId, so GetData and every getter take a template id.
            if (!this.m_MonsterDescDic.ContainsKey(dataList[i].m_tempId))
            {
                this.m_MonsterDescDic.Add(dataList[i].m_tempId, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("MonsterConfig :id is repeated: " + dataList[i].m_tempId);
            }
        }
    }
}
