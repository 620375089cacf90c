/// <summary>
/// Parses a FaceConfig XML document into pairs of id and icon name, one per FaceDesc child of the
/// root. Both fields keep the raw attribute text and nothing goes through XmlHelper, so the id
/// stays a string and a missing attribute leaves an empty string.
/// </summary>
public class FaceDesc
{

	public string m_id;

	public string m_iconName;

	public FaceDesc()
	{
	}

	public static FaceDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("FaceConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<FaceDesc> list = new System.Collections.Generic.List<FaceDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("FaceDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				FaceDesc faceDesc = new FaceDesc();
				faceDesc.m_id = xmlElement.GetAttribute("id");
				faceDesc.m_iconName = xmlElement.GetAttribute("iconName");
				list.Add(faceDesc);
			}
		}
		return list.ToArray();
	}
}
