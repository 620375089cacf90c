/*
 * Turns a UnionOfficeConfig XML string into UnionOfficeDesc records, one per direct
 * UnionOfficeDesc child. Besides a few Str2Int values and the raw office text, each record carries
 * ten bool fields read with XmlHelper.Str2Bool and one float read with XmlHelper.Str2Float. Parse
 * returns null for a wrong root and otherwise an array in document order.
 */
using System.Collections.Generic;
using System.Xml;
public class UnionOfficeDesc
{
	public int	m_id;
	public string	m_office;
	public int	m_officeLv;
	public int	m_contribution;
	public int	m_ranking;
	public bool	m_opNotice;
	public bool	m_opExamine;
	public bool	m_opMember;
	public bool	m_opDemise;
	public bool	m_opUp;
	public bool	m_opDissolution;
	public bool	m_opTick;
	public bool	m_opSummon;
	/// <summary>
	/// The field and its attribute are both spelled oPreset, without the op prefix of the
	/// neighbouring fields; the attribute lookup needs that exact spelling.
	/// </summary>
	public bool	m_oPreset;
	public bool	m_opUnionWar;
	/// <summary>
	/// The only float in these records, filled by XmlHelper.Str2Float from the welfare attribute.
	/// </summary>
	public float	m_welfare;

	public  static UnionOfficeDesc[] Parse(string xmlText)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlText);
		XmlNode root = xmlDoc.SelectSingleNode("UnionOfficeConfig");
		if(null == root)
		{
			return null;
		}
		List<UnionOfficeDesc> desc = new List<UnionOfficeDesc>();
		XmlNodeList xmlnodeList = root.SelectNodes("UnionOfficeDesc"); 
		for(int j=0; j<xmlnodeList.Count; j++)
		{ 
			// With as, a non-element entry becomes null and the following line skips it; a direct
			// cast would instead throw InvalidCastException.
			XmlElement xmlnode = xmlnodeList[j] as XmlElement; //必用as,不能用强制类型转换  
			if (null == xmlnode) continue;

			UnionOfficeDesc _UnionOfficeDesc = new UnionOfficeDesc();
			{	// parse node
				_UnionOfficeDesc.m_id = XmlHelper.Str2Int(xmlnode.GetAttribute("id"));
				_UnionOfficeDesc.m_office = xmlnode.GetAttribute("office");
				_UnionOfficeDesc.m_officeLv = XmlHelper.Str2Int(xmlnode.GetAttribute("officeLv"));
				_UnionOfficeDesc.m_contribution = XmlHelper.Str2Int(xmlnode.GetAttribute("contribution"));
				_UnionOfficeDesc.m_ranking = XmlHelper.Str2Int(xmlnode.GetAttribute("ranking"));
				_UnionOfficeDesc.m_opNotice = XmlHelper.Str2Bool(xmlnode.GetAttribute("opNotice"));
				_UnionOfficeDesc.m_opExamine = XmlHelper.Str2Bool(xmlnode.GetAttribute("opExamine"));
				_UnionOfficeDesc.m_opMember = XmlHelper.Str2Bool(xmlnode.GetAttribute("opMember"));
				_UnionOfficeDesc.m_opDemise = XmlHelper.Str2Bool(xmlnode.GetAttribute("opDemise"));
				_UnionOfficeDesc.m_opUp = XmlHelper.Str2Bool(xmlnode.GetAttribute("opUp"));
				_UnionOfficeDesc.m_opDissolution = XmlHelper.Str2Bool(xmlnode.GetAttribute("opDissolution"));
				_UnionOfficeDesc.m_opTick = XmlHelper.Str2Bool(xmlnode.GetAttribute("opTick"));
				_UnionOfficeDesc.m_opSummon = XmlHelper.Str2Bool(xmlnode.GetAttribute("opSummon"));
				_UnionOfficeDesc.m_oPreset = XmlHelper.Str2Bool(xmlnode.GetAttribute("oPreset"));
				_UnionOfficeDesc.m_opUnionWar = XmlHelper.Str2Bool(xmlnode.GetAttribute("opUnionWar"));
				_UnionOfficeDesc.m_welfare = XmlHelper.Str2Float(xmlnode.GetAttribute("welfare"));
			}
			desc.Add(_UnionOfficeDesc);
		}
		return desc.ToArray();
	}
}
