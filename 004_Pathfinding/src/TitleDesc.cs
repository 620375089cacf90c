/*
 * Reads a TitleConfig XML string into TitleDesc records, one per direct TitleDesc child, in
 * document order. The single static Parse loads the text, checks the root name, then walks the
 * children and copies their attributes into fields. It returns null for a wrong root and an empty
 * array for a root with no TitleDesc children.
 */
using System.Collections.Generic;
using System.Xml;
public class TitleDesc
{
	public int	m_id;
	public string	m_name;
	public int	m_level;
	public int	m_order;
	public string	m_icon;
	public string	m_cartoon;
	public int	m_type;
	public int	m_value1;
	public int	m_value2;
	public int	m_list;
	public int	m_next;
	public int	m_cycle;
	public int	m_isOpen;
	public string	m_desc;
	/// <summary>
	/// Built by XmlHelper.Str2StringToIntArray from the effect attribute, so each entry pairs a
	/// string key with an int; nothing in this method checks or merges the keys.
	/// </summary>
	public KeyValuePair<string, int>[] m_effect;

	public  static TitleDesc[] Parse(string xmlText)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlText);
		XmlNode root = xmlDoc.SelectSingleNode("TitleConfig");
		if(null == root)
		{
			return null;
		}
		List<TitleDesc> desc = new List<TitleDesc>();
		XmlNodeList xmlnodeList = root.SelectNodes("TitleDesc"); 
		for(int j=0; j<xmlnodeList.Count; j++)
		{ 
			XmlElement xmlnode = xmlnodeList[j] as XmlElement; //必用as,不能用强制类型转换  
			if (null == xmlnode) continue;

			TitleDesc _TitleDesc = new TitleDesc();
			{	// parse node
				// For a missing attribute GetAttribute returns an empty string, so the field gets
				// whatever the XmlHelper converter yields for empty input rather than failing at
				// this line.
				_TitleDesc.m_id = XmlHelper.Str2Int(xmlnode.GetAttribute("id"));
				_TitleDesc.m_name = xmlnode.GetAttribute("name");
				_TitleDesc.m_level = XmlHelper.Str2Int(xmlnode.GetAttribute("level"));
				_TitleDesc.m_order = XmlHelper.Str2Int(xmlnode.GetAttribute("order"));
				_TitleDesc.m_icon = xmlnode.GetAttribute("icon");
				_TitleDesc.m_cartoon = xmlnode.GetAttribute("cartoon");
				_TitleDesc.m_type = XmlHelper.Str2Int(xmlnode.GetAttribute("type"));
				_TitleDesc.m_value1 = XmlHelper.Str2Int(xmlnode.GetAttribute("value1"));
				_TitleDesc.m_value2 = XmlHelper.Str2Int(xmlnode.GetAttribute("value2"));
				_TitleDesc.m_list = XmlHelper.Str2Int(xmlnode.GetAttribute("list"));
				_TitleDesc.m_next = XmlHelper.Str2Int(xmlnode.GetAttribute("next"));
				_TitleDesc.m_cycle = XmlHelper.Str2Int(xmlnode.GetAttribute("cycle"));
				_TitleDesc.m_isOpen = XmlHelper.Str2Int(xmlnode.GetAttribute("isOpen"));
				_TitleDesc.m_desc = xmlnode.GetAttribute("desc");
				_TitleDesc.m_effect = XmlHelper.Str2StringToIntArray(xmlnode.GetAttribute("effect"));
			}
			desc.Add(_TitleDesc);
		}
		return desc.ToArray();
	}
}
