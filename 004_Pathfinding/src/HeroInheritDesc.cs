/*
 * Reads HeroInheritConfig XML text into HeroInheritDesc records, one for each direct
 * HeroInheritDesc child, keeping star as an int and needMaterial as its raw attribute string. It
 * returns null for a root element with another name and an empty array for a root with no entries.
 */
using System.Collections.Generic;
using System.Xml;

public class HeroInheritDesc
{
	public int m_star;
	public string m_needMaterial;

	public static HeroInheritDesc[] Parse(string xmlText)
	{
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode root = xml.SelectSingleNode("HeroInheritConfig");
		if (root == null)
			return null;

		List<HeroInheritDesc> configList = new List<HeroInheritDesc>();
		XmlNodeList childNodeList = root.SelectNodes("HeroInheritDesc");
		for (int i = 0; i < childNodeList.Count; i++)
		{
			XmlElement element = childNodeList[i] as XmlElement;
			if (element == null) continue;
			HeroInheritDesc desc = new HeroInheritDesc();
			desc.m_star = XmlHelper.Str2Int(element.GetAttribute("star"));
			desc.m_needMaterial = element.GetAttribute("needMaterial");
			configList.Add(desc);
		}
		return configList.ToArray();
	}
}
