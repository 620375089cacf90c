/*
 * Loads hero templates from "HeroConfig" into a dictionary keyed by m_tempId and offers one getter
 * per field, each falling back to an empty string or zero for an unknown id. While loading, it
 * also records the highest hp, physical and magic attack, physical and magic defence and move
 * speed found across all rows in public fields. Load must run before the getters or HeroDecList
 * are used, because the dictionary is created there.
 */
using System.Collections.Generic;

public class HeroDescContainer : DescContianer
{
    /// <summary>
    /// Filled by Load with the first row seen for each m_tempId.
    /// </summary>
    private Dictionary<int, HeroDesc> m_HeroDesDic;

    //最大数值
    public float maxHeroHp = 0f;
    /// <summary>
    /// Like maxHeroHp above and the fields below, this starts at 0 and Load only raises it, so it
    /// stays 0 if every row's value is 0 or negative.
    /// </summary>
    public float maxHeroPhyAttack = 0f;
    public float maxHeroMagicAttack = 0f;
    public float maxHeroPhyDefend = 0f;
    public float maxHeroMagicDefend = 0f;
    public float maxHeroMove = 0f;

    public HeroDescContainer()
    { }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so changes made through it affect every
    /// getter.
    /// </summary>
    public Dictionary<int, HeroDesc> HeroDecList
    {
        get { return m_HeroDesDic; }
    }

    /// <summary>
    /// Returns null when the id is missing, and the getters below then substitute their own
    /// defaults.
    /// </summary>
    public HeroDesc GetData(int id)
    {
        HeroDesc desc = null;
        m_HeroDesDic.TryGetValue(id, out desc);
        return desc;
    }

    public string GetResCode(int id)
    {
        HeroDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_resCode;
        }

        return string.Empty;
    }

    public int GetQuality(int id)
    {
        HeroDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_quality;
        }

        return 0;
    }

    public int GetArmyType(int id)
    {
        HeroDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_armyType;
        }

        return 0;
    }

    public string GetUpSound(int id)
    {
        HeroDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_upSound;
        }

        return string.Empty;
    }

    public string GetCardCode(int id)
    {
        HeroDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_cardCode;
        }

        return string.Empty;
    }

    public string GetFlag(int id)
    {
        HeroDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_flag;
        }

        return string.Empty;
    }

    /// <summary>
    /// A missing id gives 0.0f, and the awakening stat getters below do the same.
    /// </summary>
    public float GetInheritFactor(int id)
    {
        HeroDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_inherit;
        }

        return 0.0f;
    }

    public float GetAwokeHp(int id)
    {
        HeroDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_hpAwoke;
        }

        return 0f;
    }

    public float GetAwokePhyAttack(int id)
    {
        HeroDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_phyAttackAwoke;
        }

        return 0f;
    }

    public float GetAwokeMagAttack(int id)
    {
        HeroDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_magicAttackAwoke;
        }

        return 0f;
    }

    public float GetAwokePhyDef(int id)
    {
        HeroDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_phyDefAwoke;
        }

        return 0f;
    }

    public float GetAwokeMagDef(int id)
    {
        HeroDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_magicDefAwoke;
        }

        return 0f;
    }

    /// <summary>
    /// Returns the row's m_awoke as an int, or 0 for an unknown id.
    /// </summary>
    public int GetAwokeItem(int id)
    {
        HeroDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_awoke;
        }

        return 0;
    }

    public override void Load()
    {
        m_HeroDesDic = new Dictionary<int, HeroDesc>();

        string xmlStr = ResourcesManager.Instance.LoadConfigXML("HeroConfig");

        HeroDesc[] resArray = HeroDesc.Parse(xmlStr);
        for (int i = 0; i < resArray.Length; i++)
        {
            // A repeated m_tempId keeps the first row, and the later one is logged and skipped.
            if (!m_HeroDesDic.ContainsKey(resArray[i].m_tempId))
            {
                m_HeroDesDic.Add(resArray[i].m_tempId, resArray[i]);
            }
            else
            {
                Debuger.LogWarning("BuffConfig :id is repeated: " + resArray[i].m_tempId);
            }
        }

        // The maxima pass walks the whole parsed array, so rows skipped as duplicates still count:
        // hp values of 800, 1200 and a duplicate 1500 give maxHeroHp 1500. Each comparison uses
        // strict less-than, so an equal value changes nothing.
        for (int i = 0; i < resArray.Length; i++)
        {
            if (maxHeroHp < resArray[i].m_hp)
            {
                maxHeroHp = resArray[i].m_hp;
            }

            if (maxHeroPhyAttack < resArray[i].m_phyAttack)
            {
                maxHeroPhyAttack = resArray[i].m_phyAttack;
            }

            if (maxHeroMagicAttack < resArray[i].m_magicAttack)
            {
                maxHeroMagicAttack = resArray[i].m_magicAttack;
            }

            if (maxHeroPhyDefend < resArray[i].m_phyDef)
            {
                maxHeroPhyDefend = resArray[i].m_phyDef;
            }

            if (maxHeroMagicDefend < resArray[i].m_magicDef)
            {
                maxHeroMagicDefend = resArray[i].m_magicDef;
            }

            if (maxHeroMove < resArray[i].m_moveSpeed)
            {
                maxHeroMove = resArray[i].m_moveSpeed;
            }
        }
    }
}
