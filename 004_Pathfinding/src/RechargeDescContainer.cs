/*
 * Loads RechargeConfig into a dictionary keyed by m_id and reads a recharge entry's price, gold,
 * type, display and open-state fields. Every getter goes through GetData and returns an empty,
 * zero, false or RechargeType.None fallback for an unknown id. RechargeDic returns the live
 * dictionary, which is null until Load runs and reflects any edits callers make.
 */
using System.Collections.Generic;

public class RechargeDescContainer : LazyDescContainer
{
    //数据容器
    private Dictionary<int, RechargeDesc> m_RechargeDic;

    /// <summary>
    /// 充值表
    /// </summary>
    public Dictionary<int, RechargeDesc> RechargeDic
    {
        get { return m_RechargeDic; }
    }
    public RechargeDescContainer()
    {

    }

    /// <summary>
    /// 获取对象数据
    /// </summary>
    public RechargeDesc GetData(int id)
    {
        RechargeDesc data = null;
        m_RechargeDic.TryGetValue(id, out data);
        return data;
    }

    /// <summary>
    /// 获取 icon 资源名
    /// </summary>
    public string GetIcon(int id)
    {
        RechargeDesc data = this.GetData(id);
        if (data != null)
        {
            return data.m_icon;
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取名字
    /// </summary>
    public string GetName(int id)
    {
        RechargeDesc data = this.GetData(id);
        if (data != null)
        {
            return data.m_name;
        }
        return string.Empty;
    }

    /// <summary>
    /// 是否 开启
    /// </summary>
    public bool GetIsOpen(int id)
    {
        RechargeDesc data = this.GetData(id);
        if (data != null)
        {
            // Only the value 1 counts as open. 0, 2 or any other value gives false, as does an
            // unknown id.
            if (data.m_isOpen == 1)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// 获取价格
    /// </summary>
    public float GetPrice(int id)
    {
        RechargeDesc data = this.GetData(id);
        if (data != null)
        {
            return data.m_price;
        }
        return 0f;
    }

    public string GetLocalizationPrice(int id)
    {
        RechargeDesc data = this.GetData(id);
        if (data != null)
        {
            // Puts the unit text in front of the price, so unit "$" with price 6 gives "$6".
            return data.m_unit + data.m_price;
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取购买的金币数量
    /// </summary>
    public int GetGold(int id)
    {
        RechargeDesc data = this.GetData(id);
        if (data != null)
        {
            return data.m_gold;
        }
        return 0;
    }

    public RechargeType GetType(int id)
    {
        RechargeDesc data = this.GetData(id);
        if (data != null)
        {
            // The stored int is cast straight to RechargeType, and a value with no named member
            // still casts without error.
            return (RechargeType)data.m_type;
        }
        return RechargeType.None;
    }

    /// <summary>
    /// 除去购买的金币外额外增加的金币数量
    /// </summary>
    public int GetExtraGold(int id)
    {
        RechargeDesc data = this.GetData(id);
        if (data != null)
        {
            // Reads m_expGold, and an unknown id gives 0 extra gold.
            return data.m_expGold;
        }
        return 0;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_RechargeDic = new Dictionary<int, RechargeDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("RechargeConfig");
        RechargeDesc[] dataList = RechargeDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            if (!this.m_RechargeDic.ContainsKey(dataList[i].m_id))
            {
                // The first row for an id is kept; later repeats are logged and skipped.
                this.m_RechargeDic.Add(dataList[i].m_id, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("RechargeConfig :id is repeated: " + dataList[i].m_id);
            }
        }
    }
}
