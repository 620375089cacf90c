/*
 * Parses a ChannelConfig XML text into ChannelDesc records, each holding an id and two config URLs
 * as raw strings, one for each direct ChannelDesc child.
 */
using System.Collections.Generic;
using System.Xml;
public class ChannelDesc
{
    public string m_Id;
    public string m_AndroidConfigUrl;
    public string m_IPhoneConfigUrl;
    public static ChannelDesc[] Parse(string xmlText)
    {
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode config = xml.SelectSingleNode("ChannelConfig");
		if (config == null)
		{
			return null;
		}

		List<ChannelDesc> list = new List<ChannelDesc>();
		XmlNodeList nodeList = config.SelectNodes("ChannelDesc");

		for (int i = 0; i < nodeList.Count; i++)
		{
			XmlElement item = nodeList[i] as XmlElement;
			if (item == null)
			{
				continue;
			}
			ChannelDesc child = new ChannelDesc();
			// The attribute names here start with capitals (Id, AndroidConfigUrl,
			// IPhoneConfigUrl). A missing attribute gives an empty string, not null.
			child.m_Id = item.GetAttribute("Id");
			child.m_AndroidConfigUrl = item.GetAttribute("AndroidConfigUrl");
			child.m_IPhoneConfigUrl = item.GetAttribute("IPhoneConfigUrl");
			list.Add(child);
		}

		return list.ToArray();
	}
}
