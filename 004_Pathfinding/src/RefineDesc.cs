/*
 * Converts a RefineConfig XML text into RefineDesc records, each carrying an itemId, a name and
 * five consumption lists. Parse walks the root's RefineDesc children in order. It turns each
 * refineConsum attribute into a string array through XmlHelper.Str2StrArray.
 */
using System.Collections.Generic;
using System.Xml;

public class RefineDesc
{
    public int m_itemId;
    public string m_name;
    public string[] m_refineConsum1;
    public string[] m_refineConsum2;
    public string[] m_refineConsum3;
    public string[] m_refineConsum4;
    public string[] m_refineConsum5;

	public static RefineDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		// A root with a different name makes Parse return null. An empty RefineConfig gives a
		// zero-length array.
		XmlNode docRoot = doc.SelectSingleNode( "RefineConfig" );
		if ( null == docRoot )
			return null;
	
		List<RefineDesc> descs = new List<RefineDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "RefineDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			RefineDesc desc = new RefineDesc();
	
			desc.m_itemId = XmlHelper.Str2Int( element.GetAttribute( "itemId" ) );
			desc.m_name = element.GetAttribute( "name" );
			// The five lists are parsed independently, so a missing attribute affects only its own
			// field. That field receives whatever Str2StrArray returns for an empty string.
			desc.m_refineConsum1 = XmlHelper.Str2StrArray( element.GetAttribute( "refineConsum1" ) );
			desc.m_refineConsum2 = XmlHelper.Str2StrArray( element.GetAttribute( "refineConsum2" ) );
			desc.m_refineConsum3 = XmlHelper.Str2StrArray( element.GetAttribute( "refineConsum3" ) );
			desc.m_refineConsum4 = XmlHelper.Str2StrArray( element.GetAttribute( "refineConsum4" ) );
			desc.m_refineConsum5 = XmlHelper.Str2StrArray( element.GetAttribute( "refineConsum5" ) );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
