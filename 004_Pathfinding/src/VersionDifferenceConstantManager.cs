/// <summary>
/// A lazily created singleton that serves game constants from the version-difference table, one
/// getter per setting. Each getter passes an enum key to GetVersionDifferenceData, which looks the
/// row up through DataManager.Instance. The getter then converts the row's m_value string to an
/// int, a float or a bool. A missing row always yields 0 or false instead of an error, but
/// unparsable text in a present row raises an exception from the parser. The class keeps no values
/// of its own, so every call reads the table again.
/// </summary>
public class VersionDifferenceConstantManager
{
    /// <summary>
    /// Stays null until the first read of Instance; after that it holds the single object that
    /// every caller shares.
    /// </summary>
    private static VersionDifferenceConstantManager m_Instance = null;
    public static VersionDifferenceConstantManager Instance
    {
        get
        {
            // The object is built on first access and reused afterwards. Building it touches no
            // data, so the table only has to be loaded before the first getter call, not before
            // Instance is read.
            if (m_Instance == null)
            {
                m_Instance = new VersionDifferenceConstantManager();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// 强制更新设置
    /// </summary>
    public int GetPlayerLvLimit()
    {
        // Every int getter below follows this shape: look up the row, parse m_value, or fall back.
        // For example, a row holding "30" returns 30.
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.PlayerLvLimit);
        if (data != null)
        {
            // int.Parse accepts only whole-number text. "1.5" throws FormatException and a value
            // beyond the int range throws OverflowException, so a bad table entry surfaces here
            // rather than as a default.
            return int.Parse(data.m_value);
        }
        // A missing row and a row that stores "0" give the same result, so callers cannot tell
        // them apart.
        return 0;
    }

    /// <summary>
    /// 个章节强制更新
    /// </summary>
    public int GetChapterLimit()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.ChapterLimit);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }
        return 0;
    }

    /// <summary>
    /// 强制更新设置
    /// </summary>
    public int GetForceLvLimit()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.ForceLvLimit);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }
        return 0;
    }

    /// <summary>
    /// 强制更新设置_武将觉醒
    /// </summary>
    public int GetHeroAwokeMaxTime()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.HeroAwokeMaxTime);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }
        return 0;
    }

    /// <summary>
    /// 元宝换金币 比例
    /// </summary>
    public float GetRechargeGoldRatio()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.RechargeGoldRatio);
        if (data != null)
        {
            // float.Parse reads with the invariant culture, so "0.5" parses the same whatever the
            // decimal separator of the device's locale. A missing row gives 0, so anything
            // multiplied by this ratio also becomes 0.
            return float.Parse(data.m_value, System.Globalization.CultureInfo.InvariantCulture);
        }
        return 0;
    }

    /// <summary>
    /// Parses like GetRechargeGoldRatio, so "1.5" gives 1.5 on any device locale; a missing row
    /// gives 0.
    /// </summary>
    public float GetGoldVipExpRatio()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.GoldVipExpRatio);
        if (data != null)
        {
            return float.Parse(data.m_value, System.Globalization.CultureInfo.InvariantCulture);
        }
        return 0;
    }

    /// <summary>
    /// 强制更新设置
    /// </summary>
    public int GetVipLvLimit()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.VipLvLimit);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }
        return 0;
    }

    /// <summary>
    /// 试炼秒杀价格
    /// </summary>
    public int GetTrialSecKillCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.TrialSecKillCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }
        return 0;
    }


    /// <summary>
    /// 可购买的次数
    /// </summary>
    public int GetPvpBuyTimeCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.PvpBuyTimeCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }
        return 0;
    }
    /// <summary>
    /// 补签花费
    /// </summary>
    public int GetResignInCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.ResignInCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }
        return 0;
    }

    /// <summary>
    /// 体力购买花费
    /// </summary>
    public int GetTiliBuyCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.TiliBuyCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }
        return 0;
    }

    /// <summary>
    /// 抽武将购买一次
    /// </summary>
    public int GetRaffleOnceCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.RaffleOnceCost);
        // The single draw and the ten-draw price are separate rows. The ten-draw cost is read as
        // stored, not computed as ten times this value.
        if (data != null)
        {
            return int.Parse(data.m_value);
        }
        return 0;
    }

    /// <summary>
    /// 抽武将购买10次
    /// </summary>
    public int GetRaffleTenTimesCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.RaffleTenTimesCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }
        return 0;
    }

    /// <summary>
    /// 摇钱树
    /// </summary>
    public int GetMoneyTreeCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.MoneyTreeCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }
        return 0;
    }

    /// <summary>
    /// 训练.花费 训练2号位置
    /// </summary>
    public int GetTrainSecondSlotCost()
    {
        // Each training slot has its own row. The second and third slot prices are independent and
        // neither is derived from the other.
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.TrainSecondSlotCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 训练.花费 训练3号位置
    /// </summary>
    public int GetTrainThirdSlotCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.TrainThirdSlotCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 联盟建立.花费 
    /// </summary>
    public int GetUnionFoundNormalCost()
    {
        // The normal founding cost and the gold founding cost are two separate keys, so each can
        // be configured on its own.
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.UnionFoundNormalCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 联盟建立.花费 元宝购买
    /// </summary>
    public int GetUnionFoundGoldCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.UnionFoundGoldCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 联盟.拜访花费
    /// </summary>
    public int GetUnionDonateCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.UnionDonateCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 联盟.清除突拜冷却花费
    /// </summary>
    public float GetUnionAltarClearCost()
    {
        // Unlike the neighbouring cost getters, this one returns a float and parses with the
        // invariant culture. A row value such as "2.5" is accepted here, while the int getters
        // would throw on it.
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.UnionAltarClearCost);
        if (data != null)
        {
            return float.Parse(data.m_value, System.Globalization.CultureInfo.InvariantCulture);
        }

        return 0;
    }

    /// <summary>
    /// 联盟.战场集中攻击
    /// </summary>
    public int GetUnionWarFocusCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.UnionWarFocusCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 联盟.战场全面进攻
    /// </summary>
    public int GetUnionWarEntireCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.UnionWarEntireCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }           

    /// <summary>
    /// 联盟.战场页面boss加油花费
    /// </summary>
    public int GetUnionBossInspireCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.UnionBossInspireCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }


    /// <summary>
    /// 武将洗天赋花费
    /// </summary>
    public int GetHeroInnateResetCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.HeroInnateResetCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 武将领悟花费比例
    /// </summary>
    public int GetHeroSkillUpRatioCost()
    {
        // The key read is HeroSkillUpRatio even though the method name ends in Cost. Because the
        // value goes through int.Parse, the row must hold a whole number; a fractional ratio such
        // as "0.8" would throw.
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.HeroSkillUpRatio);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 赤壁战场boss加油花费
    /// </summary>
    public int GetChiBiInspireCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.ChiBiInspireCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    ///  折扣个数设置,满充多少个的时候变为折扣状态
    /// </summary>
    public int GetDiscountNum()
    {
        // Parsed as a whole number. A missing row gives 0, the same default as every other getter
        // here.
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.DiscountNum);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 摇钱树免费次数
    /// </summary>
    public int GetMonetTree_FreeTimes()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.MonetTree_FreeTimes);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 世界BOSS复活花费
    /// </summary>
    public int GetWorldBossReviveCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.WorldBossReviveCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    ///  世界BOSS战斗胜利获得战斗力加成
    /// </summary>
    public int GetWorldBossAttackGain()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.WorldBossAttackGain);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 世界BOSS鼓舞花费
    /// </summary>
    public int GetWorldBossInspireCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.WorldBossInspireCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 判断当前功能是否开启
    /// </summary>
    public bool GetIsOpen(VersionDiffenceType type)
    {
        // Takes any enum key, so the same table rows can also act as feature switches.
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(type);
        if (data != null)
        {
            // The value is parsed before it is compared. Any integer text is accepted here, while
            // non-numeric text throws instead of counting as closed.
            int isOpen = int.Parse(data.m_value);
            // Only the number 1 means open. "1" and "01" both return true; "0", "2" and a missing
            // row all return false.
            if(isOpen == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    ///  掠夺可以购买次数
    /// </summary>
    public int GetSnatchBuyTimeCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.SnatchBuyTimeCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;

    }

    /// <summary>
    /// 强制罢免花费
    /// </summary>
    public int GetForceImpeachCost()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.ForceImpeachCost);
        if (data != null)
        {
            return int.Parse(data.m_value);
        }

        return 0;

    }

    /// <summary>
    /// The key member shares its name with this method. Conversion goes through XmlHelper.Str2Int
    /// instead of int.Parse, so malformed text follows that helper's rules, not the FormatException
    /// path of the other int getters.
    /// </summary>
    public int GetTiliOnceBuy()
    {
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.GetTiliOnceBuy);
        if (data != null)
        {
            return XmlHelper.Str2Int(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 武将天赋最大等级限制
    /// </summary>
    public int GetTalentMaxLevel()
    {
        // Also converted with XmlHelper.Str2Int. A missing row gives 0 as the level cap, which
        // callers receive exactly as they would a configured cap of 0.
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.TalentMaxLevel);
        if (data != null)
        {
            return XmlHelper.Str2Int(data.m_value);
        }

        return 0;
    }
        /// <summary>
    /// 第三武将数据id
    /// </summary>
    public int GetGuideThirdHero()
    {
        // Reads the GuideThirdHeroId key and returns a hero data id. A missing row yields 0, which
        // callers must not mistake for a real id.
        VersionDifferenceConstantDesc data = GetVersionDifferenceData(VersionDiffenceType.GuideThirdHeroId);
        if (data != null)
        {
            return XmlHelper.Str2Int(data.m_value);
        }

        return 0;
    }

    /// <summary>
    /// 获取相应的数据
    /// </summary>
    private VersionDifferenceConstantDesc GetVersionDifferenceData(VersionDiffenceType type)
    {
        // The enum's numeric value is used as the row key. Each VersionDiffenceType member's
        // number must therefore equal the id of its row in the table, otherwise a getter silently
        // reads another setting. The result is returned unchanged, and every public getter here
        // checks it for null.
        VersionDifferenceConstantDesc data = DataManager.Instance.VersionDifferenceConstantDescContainer.GetData((int)type);
        return data;
    }
}
