/*
 * Holds one inventory item's uid, template id, stack count and lock flag from server data, plus
 * its description looked up by template id at construction.
 */
using netData;
public class Item
{
    protected long m_Uid = 0;
    protected int m_TempId;
    protected int m_Num = 1;
    protected bool m_IsLock;

    private ItemDesc m_BaseData;

    public Item(ItemData itemData)
    {
        m_Uid = itemData.id;
        m_TempId = itemData.tempId;
        m_Num = itemData.itemNum;
        m_IsLock = itemData.isLock;

        m_BaseData = DataManager.Instance.ItemDescContainer.GetItemData(m_TempId);
    }

    public long Uid
    {
        get
        {
            return m_Uid;
        }
    }

    public int TempId
    {
        get
        {
            return m_TempId;
        }
    }

    public int Num
    {
        get
        {
            return m_Num;
        }
    }

    public bool IsLock
    {
        get
        {
            return m_IsLock;
        }
    }

    public ItemDesc BaseData
    {
        get
        {
            return m_BaseData;
        }
    }

    /// <summary>
    /// Refreshes count and lock only when the template id matches; a mismatch logs an error and
    /// changes nothing. Uid and description are never updated.
    /// </summary>
    public void UpdateItem (ItemData data)
    {
        if(m_TempId != data.tempId)
        {
            Debuger.LogError("ItemData Error");
            return;
        }

        m_Num = data.itemNum;
        m_IsLock = data.isLock;
    }
}
