/*
 * Parses a ClientConfig XML text into ClientDesc records whose thirteen fields are all raw
 * strings: versions, keys, channel and config URLs, and an SDK environment name. No value is
 * converted or checked here, so each caller interprets the text itself.
 */
using System.Collections.Generic;
using System.Xml;
public class ClientDesc
{
    public string m_LocalVersion;
    public string m_ProtoVersion;
    public string m_DevAndroidPsp;
    public string m_DevIPhonePsp;
    public string m_ServerKey;
    public string m_AppKey;
    public string m_ClientSkey;
    public string m_ChannelConfigUrl;
    public string m_BackChannelUrl1;
    public string m_BackChannelUrl2;
    public string m_DevAndroidConfigUrl;
    public string m_DevIPhoneConfigUrl;
    public string m_SdkEnvironment;

    /// <summary>
    /// Returns null when the root element is not ClientConfig. Otherwise it returns one record for
    /// each direct ClientDesc child, in document order.
    /// </summary>
    public static ClientDesc[] Parse(string xmlText)
    {
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode config = xml.SelectSingleNode("ClientConfig");
		if (config == null)
		{
			return null;
		}

		List<ClientDesc> list = new List<ClientDesc>();
		XmlNodeList nodeList = config.SelectNodes("ClientDesc");

		for (int i = 0; i < nodeList.Count; i++)
		{
			XmlElement item = nodeList[i] as XmlElement;
			if (item == null)
			{
				continue;
			}
			ClientDesc child = new ClientDesc();
			// The attribute names here begin with capitals, unlike the camelCase names in
			// BuildDesc, and GetAttribute matches case exactly. An absent attribute leaves the
			// field as an empty string.
			child.m_LocalVersion = item.GetAttribute("LocalVersion");
			child.m_ProtoVersion = item.GetAttribute("ProtoVersion");
			child.m_DevAndroidPsp = item.GetAttribute("DevAndroidPsp");
			child.m_DevIPhonePsp = item.GetAttribute("DevIPhonePsp");
			child.m_ServerKey = item.GetAttribute("ServerKey");
			child.m_AppKey = item.GetAttribute("AppKey");
			child.m_ClientSkey = item.GetAttribute("ClientSkey");
			child.m_ChannelConfigUrl = item.GetAttribute("ChannelConfigUrl");
			child.m_BackChannelUrl1 = item.GetAttribute("BackChannelUrl1");
			child.m_BackChannelUrl2 = item.GetAttribute("BackChannelUrl2");
			child.m_DevAndroidConfigUrl = item.GetAttribute("DevAndroidConfigUrl");
			child.m_DevIPhoneConfigUrl = item.GetAttribute("DevIPhoneConfigUrl");
			child.m_SdkEnvironment = item.GetAttribute("SdkEnvironment");
			list.Add(child);
		}

		return list.ToArray();
	}
}
