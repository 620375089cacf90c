/*
 * Holds the VIP config as a dictionary keyed by vip level and answers the limits and costs for
 * each level. Load reads VipConfig through ResourcesManager and parses it with VipDesc.Parse. It
 * keeps the first row for each level and tracks the highest level in m_MaxVip. Each getter looks
 * the level up and returns one field of its row, or a fixed fallback when the level is absent. The
 * fallback value differs between getters. Load must run first, since the dictionary is created
 * there.
 */
using System.Collections.Generic;
using UnityEngine;

public class VipDescContainer : LazyDescContainer
{
    private Dictionary<int, VipDesc> m_VipDescDic = null;

    /// <summary>
    /// Exposes the container's own dictionary, so changes made through it affect every later
    /// lookup.
    /// </summary>
    public Dictionary<int, VipDesc> VipDescDic
    {
        get { return m_VipDescDic; }
    }

    /// <summary>
    /// Starts at 0 and is never reset. It holds the largest vip key loaded and stays 0 if no key is
    /// above 0.
    /// </summary>
    public int m_MaxVip;

    public VipDesc GetData(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        return value;
    }

    public override void Load()
    {
        // The dictionary is replaced on each Load, but m_MaxVip carries over from earlier loads.
        m_VipDescDic = new Dictionary<int, VipDesc>();
        string dataText = ResourcesManager.Instance.LoadConfigXML("VipConfig");

        VipDesc[] descArray = VipDesc.Parse(dataText);
        // A repeated vip level keeps the first row and only logs a warning; it does not update
        // m_MaxVip.
        for (int i = 0; i < descArray.Length; i++)
        {
            if (!m_VipDescDic.ContainsKey(descArray[i].m_vip))
            {
                m_VipDescDic.Add(descArray[i].m_vip, descArray[i]);
                if (m_MaxVip < descArray[i].m_vip)
                {
                    m_MaxVip = descArray[i].m_vip;
                }
            }
            else
            {
                Debuger.LogWarning("VipConfig :id is repeated: " + descArray[i].m_vip);
            }
        }

    }

    /// <summary>
    /// Returns m_soulExchCnt for the level, or 0 for an unknown level.
    /// </summary>
    public int GetExchangeTime(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_soulExchCnt;
        }

        return 0;
    }

    public int GetNeedGold(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_needGold;
        }
        return 0;
    }

    public string[] GetVipPackage(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            // Returns the row's own array. For an unknown level the result is null, which callers
            // must check.
            return value.m_vipPackage;
        }
        return null;
    }

    /// <summary>
    /// GetVieCnt and GetPvpFightTime both read m_vieCnt for the same key, so they always agree.
    /// </summary>
    public int GetVieCnt(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_vieCnt;
        }
        return 0;
    }

    public int GetVieBuyCnt(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_vieBuyCnt;
        }
        return 0;
    }

    public int GetMaxTili(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_maxTili;
        }
        // An unknown level falls back to 100 rather than 0.
        return 100;
    }

    public int GetMaxLoveTimes (int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_maxLove;
        }
        return 0;
    }

    public int GetMaxHanShiTime(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_maxHanshi;
        }
        return 0;
    }

    public float GetMysteryShopCost(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_mysteryShopCost;
        }
        // The fallback of 1.0f differs from the 0 that the integer getters return.
        return 1.0f;
    }

    public int GetMaxDongZhuoTime(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_maxDongzhuo;
        }
        return 0;
    }

    public int GetMaxBuyMoneyTreeTime(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_maxBuyMoneyTree;
        }
        return 0;
    }

    public int GetMaxBraveTrialTime(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_maxBraveTrial;
        }
        return 0;
    }

    public int GetMaxSheZhanTime(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_maxShezhan;
        }
        return 0;
    }

    public int GetMaxTrialTime(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_maxTrial;
        }
        return 0;
    }

    public int GetMaxTiliBuy(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_maxBuyTili;
        }
        return 0;
    }

    public float GetMoveSpeed(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_movingSpeedPlus;
        }
        // Like GetMysteryShopCost, an unknown level returns 1 instead of 0.
        return 1f;
    }

    public int GetMaxBuyDuoBaoTime(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_maxDuobao;
        }
        return 0;
    }

    public int GetMaxBingFaFatigue(int vip)
    {
        VipDesc value = null;
        m_VipDescDic.TryGetValue(vip, out value);
        if (value != null)
        {
            return value.m_maxFatigue;
        }
        return 0;
    }

    public int GetFaFatigueRecovery(int vip)
    {
        VipDesc value = null;
        // Tests the result of TryGetValue instead of the out value; a missing level still returns
        // 0.
        if (m_VipDescDic.TryGetValue(vip, out value))
        {
            return value.m_recoveryFatigue;
        }
        return 0;
    }

    public int GetPvpFightTime(int vip)
    {
        VipDesc value = null;
        if (m_VipDescDic.TryGetValue(vip, out value))
        {
            return value.m_vieCnt;
        }
        return 0;
    }


}
