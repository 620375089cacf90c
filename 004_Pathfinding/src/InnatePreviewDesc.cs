/*
 * Reads InnatePreviewConfig XML text into InnatePreviewDesc rows, one for each direct
 * InnatePreviewDesc child. Only id is converted, and the three text fields are copied as they
 * stand.
 */
using System.Collections.Generic;
using System.Xml;

public class InnatePreviewDesc
{
	public string m_desc;
	/// <summary>
	/// Filled from the attribute spelled enmey; reading it under any other attribute name would
	/// yield an empty string.
	/// </summary>
	public string m_enmey;
	public string m_hero;
	public int m_id;

	public static InnatePreviewDesc[] Parse(string xmlText)
	{
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode root = xml.SelectSingleNode("InnatePreviewConfig");
		if (root == null)
			return null;

		List<InnatePreviewDesc> configList = new List<InnatePreviewDesc>();
		XmlNodeList childNodeList = root.SelectNodes("InnatePreviewDesc");
		for (int i = 0; i < childNodeList.Count; i++)
		{
			XmlElement element = childNodeList[i] as XmlElement;
			if (element == null) continue;
			InnatePreviewDesc desc = new InnatePreviewDesc();
			desc.m_desc = element.GetAttribute("desc");
			desc.m_enmey = element.GetAttribute("enmey");
			desc.m_hero = element.GetAttribute("hero");
			desc.m_id = XmlHelper.Str2Int(element.GetAttribute("id"));
			configList.Add(desc);
		}
		return configList.ToArray();
	}
}
