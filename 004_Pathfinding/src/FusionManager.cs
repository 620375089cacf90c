/*
 * Holds the auto-fusion settings for equipment (colour list and kind) and gems (level list and
 * random-gem mode), and checks whether the current inventory allows a fusion. Equipment qualifies
 * with at least five normal items of the configured kind and a colour. Gems qualify with at least
 * four of one level: either random-type gems, or any one typed gem from PhysicalAttack to
 * MagicalDefence. Turning auto mode on is refused with a pop view when no configured entry
 * qualifies, so the list setters must run before SetAutoFusionEquip(true) or
 * SetAutoFusionGem(true). Each toggle sends its own logic event.
 */
using System.Collections.Generic;

public class FusionManager {

    bool m_bAutoFusionEquip;
    /// <summary>
    /// Order matters: GetEnableFusionEquipColor returns the first colour in this list that
    /// qualifies.
    /// </summary>
    List<int> m_nAutoEquipColor;
    /// <summary>
    /// Kind filter passed to GetEquipListByType; Init resets it to 0.
    /// </summary>
    int m_nAutoEquipKind;
    bool m_bAutoFusionGem;
    List<int> m_nAutoGemLevel;
    bool m_bAutoGemRandomFusion;

    public FusionManager()
    {
        m_nAutoEquipColor = new List<int>();
        m_nAutoGemLevel = new List<int>();
    }

    public bool IsAutoFusionEquip
    {
        get 
        {
            return m_bAutoFusionEquip;
        }
    }

    public List<int> AutoEquipColor
    {
        get
        {
            return m_nAutoEquipColor;
        }
    }

    public int AutoEquipKind
    {
        get
        {
            return m_nAutoEquipKind;
        }
    }

    public bool IsAutoFusionGem
    {
        get
        {
            return m_bAutoFusionGem;
        }
    }

    public List<int> AutoGemLevel
    {
        get
        {
            return m_nAutoGemLevel;
        }
    }

    public bool AUtoGemRandomFusion
    {
        get
        {
            return m_bAutoGemRandomFusion;
        }
    }

    public void Init()
    {
        // The setters are called with false, which skips the inventory checks but still sends both
        // auto events.
        SetAutoFusionEquip(false);
        m_nAutoEquipColor.Clear();
        m_nAutoEquipKind = 0;
        SetAutoFusionGem(false);
        m_nAutoGemLevel.Clear();
    }

    public void SetAutoFusionEquip(bool bAuto)
    {
        if(bAuto)
        {
            //检查列表里是否存在能合成的
            if(!CheckEnableAutoFusionEquipNow())
            {
                GUIManager.Instance.ShowPopView("FusionUnableAutoNow");
                return;
            }
            // A non-negative value is the first qualifying colour, used here to look up the fusion
            // coin cost.
            int quality = GetEnableFusionEquipColor();
            if(quality >= 0)
            {
                int cost = GetFusionEquipCostMoney(quality);
                if(GamePlayer.Instance.Coin < cost)
                {
                }
            }
        }

        // Turning auto off always reaches here; turning it on reaches here only when some
        // configured colour qualifies.
        m_bAutoFusionEquip = bAuto;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Fusion_Auto_Equip);
    }

    public void SetAutoFusionEquipColor(List<int> colorList)
    {
        m_nAutoEquipColor.Clear();
        // The elements are copied in, so later changes to the caller's list do not affect this
        // one.
        m_nAutoEquipColor.AddRange(colorList);
    }

    public void SetAutoFusionEquipKind(int kind)
    {
        m_nAutoEquipKind = kind;
    }

    public int GetEnableFusionEquipColor()
    {
        // With colours [2, 1] where only colour 1 has five items, the result is 1; the result is
        // -1 when none qualifies or the list is empty.
        for (int i = 0; i < m_nAutoEquipColor.Count; i++)
        {
            if (CheckEquipColorEnableFusion(m_nAutoEquipColor[i]))
            {
                return m_nAutoEquipColor[i];
            }
        }

        return -1;
    }

    private bool CheckEnableAutoFusionEquipNow()
    {
        bool bEnable = false;
        for (int i = 0; i < m_nAutoEquipColor.Count; i++)
        {
            // The |= keeps querying the equip manager for every colour even after a match; an
            // empty list gives false.
            bEnable |= CheckEquipColorEnableFusion(m_nAutoEquipColor[i]);
        }
        return bEnable;
    }

    public bool CheckEquipColorEnableFusion(int color)
    {
        List<long> curEquipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType((int)EQUIP_TYPE.Normal, m_nAutoEquipKind, color, true);
        // Five or more matching normal equipment ids make the colour fusible.
        if(curEquipList.Count >= 5)
        {
            return true;
        }

        return false;
    }

    public int GetEnableFusionEquipType(int color)
    {
        // Scans Type1 through Type6 inclusive for the given colour, ignoring m_nAutoEquipKind, and
        // returns the first kind with five items, or -1.
        for (int i = (int)EQUIP_KIND.Type1; i <= (int)EQUIP_KIND.Type6; i++)
        {
            int equipKind = i;
            List<long> curEquipList = GamePlayer.Instance.GetEquipManager().GetEquipListByType((int)EQUIP_TYPE.Normal, equipKind, color, true);
            if(curEquipList.Count >= 5)
            {
                return equipKind;
            }
        }

        return -1;
    }

    public int GetFusionEquipCostMoney(int quality)
    {
        int cost = 0;

        // White costs 1000, Green 20000, Blue 100000; any other quality costs 0.
        if(quality == (int)EQUIP_QUALITY.White)
        {
            cost = 1000;
        }
        else if(quality == (int)EQUIP_QUALITY.Green)
        {
            cost = 20000;
        }
        else if(quality == (int)EQUIP_QUALITY.Blue)
        {
            cost = 100000;
        }

        return cost;
    }

    public int GetFusionEquipSucceedRate(int quality)
    {
        int rate = 0;

        // Success rate as a percentage: White 100, Green 80, Blue 30; any other quality gives 0.
        if (quality == (int)EQUIP_QUALITY.White)
        {
            rate = 100;
        }
        else if (quality == (int)EQUIP_QUALITY.Green)
        {
            rate = 80;
        }
        else if (quality == (int)EQUIP_QUALITY.Blue)
        {
            rate = 30;
        }

        return rate;
    }

    public void SetAutoFusionGem(bool bAuto)
    {
        if (bAuto)
        {
            //检查列表里是否存在能合成的
            if (!CheckEnableAutoFusionGemNow())
            {
                // Same refusal rule as for equipment: auto mode stays unchanged if no configured
                // level has enough gems.
                GUIManager.Instance.ShowPopView("FusionGemUnableAutoNow");
                return;
            }
            int level = GetEnableFusionGemLevel();
            if (level >= 0)
            {

            }
        }

        m_bAutoFusionGem = bAuto;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Fusion_Auto_Gem);
    }

    public void SetAutoFusionGemLevel(List<int> levelList, bool autoRandom)
    {
        m_nAutoGemLevel.Clear();
        // The random-mode flag is stored together with the level list and switches which gem types
        // CheckGemLevelEnableFusion counts.
        m_bAutoGemRandomFusion = autoRandom;
        m_nAutoGemLevel.AddRange(levelList);
    }

    private bool CheckEnableAutoFusionGemNow()
    {
        bool bEnable = false;
        for (int i = 0; i < m_nAutoGemLevel.Count; i++)
        {
            bEnable |= CheckGemLevelEnableFusion(m_nAutoGemLevel[i]);
        }
        return bEnable;
    }

    public bool CheckGemLevelEnableFusion(int level)
    {
        if(m_bAutoGemRandomFusion)
        {
            // Random mode counts only Random-type gems of this level.
            int curCount = GamePlayer.Instance.GetBackpackManager().GetGemCount((int)GEM_TYPE.Random, level);
            if (curCount >= 4)
            {
                return true;
            }
        }
        else
        {
            // Typed mode qualifies if any single type in the range has four gems of this level;
            // counts are not added across types.
            for (int i = (int)GEM_TYPE.PhysicalAttack; i <= (int)GEM_TYPE.MagicalDefence; i++)
            {
                int curCount = GamePlayer.Instance.GetBackpackManager().GetGemCount(i, level);
                if (curCount >= 4)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public int GetEnableFusionGemLevel()
    {
        // As with colours, the first qualifying level in list order wins, and -1 means none does.
        for (int i = 0; i < m_nAutoGemLevel.Count; i++)
        {
            if (CheckGemLevelEnableFusion(m_nAutoGemLevel[i]))
            {
                return m_nAutoGemLevel[i];
            }
        }

        return -1;
    }
}
