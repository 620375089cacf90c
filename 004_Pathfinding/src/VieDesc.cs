/// <summary>
/// Builds an array of records from XML config text, one per VieDesc child of the VieConfig root,
/// with six ints read through Str2Int and seven attributes kept as raw strings.
/// </summary>
public class VieDesc
{
	public int m_rankGroup;

	public int m_rank;

	public string m_title;

	public string m_start;

	public int m_upNum;

	public string m_money;

	public int m_upMoney;

	public int m_upGold;

	public string m_upItems;

	public int m_reputationRatio;

	public string m_awardExpWin;

	public string m_dropWin;

	public string m_dropLose;

	public static VieDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode("VieConfig");
		// Null here means the root element is not VieConfig; an empty array comes back only when
		// the root matches but has no VieDesc children.
		if (xmlNode == null)
		{
			return null;
		}
		System.Collections.Generic.List<VieDesc> list = new System.Collections.Generic.List<VieDesc>();
		// SelectNodes with a bare name matches direct children only, so VieDesc elements nested
		// deeper are skipped.
		System.Xml.XmlNodeList xmlNodeList = xmlNode.SelectNodes("VieDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				VieDesc vieDesc = new VieDesc();
				vieDesc.m_rankGroup = XmlHelper.Str2Int(xmlElement.GetAttribute("rankGroup"));
				vieDesc.m_rank = XmlHelper.Str2Int(xmlElement.GetAttribute("rank"));
				vieDesc.m_title = xmlElement.GetAttribute("title");
				vieDesc.m_start = xmlElement.GetAttribute("start");
				// A non-numeric value such as "3a" fails Str2Int's digit pattern and becomes 0
				// with a warning, so bad data does not stop the load.
				vieDesc.m_upNum = XmlHelper.Str2Int(xmlElement.GetAttribute("upNum"));
				vieDesc.m_money = xmlElement.GetAttribute("money");
				vieDesc.m_upMoney = XmlHelper.Str2Int(xmlElement.GetAttribute("upMoney"));
				vieDesc.m_upGold = XmlHelper.Str2Int(xmlElement.GetAttribute("upGold"));
				vieDesc.m_upItems = xmlElement.GetAttribute("upItems");
				vieDesc.m_reputationRatio = XmlHelper.Str2Int(xmlElement.GetAttribute("reputationRatio"));
				vieDesc.m_awardExpWin = xmlElement.GetAttribute("awardExpWin");
				vieDesc.m_dropWin = xmlElement.GetAttribute("dropWin");
				vieDesc.m_dropLose = xmlElement.GetAttribute("dropLose");
				list.Add(vieDesc);
			}
		}
		return list.ToArray();
	}
}
