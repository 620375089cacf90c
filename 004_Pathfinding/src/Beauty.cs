/*
 * Defines the client model of one beauty and its attribute entries. The constructor loads config
 * by id, reads level, experience and fight value from the server data, and parses the config
 * attribute string into two matching lists of base and current values. CalcAttribute rescales the
 * current list from the base list by level and runs again after each update.
 */
using System.Collections.Generic;
using netData;

public class AttrInfo
{
    public string AttrName;
    public float AttrValue;
}

public class Beauty
{
    protected int m_TempId;
    private BeautyDesc m_BaseData;

    private int m_Lv;
    private int m_FightValue;
    private int m_Exp;
    private int m_MaxExp;
	private int m_MaxLevel;

    private BeautyHaloDesc m_HaloDesc;
    private List<AttrInfo> m_BaseAttrsInfo;
    private List<AttrInfo> m_AttrsInfo;

    public Beauty(BeautyData data)
    {
        m_TempId = data.id;
        m_BaseData = DataManager.Instance.BeautyDescContainer.GetBeautyDesc(data.id);
        if (m_BaseData == null)
        {
            // With no config the constructor stops here, leaving every field but the id at its
            // default.
            return;
        }
        m_HaloDesc = DataManager.Instance.BeautyHaloDescContainer.GetBeautyHaloDesc(m_BaseData.m_haloId);

        m_Lv = data.lv;
        m_FightValue = data.fightValue;
        m_Exp = data.exp;
        m_MaxExp = DataManager.Instance.BeautyLvDescContainer.GetExp(m_Lv);
        m_MaxLevel = data.maxLv;

        // Separate AttrInfo objects per attribute keep the base values intact while CalcAttribute
        // overwrites the current ones; both lists share indices.
        m_BaseAttrsInfo = new List<AttrInfo>();
        m_AttrsInfo = new List<AttrInfo>();
        string[] attrsArray = XmlHelper.Str2StrArray(m_BaseData.m_attr);
        for (int i = 0; i < attrsArray.Length; i++)
        {
            AttrInfo info = new AttrInfo();
            info.AttrName = XmlHelper.GetStrValue(attrsArray[i], 0);
            info.AttrValue = XmlHelper.GetFloatValue(attrsArray[i], 1);
            m_BaseAttrsInfo.Add(info);

            AttrInfo info2 = new AttrInfo();
            info2.AttrName = XmlHelper.GetStrValue(attrsArray[i], 0);
            info2.AttrValue = XmlHelper.GetFloatValue(attrsArray[i], 1);
            m_AttrsInfo.Add(info2);
        }

        CalcAttribute();
    }

    public int TempId
    {
        get { return m_TempId; }
    }

    public BeautyDesc BaseData
    {
        get { return m_BaseData; }
    }

    public int Lv
    {
        get { return m_Lv; }
    }

    public int FightValue
    {
        get { return m_FightValue; }
    }

    public int Exp
    {
        get { return m_Exp; }
    }

    public int MaxExp
    {
        get { return m_MaxExp; }
    }

	public int MaxLevel
	{
		get { return m_MaxLevel; }
	}

    public BeautyHaloDesc HaloDesc
    {
        get { return m_HaloDesc; }
    }

    public List<AttrInfo> AttrsInfo
    {
        get { return m_AttrsInfo; }
    }

    public void UpdateBeauty(BeautyData data)
    {
        m_Lv = data.lv;
        m_Exp = data.exp;
        m_MaxExp = DataManager.Instance.BeautyLvDescContainer.GetExp(m_Lv);
        m_MaxLevel = data.maxLv;
        m_FightValue = data.fightValue;
        CalcAttribute();
    }

	public void UpdateBeautyMaxLevel(int maxLevel)
	{
		m_MaxLevel = maxLevel;
		CalcAttribute();
	}

    public void CalcAttribute()
    {
        for (int i = 0; i < m_AttrsInfo.Count; i++)
        {
            // The current value is the base scaled by 1 + Lv/3 and truncated to a whole number,
            // e.g. base 10 at Lv 1 gives 13 and at Lv 3 gives 20; Lv 0 keeps the base.
            m_AttrsInfo[i].AttrValue = (int)(m_BaseAttrsInfo[i].AttrValue * (1 + m_Lv / 3f));
        }
    }
}
