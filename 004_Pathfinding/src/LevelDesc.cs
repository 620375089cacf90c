/*
 * Turns LevelConfig XML text into LevelDesc rows, one for each direct LevelDesc child in document
 * order. Besides ints, strings and string arrays, it fills shaped fields through XmlHelper:
 * modelPoint becomes a Unity Vector3, timeMode a single int pair and getItem an array of int
 * pairs. The method keeps no state between calls and returns null when the document element is not
 * LevelConfig.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class LevelDesc
{
	public int m_id;
	public int m_type;
	/// <summary>
	/// preId and nextId are stored as read; nothing here checks that they refer to other rows or
	/// that the links form a chain.
	/// </summary>
	public int m_preId;
	public int m_nextId;
	public string m_name;
	public int m_chapter;
	public string m_modelRes;
	/// <summary>
	/// Vector3 is a struct, so this field can never be null, whatever Str2Vector3 returns for an
	/// empty attribute.
	/// </summary>
	public Vector3 m_modelPoint;
	public int m_scene;
	public int m_fightValue;
	public string m_armyList;
	public string m_winDesc;
	public string m_desc;
	public string m_playMode;
	/// <summary>
	/// A single pair rather than an array, and as a struct it also cannot be null.
	/// </summary>
	public KeyValuePair<int, int> m_timeMode;
	public bool m_isResurrect;
	public int m_isAuto;
	public string m_winReq;
	/// <summary>
	/// Each star requirement array has its own raw description string, read from a separate
	/// attribute, e.g. starReq2 and starReq2Desc; the parser does not relate the two.
	/// </summary>
	public string[] m_loseReq;
	public string[] m_starReq1;
	public string m_starReq1Desc;
	public string[] m_starReq2;
	public string m_starReq2Desc;
	public string[] m_starReq3;
	public string m_starReq3Desc;
	public int m_tili;
	public string m_dropIndex;
	public string m_rareDropIndex;
	public int m_getMoney;
	/// <summary>
	/// getExp is kept as a raw string, while getMoney is parsed to an int.
	/// </summary>
	public string m_getExp;
	public KeyValuePair<int, int>[] m_getItem;
	/// <summary>
	/// Read from an attribute spelled Layer with a capital L; XML attribute names are case
	/// sensitive, so layer would not match.
	/// </summary>
	public int m_Layer;
	public int m_numLimit;
	public string m_specialDrop;
	/// <summary>
	/// isElite is kept as a string, not converted with Str2Bool like isResurrect.
	/// </summary>
	public string m_isElite;

	public static LevelDesc[] Parse(string xmlText)
	{
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode root = xml.SelectSingleNode("LevelConfig");
		if (root == null)
			return null;

		List<LevelDesc> configList = new List<LevelDesc>();
		XmlNodeList childNodeList = root.SelectNodes("LevelDesc");
		for (int i = 0; i < childNodeList.Count; i++)
		{
			XmlElement element = childNodeList[i] as XmlElement;
			if (element == null) continue;
			LevelDesc desc = new LevelDesc();
			desc.m_id = XmlHelper.Str2Int(element.GetAttribute("id"));
			desc.m_type = XmlHelper.Str2Int(element.GetAttribute("type"));
			desc.m_preId = XmlHelper.Str2Int(element.GetAttribute("preId"));
			desc.m_nextId = XmlHelper.Str2Int(element.GetAttribute("nextId"));
			desc.m_name = element.GetAttribute("name");
			desc.m_chapter = XmlHelper.Str2Int(element.GetAttribute("chapter"));
			desc.m_modelRes = element.GetAttribute("modelRes");
			desc.m_modelPoint = XmlHelper.Str2Vector3(element.GetAttribute("modelPoint"));
			desc.m_scene = XmlHelper.Str2Int(element.GetAttribute("scene"));
			desc.m_fightValue = XmlHelper.Str2Int(element.GetAttribute("fightValue"));
			desc.m_armyList = element.GetAttribute("armyList");
			desc.m_winDesc = element.GetAttribute("winDesc");
			desc.m_desc = element.GetAttribute("desc");
			desc.m_playMode = element.GetAttribute("playMode");
			desc.m_timeMode = XmlHelper.Str2IntToInt(element.GetAttribute("timeMode"));
			desc.m_isResurrect = XmlHelper.Str2Bool(element.GetAttribute("isResurrect"));
			desc.m_isAuto = XmlHelper.Str2Int(element.GetAttribute("isAuto"));
			desc.m_winReq = element.GetAttribute("winReq");
			desc.m_loseReq = XmlHelper.Str2StrArray(element.GetAttribute("loseReq"));
			desc.m_starReq1 = XmlHelper.Str2StrArray(element.GetAttribute("starReq1"));
			desc.m_starReq1Desc = element.GetAttribute("starReq1Desc");
			desc.m_starReq2 = XmlHelper.Str2StrArray(element.GetAttribute("starReq2"));
			desc.m_starReq2Desc = element.GetAttribute("starReq2Desc");
			desc.m_starReq3 = XmlHelper.Str2StrArray(element.GetAttribute("starReq3"));
			desc.m_starReq3Desc = element.GetAttribute("starReq3Desc");
			desc.m_tili = XmlHelper.Str2Int(element.GetAttribute("tili"));
			desc.m_dropIndex = element.GetAttribute("dropIndex");
			desc.m_rareDropIndex = element.GetAttribute("rareDropIndex");
			desc.m_getMoney = XmlHelper.Str2Int(element.GetAttribute("getMoney"));
			desc.m_getExp = element.GetAttribute("getExp");
			desc.m_getItem = XmlHelper.Str2IntToIntArray(element.GetAttribute("getItem"));
			desc.m_Layer = XmlHelper.Str2Int(element.GetAttribute("Layer"));
			desc.m_numLimit = XmlHelper.Str2Int(element.GetAttribute("numLimit"));
			desc.m_specialDrop = element.GetAttribute("specialDrop");
			desc.m_isElite = element.GetAttribute("isElite");
			configList.Add(desc);
		}
		return configList.ToArray();
	}
}
