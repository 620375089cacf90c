/*
 * Parses a CenterVieReputationConfig XML text into records of three integers each, one for each
 * direct CenterVieReputationDesc child, in document order.
 */
using System.Collections.Generic;
using System.Xml;
public class CenterVieReputationDesc
{
    public int m_rank;
    public int m_reputation;
    public int m_vieReputation;
    /// <summary>
    /// Returns null when the root element has another name, and an empty array when it has no
    /// matching children. Each integer comes from XmlHelper.Str2Int applied to the attribute text,
    /// which GetAttribute gives as an empty string when the attribute is absent.
    /// </summary>
    public static CenterVieReputationDesc[] Parse(string xmlText)
    {
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode config = xml.SelectSingleNode("CenterVieReputationConfig");
		if (config == null)
		{
			return null;
		}

		List<CenterVieReputationDesc> list = new List<CenterVieReputationDesc>();
		XmlNodeList nodeList = config.SelectNodes("CenterVieReputationDesc");

		for (int i = 0; i < nodeList.Count; i++)
		{
			XmlElement item = nodeList[i] as XmlElement;
			if (item == null)
			{
				continue;
			}
			CenterVieReputationDesc child = new CenterVieReputationDesc();
			child.m_rank = XmlHelper.Str2Int(item.GetAttribute("rank"));
			child.m_reputation = XmlHelper.Str2Int(item.GetAttribute("reputation"));
			child.m_vieReputation = XmlHelper.Str2Int(item.GetAttribute("vieReputation"));
			list.Add(child);
		}

		return list.ToArray();
	}
}
