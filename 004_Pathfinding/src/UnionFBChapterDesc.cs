/*
 * Parses a UnionFBChapterConfig XML string into UnionFBChapterDesc records, one per direct
 * UnionFBChapterDesc child, in document order. A differently named root yields null.
 */
using System.Collections.Generic;
using System.Xml;
public class UnionFBChapterDesc
{
	public int	m_chapter;
	public string	m_chapterName;
	public int	m_unionLvLimit;
	public int	m_resetTimes;
	public int	m_resetCost;
	/// <summary>
	/// Kept as the raw levelId string with no conversion, while list beside it is turned into a
	/// string array by Str2StrArray.
	/// </summary>
	public string	m_levelId;
	public string[] m_list;

	public  static UnionFBChapterDesc[] Parse(string xmlText)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlText);
		// SelectSingleNode on the document looks only at the document element itself, so a
		// UnionFBChapterConfig element nested deeper is not found.
		XmlNode root = xmlDoc.SelectSingleNode("UnionFBChapterConfig");
		if(null == root)
		{
			return null;
		}
		List<UnionFBChapterDesc> desc = new List<UnionFBChapterDesc>();
		XmlNodeList xmlnodeList = root.SelectNodes("UnionFBChapterDesc"); 
		for(int j=0; j<xmlnodeList.Count; j++)
		{ 
			XmlElement xmlnode = xmlnodeList[j] as XmlElement; //必用as,不能用强制类型转换  
			if (null == xmlnode) continue;

			UnionFBChapterDesc _UnionFBChapterDesc = new UnionFBChapterDesc();
			{	// parse node
				_UnionFBChapterDesc.m_chapter = XmlHelper.Str2Int(xmlnode.GetAttribute("chapter"));
				_UnionFBChapterDesc.m_chapterName = xmlnode.GetAttribute("chapterName");
				_UnionFBChapterDesc.m_unionLvLimit = XmlHelper.Str2Int(xmlnode.GetAttribute("unionLvLimit"));
				_UnionFBChapterDesc.m_resetTimes = XmlHelper.Str2Int(xmlnode.GetAttribute("resetTimes"));
				_UnionFBChapterDesc.m_resetCost = XmlHelper.Str2Int(xmlnode.GetAttribute("resetCost"));
				_UnionFBChapterDesc.m_levelId = xmlnode.GetAttribute("levelId");
				_UnionFBChapterDesc.m_list = XmlHelper.Str2StrArray(xmlnode.GetAttribute("list"));
			}
			desc.Add(_UnionFBChapterDesc);
		}
		return desc.ToArray();
	}
}
