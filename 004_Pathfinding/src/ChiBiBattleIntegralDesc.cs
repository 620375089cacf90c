/*
 * Parses a ChiBiBattleIntegralConfig XML text into ChiBiBattleIntegralDesc records, one for each
 * direct child of that name. Each record holds integer group, level-bound, camp and rank fields,
 * plus a title and an award list.
 */
using System.Collections.Generic;
using System.Xml;
public class ChiBiBattleIntegralDesc
{
    public int m_id;
    public int m_group;
    public string m_title;
    public int m_lvLowerlimit;
    public int m_lvUpperLimit;
    public int m_camp;
    public int m_rank;
    public string[] m_award;
    /// <summary>
    /// Returns null if the root element has another name, and an empty array if no children match.
    /// LoadXml throws on malformed text, and nothing here catches it.
    /// </summary>
    public static ChiBiBattleIntegralDesc[] Parse(string xmlText)
    {
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode config = xml.SelectSingleNode("ChiBiBattleIntegralConfig");
		if (config == null)
		{
			return null;
		}

		List<ChiBiBattleIntegralDesc> list = new List<ChiBiBattleIntegralDesc>();
		XmlNodeList nodeList = config.SelectNodes("ChiBiBattleIntegralDesc");

		for (int i = 0; i < nodeList.Count; i++)
		{
			XmlElement item = nodeList[i] as XmlElement;
			if (item == null)
			{
				continue;
			}
			ChiBiBattleIntegralDesc child = new ChiBiBattleIntegralDesc();
			child.m_id = XmlHelper.Str2Int(item.GetAttribute("id"));
			child.m_group = XmlHelper.Str2Int(item.GetAttribute("group"));
			child.m_title = item.GetAttribute("title");
			child.m_lvLowerlimit = XmlHelper.Str2Int(item.GetAttribute("lvLowerlimit"));
			child.m_lvUpperLimit = XmlHelper.Str2Int(item.GetAttribute("lvUpperLimit"));
			child.m_camp = XmlHelper.Str2Int(item.GetAttribute("camp"));
			child.m_rank = XmlHelper.Str2Int(item.GetAttribute("rank"));
			// award is the only field converted to an array, through XmlHelper.Str2StrArray.
			child.m_award = XmlHelper.Str2StrArray(item.GetAttribute("award"));
			list.Add(child);
		}

		return list.ToArray();
	}
}
