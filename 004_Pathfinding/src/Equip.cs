/*
 * Wraps one piece of equipment received from the network. It copies ids and levels from an
 * EquipData record, looks up the static EquipmentsDesc by template id, and derives attribute
 * tables. The constructor and UpdateEquip run the same steps: current and next-level stats from
 * the base attrs and enhancement level, the refine table, gem slots, and appraise and wash rolls.
 * Both end in GetSumAttr, which totals current, gem, appraise and wash stats and recomputes fight
 * value. Fate and refine tables are kept apart from that total. UpdateGem, UpdateRefineStar and
 * UpdateEquip then send Equip_Attr_Change with the previous totals snapshot and the new totals.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Equip
{
    /// <summary>
    /// One named stat entry, used for the current, next-level and appraise lists. The value is a
    /// float because enhanced values are fractional.
    /// </summary>
    public class AttrData
    {
        public int m_AttrPos; // 0
        public string m_AttrName; 
        public float m_AttrValue;
        public int m_attrMax;
    }

    /// <summary>
    /// One wash slot. It holds a second name, value and star in the Ref fields, copied straight
    /// from the server record; only the main name and value enter GetSumAttr.
    /// </summary>
    public class WashData
    {
        public int m_AttrPos;
        public string m_AttrName;
        public int m_AttrValue;
        public int m_Star;

        public string m_AttrNameRef;
        public int m_AttrValueRef;
        public int m_StarRef;
    }

    /// <summary>
    /// A socketed gem: its socket position and item template id. UpdateGem replaces m_TempId in
    /// place.
    /// </summary>
    public class GemData
    {
        public int m_GemPos;
        public int m_TempId;
    }

    protected long m_Uid;                    //实体唯一标识
    protected int m_TempId;                      //装备ID
    protected int m_Num = 1;                     //附加属性：装备个数（装备一般都是1个，额外为了扩展）
    protected bool m_IsLock;  //是否锁定装备,用于吞噬装备锁定，防止数据没刷新被吞噬掉
    private int m_IntenLv;                     //装备强化等级
    private int m_FightValue;                     //装备战斗力
    private long m_OwnerUid;
    /// <summary>
    /// Keyed by socket position, so a later server entry with the same position overwrites an
    /// earlier one.
    /// </summary>
    private Dictionary<int, GemData> m_GemList = new Dictionary<int, GemData>(); // 装备镶嵌宝石	
    private List<AttrData> m_AppraiseAttrList;    //装备鉴定后的随机属性属性列表
    private List<WashData> m_WashAttrList;    //装备洗练后的属性信息
    /// <summary>
    /// Five gem totals, indexed by enumGemType value minus 1. GetSumAttr adds slot i onto AttrType
    /// i.
    /// </summary>
    private int[] m_GemAttrList = new int[5]; //装备镶嵌宝石总的属性
    private List<AttrData> m_CurAttrList;    //装备当前属性列表
    /// <summary>
    /// Indexed by AttrType value; InitCurAttr writes the truncated current value of each base stat
    /// here.
    /// </summary>
    private float[] m_BasicAttrList = new float[23]; //装备基础属性列表
    private List<AttrData> m_NextAttrList;   //装备下级属性列表(强化到下一级的属性)
	/// <summary>
	/// The constructor seeds AttrType 0 to 25 at zero, so reads and += on those types always find a
	/// key.
	/// </summary>
	private Dictionary<AttrType, float> m_SumAttrList;   //当前装备的总合属性列表
	/// <summary>
	/// The first 14 totals as they stood before the most recent GetSumAttr, sent to listeners as
	/// the before state.
	/// </summary>
	private float[] m_originAttrList = new float[14];
    /// <summary>
    /// Filled once by InitFateAttr in the constructor; UpdateEquip does not rebuild it.
    /// </summary>
    private Dictionary<AttrType, float> m_FateAttrList;  // 装备羁绊属性
    private EquipmentsDesc m_BaseData;
    /// <summary>
    /// Rebuilt from scratch by each InitRefineAttr call, using only the first m_RefineStar refine
    /// entries.
    /// </summary>
    private Dictionary<AttrType, float> m_RefineAttrList;   //精炼属性列表
    private int m_RefineStar;
    /// <summary>
    /// The latest raw server record. UpdateEquip replaces it even when the template id differs and
    /// nothing else is refreshed.
    /// </summary>
    public netData.EquipData m_curEquipData = null;         //接收到的描述装备信息的结构

    #region 构造函数
    /// <summary>
    /// The order matters here. m_BaseData must be looked up before the Init calls read it, and the
    /// dictionaries must be seeded before InitFateAttr and GetSumAttr add into them.
    /// </summary>
    public Equip(netData.EquipData equipData) 
    {
        m_curEquipData = equipData;
        m_Uid = equipData.id;
        m_TempId = equipData.tempID;
        m_IntenLv = equipData.intenLv;
        m_BaseData = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(m_TempId); 
        m_CurAttrList = new List<AttrData>();
        m_NextAttrList = new List<AttrData>();
        m_SumAttrList = new Dictionary<AttrType, float>();
        m_FateAttrList = new Dictionary<AttrType, float>();
        m_RefineAttrList = new Dictionary<AttrType, float>();
        // Seeds 26 attribute types at zero. The later += writes need the key to exist, and a
        // Dictionary indexer read throws KeyNotFoundException for a missing key.
        for (int i = 0; i < 26; i++)
        {
            m_SumAttrList[(AttrType)i] = 0;
            m_FateAttrList[(AttrType)i] = 0;
        }
        // This server value is replaced at the end of the constructor, when GetSumAttr calls
        // CalcFightValue.
        m_FightValue = (int)equipData.fightValue;
        m_OwnerUid = equipData.heroId;
        m_RefineStar = equipData.refineLv;
        InitCurAttr(equipData); 
        InitNextAttr(equipData);
        InitFateAttr();
        InitRefineAttr();

        //装备随机属性
        if (equipData.appraiseAttr != null)
        {
            m_AppraiseAttrList = new List<AttrData>();            
            for (int i = 0; i < equipData.appraiseAttr.Count; ++i)
            {
                AttrData data = new AttrData();
                data.m_AttrPos = (int)equipData.appraiseAttr[i].attrPos;
                data.m_AttrName = (equipData.appraiseAttr[i].attrName);
                data.m_AttrValue = (equipData.appraiseAttr[i].attrValue);
                data.m_attrMax = (equipData.appraiseAttr[i].attrMax);

                m_AppraiseAttrList.Add(data);
            }
        }

        //装备洗练属性
        if (equipData.washAttr != null)
        {
            m_WashAttrList = new List<WashData>();
            for (int i = 0; i < equipData.washAttr.Count; ++i)
            {
                WashData data = new WashData();
                data.m_AttrPos = (int)equipData.washAttr[i].attrPos;
                data.m_AttrName = (equipData.washAttr[i].attrName);
                data.m_AttrValue = (equipData.washAttr[i].attrValue);
                data.m_Star = equipData.washAttr[i].star;
                data.m_AttrNameRef = equipData.washAttr[i].attrNameRef;
                data.m_AttrValueRef = equipData.washAttr[i].attrValueRef;
                data.m_StarRef = equipData.washAttr[i].starRef;
                m_WashAttrList.Add(data);
            }
        }

        // Socket entries are keyed by gemPos, so duplicate positions keep the last one.
        m_GemList.Clear();
        if (equipData.gemList != null)
        {
            for (int i = 0; i < equipData.gemList.Count; ++i)
            {
                GemData data = new GemData();
                data.m_GemPos = equipData.gemList[i].gemPos;
                data.m_TempId = equipData.gemList[i].tempId;
                m_GemList[data.m_GemPos] = data;
            }
        }
        // Totals are computed last, once every source list has been built.
        GetSumAttr();
    }
    #endregion

    #region 属性
    public long Uid
    {
        get { return m_Uid; }
    }

    public int TempId
    {
        get { return m_TempId; }
    }

    public int Num
    {
        get { return m_Num; }
    }

    public bool IsLock
    {
        get { return m_IsLock; }
    }

    public int IntenLv
    {
        get { return m_IntenLv; }
    }

    public int FightValue
    {
        get { return m_FightValue; }
    }

    public long OwnerUid
    {
        get { return m_OwnerUid; }
    }

    public Dictionary<int, GemData> GemList
    {
        get { return m_GemList; }
    }

    public List<AttrData> AppraiseAttrList
    {
        get { return m_AppraiseAttrList; }
    }

    public List<WashData> WashAttrList
    {
        get {return m_WashAttrList;}
    }

    public int[] GemAttrList
    {
        get { return m_GemAttrList; }
    }

    public List<AttrData> CurAttrList
    {
        get { return m_CurAttrList; }
    }

    public float[] BasicAttrList
    {
        get { return m_BasicAttrList; }
    }

    public List<AttrData> NextAttrList
    {
        get { return m_NextAttrList; }
    }

    public Dictionary<AttrType, float> SumAttrList
    {
        get { return m_SumAttrList; }
    }

    public Dictionary<AttrType, float> FateAttrList
    {
        get { return m_FateAttrList; }
    }

    public Dictionary<AttrType, float> RefineAttrList
    {
        get { return m_RefineAttrList; }
    }

    public int RefineStar
    {
        get { return m_RefineStar; }
    }

    public EquipmentsDesc BaseData
    {
        get { return m_BaseData; }
    }
    #endregion

    #region 操作
    /// <summary>
    /// Only reassigns the owner; attributes are not recomputed and no event is sent.
    /// </summary>
    public void SetOwner(long heroUid)
    {
        m_OwnerUid = heroUid;
    }
    
    //初始化当前等级属性列表
    private void InitCurAttr(netData.EquipData equipData)
    {
        // Each stat is base × 1.015^intenLv + intenLv. Example: base 100 at level 10 gives 100 ×
        // 1.1605 + 10 ≈ 126.05, and BasicAttrList stores 126. The index follows the dictionary's
        // enumeration order, so a refresh replaces entries in place; the list grows but never
        // shrinks.
        int index = 0;
        foreach (KeyValuePair<string, int> attrPair in m_BaseData.m_attr)
        {
            AttrData data = new AttrData();
            AttrType type = UIHelper.GetAttrType(attrPair.Key);
            data.m_AttrName = attrPair.Key;
            data.m_AttrValue = attrPair.Value * Mathf.Pow(1.015f, (float)(equipData.intenLv)) + equipData.intenLv;
			// The int cast truncates, dropping the fractional part before storing into the float
			// array.
			m_BasicAttrList[(int)type] = (int)data.m_AttrValue;
            if (m_CurAttrList.Count <= index)
            {
                m_CurAttrList.Add(data);
            }
            else
            {
                m_CurAttrList[index] = data;
            }
            index++;
        }
    }

    //初始化下一级属性列表
    private void InitNextAttr(netData.EquipData equipData)
    {
        // Same formula one level up. Example: base 100 at level 10 gives 100 × 1.015^11 + 11 ≈
        // 117.8 + 11 ≈ 128.8.
        int index = 0;
        foreach (KeyValuePair<string, int> attrPair in m_BaseData.m_attr)
        {
            AttrData data = new AttrData();
            data.m_AttrName = attrPair.Key;
            data.m_AttrValue = attrPair.Value * Mathf.Pow(1.015f, (float)(equipData.intenLv+1)) + equipData.intenLv + 1;
            if (m_NextAttrList.Count <= index)
            {
                m_NextAttrList.Add(data);
            }
            else
            {
                m_NextAttrList[index] = data;
            }
            index++;
        }
    }

    //初始化装备的命格属性
    private void InitFateAttr()
    {
        // Runs only when the base data has a nonzero m_fateHeroId. An entry is skipped only when
        // its key is "0" and its value is 0 together. Values accumulate with +=, onto the zeros
        // seeded by the constructor.
        if (m_BaseData.m_fateHeroId != 0)
        {
            foreach (KeyValuePair<string, int> attrPair in m_BaseData.m_fateAttr)
            {
                if (attrPair.Key != "0" || attrPair.Value != 0)
                {
                    float value = UIHelper.GetAttrTypeValue(attrPair.Key, attrPair.Value);
                    AttrType type = UIHelper.GetAttrType(attrPair.Key);
                    m_FateAttrList[type] += value;
                }
            }            
        }
    }

    private void InitRefineAttr()
    {
        // Resetting all 26 types first keeps repeated calls from UpdateRefineStar and UpdateEquip
        // from stacking values.
        for (int i = 0; i < 26; ++i )
        {
            m_RefineAttrList[(AttrType)i] = 0f; ;
        }
        // Refine bonuses use the same m_fateHeroId gate as fate attributes; without it the table
        // stays all zero.
        if (m_BaseData.m_fateHeroId != 0)
        {
            string[] refineAttrList = DataManager.Instance.EquipmentsDescContainer.GetRefineAttr(m_TempId);
            if (refineAttrList != null)
            {
                for (int i = 0; i < refineAttrList.Length; ++i)
                {
                    string attrName = XmlHelper.GetStrValue(refineAttrList[i], 0);
                    float attrValue = XmlHelper.GetFloatValue(refineAttrList[i], 1);
                    // Field 0 of each entry is the attribute name and field 1 is the value. Only
                    // the first m_RefineStar entries count, and empty names are skipped. Example:
                    // m_RefineStar 2 with three entries sums entries 0 and 1.
                    if (attrName != string.Empty && i < m_RefineStar)
                    {
                        float attrtmpValue = UIHelper.GetAttrTypeValue(attrName, attrValue);
                        AttrType attrtmpType = UIHelper.GetAttrType(attrName);
                        if (m_RefineAttrList.ContainsKey(attrtmpType))
                        {
                            m_RefineAttrList[attrtmpType] += attrtmpValue;
                        }
                        else
                        {
                            m_RefineAttrList[attrtmpType] = attrtmpValue;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Rebuilds m_SumAttrList from current stats, gem totals, appraise rolls and wash rolls, then
    /// recomputes fight value. Callers rely on it to set m_originAttrList before they send the
    /// change event.
    /// </summary>
    private void GetSumAttr()
    {
        // Snapshots the first 14 old totals before clearing. All 26 seeded types are cleared and
        // rebuilt.
        for (int i = 0; i < 26; i++)
        {
            if (i < 14)
                m_originAttrList[i] = m_SumAttrList[(AttrType)i];
            m_SumAttrList[(AttrType)i] = 0;
        }
		
		for (int i=0, count=m_CurAttrList.Count; i<count; ++i) 
		{
			// Each source value goes through UIHelper.GetAttrTypeValue before it is added.
			// Different sources that map to the same AttrType add together.
			float attrValue = UIHelper.GetAttrTypeValue(m_CurAttrList[i].m_AttrName, m_CurAttrList[i].m_AttrValue);
            AttrType attrType = UIHelper.GetAttrType(m_CurAttrList[i].m_AttrName);
			m_SumAttrList[attrType] += attrValue;
        }

        //重新计算宝石属性
        InitGemAttr();
        // Gem slot i is added onto AttrType i, so the five gem totals land on the first five
        // attribute types.
        for (int i = 0; i < m_GemAttrList.Length; ++i)
        {
            m_SumAttrList[(AttrType)i] += m_GemAttrList[i];
        }

        //重新计算随机属性
        for (int i = 0, count = m_AppraiseAttrList.Count; i < count; ++i)
        {
            float attrValue = UIHelper.GetAttrTypeValue(m_AppraiseAttrList[i].m_AttrName, m_AppraiseAttrList[i].m_AttrValue);
            AttrType attrType = UIHelper.GetAttrType(m_AppraiseAttrList[i].m_AttrName);
            m_SumAttrList[attrType] += attrValue;
        }

        //重新计算洗练属性
        for (int i = 0, count = m_WashAttrList.Count; i < count; ++i)
        {
            // A wash slot with an empty name contributes nothing.
            if (m_WashAttrList[i].m_AttrName != string.Empty)
            {
                float attrValue = UIHelper.GetAttrTypeValue(m_WashAttrList[i].m_AttrName, m_WashAttrList[i].m_AttrValue);
                AttrType attrType = UIHelper.GetAttrType(m_WashAttrList[i].m_AttrName); ;
                m_SumAttrList[attrType] += attrValue;
            }
        }

        CalcFightValue();
    }

    private void CalcFightValue()
    {
        // Fight value is the ceiling of a weighted sum of five totals, using weights from
        // CommonDefine.FightValuePara. Example: a weighted sum of 250.2 yields 251.
        m_FightValue = Mathf.CeilToInt(
            (m_SumAttrList[AttrType.phyAttack] * CommonDefine.FightValuePara.m_PhyAttack +
            m_SumAttrList[AttrType.magicAttack] * CommonDefine.FightValuePara.m_MagicAttack +
            m_SumAttrList[AttrType.phyDef] * CommonDefine.FightValuePara.m_PhyDef +
            m_SumAttrList[AttrType.magicDef] * CommonDefine.FightValuePara.m_MagicDef +
            m_SumAttrList[AttrType.maxHp] * CommonDefine.FightValuePara.m_MaxHp));
    }

    //计算镶嵌宝石属性
    private void InitGemAttr()
    {
        if (m_GemList != null)
        {
            // The totals are zeroed before accumulating, so a recompute reflects only the gems
            // present now.
            for (int i = 0; i < m_GemAttrList.Length; ++i)
            {
                m_GemAttrList[i] = 0;
            }

            foreach (KeyValuePair<int, GemData> gemPair in m_GemList)
            {
                ItemDesc gemDesc = DataManager.Instance.ItemDescContainer.GetItemData(gemPair.Value.m_TempId);
                // Each handled subtype parses field 1 of m_attrValue as an int and adds it at its
                // subtype index minus 1; other subtypes contribute nothing. int.Parse throws
                // FormatException if the field is not an integer.
                switch (gemDesc.m_subType)
                {
                    case (int)enumGemType.Atk: // 攻击
                        int value = int.Parse(XmlHelper.GetStrValue(gemDesc.m_attrValue, 1));
                        m_GemAttrList[(int)enumGemType.Atk - 1] += value;
                        break;

                    case (int)enumGemType.Def: // 防御
                        value = int.Parse(XmlHelper.GetStrValue(gemDesc.m_attrValue, 1));
                        m_GemAttrList[(int)enumGemType.Def - 1] += value;
                        break;

                    case (int)enumGemType.HPMax: // 生命
                        value = int.Parse(XmlHelper.GetStrValue(gemDesc.m_attrValue, 1));
                        m_GemAttrList[(int)enumGemType.HPMax - 1] += value;
                        break;

                    case (int)enumGemType.Ctr:
                        value = int.Parse(XmlHelper.GetStrValue(gemDesc.m_attrValue, 1));
                        m_GemAttrList[(int)enumGemType.Ctr - 1] += value;
                        break;

                    case (int)enumGemType.Cps:
                        value = int.Parse(XmlHelper.GetStrValue(gemDesc.m_attrValue, 1));
                        m_GemAttrList[(int)enumGemType.Cps - 1] += value;
                        break;
                }
            }
        }
    }
	/// <summary>
	/// Returns a fresh dictionary of raw refine values for the first m_RefineStar entries. Unlike
	/// InitRefineAttr it skips the GetAttrTypeValue conversion, the fate-hero gate and the
	/// empty-name check, and it leaves m_RefineAttrList untouched.
	/// </summary>
	public Dictionary<AttrType, float> GetRefineAttr()
	{
		string[] refineAttrList = DataManager.Instance.EquipmentsDescContainer.GetRefineAttr(m_TempId);
		Dictionary<AttrType, float> refineAttrDic = new Dictionary<AttrType, float>();
		for(int i = 0; i < refineAttrList.Length; ++i)
		{
			if(i < m_RefineStar)
			{
				AttrType type = UIHelper.GetAttrType(XmlHelper.GetStrValue(refineAttrList[i], 0));
                float attrValue = XmlHelper.GetFloatValue(refineAttrList[i], 1);
				if(refineAttrDic.ContainsKey(type))
					refineAttrDic[type] += attrValue;
				else
				refineAttrDic[type] = attrValue;
			}
		}
		return refineAttrDic;
	}
    #endregion

    public void UpdateGem(int gemPos)
    {
        // The Dictionary indexer throws KeyNotFoundException if no gem sits at gemPos. If the next
        // template does not exist the gem is kept, but totals are still recomputed and the event
        // still fires.
        int tempId = m_GemList[gemPos].m_TempId;
        int upTempId = DataManager.Instance.ItemDescContainer.GetItemNextId(tempId);
        if (DataManager.Instance.ItemDescContainer.IsExist(upTempId))
        {
            m_GemList[gemPos].m_TempId = upTempId;
        }
        GetSumAttr();
        //强化信息改变
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Equip_Attr_Change, m_originAttrList, m_SumAttrList);
    }

    public void UpdateRefineStar()
    {
        // The star is raised locally before InitRefineAttr, because that method counts entries up
        // to m_RefineStar.
        ++m_RefineStar;
        InitRefineAttr();
        GetSumAttr();
        //强化信息改变
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Equip_Attr_Change, m_originAttrList, m_SumAttrList);
    }

    public void UpdateEquip(netData.EquipData data)
    {
        m_curEquipData = data;
        // The refresh is applied only when the template id matches; otherwise only m_curEquipData
        // changes. Fate attributes are not recomputed here.
        if (m_TempId == data.tempID)
        {
            m_IntenLv = data.intenLv;
            // This server value is replaced by CalcFightValue when GetSumAttr runs below.
            m_FightValue = data.fightValue;
            m_RefineStar = data.refineLv;
            m_GemList.Clear();
            if (data.gemList != null)
            {
                for (int i = 0; i < data.gemList.Count; ++i)
                {
                    GemData gemData = new GemData();
                    gemData.m_GemPos = data.gemList[i].gemPos;
                    gemData.m_TempId = data.gemList[i].tempId;
                    m_GemList[gemData.m_GemPos] = gemData;
                }
            }
            InitCurAttr(data);
            InitNextAttr(data);

            //装备随机属性
            if (data.appraiseAttr != null)
            {
                for (int i = 0; i < data.appraiseAttr.Count; ++i)
                {
                    // Existing entries are overwritten in place by index and extra ones are
                    // appended. Entries past the new count stay in the list.
                    if (m_AppraiseAttrList.Count > i)
                    {
                        m_AppraiseAttrList[i].m_AttrName = (data.appraiseAttr[i].attrName);
                        m_AppraiseAttrList[i].m_AttrValue = (data.appraiseAttr[i].attrValue);
                        m_AppraiseAttrList[i].m_attrMax = (data.appraiseAttr[i].attrMax);
                        m_AppraiseAttrList[i].m_AttrPos = (int)data.appraiseAttr[i].attrPos;
                    }
                    else
                    {
                        AttrData attrData = new AttrData();
                        attrData.m_AttrName = (data.appraiseAttr[i].attrName);
                        attrData.m_AttrValue = (data.appraiseAttr[i].attrValue);
                        attrData.m_attrMax = (data.appraiseAttr[i].attrMax);
                        attrData.m_AttrPos = (int)data.appraiseAttr[i].attrPos;
                        m_AppraiseAttrList.Add(attrData);
                    }
                }
            }

            //装备洗练属性
            if (data.washAttr != null)
            {
                for (int i = 0; i < data.washAttr.Count; ++i)
                {
                    // Same in-place-then-append rule as the appraise list above.
                    if (m_WashAttrList.Count > i)
                    {
                        m_WashAttrList[i].m_AttrPos = (int)data.washAttr[i].attrPos;
                        m_WashAttrList[i].m_AttrName = (data.washAttr[i].attrName);
                        m_WashAttrList[i].m_AttrValue = (data.washAttr[i].attrValue);
                        m_WashAttrList[i].m_Star = data.washAttr[i].star;
                        m_WashAttrList[i].m_AttrNameRef = data.washAttr[i].attrNameRef;
                        m_WashAttrList[i].m_AttrValueRef = data.washAttr[i].attrValueRef;
                        m_WashAttrList[i].m_StarRef = data.washAttr[i].starRef;
                    }
                    else
                    {
                        WashData washData = new WashData();
                        washData.m_AttrPos = (int)data.washAttr[i].attrPos;
                        washData.m_AttrName = (data.washAttr[i].attrName);
                        washData.m_AttrValue = (data.washAttr[i].attrValue);
                        washData.m_Star = data.washAttr[i].star;
                        washData.m_AttrNameRef = data.washAttr[i].attrNameRef;
                        washData.m_AttrValueRef = data.washAttr[i].attrValueRef;
                        washData.m_StarRef = data.washAttr[i].starRef;
                        m_WashAttrList.Add(washData);
                    }
                }
            }
            // InitRefineAttr runs before GetSumAttr, and GetSumAttr snapshots the old totals into
            // m_originAttrList before the event sends both.
            InitRefineAttr();
            GetSumAttr();
            //强化信息改变
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Equip_Attr_Change, m_originAttrList, m_SumAttrList);
        }
    }
}
