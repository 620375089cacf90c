/// <summary>
/// Loads XML config text into an array of records, each with four ints, two strings and an award
/// list, one record per VieDailyDesc child of the VieDailyConfig root.
/// </summary>
public class VieDailyDesc
{
	public int m_id;

	public int m_value1;

	public int m_value2;

	public int m_group;

	public string m_desc;

	public string m_title;

	public string[] m_award;

	public static VieDailyDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		// Malformed XML makes LoadXml throw an XmlException, which Parse does not catch.
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode("VieDailyConfig");
		if (xmlNode == null)
		{
			return null;
		}
		System.Collections.Generic.List<VieDailyDesc> list = new System.Collections.Generic.List<VieDailyDesc>();
		System.Xml.XmlNodeList xmlNodeList = xmlNode.SelectNodes("VieDailyDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				VieDailyDesc vieDailyDesc = new VieDailyDesc();
				vieDailyDesc.m_id = XmlHelper.Str2Int(xmlElement.GetAttribute("id"));
				vieDailyDesc.m_value1 = XmlHelper.Str2Int(xmlElement.GetAttribute("value1"));
				vieDailyDesc.m_value2 = XmlHelper.Str2Int(xmlElement.GetAttribute("value2"));
				vieDailyDesc.m_group = XmlHelper.Str2Int(xmlElement.GetAttribute("group"));
				vieDailyDesc.m_desc = xmlElement.GetAttribute("desc");
				vieDailyDesc.m_title = xmlElement.GetAttribute("title");
				// The award text is split on '|' with no trimming, so "a|b" gives two entries; an
				// absent attribute gives an empty array and logs nothing.
				vieDailyDesc.m_award = XmlHelper.Str2StrArray(xmlElement.GetAttribute("award"));
				list.Add(vieDailyDesc);
			}
		}
		return list.ToArray();
	}
}
