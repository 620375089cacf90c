/*
 * Parses a ChapterConfig XML text into ChapterDesc records, one for each direct ChapterDesc child,
 * in document order.
 */
using System.Collections.Generic;
using System.Xml;
public class ChapterDesc
{
    public int m_id;
    public string m_name;
    public int[] m_levelList;
    public int m_needLevel;
    public string m_map;
    public string m_openCity;
    public string[] m_award;
    public string m_Color;
    public static ChapterDesc[] Parse(string xmlText)
    {
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode config = xml.SelectSingleNode("ChapterConfig");
		if (config == null)
		{
			return null;
		}

		List<ChapterDesc> list = new List<ChapterDesc>();
		XmlNodeList nodeList = config.SelectNodes("ChapterDesc");

		for (int i = 0; i < nodeList.Count; i++)
		{
			XmlElement item = nodeList[i] as XmlElement;
			if (item == null)
			{
				continue;
			}
			ChapterDesc child = new ChapterDesc();
			child.m_id = XmlHelper.Str2Int(item.GetAttribute("id"));
			child.m_name = item.GetAttribute("name");
			// levelList is the only integer list in this record, built by XmlHelper.Str2IntArray
			// from a single attribute. award becomes a string array through Str2StrArray.
			child.m_levelList = XmlHelper.Str2IntArray(item.GetAttribute("levelList"));
			child.m_needLevel = XmlHelper.Str2Int(item.GetAttribute("needLevel"));
			child.m_map = item.GetAttribute("map");
			child.m_openCity = item.GetAttribute("openCity");
			child.m_award = XmlHelper.Str2StrArray(item.GetAttribute("award"));
			// Color is read with a capital C, unlike the other attribute names here, and is kept
			// as raw text.
			child.m_Color = item.GetAttribute("Color");
			list.Add(child);
		}

		return list.ToArray();
	}
}
