/*
 * Reads a ServerConfig XML text into ServerDesc records, one for each ServerDesc child, holding an
 * id, a name, an address, a port and status values. Parse converts the numeric attributes with
 * XmlHelper.Str2Int and copies the rest as text.
 */
using System.Collections.Generic;
using System.Xml;

public class ServerDesc
{
    public int m_id;
    public string m_name;
    public string m_ip;
    public int m_port;
    public int m_state;
    public int m_recommend;
    public string m_tips;

	public static ServerDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		// External DTDs and entities in the text are not resolved because the resolver is cleared.
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		XmlNode docRoot = doc.SelectSingleNode( "ServerConfig" );
		if ( null == docRoot )
			return null;
	
		List<ServerDesc> descs = new List<ServerDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "ServerDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			ServerDesc desc = new ServerDesc();
	
			desc.m_id = XmlHelper.Str2Int( element.GetAttribute( "id" ) );
			desc.m_name = element.GetAttribute( "name" );
			// The ip attribute is stored as given, without validation or name resolution.
			desc.m_ip = element.GetAttribute( "ip" );
			// The port is read as a plain int, and no range check against valid port numbers
			// happens here.
			desc.m_port = XmlHelper.Str2Int( element.GetAttribute( "port" ) );
			desc.m_state = XmlHelper.Str2Int( element.GetAttribute( "state" ) );
			desc.m_recommend = XmlHelper.Str2Int( element.GetAttribute( "recommend" ) );
			desc.m_tips = element.GetAttribute( "tips" );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
