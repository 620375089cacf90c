/*
 * Converts a TrialConfig XML string into TrialDesc records, one per direct TrialDesc child
 * element. Each record holds a chapId plus six numbered slots of parallel attributes (level,
 * money, award, getExp, awardHeroExpItem) and two getItem lists. Every slot is read independently
 * by its name. Parse does not relate the numbered slots to one another, so a missing or extra
 * attribute in one slot leaves the others untouched. A root other than TrialConfig returns null;
 * an empty TrialConfig returns an empty array.
 */
using System.Collections.Generic;
using System.Xml;
public class TrialDesc
{
	public int	m_chapId;
	public int	m_level1;
	public int	m_level2;
	public int	m_level3;
	public int	m_level4;
	public int	m_level5;
	public int	m_level6;
	/// <summary>
	/// The only int array in the record, built by XmlHelper.Str2IntArray from needFightValue. Its
	/// length is whatever that attribute yields and is not tied to the six level fields.
	/// </summary>
	public int[]	m_needFightValue;
	public int	m_needTili;
	public int	m_money1;
	/// <summary>
	/// Each moneyN/awardN pair comes from its own two attributes: the money is a single int from
	/// Str2Int, and the award is a string array from Str2StrArray.
	/// </summary>
	public string[] m_award1;
	public int	m_money2;
	public string[] m_award2;
	public int	m_money3;
	public string[] m_award3;
	public int	m_money4;
	public string[] m_award4;
	public int	m_money5;
	public string[] m_award5;
	public int	m_money6;
	public string[] m_award6;
	public int	m_getExp1;
	public int	m_getExp2;
	public int	m_getExp3;
	public int	m_getExp4;
	public int	m_getExp5;
	public int	m_getExp6;
	/// <summary>
	/// Six string arrays, read from awardHeroExpItem1 through awardHeroExpItem6 by Str2StrArray.
	/// </summary>
	public string[] m_awardHeroExpItem1;
	public string[] m_awardHeroExpItem2;
	public string[] m_awardHeroExpItem3;
	public string[] m_awardHeroExpItem4;
	public string[] m_awardHeroExpItem5;
	public string[] m_awardHeroExpItem6;
	/// <summary>
	/// Only two getItem attributes are read, getItem1 and getItem2, not six like the other numbered
	/// groups.
	/// </summary>
	public string[] m_getItem1;
	public string[] m_getItem2;

	public  static TrialDesc[] Parse(string xmlText)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlText);
		XmlNode root = xmlDoc.SelectSingleNode("TrialConfig");
		if(null == root)
		{
			return null;
		}
		List<TrialDesc> desc = new List<TrialDesc>();
		XmlNodeList xmlnodeList = root.SelectNodes("TrialDesc"); 
		// Iterates in document order and the list is never sorted, so the returned array keeps the
		// XML ordering rather than chapId order.
		for(int j=0; j<xmlnodeList.Count; j++)
		{ 
			XmlElement xmlnode = xmlnodeList[j] as XmlElement; //必用as,不能用强制类型转换  
			if (null == xmlnode) continue;

			TrialDesc _TrialDesc = new TrialDesc();
			{	// parse node
				// Attribute lookups are case-sensitive, so the XML must spell chapId with exactly
				// this casing.
				_TrialDesc.m_chapId = XmlHelper.Str2Int(xmlnode.GetAttribute("chapId"));
				_TrialDesc.m_level1 = XmlHelper.Str2Int(xmlnode.GetAttribute("level1"));
				_TrialDesc.m_level2 = XmlHelper.Str2Int(xmlnode.GetAttribute("level2"));
				_TrialDesc.m_level3 = XmlHelper.Str2Int(xmlnode.GetAttribute("level3"));
				_TrialDesc.m_level4 = XmlHelper.Str2Int(xmlnode.GetAttribute("level4"));
				_TrialDesc.m_level5 = XmlHelper.Str2Int(xmlnode.GetAttribute("level5"));
				_TrialDesc.m_level6 = XmlHelper.Str2Int(xmlnode.GetAttribute("level6"));
				_TrialDesc.m_needFightValue = XmlHelper.Str2IntArray(xmlnode.GetAttribute("needFightValue"));
				_TrialDesc.m_needTili = XmlHelper.Str2Int(xmlnode.GetAttribute("needTili"));
				_TrialDesc.m_money1 = XmlHelper.Str2Int(xmlnode.GetAttribute("money1"));
				_TrialDesc.m_award1 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("award1"));
				_TrialDesc.m_money2 = XmlHelper.Str2Int(xmlnode.GetAttribute("money2"));
				_TrialDesc.m_award2 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("award2"));
				_TrialDesc.m_money3 = XmlHelper.Str2Int(xmlnode.GetAttribute("money3"));
				_TrialDesc.m_award3 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("award3"));
				_TrialDesc.m_money4 = XmlHelper.Str2Int(xmlnode.GetAttribute("money4"));
				_TrialDesc.m_award4 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("award4"));
				_TrialDesc.m_money5 = XmlHelper.Str2Int(xmlnode.GetAttribute("money5"));
				_TrialDesc.m_award5 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("award5"));
				_TrialDesc.m_money6 = XmlHelper.Str2Int(xmlnode.GetAttribute("money6"));
				_TrialDesc.m_award6 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("award6"));
				_TrialDesc.m_getExp1 = XmlHelper.Str2Int(xmlnode.GetAttribute("getExp1"));
				_TrialDesc.m_getExp2 = XmlHelper.Str2Int(xmlnode.GetAttribute("getExp2"));
				_TrialDesc.m_getExp3 = XmlHelper.Str2Int(xmlnode.GetAttribute("getExp3"));
				_TrialDesc.m_getExp4 = XmlHelper.Str2Int(xmlnode.GetAttribute("getExp4"));
				_TrialDesc.m_getExp5 = XmlHelper.Str2Int(xmlnode.GetAttribute("getExp5"));
				_TrialDesc.m_getExp6 = XmlHelper.Str2Int(xmlnode.GetAttribute("getExp6"));
				_TrialDesc.m_awardHeroExpItem1 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("awardHeroExpItem1"));
				_TrialDesc.m_awardHeroExpItem2 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("awardHeroExpItem2"));
				_TrialDesc.m_awardHeroExpItem3 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("awardHeroExpItem3"));
				_TrialDesc.m_awardHeroExpItem4 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("awardHeroExpItem4"));
				_TrialDesc.m_awardHeroExpItem5 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("awardHeroExpItem5"));
				_TrialDesc.m_awardHeroExpItem6 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("awardHeroExpItem6"));
				_TrialDesc.m_getItem1 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("getItem1"));
				_TrialDesc.m_getItem2 = XmlHelper.Str2StrArray(xmlnode.GetAttribute("getItem2"));
			}
			desc.Add(_TrialDesc);
		}
		return desc.ToArray();
	}
}
