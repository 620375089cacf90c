/// <summary>
/// Parses XML config text into an array of records, one per VieWinningStreakDesc child of the
/// VieWinningStreakConfig root, with five int fields, two strings and a '|'-separated award list.
/// </summary>
public class VieWinningStreakDesc
{
	public int m_id;

	public int m_type;

	public int m_value;

	public string m_name;

	public string m_desc;

	public int m_title;

	public int m_awardMode;

	public string[] m_award;

	public static VieWinningStreakDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode("VieWinningStreakConfig");
		if (xmlNode == null)
		{
			return null;
		}
		System.Collections.Generic.List<VieWinningStreakDesc> list = new System.Collections.Generic.List<VieWinningStreakDesc>();
		System.Xml.XmlNodeList xmlNodeList = xmlNode.SelectNodes("VieWinningStreakDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				VieWinningStreakDesc vieWinningStreakDesc = new VieWinningStreakDesc();
				vieWinningStreakDesc.m_id = XmlHelper.Str2Int(xmlElement.GetAttribute("id"));
				vieWinningStreakDesc.m_type = XmlHelper.Str2Int(xmlElement.GetAttribute("type"));
				vieWinningStreakDesc.m_value = XmlHelper.Str2Int(xmlElement.GetAttribute("value"));
				vieWinningStreakDesc.m_name = xmlElement.GetAttribute("name");
				vieWinningStreakDesc.m_desc = xmlElement.GetAttribute("desc");
				// m_title is read as an int here, so text in this attribute that is not digits
				// becomes 0 with a warning from Str2Int.
				vieWinningStreakDesc.m_title = XmlHelper.Str2Int(xmlElement.GetAttribute("title"));
				vieWinningStreakDesc.m_awardMode = XmlHelper.Str2Int(xmlElement.GetAttribute("awardMode"));
				// Str2StrArray keeps empty pieces, so "x||y" yields three entries with an empty
				// middle one.
				vieWinningStreakDesc.m_award = XmlHelper.Str2StrArray(xmlElement.GetAttribute("award"));
				list.Add(vieWinningStreakDesc);
			}
		}
		return list.ToArray();
	}
}
