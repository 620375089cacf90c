/*
 * Parses a ReloginConfig XML text into ReloginDesc records, in the order the ReloginDesc elements
 * appear. Each record pairs an integer key with an award list split by XmlHelper.Str2StrArray.
 */
using System.Collections.Generic;
using System.Xml;

public class ReloginDesc
{
    public int m_key;
    public string[] m_award;

	public static ReloginDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		// Null means the root element is not ReloginConfig. A matching root without entries
		// returns an empty array.
		XmlNode docRoot = doc.SelectSingleNode( "ReloginConfig" );
		if ( null == docRoot )
			return null;
	
		List<ReloginDesc> descs = new List<ReloginDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "ReloginDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			ReloginDesc desc = new ReloginDesc();
	
			desc.m_key = XmlHelper.Str2Int( element.GetAttribute( "key" ) );
			desc.m_award = XmlHelper.Str2StrArray( element.GetAttribute( "award" ) );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
