/// <summary>
/// Reads XML config text into an array of three-int records, one per VieReputationDesc child of the
/// VieReputationConfig root.
/// </summary>
public class VieReputationDesc
{
	public int m_rank;

	public int m_reputation;

	public int m_vieReputation;

	public static VieReputationDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode("VieReputationConfig");
		if (xmlNode == null)
		{
			return null;
		}
		System.Collections.Generic.List<VieReputationDesc> list = new System.Collections.Generic.List<VieReputationDesc>();
		System.Xml.XmlNodeList xmlNodeList = xmlNode.SelectNodes("VieReputationDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				VieReputationDesc vieReputationDesc = new VieReputationDesc();
				vieReputationDesc.m_rank = XmlHelper.Str2Int(xmlElement.GetAttribute("rank"));
				// Str2Int accepts only an optional minus sign and digits; a value past the int
				// range still matches and makes Convert.ToInt32 throw an OverflowException out of
				// Parse.
				vieReputationDesc.m_reputation = XmlHelper.Str2Int(xmlElement.GetAttribute("reputation"));
				vieReputationDesc.m_vieReputation = XmlHelper.Str2Int(xmlElement.GetAttribute("vieReputation"));
				list.Add(vieReputationDesc);
			}
		}
		return list.ToArray();
	}
}
