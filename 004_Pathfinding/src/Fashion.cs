/*
 * Wraps one owned fashion: uid and template id from server data, plus its description looked up
 * once at construction.
 */
using netData;
public class Fashion
{
    protected long m_Uid;
    protected int m_TempId;

    private FashionDesc m_BaseData;


    public Fashion(FashionData data)
    {
        m_Uid = data.id;
        m_TempId = data.tempId;
        m_BaseData = DataManager.Instance.FashionDescContainer.GetData(data.tempId);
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

    public FashionDesc BaseData
    {
        get
        {
            return m_BaseData;
        }
    }

    /// <summary>
    /// Only compares template ids and logs an error on a mismatch; no field is changed.
    /// </summary>
    public void UpdateData(FashionData data)
    {
        if (m_TempId != data.tempId)
        {
            Debuger.LogError("FashionData: data error");
            return;
        }
    }
}
