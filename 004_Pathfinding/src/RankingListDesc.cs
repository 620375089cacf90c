/*
 * Turns a RankingListConfig XML text into an array of RankingListDesc records, one for each
 * RankingListDesc child element of that root. Parse is the only entry point. It loads the text,
 * finds the root, and then copies each element's attributes into the public fields, converting
 * numeric and list values through XmlHelper. Records keep document order, and no state is shared
 * between calls.
 */
using System.Collections.Generic;
using System.Xml;

public class RankingListDesc
{
    public int m_id;
    public int m_rankingListType;
    public int m_groupType;
    public string m_icon;
    public string m_groupName;
    public int m_lvLowerlimit;
    public int m_lvUpperLimit;
    public int m_rankUpperLimit;
    public int m_rankLowerlimit;
    public string m_title;
    public string[] m_award;
    public long m_cycle;

	public static RankingListDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		// Clearing the resolver stops the parser from fetching external DTDs or entities named in
		// the text. LoadXml throws XmlException on malformed input rather than returning null.
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		// The path is relative to the document node, so it matches only when the root element
		// itself is named RankingListConfig. Any other root yields null, while a correct root with
		// no entries yields an empty array.
		XmlNode docRoot = doc.SelectSingleNode( "RankingListConfig" );
		if ( null == docRoot )
			return null;
	
		List<RankingListDesc> descs = new List<RankingListDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "RankingListDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			RankingListDesc desc = new RankingListDesc();
	
			desc.m_id = XmlHelper.Str2Int( element.GetAttribute( "id" ) );
			desc.m_rankingListType = XmlHelper.Str2Int( element.GetAttribute( "rankingListType" ) );
			desc.m_groupType = XmlHelper.Str2Int( element.GetAttribute( "groupType" ) );
			desc.m_icon = element.GetAttribute( "icon" );
			desc.m_groupName = element.GetAttribute( "groupName" );
			desc.m_lvLowerlimit = XmlHelper.Str2Int( element.GetAttribute( "lvLowerlimit" ) );
			desc.m_lvUpperLimit = XmlHelper.Str2Int( element.GetAttribute( "lvUpperLimit" ) );
			desc.m_rankUpperLimit = XmlHelper.Str2Int( element.GetAttribute( "rankUpperLimit" ) );
			desc.m_rankLowerlimit = XmlHelper.Str2Int( element.GetAttribute( "rankLowerlimit" ) );
			desc.m_title = element.GetAttribute( "title" );
			desc.m_award = XmlHelper.Str2StrArray( element.GetAttribute( "award" ) );
			// m_cycle is the one field here converted to long rather than int.
			desc.m_cycle = XmlHelper.Str2Long( element.GetAttribute( "cycle" ) );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
