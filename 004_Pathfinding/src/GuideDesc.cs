/// <summary>
/// Parses a GuideConfig XML document into GuideDesc rows, one per GuideDesc child of the root.
/// branch, id and satifityType are read as integers through XmlHelper.Str2Int, and triggerCondition
/// becomes a string array. desc, skipCondition and startCondition stay as raw attribute text. The
/// array follows the order of the XML and is not sorted by id.
/// </summary>
public class GuideDesc
{

	public int m_branch;

	public string m_desc;

	public int m_id;

	public int m_satifityType;

	public string m_skipCondition;

	public string m_startCondition;

	public string[] m_triggerCondition;

	public GuideDesc()
	{
	}

	public static GuideDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("GuideConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<GuideDesc> list = new System.Collections.Generic.List<GuideDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("GuideDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				GuideDesc guideDesc = new GuideDesc();
				guideDesc.m_branch = XmlHelper.Str2Int(xmlElement.GetAttribute("branch"));
				guideDesc.m_desc = xmlElement.GetAttribute("desc");
				guideDesc.m_id = XmlHelper.Str2Int(xmlElement.GetAttribute("id"));
				guideDesc.m_satifityType = XmlHelper.Str2Int(xmlElement.GetAttribute("satifityType"));
				guideDesc.m_skipCondition = xmlElement.GetAttribute("skipCondition");
				guideDesc.m_startCondition = xmlElement.GetAttribute("startCondition");
				guideDesc.m_triggerCondition = XmlHelper.Str2StrArray(xmlElement.GetAttribute("triggerCondition"));
				list.Add(guideDesc);
			}
		}
		return list.ToArray();
	}
}
