/*
 * Reads a SummonConfig XML text into SummonDesc records, one for each SummonDesc child, in
 * document order. Attribute names carry the same prefixes as the fields, for example nId for
 * m_nId. attrRatio is the one value converted into string-to-int pairs, through
 * XmlHelper.Str2StringToIntArray.
 */
using System.Collections.Generic;
using System.Xml;

public class SummonDesc
{
    public int m_nId;
    public int m_nMonsterId;
    public int m_nType;
    public KeyValuePair<string, int>[] m_attrRatio;
    public int m_nCount;
    public float m_fLiftTime;
    public int m_nWeight;
    public string m_strShowEffect;
    public string m_strHideEffect;

	public static SummonDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		// Returns null if the root element is not SummonConfig, and an empty array if it has no
		// SummonDesc children.
		XmlNode docRoot = doc.SelectSingleNode( "SummonConfig" );
		if ( null == docRoot )
			return null;
	
		List<SummonDesc> descs = new List<SummonDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "SummonDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			SummonDesc desc = new SummonDesc();
	
			desc.m_nId = XmlHelper.Str2Int( element.GetAttribute( "nId" ) );
			desc.m_nMonsterId = XmlHelper.Str2Int( element.GetAttribute( "nMonsterId" ) );
			desc.m_nType = XmlHelper.Str2Int( element.GetAttribute( "nType" ) );
			// The pair array comes straight from XmlHelper, which defines its element format and
			// its result for empty text.
			desc.m_attrRatio = XmlHelper.Str2StringToIntArray( element.GetAttribute( "attrRatio" ) );
			desc.m_nCount = XmlHelper.Str2Int( element.GetAttribute( "nCount" ) );
			// fLiftTime is read as a float, while strShowEffect and strHideEffect below stay raw
			// strings.
			desc.m_fLiftTime = XmlHelper.Str2Float( element.GetAttribute( "fLiftTime" ) );
			desc.m_nWeight = XmlHelper.Str2Int( element.GetAttribute( "nWeight" ) );
			desc.m_strShowEffect = element.GetAttribute( "strShowEffect" );
			desc.m_strHideEffect = element.GetAttribute( "strHideEffect" );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
