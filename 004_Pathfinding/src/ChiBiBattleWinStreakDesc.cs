/*
 * Parses a ChiBiBattleWinStreakConfig XML text into ChiBiBattleWinStreakDesc records, one for each
 * direct child of that name. Each record has the same group, title, level-bound and award fields
 * as ChiBiBattleIntegralDesc, plus a win-streak count and a score.
 */
using System.Collections.Generic;
using System.Xml;
public class ChiBiBattleWinStreakDesc
{
    public int m_id;
    public int m_group;
    public string m_title;
    public int m_lvLowerlimit;
    public int m_lvUpperLimit;
    public int m_winStreak;
    public int m_scroe;
    public string[] m_award;
    public static ChiBiBattleWinStreakDesc[] Parse(string xmlText)
    {
		XmlDocument xml = new XmlDocument();
		// Clearing the resolver keeps LoadXml from fetching any external DTD or entity that the
		// text refers to.
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode config = xml.SelectSingleNode("ChiBiBattleWinStreakConfig");
		if (config == null)
		{
			return null;
		}

		List<ChiBiBattleWinStreakDesc> list = new List<ChiBiBattleWinStreakDesc>();
		XmlNodeList nodeList = config.SelectNodes("ChiBiBattleWinStreakDesc");

		for (int i = 0; i < nodeList.Count; i++)
		{
			XmlElement item = nodeList[i] as XmlElement;
			if (item == null)
			{
				continue;
			}
			ChiBiBattleWinStreakDesc child = new ChiBiBattleWinStreakDesc();
			child.m_id = XmlHelper.Str2Int(item.GetAttribute("id"));
			child.m_group = XmlHelper.Str2Int(item.GetAttribute("group"));
			child.m_title = item.GetAttribute("title");
			child.m_lvLowerlimit = XmlHelper.Str2Int(item.GetAttribute("lvLowerlimit"));
			child.m_lvUpperLimit = XmlHelper.Str2Int(item.GetAttribute("lvUpperLimit"));
			child.m_winStreak = XmlHelper.Str2Int(item.GetAttribute("winStreak"));
			// Both the field and the attribute are spelled scroe, so the XML must use that exact
			// name for the value to be read.
			child.m_scroe = XmlHelper.Str2Int(item.GetAttribute("scroe"));
			child.m_award = XmlHelper.Str2StrArray(item.GetAttribute("award"));
			list.Add(child);
		}

		return list.ToArray();
	}
}
