/*
 * Reads a SoulShopConfig XML text into SoulShopDesc records, each with an id, an item name, an
 * item string, a purchase value and a need list. Parse visits the root's SoulShopDesc children in
 * order.
 */
using System.Collections.Generic;
using System.Xml;

public class SoulShopDesc
{
    public int m_id;
    public string m_itemName;
    public string m_item;
    public int m_purchase;
    public string[] m_need;

	public static SoulShopDesc[] Parse( string xmlText )
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml( xmlText );
	
		// Returns null when the root is not SoulShopConfig. Otherwise the result may still be an
		// empty array.
		XmlNode docRoot = doc.SelectSingleNode( "SoulShopConfig" );
		if ( null == docRoot )
			return null;
	
		List<SoulShopDesc> descs = new List<SoulShopDesc>();
		XmlNodeList nodeList = docRoot.SelectNodes( "SoulShopDesc" );
		for ( int iNode = 0; iNode < nodeList.Count; iNode++ )
		{
			XmlElement element = nodeList[iNode] as XmlElement;
			if ( null == element )
				continue;
	
			SoulShopDesc desc = new SoulShopDesc();
	
			desc.m_id = XmlHelper.Str2Int( element.GetAttribute( "id" ) );
			desc.m_itemName = element.GetAttribute( "itemName" );
			// item stays a single string, while need is split into an array by Str2StrArray.
			desc.m_item = element.GetAttribute( "item" );
			desc.m_purchase = XmlHelper.Str2Int( element.GetAttribute( "purchase" ) );
			desc.m_need = XmlHelper.Str2StrArray( element.GetAttribute( "need" ) );
            descs.Add(desc);
		}
	
		return descs.ToArray();
	}
}
