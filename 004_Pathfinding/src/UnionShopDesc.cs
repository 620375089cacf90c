/*
 * Parses a UnionShopConfig XML string into UnionShopDesc records, one per direct UnionShopDesc
 * child. item is kept as raw text and every other attribute is converted by XmlHelper.Str2Int. A
 * root named anything else gives null.
 */
using System.Collections.Generic;
using System.Xml;
public class UnionShopDesc
{
	public int	m_id;
	public int	m_unionShopLv;
	public int	m_unionLv;
	public string	m_item;
	public int	m_contribution;
	/// <summary>
	/// The three limit fields use a lowercase l in both field and attribute names (officelimit,
	/// timeslimit, numlimit), so the XML must match that casing.
	/// </summary>
	public int	m_officelimit;
	public int	m_timeslimit;
	public int	m_numlimit;

	public  static UnionShopDesc[] Parse(string xmlText)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlText);
		XmlNode root = xmlDoc.SelectSingleNode("UnionShopConfig");
		if(null == root)
		{
			return null;
		}
		List<UnionShopDesc> desc = new List<UnionShopDesc>();
		XmlNodeList xmlnodeList = root.SelectNodes("UnionShopDesc"); 
		for(int j=0; j<xmlnodeList.Count; j++)
		{ 
			XmlElement xmlnode = xmlnodeList[j] as XmlElement; //必用as,不能用强制类型转换  
			if (null == xmlnode) continue;

			UnionShopDesc _UnionShopDesc = new UnionShopDesc();
			{	// parse node
				_UnionShopDesc.m_id = XmlHelper.Str2Int(xmlnode.GetAttribute("id"));
				_UnionShopDesc.m_unionShopLv = XmlHelper.Str2Int(xmlnode.GetAttribute("unionShopLv"));
				_UnionShopDesc.m_unionLv = XmlHelper.Str2Int(xmlnode.GetAttribute("unionLv"));
				_UnionShopDesc.m_item = xmlnode.GetAttribute("item");
				_UnionShopDesc.m_contribution = XmlHelper.Str2Int(xmlnode.GetAttribute("contribution"));
				_UnionShopDesc.m_officelimit = XmlHelper.Str2Int(xmlnode.GetAttribute("officelimit"));
				_UnionShopDesc.m_timeslimit = XmlHelper.Str2Int(xmlnode.GetAttribute("timeslimit"));
				_UnionShopDesc.m_numlimit = XmlHelper.Str2Int(xmlnode.GetAttribute("numlimit"));
			}
			// There is no id uniqueness check: repeated ids produce separate records.
			desc.Add(_UnionShopDesc);
		}
		return desc.ToArray();
	}
}
