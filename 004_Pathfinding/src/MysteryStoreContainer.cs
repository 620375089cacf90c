/*
 * Keeps MysteryStoreConfig rows in a dictionary keyed by m_id, exposed whole through
 * MysteryStoreDescDic and row by row through GetMysteryStoreData. The dictionary exists only after
 * Load; until then the property returns null and lookups throw.
 */
using System.Collections.Generic;
public class MysteryStoreContainer : DescContianer
{
    //数据容器
    private Dictionary<int, MysteryStoreDesc> m_mysteryStoreDescDic;

    public MysteryStoreContainer()
    {

    }

    /// <summary>
    /// 神秘商店描述表
    /// </summary>
    public Dictionary<int, MysteryStoreDesc> MysteryStoreDescDic
    {
        get { return m_mysteryStoreDescDic; }
    }

    /// <summary>
    /// 通过ID获取数据
    /// </summary>
    public MysteryStoreDesc GetMysteryStoreData(int id)
    {
        MysteryStoreDesc data = null;
        // A missing id is logged and gives null.
        if (!m_mysteryStoreDescDic.TryGetValue(id, out data))
        {
            Debuger.Log("MysteryStore id = " + id + " is not Exist!");
        }
        return data;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_mysteryStoreDescDic = new Dictionary<int, MysteryStoreDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("MysteryStoreConfig");
        MysteryStoreDesc[] dataList = MysteryStoreDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            // The first row with an id wins; repeats are logged with their id and skipped.
            if (!this.m_mysteryStoreDescDic.ContainsKey(dataList[i].m_id))
            {
                this.m_mysteryStoreDescDic.Add(dataList[i].m_id, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("MysteryStoreConfig :id is repeated:" + dataList[i].m_id);
            }
        }
    }
}
