/*
 * Reads a UnionWarRankAwardConfig XML string into UnionWarRankAwardDesc records, one per direct
 * UnionWarRankAwardDesc child, keeping document order. The root must be named exactly
 * UnionWarRankAwardConfig, or Parse returns null.
 */
using System.Collections.Generic;
using System.Xml;
public class UnionWarRankAwardDesc
{
	public int	m_id;
	/// <summary>
	/// value1 and value2 are read independently by Str2Int. Parse does not check that one is below
	/// the other, or that ranges in different records do not overlap.
	/// </summary>
	public int	m_value1;
	public int	m_value2;
	public string	m_desc;
	public string	m_title;
	/// <summary>
	/// award becomes a string array via Str2StrArray, while desc and title stay as raw text.
	/// </summary>
	public string[] m_award;

	public  static UnionWarRankAwardDesc[] Parse(string xmlText)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlText);
		XmlNode root = xmlDoc.SelectSingleNode("UnionWarRankAwardConfig");
		if(null == root)
		{
			return null;
		}
		List<UnionWarRankAwardDesc> desc = new List<UnionWarRankAwardDesc>();
		XmlNodeList xmlnodeList = root.SelectNodes("UnionWarRankAwardDesc"); 
		for(int j=0; j<xmlnodeList.Count; j++)
		{ 
			XmlElement xmlnode = xmlnodeList[j] as XmlElement; //必用as,不能用强制类型转换  
			if (null == xmlnode) continue;

			UnionWarRankAwardDesc _UnionWarRankAwardDesc = new UnionWarRankAwardDesc();
			{	// parse node
				_UnionWarRankAwardDesc.m_id = XmlHelper.Str2Int(xmlnode.GetAttribute("id"));
				_UnionWarRankAwardDesc.m_value1 = XmlHelper.Str2Int(xmlnode.GetAttribute("value1"));
				_UnionWarRankAwardDesc.m_value2 = XmlHelper.Str2Int(xmlnode.GetAttribute("value2"));
				_UnionWarRankAwardDesc.m_desc = xmlnode.GetAttribute("desc");
				_UnionWarRankAwardDesc.m_title = xmlnode.GetAttribute("title");
				_UnionWarRankAwardDesc.m_award = XmlHelper.Str2StrArray(xmlnode.GetAttribute("award"));
			}
			desc.Add(_UnionWarRankAwardDesc);
		}
		return desc.ToArray();
	}
}
