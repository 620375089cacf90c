/*
 * Reads HeroUpConfig XML text into HeroUpDesc rows, one for each direct HeroUpDesc child, and
 * returns null when the root element has another name.
 */
using System.Collections.Generic;
using System.Xml;

public class HeroUpDesc
{
	public int m_lv;
	/// <summary>
	/// exp is the only 64-bit field, parsed with Str2Long, so it can hold values above
	/// int.MaxValue.
	/// </summary>
	public long m_exp;
	public int m_money;
	public int m_value;
	public int m_prerequisite;

	public static HeroUpDesc[] Parse(string xmlText)
	{
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode root = xml.SelectSingleNode("HeroUpConfig");
		if (root == null)
			return null;

		List<HeroUpDesc> configList = new List<HeroUpDesc>();
		XmlNodeList childNodeList = root.SelectNodes("HeroUpDesc");
		for (int i = 0; i < childNodeList.Count; i++)
		{
			XmlElement element = childNodeList[i] as XmlElement;
			if (element == null) continue;
			HeroUpDesc desc = new HeroUpDesc();
			desc.m_lv = XmlHelper.Str2Int(element.GetAttribute("lv"));
			desc.m_exp = XmlHelper.Str2Long(element.GetAttribute("exp"));
			desc.m_money = XmlHelper.Str2Int(element.GetAttribute("money"));
			desc.m_value = XmlHelper.Str2Int(element.GetAttribute("value"));
			desc.m_prerequisite = XmlHelper.Str2Int(element.GetAttribute("prerequisite"));
			configList.Add(desc);
		}
		return configList.ToArray();
	}
}
