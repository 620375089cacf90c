/*
 * Turns a TalentConfig XML text into TalentDesc records, one for each TalentDesc child element.
 * Each record mixes integers (id, lv, armyType, class), text (name, desc), string lists (front,
 * next, attr) and an int-to-int pair list for skill. Each value is produced by the matching
 * XmlHelper converter.
 */
using System.Collections.Generic;
using System.Xml;

public class TalentDesc
{
    public int m_id;
    public string m_name;
    public string m_desc;
    public int m_lv;
    public int m_armyType;
    public int m_class;
    public string[] m_front;
    public string[] m_next;
    public KeyValuePair<int, int>[] m_skill;
    public string[] m_attr;

	public static TalentDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		// Null signals a root named something other than TalentConfig. An empty TalentConfig gives
		// an empty array.
		XmlNode docRoot = doc.SelectSingleNode( "TalentConfig" );
		if ( null == docRoot )
			return null;
	
		List<TalentDesc> descs = new List<TalentDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "TalentDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			TalentDesc desc = new TalentDesc();
	
			desc.m_id = XmlHelper.Str2Int( element.GetAttribute( "id" ) );
			desc.m_name = element.GetAttribute( "name" );
			desc.m_desc = element.GetAttribute( "desc" );
			desc.m_lv = XmlHelper.Str2Int( element.GetAttribute( "lv" ) );
			desc.m_armyType = XmlHelper.Str2Int( element.GetAttribute( "armyType" ) );
			desc.m_class = XmlHelper.Str2Int( element.GetAttribute( "class" ) );
			// front and next are kept as string arrays, not converted to ints, so any references
			// inside them stay as text.
			desc.m_front = XmlHelper.Str2StrArray( element.GetAttribute( "front" ) );
			desc.m_next = XmlHelper.Str2StrArray( element.GetAttribute( "next" ) );
			// skill is the only attribute decoded into int pairs, through Str2IntToIntArray.
			desc.m_skill = XmlHelper.Str2IntToIntArray( element.GetAttribute( "skill" ) );
			desc.m_attr = XmlHelper.Str2StrArray( element.GetAttribute( "attr" ) );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
