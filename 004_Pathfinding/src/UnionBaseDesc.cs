/*
 * Builds UnionBaseDesc records from a UnionBaseConfig XML string, one per direct UnionBaseDesc
 * child. Each value is converted according to its field's type: most attributes go through
 * XmlHelper.Str2Int, two flags through XmlHelper.Str2Bool, and desc stays as the raw string. The
 * static Parse keeps no state between calls and loads its own XmlDocument each time. It returns
 * null when the root is named differently and an empty array when the root has no matching
 * children.
 */
using System.Collections.Generic;
using System.Xml;
public class UnionBaseDesc
{
	public int	m_id;
	public int	m_unionLv;
	public string	m_desc;
	public int	m_useBuild;
	public int	m_useCapital;
	public int	m_buildCap;
	public int	m_capitalCap;
	public int	m_faith;
	public int	m_faithConsum;
	public int	m_membersCap;
	public int	m_perUseBuild;
	public int	m_wage;
	public int	m_gold;
	/// <summary>
	/// Read from the attribute spelled Master with a capital M. XML attribute names are
	/// case-sensitive, so a lowercase master in the data would not be picked up.
	/// </summary>
	public int	m_Master;
	public int	m_minister;
	/// <summary>
	/// Nine ordinal fields, first through ninth, each read on its own by Str2Int from the attribute
	/// of the same name. The code imposes no ordering or range on them.
	/// </summary>
	public int	m_first;
	public int	m_second;
	public int	m_third;
	public int	m_fourth;
	public int	m_fifth;
	public int	m_sixth;
	public int	m_seventh;
	public int	m_eighth;
	public int	m_ninth;
	/// <summary>
	/// The two open flags are the only bool fields, parsed by XmlHelper.Str2Bool from openUnionFb
	/// and openUnionBoss.
	/// </summary>
	public bool	m_openUnionFb;
	public bool	m_openUnionBoss;
	public int	m_fightersLimit;

	public  static UnionBaseDesc[] Parse(string xmlText)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlText);
		XmlNode root = xmlDoc.SelectSingleNode("UnionBaseConfig");
		if(null == root)
		{
			return null;
		}
		List<UnionBaseDesc> desc = new List<UnionBaseDesc>();
		XmlNodeList xmlnodeList = root.SelectNodes("UnionBaseDesc"); 
		// Each matching child becomes its own record even when ids repeat; a later duplicate does
		// not replace an earlier one.
		for(int j=0; j<xmlnodeList.Count; j++)
		{ 
			XmlElement xmlnode = xmlnodeList[j] as XmlElement; //必用as,不能用强制类型转换  
			if (null == xmlnode) continue;

			UnionBaseDesc _UnionBaseDesc = new UnionBaseDesc();
			{	// parse node
				_UnionBaseDesc.m_id = XmlHelper.Str2Int(xmlnode.GetAttribute("id"));
				_UnionBaseDesc.m_unionLv = XmlHelper.Str2Int(xmlnode.GetAttribute("unionLv"));
				_UnionBaseDesc.m_desc = xmlnode.GetAttribute("desc");
				_UnionBaseDesc.m_useBuild = XmlHelper.Str2Int(xmlnode.GetAttribute("useBuild"));
				_UnionBaseDesc.m_useCapital = XmlHelper.Str2Int(xmlnode.GetAttribute("useCapital"));
				_UnionBaseDesc.m_buildCap = XmlHelper.Str2Int(xmlnode.GetAttribute("buildCap"));
				_UnionBaseDesc.m_capitalCap = XmlHelper.Str2Int(xmlnode.GetAttribute("capitalCap"));
				_UnionBaseDesc.m_faith = XmlHelper.Str2Int(xmlnode.GetAttribute("faith"));
				_UnionBaseDesc.m_faithConsum = XmlHelper.Str2Int(xmlnode.GetAttribute("faithConsum"));
				_UnionBaseDesc.m_membersCap = XmlHelper.Str2Int(xmlnode.GetAttribute("membersCap"));
				_UnionBaseDesc.m_perUseBuild = XmlHelper.Str2Int(xmlnode.GetAttribute("perUseBuild"));
				_UnionBaseDesc.m_wage = XmlHelper.Str2Int(xmlnode.GetAttribute("wage"));
				_UnionBaseDesc.m_gold = XmlHelper.Str2Int(xmlnode.GetAttribute("gold"));
				_UnionBaseDesc.m_Master = XmlHelper.Str2Int(xmlnode.GetAttribute("Master"));
				_UnionBaseDesc.m_minister = XmlHelper.Str2Int(xmlnode.GetAttribute("minister"));
				_UnionBaseDesc.m_first = XmlHelper.Str2Int(xmlnode.GetAttribute("first"));
				_UnionBaseDesc.m_second = XmlHelper.Str2Int(xmlnode.GetAttribute("second"));
				_UnionBaseDesc.m_third = XmlHelper.Str2Int(xmlnode.GetAttribute("third"));
				_UnionBaseDesc.m_fourth = XmlHelper.Str2Int(xmlnode.GetAttribute("fourth"));
				_UnionBaseDesc.m_fifth = XmlHelper.Str2Int(xmlnode.GetAttribute("fifth"));
				_UnionBaseDesc.m_sixth = XmlHelper.Str2Int(xmlnode.GetAttribute("sixth"));
				_UnionBaseDesc.m_seventh = XmlHelper.Str2Int(xmlnode.GetAttribute("seventh"));
				_UnionBaseDesc.m_eighth = XmlHelper.Str2Int(xmlnode.GetAttribute("eighth"));
				_UnionBaseDesc.m_ninth = XmlHelper.Str2Int(xmlnode.GetAttribute("ninth"));
				_UnionBaseDesc.m_openUnionFb = XmlHelper.Str2Bool(xmlnode.GetAttribute("openUnionFb"));
				_UnionBaseDesc.m_openUnionBoss = XmlHelper.Str2Bool(xmlnode.GetAttribute("openUnionBoss"));
				_UnionBaseDesc.m_fightersLimit = XmlHelper.Str2Int(xmlnode.GetAttribute("fightersLimit"));
			}
			desc.Add(_UnionBaseDesc);
		}
		return desc.ToArray();
	}
}
