/*
 * Tracks which hero holds each office and turns the office table's per-star attribute strings into
 * summed attribute bonuses and a fight value. Init takes the server list, adds an empty entry for
 * each office in the table that the list lacks, and runs the first calculation. The constructor
 * subscribes to team-update and star-up events, so after Init the totals are recalculated whenever
 * those fire. SetOfficialData merges incoming entries by key, logs placements to
 * RoyalWorldManager, recalculates, and shows the attribute difference. CheckReport keeps one
 * special log entry while some vacant office's condition is met.
 */
using System.Collections.Generic;
using netData;
using UnityEngine;

public class RoyalManager
{
    /// <summary>
    /// Summed office bonus per attribute. ReCaculateAttrs rewrites this dictionary in place, so
    /// what GetCurrentAttrDic returns always shows the latest totals.
    /// </summary>
    private Dictionary<AttrType, float> attrDic;
    private List<OfficialData> officalList;
    private int m_nFightValue;

    public RoyalManager()
    {
        attrDic = new Dictionary<AttrType, float>();

        //阵容队伍改变刷新属性
        LogicEventDispatcher.Instance.AddListener(LogicEventType.HeroPveTeam_Update, OnReceiveLogicEvent);
        // Hero_StarUp is subscribed so a star-up refreshes the office bonuses too.
        LogicEventDispatcher.Instance.AddListener(LogicEventType.Hero_StarUp, OnReceiveLogicEvent);
    }

    public int FightValue
    {
        get { return m_nFightValue; }
    }

    public void Init(List<OfficialData> initData)
    {
        // The caller's list is kept by reference, not copied. SetDefaultData appends the empty
        // offices to it, so the caller's list gains them too.
        officalList = initData;
        SetDefaultData();

        ReCaculateAttrs();
    }

    private void OnReceiveLogicEvent(EventPackage package)
    {

        if (package.EventType == LogicEventType.HeroPveTeam_Update || package.EventType == LogicEventType.Hero_StarUp)
        {
            // Events that arrive before Init are ignored because there is no office list yet.
            if (officalList != null)
            {
                ReCaculateAttrs();
            }
        }
    }

    public Dictionary<AttrType, float> GetCurrentAttrDic()
    {
        return attrDic;
    }

    public void ReCaculateAttrs()
    {
        // Resets the first 26 AttrType values (0 through 25) to 0, so the += below and the
        // fight-value reads find existing keys.
        for (int i = 0, len = 26; i < len; i ++)
        {
            attrDic[(AttrType)i] = 0;
        }

        Dictionary<int, OfficeSystemDesc> desDic = DataManager.Instance.OfficalSystemContainer.GetDics();
        for (int i = 0; i < officalList.Count; i++)
        {
            // An office contributes only if it is in the table and holds a hero (heroId not 0).
            if (desDic.ContainsKey(officalList[i].key) && officalList[i].heroId != 0)
            {
                Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(officalList[i].heroId);
                
                // The hero's star count picks the attribute column: star 3 reads m_attr3. GetAttr
                // returns null outside 1 to 10.
                int index = hero.Star;

                string[] attrs = GetAttr(desDic[officalList[i].key], index);

                for (int j = 0; j < attrs.Length; j++)
                {
                    // Each entry is read with XmlHelper: field 0 names the attribute and field 1
                    // is its amount. UIHelper converts the amount for that attribute type before
                    // it is added. Unknown names map to None and are skipped.
                    AttrType type = UIHelper.GetAttrType(XmlHelper.GetStrValue(attrs[j], 0));
                    if (type == AttrType.None)
                        continue;
                    float value = UIHelper.GetAttrTypeValue(XmlHelper.GetStrValue(attrs[j], 0), XmlHelper.GetFloatValue(attrs[j], 1));
                    attrDic[type] += value;
                }
            }
            
        }
        // Weighted sum of five stats using CommonDefine.FightValuePara, rounded up, with max HP
        // rounded up on its own first. For example, with all weights 1, phyAttack 10.2, maxHp 5.5
        // and the others 0: ceil(10.2 + ceil(5.5)) = ceil(16.2) = 17.
        m_nFightValue = (int)(Mathf.CeilToInt(attrDic[AttrType.phyAttack] * CommonDefine.FightValuePara.m_PhyAttack +
                              attrDic[AttrType.magicAttack] * CommonDefine.FightValuePara.m_MagicAttack +
                              attrDic[AttrType.phyDef] * CommonDefine.FightValuePara.m_PhyDef +
                              attrDic[AttrType.magicDef] * CommonDefine.FightValuePara.m_MagicDef +
                              Mathf.CeilToInt(attrDic[AttrType.maxHp] * CommonDefine.FightValuePara.m_MaxHp)));

        if (GamePlayer.Instance.GetHeroManager().PveTeamData != null)
        {
            // Multiplied by the PvE team size, e.g. 17 with a team of 5 gives 85. Without team
            // data the single value stays.
            m_nFightValue = (int)m_nFightValue * GamePlayer.Instance.GetHeroManager().PveTeamData.Count;
        }
        // Runs after attrDic and the fight value are final. HerosAttrsRecaculate then tells
        // listeners that the recalculation is done.
        GamePlayer.Instance.GetHeroManager().UpdateAllHeroAttr();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.HerosAttrsRecaculate);

    }

    public List<OfficialData> GetCurrentList()
    {
        return officalList;
    }

    public void SetOfficialData(List<OfficialData> dataList)
    {
        // Each incoming entry replaces the stored entry with the same key. Incoming keys with no
        // stored entry are dropped.
        for(int i = 0; i < dataList.Count; i ++)
        {
            for(int j = 0; j < officalList.Count; j ++)
            {
                if(dataList[i].key == officalList[j].key)
                {
                    // A log is written only when the incoming entry is not the same object as the
                    // stored one and its hero is found.
                    if(officalList[j] != dataList[i])
                    {
                        Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(dataList[i].heroId);
                        if (hero != null )
                        {
                            //新加内政官
                            string heroName = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, hero.Rank);
                            heroName = UIHelper.GetColorCodeText(heroName, hero.Color);

                            OfficeSystemDesc officeDesc = DataManager.Instance.OfficalSystemContainer.GetData(dataList[i].key);
                            string name = officeDesc.m_name;
                            name = UIHelper.GetColorCodeText(name, officeDesc.m_qualityLimit);

                            string content = UIHelper.GetReplaceText("BarracksTips4", heroName, name);
                            RoyalWorldLogObj log = new RoyalWorldLogObj(ERoyalWorldLogType.RoyalSetPosReocrd, content, CommonHelper.ServerTimestamp);
                            GamePlayer.Instance.GetRoyalWorldManager().AddNormalLog(log);
                        }
                    }
                  
                    officalList[j] = dataList[i];
                    break;
                }
            }
        }
        // Snapshot of the totals before recalculation. ReCaculateAttrs overwrites attrDic in
        // place, and UIHelper compares the old and new dictionaries to show the change.
        Dictionary<AttrType, float> oldDic = new Dictionary<AttrType, float>();
        foreach(AttrType type in attrDic.Keys)
        {
            oldDic[type] = attrDic[type];
        }
        ReCaculateAttrs();
        UIHelper.ShowAttrChangeByAttrType(oldDic, attrDic);

        CheckReport();
    }

    /// <summary>
    /// Maps stars 1 to 10 onto m_attr1 to m_attr10; any other star gives null.
    /// </summary>
    public string[] GetAttr(OfficeSystemDesc desc, int index)
    {
        if(index == 1)
            return desc.m_attr1;
        if(index == 2)
            return desc.m_attr2;
        if(index == 3)
            return desc.m_attr3;

        if(index == 4)
            return desc.m_attr4;

        if(index == 5)
            return desc.m_attr5;

        if(index == 6)
            return desc.m_attr6;
        if(index == 7)
            return desc.m_attr7;

        if(index == 8)
            return desc.m_attr8;

        if(index == 9)
            return desc.m_attr9;

        if( index == 10 )
            return desc.m_attr10;

        return null;
    }

    private void SetDefaultData()
    {
        Dictionary<int, OfficeSystemDesc> dics = DataManager.Instance.OfficalSystemContainer.GetDics();

        List<OfficeSystemDesc> desList = new List<OfficeSystemDesc>(dics.Values);

        for(int i = 0; i < desList.Count; i ++)
        {
            // An office already sent by the server is left as it is. A missing office is added
            // with heroId 0, which the rest of this class treats as vacant.
            if(GetData(desList[i].m_id) == null)
            {
                OfficialData data = new OfficialData();
                data.key = desList[i].m_id;
                data.heroId = 0;
                officalList.Add(data);
            }
        }
        CheckReport();
    }

    private OfficialData GetData(int id)
    {
        for(int i = 0; i < officalList.Count; i ++)
        {
            if(officalList[i].key == id)
            {
                return officalList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Also matches vacant offices, so uid 0 returns true whenever any office is vacant.
    /// </summary>
    public bool IsInPosition(long uid)
    {
        for (int i = 0; i < officalList.Count; i++)
        {
            if (officalList[i].heroId == uid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A vacant office counts as open once the number of entries in SortHeroDic reaches its
    /// m_condition; for example, condition 5 is met with 5 heroes.
    /// </summary>
    public bool CheckHasEmptyPos()
    {
        for (int i = 0; i < officalList.Count; i++)
        {
            OfficeSystemDesc desc = DataManager.Instance.OfficalSystemContainer.GetData(officalList[i].key);

            if (officalList[i].heroId == 0 && GamePlayer.Instance.GetHeroManager().SortHeroDic.Count >= desc.m_condition)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Keeps at most one SpecialRoyalCanOperate entry. It is added at the first open office,
    /// replacing any older one, and removed when no office is open.
    /// </summary>
    public void CheckReport()
    {
        for (int i = 0; i < officalList.Count; i++)
        {
            OfficeSystemDesc desc = DataManager.Instance.OfficalSystemContainer.GetData(officalList[i].key);
            if (officalList[i].heroId == 0 && GamePlayer.Instance.GetHeroManager().SortHeroDic.Count >= desc.m_condition)
            {
                string log = UIHelper.GetReplaceText("BarracksTips1");
                RoyalWorldLogObj obj = new RoyalWorldLogObj(ERoyalWorldLogType.SpecialRoyalCanOperate, log);
                GamePlayer.Instance.GetRoyalWorldManager().AddSpecialLog(obj);
                return;
            }
        }

        GamePlayer.Instance.GetRoyalWorldManager().RemoveSpeicalLog(ERoyalWorldLogType.SpecialRoyalCanOperate);
    }
}
