/*
 * Parses a TrialBuffConfig XML string into an array of TrialBuffDesc records, one per direct
 * TrialBuffDesc child, keeping text attributes as read and converting numeric ones with
 * XmlHelper.Str2Int. Ids are not checked, so duplicate entries all appear in the result in
 * document order. A root other than TrialBuffConfig gives null.
 */
using System.Collections.Generic;
using System.Xml;
public class TrialBuffDesc
{
	public int	m_id;
	public string	m_name;
	public int	m_lv;
	public string	m_desc;
	public int	m_attr;
	public int	m_expend;

	public  static TrialBuffDesc[] Parse(string xmlText)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlText);
		XmlNode root = xmlDoc.SelectSingleNode("TrialBuffConfig");
		if(null == root)
		{
			return null;
		}
		List<TrialBuffDesc> desc = new List<TrialBuffDesc>();
		XmlNodeList xmlnodeList = root.SelectNodes("TrialBuffDesc"); 
		for(int j=0; j<xmlnodeList.Count; j++)
		{ 
			// Any entry that is not an element turns into null through as, and the next line skips
			// it instead of stopping the parse.
			XmlElement xmlnode = xmlnodeList[j] as XmlElement; //必用as,不能用强制类型转换  
			if (null == xmlnode) continue;

			TrialBuffDesc _TrialBuffDesc = new TrialBuffDesc();
			{	// parse node
				_TrialBuffDesc.m_id = XmlHelper.Str2Int(xmlnode.GetAttribute("id"));
				_TrialBuffDesc.m_name = xmlnode.GetAttribute("name");
				_TrialBuffDesc.m_lv = XmlHelper.Str2Int(xmlnode.GetAttribute("lv"));
				_TrialBuffDesc.m_desc = xmlnode.GetAttribute("desc");
				_TrialBuffDesc.m_attr = XmlHelper.Str2Int(xmlnode.GetAttribute("attr"));
				_TrialBuffDesc.m_expend = XmlHelper.Str2Int(xmlnode.GetAttribute("expend"));
			}
			desc.Add(_TrialBuffDesc);
		}
		return desc.ToArray();
	}
}
