/// <summary>
/// Parses an ExpConfig XML document into level rows, one per ExpDesc child of the root, reading lv
/// through XmlHelper.Str2Int and exp through XmlHelper.Str2Long. For example, an ExpConfig root
/// holding two ExpDesc elements gives an array of two rows in document order, and a root named
/// otherwise gives null.
/// </summary>
public class ExpDesc
{

	public int m_lv;

	public long m_exp;

	public ExpDesc()
	{
	}

	public static ExpDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("ExpConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<ExpDesc> list = new System.Collections.Generic.List<ExpDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("ExpDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				ExpDesc expDesc = new ExpDesc();
				expDesc.m_lv = XmlHelper.Str2Int(xmlElement.GetAttribute("lv"));
				expDesc.m_exp = XmlHelper.Str2Long(xmlElement.GetAttribute("exp"));
				list.Add(expDesc);
			}
		}
		return list.ToArray();
	}
}
