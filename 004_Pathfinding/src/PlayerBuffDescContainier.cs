/*
 * Loads PlayerBuffConfig into a dictionary keyed by m_id and reads a buff's effect and replace
 * type from it. Both getters go through GetData, which warns about every unknown id except 0.
 * Unknown ids give an empty effect or a replace type of -1.
 */
using System.Collections.Generic;


public class PlayerBuffDescContainier : LazyDescContainer
{
    //对象数据容器
    private Dictionary<int, PlayerBuffDesc> m_PlayerDescDic;

    public PlayerBuffDescContainier()
    {

    }

    /// <summary>
    /// 获取对象数据
    /// </summary>
    public PlayerBuffDesc GetData(int id)
    {
        PlayerBuffDesc data = null;
        // Id 0 is never warned about. A missing 0 returns null silently, while a missing 5, for
        // example, logs a warning and returns null.
        if (!m_PlayerDescDic.TryGetValue(id, out data) && id != 0)
        {
            Debuger.LogWarning("PlayerBuff is not exist: " + id);
        }
        return data;
    }

    /// <summary>
    /// 获取效果
    /// </summary>
    public string GetEffect(int id)
    {
        PlayerBuffDesc data = GetData(id);
        if (data != null)
        {
            return data.m_effect;
        }
        return string.Empty;
    }

    /// <summary>
    /// 顶替类型
    /// </summary>
    public int GetReplaceType(int id)
    {
        PlayerBuffDesc data = GetData(id);
        if (data != null)
        {
            return data.m_replaceType;
        }
        // -1 is returned only when no row exists; a found row returns its own m_replaceType.
        return -1;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_PlayerDescDic = new Dictionary<int, PlayerBuffDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("PlayerBuffConfig");
        PlayerBuffDesc[] dataList = PlayerBuffDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            // When an id repeats, the first row is kept and a warning is logged.
            if (!this.m_PlayerDescDic.ContainsKey(dataList[i].m_id))
            {
                this.m_PlayerDescDic.Add(dataList[i].m_id, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("PlayerBuffConfig id repeated: " + dataList[i].m_id);
            }
        }
    }
}
