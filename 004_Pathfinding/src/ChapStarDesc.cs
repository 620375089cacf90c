/*
 * Parses a ChapStarConfig XML text into key and award pairs, one for each direct ChapStarDesc
 * child. It has the same shape as ChapAwardDesc but reads from a different root element.
 */
using System.Collections.Generic;
using System.Xml;
public class ChapStarDesc
{
    public int m_key;
    public string[] m_award;
    /// <summary>
    /// Returns null if the root element is not ChapStarConfig, and an empty array if it has no
    /// ChapStarDesc children.
    /// </summary>
    public static ChapStarDesc[] Parse(string xmlText)
    {
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode config = xml.SelectSingleNode("ChapStarConfig");
		if (config == null)
		{
			return null;
		}

		List<ChapStarDesc> list = new List<ChapStarDesc>();
		XmlNodeList nodeList = config.SelectNodes("ChapStarDesc");

		for (int i = 0; i < nodeList.Count; i++)
		{
			XmlElement item = nodeList[i] as XmlElement;
			if (item == null)
			{
				continue;
			}
			ChapStarDesc child = new ChapStarDesc();
			child.m_key = XmlHelper.Str2Int(item.GetAttribute("key"));
			child.m_award = XmlHelper.Str2StrArray(item.GetAttribute("award"));
			list.Add(child);
		}

		return list.ToArray();
	}
}
