/*
 * Converts a StrategicsConfig XML text into StrategicsDesc rows, one for each StrategicsDesc child
 * of the root. Each row holds id, armyType, lvl, exp and two text attribute fields. The integers
 * go through XmlHelper.Str2Int.
 */
using System.Collections.Generic;
using System.Xml;

public class StrategicsDesc
{
    public int m_id;
    public int m_armyType;
    public int m_lvl;
    public int m_exp;
    public string m_attrName;
    public string m_attr;

	public static StrategicsDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		// Returns null for a mismatched root, and an empty array for a StrategicsConfig root with
		// no entries.
		XmlNode docRoot = doc.SelectSingleNode( "StrategicsConfig" );
		if ( null == docRoot )
			return null;
	
		List<StrategicsDesc> descs = new List<StrategicsDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "StrategicsDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			StrategicsDesc desc = new StrategicsDesc();
	
			desc.m_id = XmlHelper.Str2Int( element.GetAttribute( "id" ) );
			desc.m_armyType = XmlHelper.Str2Int( element.GetAttribute( "armyType" ) );
			desc.m_lvl = XmlHelper.Str2Int( element.GetAttribute( "lvl" ) );
			desc.m_exp = XmlHelper.Str2Int( element.GetAttribute( "exp" ) );
			// attrName and attr remain raw strings; this parser does no splitting or pairing on
			// them.
			desc.m_attrName = element.GetAttribute( "attrName" );
			desc.m_attr = element.GetAttribute( "attr" );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
