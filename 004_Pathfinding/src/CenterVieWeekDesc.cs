/*
 * Parses a CenterVieWeekConfig XML text into CenterVieWeekDesc records, one for each direct child
 * element of that name. Each record mixes integer fields converted by XmlHelper.Str2Int, plain
 * strings, and two string arrays that XmlHelper.Str2StrArray builds from single attributes.
 */
using System.Collections.Generic;
using System.Xml;
public class CenterVieWeekDesc
{
    public int m_id;
    public int m_groupType;
    public string m_groupName;
    public int m_lvUpperLimit;
    public int m_lvLowerlimit;
    public int m_value1;
    public int m_value2;
    public string m_desc;
    public string[] m_championPrize;
    public string m_clothes;
    public string m_horse;
    public string m_title;
    public string m_artifact;
    public string m_wing;
    public string[] m_award;
    public static CenterVieWeekDesc[] Parse(string xmlText)
    {
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode config = xml.SelectSingleNode("CenterVieWeekConfig");
		if (config == null)
		{
			return null;
		}

		List<CenterVieWeekDesc> list = new List<CenterVieWeekDesc>();
		XmlNodeList nodeList = config.SelectNodes("CenterVieWeekDesc");

		for (int i = 0; i < nodeList.Count; i++)
		{
			XmlElement item = nodeList[i] as XmlElement;
			if (item == null)
			{
				continue;
			}
			CenterVieWeekDesc child = new CenterVieWeekDesc();
			child.m_id = XmlHelper.Str2Int(item.GetAttribute("id"));
			child.m_groupType = XmlHelper.Str2Int(item.GetAttribute("groupType"));
			child.m_groupName = item.GetAttribute("groupName");
			child.m_lvUpperLimit = XmlHelper.Str2Int(item.GetAttribute("lvUpperLimit"));
			// GetAttribute is case-sensitive, so the XML must spell these attributes exactly
			// lvUpperLimit and lvLowerlimit. A name with any other casing reads as an empty
			// string.
			child.m_lvLowerlimit = XmlHelper.Str2Int(item.GetAttribute("lvLowerlimit"));
			child.m_value1 = XmlHelper.Str2Int(item.GetAttribute("value1"));
			child.m_value2 = XmlHelper.Str2Int(item.GetAttribute("value2"));
			child.m_desc = item.GetAttribute("desc");
			// championPrize and award each arrive as one attribute string, which
			// XmlHelper.Str2StrArray turns into an array. The single-item fields clothes, horse,
			// title, artifact and wing stay as raw strings.
			child.m_championPrize = XmlHelper.Str2StrArray(item.GetAttribute("championPrize"));
			child.m_clothes = item.GetAttribute("clothes");
			child.m_horse = item.GetAttribute("horse");
			child.m_title = item.GetAttribute("title");
			child.m_artifact = item.GetAttribute("artifact");
			child.m_wing = item.GetAttribute("wing");
			child.m_award = XmlHelper.Str2StrArray(item.GetAttribute("award"));
			list.Add(child);
		}

		return list.ToArray();
	}
}
