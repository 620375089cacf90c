/*
 * Reads a RechargeConfig XML text into an array of RechargeDesc records, one for each RechargeDesc
 * child of the root, in document order. Each attribute is copied to the field of the same name.
 * Text attributes are copied verbatim, and numeric ones go through XmlHelper as int or float. An
 * absent attribute gives GetAttribute's empty string, so text fields of a parsed element are never
 * null.
 */
using System.Collections.Generic;
using System.Xml;

public class RechargeDesc
{
    public int m_id;
    public string m_name;
    public int m_isOpen;
    public string m_desc;
    public string m_code;
    public string m_code2;
    public string m_code3;
    public string m_code4;
    public string m_code5;
    public string m_codeKakao1;
    public string m_codeKakao2;
    public string m_codeKakao3;
    public string m_icon;
    public float m_price;
    public string m_unit;
    public float m_price2;
    public string m_unit2;
    public string m_vipExp;
    public int m_gold;
    public int m_type;
    public string m_cycle;
    public int m_expGold;

	public static RechargeDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		// A null resolver keeps external DTD or entity references in the text from being fetched.
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		// Returns null when the root element has any other name. A RechargeConfig root with no
		// RechargeDesc children yields an empty array instead.
		XmlNode docRoot = doc.SelectSingleNode( "RechargeConfig" );
		if ( null == docRoot )
			return null;
	
		List<RechargeDesc> descs = new List<RechargeDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "RechargeDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			RechargeDesc desc = new RechargeDesc();
	
			desc.m_id = XmlHelper.Str2Int( element.GetAttribute( "id" ) );
			desc.m_name = element.GetAttribute( "name" );
			desc.m_isOpen = XmlHelper.Str2Int( element.GetAttribute( "isOpen" ) );
			desc.m_desc = element.GetAttribute( "desc" );
			// The eight code attributes are kept as raw strings, with no conversion and no check
			// for emptiness.
			desc.m_code = element.GetAttribute( "code" );
			desc.m_code2 = element.GetAttribute( "code2" );
			desc.m_code3 = element.GetAttribute( "code3" );
			desc.m_code4 = element.GetAttribute( "code4" );
			desc.m_code5 = element.GetAttribute( "code5" );
			desc.m_codeKakao1 = element.GetAttribute( "codeKakao1" );
			desc.m_codeKakao2 = element.GetAttribute( "codeKakao2" );
			desc.m_codeKakao3 = element.GetAttribute( "codeKakao3" );
			desc.m_icon = element.GetAttribute( "icon" );
			// price and price2 go through Str2Float, while their unit attributes stay as text.
			desc.m_price = XmlHelper.Str2Float( element.GetAttribute( "price" ) );
			desc.m_unit = element.GetAttribute( "unit" );
			desc.m_price2 = XmlHelper.Str2Float( element.GetAttribute( "price2" ) );
			desc.m_unit2 = element.GetAttribute( "unit2" );
			// vipExp, and cycle further down, are stored as text, unlike the numeric conversions
			// around them.
			desc.m_vipExp = element.GetAttribute( "vipExp" );
			desc.m_gold = XmlHelper.Str2Int( element.GetAttribute( "gold" ) );
			desc.m_type = XmlHelper.Str2Int( element.GetAttribute( "type" ) );
			desc.m_cycle = element.GetAttribute( "cycle" );
			desc.m_expGold = XmlHelper.Str2Int( element.GetAttribute( "expGold" ) );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
