/// <summary>
/// Parses a FusionConfig XML document into FusionDesc rows, one per FusionDesc child of the root,
/// in document order. Each row holds an item id and num, a material list read as a string array
/// through XmlHelper.Str2StrArray, a materialCoin amount and an int kindId. A root named otherwise
/// returns null, and malformed text throws from LoadXml.
/// </summary>
public class FusionDesc
{

	public int m_id;

	public int m_itemId;

	public string m_name;

	public int m_num;

	public int m_mainType;

	public int m_kindId;

	public string[] m_material;

	public int m_materialCoin;

	public FusionDesc()
	{
	}

	public static FusionDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("FusionConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<FusionDesc> list = new System.Collections.Generic.List<FusionDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("FusionDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				FusionDesc fusionDesc = new FusionDesc();
				fusionDesc.m_id = XmlHelper.Str2Int(xmlElement.GetAttribute("id"));
				fusionDesc.m_itemId = XmlHelper.Str2Int(xmlElement.GetAttribute("itemId"));
				fusionDesc.m_name = xmlElement.GetAttribute("name");
				fusionDesc.m_num = XmlHelper.Str2Int(xmlElement.GetAttribute("num"));
				fusionDesc.m_mainType = XmlHelper.Str2Int(xmlElement.GetAttribute("mainType"));
				fusionDesc.m_kindId = XmlHelper.Str2Int(xmlElement.GetAttribute("kindId"));
				fusionDesc.m_material = XmlHelper.Str2StrArray(xmlElement.GetAttribute("material"));
				fusionDesc.m_materialCoin = XmlHelper.Str2Int(xmlElement.GetAttribute("materialCoin"));
				list.Add(fusionDesc);
			}
		}
		return list.ToArray();
	}
}
