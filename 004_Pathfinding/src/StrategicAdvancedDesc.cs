/*
 * Builds StrategicAdvancedDesc records from a StrategicAdvancedConfig XML text, one for each
 * StrategicAdvancedDesc child, in document order. id, armyType, rank and condition become ints
 * through XmlHelper.Str2Int. consume, the two names, pictureName and attr are copied as raw
 * strings, so any structure inside them is left unparsed here.
 */
using System.Collections.Generic;
using System.Xml;

public class StrategicAdvancedDesc
{
    public int m_id;
    public int m_armyType;
    public int m_rank;
    public int m_condition;
    public string m_consume;
    public string m_name;
    public string m_rankName;
    public string m_pictureName;
    public string m_attr;

	public static StrategicAdvancedDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		// A root with another name returns null. A correct root with no children returns an empty
		// array.
		XmlNode docRoot = doc.SelectSingleNode( "StrategicAdvancedConfig" );
		if ( null == docRoot )
			return null;
	
		List<StrategicAdvancedDesc> descs = new List<StrategicAdvancedDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "StrategicAdvancedDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			StrategicAdvancedDesc desc = new StrategicAdvancedDesc();
	
			desc.m_id = XmlHelper.Str2Int( element.GetAttribute( "id" ) );
			desc.m_armyType = XmlHelper.Str2Int( element.GetAttribute( "armyType" ) );
			desc.m_rank = XmlHelper.Str2Int( element.GetAttribute( "rank" ) );
			desc.m_condition = XmlHelper.Str2Int( element.GetAttribute( "condition" ) );
			// GetAttribute yields an empty string for a missing attribute, so these text fields
			// end up empty rather than null.
			desc.m_consume = element.GetAttribute( "consume" );
			desc.m_name = element.GetAttribute( "name" );
			desc.m_rankName = element.GetAttribute( "rankName" );
			desc.m_pictureName = element.GetAttribute( "pictureName" );
			desc.m_attr = element.GetAttribute( "attr" );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
