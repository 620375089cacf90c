/*
 * Builds HeroTrialDesc rows from HeroTrialConfig XML text, one for each direct HeroTrialDesc
 * child, in document order.
 */
using System.Collections.Generic;
using System.Xml;

public class HeroTrialDesc
{
	public int m_id;
	public int m_type;
	public string m_name;
	public string m_desc;
	public int m_needTili;
	public int m_level;
	public int m_heroId;
	public string m_monsterId;
	public string m_dropItem;
	public string[] m_getItem;

	public static HeroTrialDesc[] Parse(string xmlText)
	{
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode root = xml.SelectSingleNode("HeroTrialConfig");
		if (root == null)
			return null;

		List<HeroTrialDesc> configList = new List<HeroTrialDesc>();
		XmlNodeList childNodeList = root.SelectNodes("HeroTrialDesc");
		for (int i = 0; i < childNodeList.Count; i++)
		{
			XmlElement element = childNodeList[i] as XmlElement;
			if (element == null) continue;
			HeroTrialDesc desc = new HeroTrialDesc();
			// An absent id attribute passes an empty string to Str2Int. Rows are not checked for
			// duplicate ids.
			desc.m_id = XmlHelper.Str2Int(element.GetAttribute("id"));
			desc.m_type = XmlHelper.Str2Int(element.GetAttribute("type"));
			desc.m_name = element.GetAttribute("name");
			desc.m_desc = element.GetAttribute("desc");
			desc.m_needTili = XmlHelper.Str2Int(element.GetAttribute("needTili"));
			desc.m_level = XmlHelper.Str2Int(element.GetAttribute("level"));
			desc.m_heroId = XmlHelper.Str2Int(element.GetAttribute("heroId"));
			// monsterId and dropItem are kept as unparsed attribute strings, unlike getItem, which
			// XmlHelper splits into an array.
			desc.m_monsterId = element.GetAttribute("monsterId");
			desc.m_dropItem = element.GetAttribute("dropItem");
			desc.m_getItem = XmlHelper.Str2StrArray(element.GetAttribute("getItem"));
			configList.Add(desc);
		}
		return configList.ToArray();
	}
}
