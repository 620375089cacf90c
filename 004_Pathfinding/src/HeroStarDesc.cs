/*
 * Converts HeroStarConfig XML text into HeroStarDesc rows, one for each direct HeroStarDesc child
 * in document order. needEquip is split into a string array by XmlHelper, and the other numeric
 * attributes are read as ints.
 */
using System.Collections.Generic;
using System.Xml;

public class HeroStarDesc
{
	public int m_star;
	public string m_prefixName;
	public int m_need;
	public int m_upItem;
	public string[] m_needEquip;
	public int m_lv;
	public int m_color;
	public int m_passSkillCount;

	public static HeroStarDesc[] Parse(string xmlText)
	{
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		// A differently named root gives null rather than an empty array.
		XmlNode root = xml.SelectSingleNode("HeroStarConfig");
		if (root == null)
			return null;

		List<HeroStarDesc> configList = new List<HeroStarDesc>();
		XmlNodeList childNodeList = root.SelectNodes("HeroStarDesc");
		for (int i = 0; i < childNodeList.Count; i++)
		{
			XmlElement element = childNodeList[i] as XmlElement;
			if (element == null) continue;
			HeroStarDesc desc = new HeroStarDesc();
			desc.m_star = XmlHelper.Str2Int(element.GetAttribute("star"));
			desc.m_prefixName = element.GetAttribute("prefixName");
			desc.m_need = XmlHelper.Str2Int(element.GetAttribute("need"));
			desc.m_upItem = XmlHelper.Str2Int(element.GetAttribute("upItem"));
			// needEquip is the only list field here; prefixName stays a raw string.
			desc.m_needEquip = XmlHelper.Str2StrArray(element.GetAttribute("needEquip"));
			desc.m_lv = XmlHelper.Str2Int(element.GetAttribute("lv"));
			desc.m_color = XmlHelper.Str2Int(element.GetAttribute("color"));
			desc.m_passSkillCount = XmlHelper.Str2Int(element.GetAttribute("passSkillCount"));
			configList.Add(desc);
		}
		return configList.ToArray();
	}
}
