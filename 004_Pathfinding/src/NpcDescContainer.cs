/*
 * Loads NpcConfig into a dictionary keyed by m_id and answers NPC scene, face and type queries
 * from it. For an unknown id, GetNpcSceneId and GetNpcType log a warning and return 0, while
 * GetFaceTexName returns an empty string without logging. Load must run before any query, and when
 * an id repeats the first row is kept.
 */
using System.Collections.Generic;

public class NpcDescContainer : DescContianer
{
    //对象数据容器
    private Dictionary<int, NpcDesc> m_npcDescDic;

    public NpcDescContainer()
    {

    }

    /// <summary>
    /// 获取对象数据
    /// </summary>
    public NpcDesc GetData(int id)
    {
        NpcDesc data = null;
        m_npcDescDic.TryGetValue(id, out data);
        return data;
    }

    /// <summary>
    /// 获取 NPC 所在的场景ID
    /// </summary>
    public int GetNpcSceneId(int id)
    {
        NpcDesc data = this.GetData(id);
        if (data != null)
        {
            return data.m_sceneId;
        }
        // A row that holds scene 0 gives the same result, so the warning is the only way to tell
        // that the NPC is missing.
        Debuger.LogWarning("NPC is not exist: " + id);
        return 0;
    }

    /// <summary>
    /// 获取 NPC 的头像
    /// </summary>
    public string GetFaceTexName(int id)
    {
        NpcDesc data = this.GetData(id);
        if (data != null)
        {
            return data.m_face;
        }
        // No warning is logged here, unlike in the scene and type getters.
        return string.Empty;
    }

    /// <summary>
    /// 获取 NPC 的类型
    /// </summary>
    public int GetNpcType(int id)
    {
        NpcDesc data = this.GetData(id);
        if (data != null)
        {
            return data.m_type;
        }
        Debuger.LogWarning("NPC is not exist: " + id);
        return 0;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_npcDescDic = new Dictionary<int, NpcDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("NpcConfig");
        NpcDesc[] dataList = NpcDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            if (!this.m_npcDescDic.ContainsKey(dataList[i].m_id))
            {
                this.m_npcDescDic.Add(dataList[i].m_id, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("NpcConfig :id is repeated: " + dataList[i].m_id);
            }
        }
    }
}
