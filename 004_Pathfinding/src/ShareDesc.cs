/*
 * Turns a ShareConfig XML text into ShareDesc records, one for each ShareDesc child element, in
 * document order. Numeric attributes pass through XmlHelper.Str2Int. The shareContent and award
 * attributes become string arrays through Str2StrArray.
 */
using System.Collections.Generic;
using System.Xml;

public class ShareDesc
{
    public int m_id;
    public string m_shareName;
    public int m_shareType;
    public string[] m_shareContent;
    public string[] m_award;
    public int m_cycle;

	public static ShareDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		// A root with a different name returns null. This is distinct from the empty array
		// returned for a ShareConfig with no entries.
		XmlNode docRoot = doc.SelectSingleNode( "ShareConfig" );
		if ( null == docRoot )
			return null;
	
		List<ShareDesc> descs = new List<ShareDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "ShareDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			ShareDesc desc = new ShareDesc();
	
			desc.m_id = XmlHelper.Str2Int( element.GetAttribute( "id" ) );
			desc.m_shareName = element.GetAttribute( "shareName" );
			desc.m_shareType = XmlHelper.Str2Int( element.GetAttribute( "shareType" ) );
			desc.m_shareContent = XmlHelper.Str2StrArray( element.GetAttribute( "shareContent" ) );
			desc.m_award = XmlHelper.Str2StrArray( element.GetAttribute( "award" ) );
			// cycle is held as an int here and goes through the same Str2Int conversion as id and
			// shareType.
			desc.m_cycle = XmlHelper.Str2Int( element.GetAttribute( "cycle" ) );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
