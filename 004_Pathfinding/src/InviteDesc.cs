/*
 * Turns InviteConfig XML text into InviteDesc rows, one for each direct InviteDesc child, with
 * award split into a string array by XmlHelper.
 */
using System.Collections.Generic;
using System.Xml;

public class InviteDesc
{
	public int m_id;
	public string m_desc;
	public int m_inviteNum;
	public string[] m_award;

	public static InviteDesc[] Parse(string xmlText)
	{
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		// Returns null, not an empty array, if the document element is not InviteConfig.
		XmlNode root = xml.SelectSingleNode("InviteConfig");
		if (root == null)
			return null;

		List<InviteDesc> configList = new List<InviteDesc>();
		XmlNodeList childNodeList = root.SelectNodes("InviteDesc");
		for (int i = 0; i < childNodeList.Count; i++)
		{
			XmlElement element = childNodeList[i] as XmlElement;
			if (element == null) continue;
			InviteDesc desc = new InviteDesc();
			desc.m_id = XmlHelper.Str2Int(element.GetAttribute("id"));
			desc.m_desc = element.GetAttribute("desc");
			// No range check is made here, so zero or negative counts pass through unchanged.
			desc.m_inviteNum = XmlHelper.Str2Int(element.GetAttribute("inviteNum"));
			desc.m_award = XmlHelper.Str2StrArray(element.GetAttribute("award"));
			configList.Add(desc);
		}
		return configList.ToArray();
	}
}
