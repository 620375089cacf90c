/*
 * Parses a BuyHeroConfig XML text into BuyHeroDesc records, one for each direct BuyHeroDesc child,
 * and returns null if the root element has another name.
 */
using System.Collections.Generic;
using System.Xml;
public class BuyHeroDesc
{
    public int m_id;
    public int m_type;
    public string m_get;
    public int m_weight;
    public static BuyHeroDesc[] Parse(string xmlText)
    {
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode config = xml.SelectSingleNode("BuyHeroConfig");
		if (config == null)
		{
			return null;
		}

		List<BuyHeroDesc> list = new List<BuyHeroDesc>();
		XmlNodeList nodeList = config.SelectNodes("BuyHeroDesc");

		for (int i = 0; i < nodeList.Count; i++)
		{
			XmlElement item = nodeList[i] as XmlElement;
			if (item == null)
			{
				continue;
			}
			BuyHeroDesc child = new BuyHeroDesc();
			// The numeric attributes go through XmlHelper.Str2Int. The get attribute is kept as
			// raw text, which is an empty string when the attribute is missing.
			child.m_id = XmlHelper.Str2Int(item.GetAttribute("id"));
			child.m_type = XmlHelper.Str2Int(item.GetAttribute("type"));
			child.m_get = item.GetAttribute("get");
			child.m_weight = XmlHelper.Str2Int(item.GetAttribute("weight"));
			list.Add(child);
		}

		return list.ToArray();
	}
}
