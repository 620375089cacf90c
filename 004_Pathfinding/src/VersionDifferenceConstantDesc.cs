/// <summary>
/// Turns XML config text into an array of records, each with an int id and three string attributes,
/// one record per VersionDifferenceConstantDesc element directly under the
/// VersionDifferenceConstantConfig root.
/// </summary>
public class VersionDifferenceConstantDesc
{
	public int m_id;

	public string m_desc;

	public string m_key;

	public string m_value;

	public static VersionDifferenceConstantDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		// With no resolver, DTDs and external entities named in the text are not fetched while
		// loading.
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode("VersionDifferenceConstantConfig");
		// A root with another name yields null, while a matching root with no rows yields an empty
		// array.
		if (xmlNode == null)
		{
			return null;
		}
		System.Collections.Generic.List<VersionDifferenceConstantDesc> list = new System.Collections.Generic.List<VersionDifferenceConstantDesc>();
		System.Xml.XmlNodeList xmlNodeList = xmlNode.SelectNodes("VersionDifferenceConstantDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				VersionDifferenceConstantDesc versionDifferenceConstantDesc = new VersionDifferenceConstantDesc();
				// GetAttribute gives an empty string for a missing attribute, which Str2Int
				// reports and turns into 0.
				versionDifferenceConstantDesc.m_id = XmlHelper.Str2Int(xmlElement.GetAttribute("id"));
				versionDifferenceConstantDesc.m_desc = xmlElement.GetAttribute("desc");
				versionDifferenceConstantDesc.m_key = xmlElement.GetAttribute("key");
				versionDifferenceConstantDesc.m_value = xmlElement.GetAttribute("value");
				list.Add(versionDifferenceConstantDesc);
			}
		}
		return list.ToArray();
	}
}
