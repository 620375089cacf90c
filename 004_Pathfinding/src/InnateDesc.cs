/*
 * Loads InnateConfig XML text into InnateDesc rows, one for each direct InnateDesc child in
 * document order, with item left as the raw attribute string.
 */
using System.Collections.Generic;
using System.Xml;

public class InnateDesc
{
	public int m_id;
	public int m_lv;
	public int m_heroLv;
	public string m_item;

	public static InnateDesc[] Parse(string xmlText)
	{
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		// Null comes back when the root is not InnateConfig; a matching root with no children
		// gives an empty array.
		XmlNode root = xml.SelectSingleNode("InnateConfig");
		if (root == null)
			return null;

		List<InnateDesc> configList = new List<InnateDesc>();
		XmlNodeList childNodeList = root.SelectNodes("InnateDesc");
		for (int i = 0; i < childNodeList.Count; i++)
		{
			XmlElement element = childNodeList[i] as XmlElement;
			if (element == null) continue;
			InnateDesc desc = new InnateDesc();
			desc.m_id = XmlHelper.Str2Int(element.GetAttribute("id"));
			desc.m_lv = XmlHelper.Str2Int(element.GetAttribute("lv"));
			desc.m_heroLv = XmlHelper.Str2Int(element.GetAttribute("heroLv"));
			desc.m_item = element.GetAttribute("item");
			configList.Add(desc);
		}
		return configList.ToArray();
	}
}
