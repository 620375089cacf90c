/// <summary>
/// Turns the text of one XML config document into an array of row objects, one per DuobaoDesc
/// element under a DuobaoConfig root. Parse builds a fresh XmlDocument and finds the root. For each
/// child it copies the attributes into a new instance, passing numeric and list columns through
/// XmlHelper and keeping the others as raw strings. The result keeps document order.
/// </summary>
public class DuobaoDesc
{

	public int m_id;

	public int m_itemId;

	public string m_name;

	public int m_targetType;

	public int m_num;

	public int m_type;

	public string m_mode;

	public string m_typeName;

	public int m_display;

	public int m_displayLv;

	public string[] m_material;

	public string m_dorpProbability;

	public DuobaoDesc()
	{
	}

	public static DuobaoDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		// With no resolver, LoadXml fetches no external DTD or entity that the text points to;
		// malformed text still throws XmlException out of Parse.
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		// The path is evaluated from the document node, so it matches only when the root element
		// itself is named DuobaoConfig; a root of any other name makes Parse return null rather
		// than an empty array.
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("DuobaoConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<DuobaoDesc> list = new System.Collections.Generic.List<DuobaoDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("DuobaoDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				DuobaoDesc duobaoDesc = new DuobaoDesc();
				duobaoDesc.m_id = XmlHelper.Str2Int(xmlElement.GetAttribute("id"));
				duobaoDesc.m_itemId = XmlHelper.Str2Int(xmlElement.GetAttribute("itemId"));
				duobaoDesc.m_name = xmlElement.GetAttribute("name");
				duobaoDesc.m_targetType = XmlHelper.Str2Int(xmlElement.GetAttribute("targetType"));
				duobaoDesc.m_num = XmlHelper.Str2Int(xmlElement.GetAttribute("num"));
				duobaoDesc.m_type = XmlHelper.Str2Int(xmlElement.GetAttribute("type"));
				duobaoDesc.m_mode = xmlElement.GetAttribute("mode");
				duobaoDesc.m_typeName = xmlElement.GetAttribute("typeName");
				duobaoDesc.m_display = XmlHelper.Str2Int(xmlElement.GetAttribute("display"));
				duobaoDesc.m_displayLv = XmlHelper.Str2Int(xmlElement.GetAttribute("displayLv"));
				duobaoDesc.m_material = XmlHelper.Str2StrArray(xmlElement.GetAttribute("material"));
				duobaoDesc.m_dorpProbability = xmlElement.GetAttribute("dorpProbability");
				list.Add(duobaoDesc);
			}
		}
		return list.ToArray();
	}
}
