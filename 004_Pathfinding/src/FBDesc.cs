/// <summary>
/// Parses an FBConfig XML document into FBDesc rows, one per FBDesc child of the root, in document
/// order. Numeric columns, including level, chap and needTili, pass through XmlHelper.Str2Int,
/// formation becomes a string array through XmlHelper.Str2StrArray, and name, desc and getExp keep
/// the raw attribute text. A root of another name makes Parse return null, while a matching root
/// with no FBDesc children gives an empty array.
/// </summary>
public class FBDesc
{

	public int m_id;

	public int m_type;

	public string m_name;

	public string m_desc;

	public int m_level;

	public int m_chap;

	public string[] m_formation;

	public int m_needTili;

	public string m_getExp;

	public FBDesc()
	{
	}

	public static FBDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("FBConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<FBDesc> list = new System.Collections.Generic.List<FBDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("FBDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				FBDesc fBDesc = new FBDesc();
				fBDesc.m_id = XmlHelper.Str2Int(xmlElement.GetAttribute("id"));
				fBDesc.m_type = XmlHelper.Str2Int(xmlElement.GetAttribute("type"));
				fBDesc.m_name = xmlElement.GetAttribute("name");
				fBDesc.m_desc = xmlElement.GetAttribute("desc");
				fBDesc.m_level = XmlHelper.Str2Int(xmlElement.GetAttribute("level"));
				fBDesc.m_chap = XmlHelper.Str2Int(xmlElement.GetAttribute("chap"));
				fBDesc.m_formation = XmlHelper.Str2StrArray(xmlElement.GetAttribute("formation"));
				fBDesc.m_needTili = XmlHelper.Str2Int(xmlElement.GetAttribute("needTili"));
				fBDesc.m_getExp = xmlElement.GetAttribute("getExp");
				list.Add(fBDesc);
			}
		}
		return list.ToArray();
	}
}
