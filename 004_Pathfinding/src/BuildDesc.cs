/*
 * Turns a build-configuration XML text into an array of BuildDesc records, one for each BuildDesc
 * element directly under a BuildConfig root. Parse is the only entry point. It loads the text,
 * finds the root, and copies each element's attributes into a new record's public fields, in
 * document order. Most fields stay as raw strings. Only versionCode and useAPKExpansionFiles go
 * through XmlHelper conversions.
 */
using System.Collections.Generic;
using System.Xml;
/// <summary>
/// One build target's settings. Each field mirrors the attribute with the same name minus the m_
/// prefix, and holds an empty string when that attribute is absent.
/// </summary>
public class BuildDesc
{
    public string m_id;
    public string m_name;
    public string m_serveKey;
    public string m_appKey;
    public string m_clientSkey;
    public string m_localVersion;
    public string m_protoVersion;
    public string m_channelConfigUrl;
    public string m_backChannelUrl1;
    public string m_backChannelUrl2;
    public string m_obbDownloadUrl;
    public string m_abSrcPath;
    public string m_scriptDefineSymbols;
    public string m_companyName;
    public string m_productName;
    public string m_bundleIdentifier;
    public string m_iosBundleIdentifier;
    public string m_sdkSrcPath;
    public string m_sdkDestPath;
    public string m_bundleVerion;
    public string m_shortBundleVersion;
    public int m_versionCode;
    public bool m_useAPKExpansionFiles;
    public string m_projectName;
    public string m_iosIcon;
    public string m_androidIcon;
    public string m_splashImage;
    /// <summary>
    /// Returns null when the root element is not BuildConfig, and an empty array when the root has
    /// no BuildDesc children. Malformed XML makes LoadXml throw, and nothing here catches it.
    /// </summary>
    public static BuildDesc[] Parse(string xmlText)
    {
		XmlDocument xml = new XmlDocument();
		// Clearing the resolver stops LoadXml from fetching any external DTD or entity that the
		// text refers to.
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode config = xml.SelectSingleNode("BuildConfig");
		if (config == null)
		{
			return null;
		}

		List<BuildDesc> list = new List<BuildDesc>();
		XmlNodeList nodeList = config.SelectNodes("BuildDesc");

		for (int i = 0; i < nodeList.Count; i++)
		{
			XmlElement item = nodeList[i] as XmlElement;
			if (item == null)
			{
				continue;
			}
			BuildDesc child = new BuildDesc();
			// GetAttribute matches names exactly, including case, so each string here must equal
			// the attribute name in the XML as spelled, such as bundleVerion below.
			child.m_id = item.GetAttribute("id");
			child.m_name = item.GetAttribute("name");
			child.m_serveKey = item.GetAttribute("serveKey");
			child.m_appKey = item.GetAttribute("appKey");
			child.m_clientSkey = item.GetAttribute("clientSkey");
			child.m_localVersion = item.GetAttribute("localVersion");
			child.m_protoVersion = item.GetAttribute("protoVersion");
			child.m_channelConfigUrl = item.GetAttribute("channelConfigUrl");
			child.m_backChannelUrl1 = item.GetAttribute("backChannelUrl1");
			child.m_backChannelUrl2 = item.GetAttribute("backChannelUrl2");
			child.m_obbDownloadUrl = item.GetAttribute("obbDownloadUrl");
			child.m_abSrcPath = item.GetAttribute("abSrcPath");
			child.m_scriptDefineSymbols = item.GetAttribute("scriptDefineSymbols");
			child.m_companyName = item.GetAttribute("companyName");
			child.m_productName = item.GetAttribute("productName");
			child.m_bundleIdentifier = item.GetAttribute("bundleIdentifier");
			child.m_iosBundleIdentifier = item.GetAttribute("iosBundleIdentifier");
			child.m_sdkSrcPath = item.GetAttribute("sdkSrcPath");
			child.m_sdkDestPath = item.GetAttribute("sdkDestPath");
			child.m_bundleVerion = item.GetAttribute("bundleVerion");
			child.m_shortBundleVersion = item.GetAttribute("shortBundleVersion");
			child.m_versionCode = XmlHelper.Str2Int(item.GetAttribute("versionCode"));
			child.m_useAPKExpansionFiles = XmlHelper.Str2Bool(item.GetAttribute("useAPKExpansionFiles"));
			child.m_projectName = item.GetAttribute("projectName");
			child.m_iosIcon = item.GetAttribute("iosIcon");
			child.m_androidIcon = item.GetAttribute("androidIcon");
			child.m_splashImage = item.GetAttribute("splashImage");
			list.Add(child);
		}

		return list.ToArray();
	}
}
