/*
 * Parses an XML text whose root and entries share the name ChiBiBattleInspireConfig into records
 * holding an id, a description, a cost and a skill id.
 */
using System.Collections.Generic;
using System.Xml;
public class ChiBiBattleInspireConfig
{
    public int m_id;
    public string m_desc;
    public int m_cost;
    public int m_skillId;
    public static ChiBiBattleInspireConfig[] Parse(string xmlText)
    {
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode config = xml.SelectSingleNode("ChiBiBattleInspireConfig");
		if (config == null)
		{
			return null;
		}

		List<ChiBiBattleInspireConfig> list = new List<ChiBiBattleInspireConfig>();
		// The selection is relative to the root, so only its direct children with the same name
		// count as entries. The root element itself is not taken as an entry.
		XmlNodeList nodeList = config.SelectNodes("ChiBiBattleInspireConfig");

		for (int i = 0; i < nodeList.Count; i++)
		{
			XmlElement item = nodeList[i] as XmlElement;
			if (item == null)
			{
				continue;
			}
			ChiBiBattleInspireConfig child = new ChiBiBattleInspireConfig();
			child.m_id = XmlHelper.Str2Int(item.GetAttribute("id"));
			child.m_desc = item.GetAttribute("desc");
			child.m_cost = XmlHelper.Str2Int(item.GetAttribute("cost"));
			child.m_skillId = XmlHelper.Str2Int(item.GetAttribute("skillId"));
			list.Add(child);
		}

		return list.ToArray();
	}
}
