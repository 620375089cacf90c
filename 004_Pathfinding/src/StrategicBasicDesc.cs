/*
 * Parses a StrategicBasicConfig XML text into StrategicBasicDesc records. Each record links an id
 * and an armyType to a strategicsid, a name and two integer values, addExp and addFatigue. All
 * numeric attributes go through XmlHelper.Str2Int, and record order follows the document.
 */
using System.Collections.Generic;
using System.Xml;

public class StrategicBasicDesc
{
    public int m_id;
    public int m_armyType;
    public int m_strategicsid;
    public string m_strategicsname;
    public int m_addExp;
    public int m_addFatigue;

	public static StrategicBasicDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		// Null here signals a wrong root element name, which is distinct from an empty but valid
		// config.
		XmlNode docRoot = doc.SelectSingleNode( "StrategicBasicConfig" );
		if ( null == docRoot )
			return null;
	
		List<StrategicBasicDesc> descs = new List<StrategicBasicDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "StrategicBasicDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			StrategicBasicDesc desc = new StrategicBasicDesc();
	
			desc.m_id = XmlHelper.Str2Int( element.GetAttribute( "id" ) );
			desc.m_armyType = XmlHelper.Str2Int( element.GetAttribute( "armyType" ) );
			// The attribute names are the lower-case strategicsid and strategicsname. GetAttribute
			// is case-sensitive, so the XML must match that spelling exactly.
			desc.m_strategicsid = XmlHelper.Str2Int( element.GetAttribute( "strategicsid" ) );
			desc.m_strategicsname = element.GetAttribute( "strategicsname" );
			desc.m_addExp = XmlHelper.Str2Int( element.GetAttribute( "addExp" ) );
			desc.m_addFatigue = XmlHelper.Str2Int( element.GetAttribute( "addFatigue" ) );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
