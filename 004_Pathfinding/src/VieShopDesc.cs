/// <summary>
/// Turns XML config text into an array of records with nine int fields and one name string, one per
/// VieShopDesc child of the VieShopConfig root.
/// </summary>
public class VieShopDesc
{
	public int m_id;

	public int m_type;

	public int m_tempId;

	public string m_name;

	public int m_num;

	public int m_rankLimit;

	public int m_rankGroup;

	public int m_reputation;

	public int m_coin;

	public int m_limit;

	public static VieShopDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		// Without a resolver, DTDs and external entities referenced by the text are not fetched.
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode("VieShopConfig");
		if (xmlNode == null)
		{
			return null;
		}
		System.Collections.Generic.List<VieShopDesc> list = new System.Collections.Generic.List<VieShopDesc>();
		System.Xml.XmlNodeList xmlNodeList = xmlNode.SelectNodes("VieShopDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			// Matching elements become records in document order; duplicate ids are kept as
			// separate entries.
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				VieShopDesc vieShopDesc = new VieShopDesc();
				vieShopDesc.m_id = XmlHelper.Str2Int(xmlElement.GetAttribute("id"));
				vieShopDesc.m_type = XmlHelper.Str2Int(xmlElement.GetAttribute("type"));
				vieShopDesc.m_tempId = XmlHelper.Str2Int(xmlElement.GetAttribute("tempId"));
				vieShopDesc.m_name = xmlElement.GetAttribute("name");
				vieShopDesc.m_num = XmlHelper.Str2Int(xmlElement.GetAttribute("num"));
				vieShopDesc.m_rankLimit = XmlHelper.Str2Int(xmlElement.GetAttribute("rankLimit"));
				vieShopDesc.m_rankGroup = XmlHelper.Str2Int(xmlElement.GetAttribute("rankGroup"));
				vieShopDesc.m_reputation = XmlHelper.Str2Int(xmlElement.GetAttribute("reputation"));
				vieShopDesc.m_coin = XmlHelper.Str2Int(xmlElement.GetAttribute("coin"));
				// Every int attribute goes through Str2Int, so an empty or missing limit reads as
				// 0 and cannot be told apart from an explicit 0.
				vieShopDesc.m_limit = XmlHelper.Str2Int(xmlElement.GetAttribute("limit"));
				list.Add(vieShopDesc);
			}
		}
		return list.ToArray();
	}
}
