/*
 * Loads MysteryShopConfig into a dictionary keyed by m_id and offers both the whole dictionary and
 * single-row lookups. The first row of each id is kept and repeats are logged. MysteryShopDescDic
 * returns the live dictionary, so it is null before Load, and any change made through it alters
 * what GetMysteryShopData finds.
 */
using System.Collections.Generic;
public class MysteryShopContainer: LazyDescContainer
{
	//数据容器
    private Dictionary<int, MysteryShopDesc> m_mysteryShopDescDic;

    public MysteryShopContainer()
    {

    }

    /// <summary>
    /// 杂货铺描述表
    /// </summary>
    public Dictionary<int, MysteryShopDesc> MysteryShopDescDic
    {
        get { return m_mysteryShopDescDic; }
    }

    /// <summary>
    /// 通过ID获取数据
    /// </summary>
    public MysteryShopDesc GetMysteryShopData(int id)
    {
        MysteryShopDesc data = null;
        // A missing id is only logged at normal level and null is returned, so callers must check
        // the result.
        if (!m_mysteryShopDescDic.TryGetValue(id, out data))
        {
            Debuger.Log( "MysteryShop id = " + id + " is not Exist!");
        }
        return data;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_mysteryShopDescDic = new Dictionary<int, MysteryShopDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("MysteryShopConfig");
        MysteryShopDesc[] dataList = MysteryShopDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            if (!this.m_mysteryShopDescDic.ContainsKey(dataList[i].m_id))
            {
                this.m_mysteryShopDescDic.Add(dataList[i].m_id, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("MysteryShopConfig :id is repeated:" + dataList[i].m_id);
            }
        }
    }
}
