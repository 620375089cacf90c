/*
 * Keeps MysteryShopItemConfig rows in a dictionary keyed by m_id and serves them one at a time by
 * id or as the whole table. Load must run first. MysteryShopItemDescDic hands out the same
 * dictionary instance, so edits made through it are seen by later lookups. Rows that repeat an id
 * after the first are logged and skipped.
 */
using System.Collections.Generic;
public class MysteryShopItemContainer: DescContianer
{
	//数据容器
    private Dictionary<int, MysteryShopItemDesc> m_mysteryShopItemDescDic;

    public MysteryShopItemContainer()
    {

    }

    /// <summary>
    /// 商品表
    /// </summary>
    public Dictionary<int, MysteryShopItemDesc> MysteryShopItemDescDic
    {
        get { return m_mysteryShopItemDescDic; }
    }

    /// <summary>
    /// 通过ID获取数据
    /// </summary>
    public MysteryShopItemDesc GetMysteryShopItemData(int id)
    {
        MysteryShopItemDesc data = null;
        // On a miss the id is logged and null comes back; nothing is thrown.
        if (!m_mysteryShopItemDescDic.TryGetValue(id, out data))
        {
            Debuger.Log("MysteryShopItem id = " + id + " is not Exist!");
        }
        return data;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        // Load starts from a fresh dictionary, so a second call drops the rows from the earlier
        // load.
        this.m_mysteryShopItemDescDic = new Dictionary<int, MysteryShopItemDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("MysteryShopItemConfig");
        MysteryShopItemDesc[] dataList = MysteryShopItemDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            if (!this.m_mysteryShopItemDescDic.ContainsKey(dataList[i].m_id))
            {
                this.m_mysteryShopItemDescDic.Add(dataList[i].m_id, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("MysteryShopItemConfig :id is repeated:" + dataList[i].m_id);
            }
        }
    }
}
