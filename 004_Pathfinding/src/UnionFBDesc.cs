/*
 * Reads a UnionFBConfig XML string into UnionFBDesc records, one per direct UnionFBDesc child.
 * Four ids are converted with Str2Int and three list attributes become string arrays via
 * Str2StrArray. The rest are stored exactly as they appear in the attribute text. Null comes back
 * for a wrong root, and an empty array for a root with no such children.
 */
using System.Collections.Generic;
using System.Xml;
public class UnionFBDesc
{
	public int	m_levelId;
	public int	m_preId;
	public int	m_nextId;
	public int	m_chapter;
	/// <summary>
	/// time is kept as text; no numeric or time parsing happens here.
	/// </summary>
	public string	m_time;
	public string	m_scene;
	public string	m_levelHead;
	public string	m_monsterFight;
	public string	m_bossFight;
	public string[] m_monsterList;
	/// <summary>
	/// bossList stays a single raw string, whereas monsterList is converted to an array, so code
	/// reading these two fields must handle them differently.
	/// </summary>
	public string	m_bossList;
	public string	m_fightDrop;
	public string[] m_personalDrop;
	public string[] m_unionDrop;

	public  static UnionFBDesc[] Parse(string xmlText)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlText);
		XmlNode root = xmlDoc.SelectSingleNode("UnionFBConfig");
		if(null == root)
		{
			return null;
		}
		List<UnionFBDesc> desc = new List<UnionFBDesc>();
		XmlNodeList xmlnodeList = root.SelectNodes("UnionFBDesc"); 
		for(int j=0; j<xmlnodeList.Count; j++)
		{ 
			XmlElement xmlnode = xmlnodeList[j] as XmlElement; //必用as,不能用强制类型转换  
			if (null == xmlnode) continue;

			UnionFBDesc _UnionFBDesc = new UnionFBDesc();
			{	// parse node
				_UnionFBDesc.m_levelId = XmlHelper.Str2Int(xmlnode.GetAttribute("levelId"));
				_UnionFBDesc.m_preId = XmlHelper.Str2Int(xmlnode.GetAttribute("preId"));
				_UnionFBDesc.m_nextId = XmlHelper.Str2Int(xmlnode.GetAttribute("nextId"));
				_UnionFBDesc.m_chapter = XmlHelper.Str2Int(xmlnode.GetAttribute("chapter"));
				_UnionFBDesc.m_time = xmlnode.GetAttribute("time");
				_UnionFBDesc.m_scene = xmlnode.GetAttribute("scene");
				_UnionFBDesc.m_levelHead = xmlnode.GetAttribute("levelHead");
				_UnionFBDesc.m_monsterFight = xmlnode.GetAttribute("monsterFight");
				_UnionFBDesc.m_bossFight = xmlnode.GetAttribute("bossFight");
				_UnionFBDesc.m_monsterList = XmlHelper.Str2StrArray(xmlnode.GetAttribute("monsterList"));
				_UnionFBDesc.m_bossList = xmlnode.GetAttribute("bossList");
				_UnionFBDesc.m_fightDrop = xmlnode.GetAttribute("fightDrop");
				_UnionFBDesc.m_personalDrop = XmlHelper.Str2StrArray(xmlnode.GetAttribute("personalDrop"));
				_UnionFBDesc.m_unionDrop = XmlHelper.Str2StrArray(xmlnode.GetAttribute("unionDrop"));
			}
			desc.Add(_UnionFBDesc);
		}
		return desc.ToArray();
	}
}
