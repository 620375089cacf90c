/*
 * Parses a ChapAwardConfig XML text into key and award pairs, one for each direct ChapAwardDesc
 * child, in document order. Returns null when the root element has another name.
 */
using System.Collections.Generic;
using System.Xml;
public class ChapAwardDesc
{
    public int m_key;
    public string[] m_award;
    public static ChapAwardDesc[] Parse(string xmlText)
    {
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode config = xml.SelectSingleNode("ChapAwardConfig");
		if (config == null)
		{
			return null;
		}

		List<ChapAwardDesc> list = new List<ChapAwardDesc>();
		XmlNodeList nodeList = config.SelectNodes("ChapAwardDesc");

		for (int i = 0; i < nodeList.Count; i++)
		{
			XmlElement item = nodeList[i] as XmlElement;
			if (item == null)
			{
				continue;
			}
			ChapAwardDesc child = new ChapAwardDesc();
			child.m_key = XmlHelper.Str2Int(item.GetAttribute("key"));
			// The award attribute is a single string, which XmlHelper.Str2StrArray turns into the
			// m_award array.
			child.m_award = XmlHelper.Str2StrArray(item.GetAttribute("award"));
			list.Add(child);
		}

		return list.ToArray();
	}
}
