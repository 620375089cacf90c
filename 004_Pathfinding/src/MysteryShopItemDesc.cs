/*
 * Reads a MysteryShopItemConfig XML document into MysteryShopItemDesc records, one per direct
 * MysteryShopItemDesc child of the root. Each record copies item and name as text, reads isRare
 * through Str2Bool, reqList through Str2StrArray and the rest through Str2Int. The layout and
 * parse steps match MysteryStoreDesc, except that this class has no lv field.
 */
using System.Xml;
using System.Collections.Generic;
public class MysteryShopItemDesc
{
	public int m_id;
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
    public static MysteryShopItemDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        // Clearing the resolver keeps LoadXml from loading any external DTD or entity that the
        // text refers to.
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(xmlText);
        XmlNode rootNode = xmlDoc.SelectSingleNode("MysteryShopItemConfig");

        if (rootNode == null)
        {
            return null;
        }
        List<MysteryShopItemDesc> list = new List<MysteryShopItemDesc>();
        XmlNodeList subs = rootNode.SelectNodes("MysteryShopItemDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            XmlElement element = subs[index] as XmlElement;

            if (element == null)
            {
                continue;
            }
            MysteryShopItemDesc item = new MysteryShopItemDesc();
			item.m_id=XmlHelper.Str2Int(element.GetAttribute("id"));
			item.m_type=XmlHelper.Str2Int(element.GetAttribute("type"));
			item.m_item=element.GetAttribute("item");
			item.m_name=element.GetAttribute("name");
			item.m_isRare=XmlHelper.Str2Bool(element.GetAttribute("isRare"));
			item.m_currencyType=XmlHelper.Str2Int(element.GetAttribute("currencyType"));
			item.m_price=XmlHelper.Str2Int(element.GetAttribute("price"));
			item.m_realPrice=XmlHelper.Str2Int(element.GetAttribute("realPrice"));
			item.m_purchase=XmlHelper.Str2Int(element.GetAttribute("purchase"));
			// reqList is split by XmlHelper.Str2StrArray, and this class never looks inside the
			// resulting strings.
			item.m_reqList=XmlHelper.Str2StrArray(element.GetAttribute("reqList"));
			item.m_weight=XmlHelper.Str2Int(element.GetAttribute("weight"));
            list.Add(item);
        }
        return list.ToArray();
    }
}
