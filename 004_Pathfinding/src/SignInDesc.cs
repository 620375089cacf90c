/*
 * Parses a SignInConfig XML text into SignInDesc records, reading id, round, key, awardNeed and
 * awardRate as integers. Elements are handled in document order, and each one becomes one array
 * entry.
 */
using System.Collections.Generic;
using System.Xml;

public class SignInDesc
{
    public int m_id;
    public int m_round;
    public int m_key;
    public int m_awardNeed;
    public int m_awardRate;
    public string m_award;

	public static SignInDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		// Returns null for a root with another name, and an empty array when SignInConfig holds no
		// SignInDesc elements.
		XmlNode docRoot = doc.SelectSingleNode( "SignInConfig" );
		if ( null == docRoot )
			return null;
	
		List<SignInDesc> descs = new List<SignInDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "SignInDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			SignInDesc desc = new SignInDesc();
	
			desc.m_id = XmlHelper.Str2Int( element.GetAttribute( "id" ) );
			desc.m_round = XmlHelper.Str2Int( element.GetAttribute( "round" ) );
			desc.m_key = XmlHelper.Str2Int( element.GetAttribute( "key" ) );
			desc.m_awardNeed = XmlHelper.Str2Int( element.GetAttribute( "awardNeed" ) );
			desc.m_awardRate = XmlHelper.Str2Int( element.GetAttribute( "awardRate" ) );
			// award is kept as one raw string, not split into an array, so any list structure
			// inside it is left to the consumer.
			desc.m_award = element.GetAttribute( "award" );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
