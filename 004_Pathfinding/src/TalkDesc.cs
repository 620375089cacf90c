/*
 * Parses a TalkConfig XML text into TalkDesc lines, one for each TalkDesc child element, in
 * document order. Integers come from XmlHelper.Str2Int, and auto and skip come from Str2Bool. The
 * content, sound and endFunction attributes are copied as text. Parse returns null for a wrong
 * root and an empty array when no TalkDesc elements exist.
 */
using System.Collections.Generic;
using System.Xml;

public class TalkDesc
{
    public int m_id;
    public int m_index;
    public string m_content;
    public int m_speaker;
    public string m_soundMen;
    public string m_soundWomen;
    public bool m_auto;
    public int m_speed;
    public string m_endFunction;
    public bool m_skip;

	public static TalkDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		// External references in the XML are not resolved because the resolver is null.
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		XmlNode docRoot = doc.SelectSingleNode( "TalkConfig" );
		if ( null == docRoot )
			return null;
	
		List<TalkDesc> descs = new List<TalkDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "TalkDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			TalkDesc desc = new TalkDesc();
	
			desc.m_id = XmlHelper.Str2Int( element.GetAttribute( "id" ) );
			desc.m_index = XmlHelper.Str2Int( element.GetAttribute( "index" ) );
			desc.m_content = element.GetAttribute( "content" );
			desc.m_speaker = XmlHelper.Str2Int( element.GetAttribute( "speaker" ) );
			desc.m_soundMen = element.GetAttribute( "soundMen" );
			desc.m_soundWomen = element.GetAttribute( "soundWomen" );
			// auto and skip are the only booleans, and the spellings they accept depend on
			// Str2Bool.
			desc.m_auto = XmlHelper.Str2Bool( element.GetAttribute( "auto" ) );
			desc.m_speed = XmlHelper.Str2Int( element.GetAttribute( "speed" ) );
			// endFunction is stored as a plain string; nothing here checks or invokes it.
			desc.m_endFunction = element.GetAttribute( "endFunction" );
			desc.m_skip = XmlHelper.Str2Bool( element.GetAttribute( "skip" ) );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
