/*
 * Converts a SkillUpConfig XML text into SkillUpDesc rows of lv, rate, num and needMoney, one for
 * each SkillUpDesc child of the root, in document order.
 */
using System.Collections.Generic;
using System.Xml;

public class SkillUpDesc
{
    public int m_lv;
    public float m_rate;
    public int m_num;
    public int m_needMoney;

	public static SkillUpDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		// LoadXml throws on malformed text, and the null resolver prevents external references
		// from being fetched.
		doc.LoadXml( xmlText );
	
		XmlNode docRoot = doc.SelectSingleNode( "SkillUpConfig" );
		if ( null == docRoot )
			return null;
	
		List<SkillUpDesc> descs = new List<SkillUpDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "SkillUpDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			SkillUpDesc desc = new SkillUpDesc();
	
			desc.m_lv = XmlHelper.Str2Int( element.GetAttribute( "lv" ) );
			// rate is the only float field; the other three go through Str2Int.
			desc.m_rate = XmlHelper.Str2Float( element.GetAttribute( "rate" ) );
			desc.m_num = XmlHelper.Str2Int( element.GetAttribute( "num" ) );
			desc.m_needMoney = XmlHelper.Str2Int( element.GetAttribute( "needMoney" ) );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
