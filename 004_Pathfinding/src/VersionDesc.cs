/*
 * Loads a VersionConfig XML string into VersionDesc records, one per direct VersionDesc child
 * element. Nearly all fields are attribute text copied verbatim; three flags go through
 * XmlHelper.Str2Bool and TestServerId through XmlHelper.Str2Int. Attribute names here start with a
 * capital letter and must match exactly, since XML names are case-sensitive. As with the other
 * config readers, a wrong root gives null and a root without VersionDesc children gives an empty
 * array, so a caller taking element zero must check for both.
 */
using System;
using System.Collections.Generic;
using System.Xml;
public class VersionDesc
{
	/// <summary>
	/// Version is kept as a raw string; its parts are not parsed or compared here.
	/// </summary>
	public string	m_Version;
	public string	m_AppUrl;
	public string	m_ResUrl;
	public string	m_ServerListUrl;
	public string	m_BugReportUrl;
	public string	m_SugReportUrl;
	public string	m_SdkLoginUrl;
	public string	m_GiftUrl;
	public string	m_NoticeWebUrl;
	public string	m_NoticeUrl;
	public string	m_ActivateUrl;
	public string	m_RegisterUrl;
	public bool	m_ScreenTimeOut;
	public bool	m_NeedCDKey;
	public string	m_AdsUnitId;
	/// <summary>
	/// The only int field, filled by Str2Int from TestServerId. The Test-prefixed strings around it
	/// are plain copies with no conversion.
	/// </summary>
	public int	m_TestServerId;
	public string	m_TestAdsUnitId;
	public string	m_TestResUrl;
	public string	m_TestNoticeUrl;
	public string	m_TestNoticeWebUrl;
	public string	m_TestServerListUrl;
	public bool	m_ShowNotice;
	public string	m_AccountServerUrl;
	public string	m_AppInviteDeepLink;
	public string	m_AppCommentUrl;
	public string	m_UseTermsUrl;
	public string	m_UserInfoRuleUrl;
	public string	m_ForumUrl;
	public string	m_GMEmail;

	public  static VersionDesc[] Parse(string xmlText)
	{
		XmlDocument xmlDoc = new XmlDocument();
		// Clearing XmlResolver stops LoadXml from resolving any external DTDs or entities named in
		// the text.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlText);
		XmlNode root = xmlDoc.SelectSingleNode("VersionConfig");
		if(null == root)
		{
			return null;
		}
		List<VersionDesc> desc = new List<VersionDesc>();
		// Only direct VersionDesc children are visited; elements nested deeper, or with other
		// names, are ignored.
		XmlNodeList xmlnodeList = root.SelectNodes("VersionDesc"); 
		for(int j=0; j<xmlnodeList.Count; j++)
		{ 
			XmlElement xmlnode = xmlnodeList[j] as XmlElement; //必用as,不能用强制类型转换  
			if (null == xmlnode) continue;

			VersionDesc _VersionDesc = new VersionDesc();
			{	// parse node
				// For an absent attribute GetAttribute gives an empty string, so none of these
				// string fields is null after parsing.
				_VersionDesc.m_Version = xmlnode.GetAttribute("Version");
				_VersionDesc.m_AppUrl = xmlnode.GetAttribute("AppUrl");
				_VersionDesc.m_ResUrl = xmlnode.GetAttribute("ResUrl");
				_VersionDesc.m_ServerListUrl = xmlnode.GetAttribute("ServerListUrl");
				_VersionDesc.m_BugReportUrl = xmlnode.GetAttribute("BugReportUrl");
				_VersionDesc.m_SugReportUrl = xmlnode.GetAttribute("SugReportUrl");
				_VersionDesc.m_SdkLoginUrl = xmlnode.GetAttribute("SdkLoginUrl");
				_VersionDesc.m_GiftUrl = xmlnode.GetAttribute("GiftUrl");
				_VersionDesc.m_NoticeWebUrl = xmlnode.GetAttribute("NoticeWebUrl");
				_VersionDesc.m_NoticeUrl = xmlnode.GetAttribute("NoticeUrl");
				_VersionDesc.m_ActivateUrl = xmlnode.GetAttribute("ActivateUrl");
				_VersionDesc.m_RegisterUrl = xmlnode.GetAttribute("RegisterUrl");
				_VersionDesc.m_ScreenTimeOut = XmlHelper.Str2Bool(xmlnode.GetAttribute("ScreenTimeOut"));
				_VersionDesc.m_NeedCDKey = XmlHelper.Str2Bool(xmlnode.GetAttribute("NeedCDKey"));
				_VersionDesc.m_AdsUnitId = xmlnode.GetAttribute("AdsUnitId");
				_VersionDesc.m_TestServerId = XmlHelper.Str2Int(xmlnode.GetAttribute("TestServerId"));
				_VersionDesc.m_TestAdsUnitId = xmlnode.GetAttribute("TestAdsUnitId");
				_VersionDesc.m_TestResUrl = xmlnode.GetAttribute("TestResUrl");
				_VersionDesc.m_TestNoticeUrl = xmlnode.GetAttribute("TestNoticeUrl");
				_VersionDesc.m_TestNoticeWebUrl = xmlnode.GetAttribute("TestNoticeWebUrl");
				_VersionDesc.m_TestServerListUrl = xmlnode.GetAttribute("TestServerListUrl");
				_VersionDesc.m_ShowNotice = XmlHelper.Str2Bool(xmlnode.GetAttribute("ShowNotice"));
				_VersionDesc.m_AccountServerUrl = xmlnode.GetAttribute("AccountServerUrl");
				_VersionDesc.m_AppInviteDeepLink = xmlnode.GetAttribute("AppInviteDeepLink");
				_VersionDesc.m_AppCommentUrl = xmlnode.GetAttribute("AppCommentUrl");
				_VersionDesc.m_UseTermsUrl = xmlnode.GetAttribute("UseTermsUrl");
				_VersionDesc.m_UserInfoRuleUrl = xmlnode.GetAttribute("UserInfoRuleUrl");
				_VersionDesc.m_ForumUrl = xmlnode.GetAttribute("ForumUrl");
				_VersionDesc.m_GMEmail = xmlnode.GetAttribute("GMEmail");
			}
			desc.Add(_VersionDesc);
		}
		return desc.ToArray();
	}
}
