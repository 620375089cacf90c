/*
 * Parses a MysteryStoreConfig XML document into MysteryStoreDesc records, one per MysteryStoreDesc
 * child of the root element, kept in document order. The fields are those of MysteryShopItemDesc
 * plus lv, and they are read the same way: text for item and name, Str2Bool for isRare,
 * Str2StrArray for reqList and Str2Int for the rest.
 */
using System.Xml;
using System.Collections.Generic;
public class MysteryStoreDesc
{
	public int m_id;
	public int m_lv;
	public int m_type;
	public string m_item;
	public string m_name;
	public bool m_isRare;
	public int m_currencyType;
	public int m_price;
	public int m_realPrice;
	public int m_purchase;
	public string[] m_reqList;
	public int m_weight;
    public static MysteryStoreDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(xmlText);
        // Only a root element with exactly this name is accepted; any other root makes Parse
        // return null instead of an empty array.
        XmlNode rootNode = xmlDoc.SelectSingleNode("MysteryStoreConfig");

        if (rootNode == null)
        {
            return null;
        }
        List<MysteryStoreDesc> list = new List<MysteryStoreDesc>();
        XmlNodeList subs = rootNode.SelectNodes("MysteryStoreDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            // A node that is not an XmlElement is passed over, so it never produces a record.
            XmlElement element = subs[index] as XmlElement;

            if (element == null)
            {
                continue;
            }
            MysteryStoreDesc item = new MysteryStoreDesc();
			item.m_id=XmlHelper.Str2Int(element.GetAttribute("id"));
			item.m_lv=XmlHelper.Str2Int(element.GetAttribute("lv"));
			item.m_type=XmlHelper.Str2Int(element.GetAttribute("type"));
			item.m_item=element.GetAttribute("item");
			item.m_name=element.GetAttribute("name");
			item.m_isRare=XmlHelper.Str2Bool(element.GetAttribute("isRare"));
			item.m_currencyType=XmlHelper.Str2Int(element.GetAttribute("currencyType"));
			item.m_price=XmlHelper.Str2Int(element.GetAttribute("price"));
			item.m_realPrice=XmlHelper.Str2Int(element.GetAttribute("realPrice"));
			item.m_purchase=XmlHelper.Str2Int(element.GetAttribute("purchase"));
			item.m_reqList=XmlHelper.Str2StrArray(element.GetAttribute("reqList"));
			item.m_weight=XmlHelper.Str2Int(element.GetAttribute("weight"));
            list.Add(item);
        }
        return list.ToArray();
    }
}
