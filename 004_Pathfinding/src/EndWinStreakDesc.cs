/// <summary>
/// Reads rows of an EndWinStreakConfig XML document into objects, one per EndWinStreakDesc child of
/// the root. Parse copies each element's attributes into a new instance, converting the numeric
/// columns with XmlHelper and the award column to a string array. It returns the rows in document
/// order, or null when the root has another name.
/// </summary>
public class EndWinStreakDesc
{

	public int m_id;

	public int m_group;

	public string m_title;

	public int m_lvLowerlimit;

	public int m_lvUpperLimit;

	public int m_endWinStreak;

	public int m_scroe;

	public string[] m_award;

	public EndWinStreakDesc()
	{
	}

	public static EndWinStreakDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("EndWinStreakConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<EndWinStreakDesc> list = new System.Collections.Generic.List<EndWinStreakDesc>();
		// Only direct children named EndWinStreakDesc are selected, so deeper or differently named
		// elements are ignored; a root with none of them yields an empty array.
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("EndWinStreakDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				EndWinStreakDesc endWinStreakDesc = new EndWinStreakDesc();
				endWinStreakDesc.m_id = XmlHelper.Str2Int(xmlElement.GetAttribute("id"));
				endWinStreakDesc.m_group = XmlHelper.Str2Int(xmlElement.GetAttribute("group"));
				endWinStreakDesc.m_title = xmlElement.GetAttribute("title");
				endWinStreakDesc.m_lvLowerlimit = XmlHelper.Str2Int(xmlElement.GetAttribute("lvLowerlimit"));
				endWinStreakDesc.m_lvUpperLimit = XmlHelper.Str2Int(xmlElement.GetAttribute("lvUpperLimit"));
				endWinStreakDesc.m_endWinStreak = XmlHelper.Str2Int(xmlElement.GetAttribute("endWinStreak"));
				endWinStreakDesc.m_scroe = XmlHelper.Str2Int(xmlElement.GetAttribute("scroe"));
				endWinStreakDesc.m_award = XmlHelper.Str2StrArray(xmlElement.GetAttribute("award"));
				list.Add(endWinStreakDesc);
			}
		}
		return list.ToArray();
	}
}
