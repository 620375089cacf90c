/*
 * Converts a MysteryShopConfig XML document into an array of MysteryShopDesc records, one per
 * MysteryShopDesc child of the root, kept in document order. Every field except name and refNeed
 * goes through XmlHelper.Str2Int, and those two are copied as raw attribute text.
 */
using System.Xml;
using System.Collections.Generic;
public class MysteryShopDesc
{
	public int m_id;
	public string m_name;
	public int m_type;
	public int m_valueItemID;
	public int m_refMod;
	public int m_autoMode;
	public int m_autoCirle;
	public int m_freeRefNum;
	public int m_freeRefCirle;
	public string m_refNeed;
	public int m_refAward;
	public int m_refNum;
    public static MysteryShopDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(xmlText);
        // The path is relative to the document node, so it matches only when the root element
        // itself is MysteryShopConfig; for any other root, Parse returns null.
        XmlNode rootNode = xmlDoc.SelectSingleNode("MysteryShopConfig");

        if (rootNode == null)
        {
            return null;
        }
        List<MysteryShopDesc> list = new List<MysteryShopDesc>();
        XmlNodeList subs = rootNode.SelectNodes("MysteryShopDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            XmlElement element = subs[index] as XmlElement;

            if (element == null)
            {
                continue;
            }
            MysteryShopDesc item = new MysteryShopDesc();
			item.m_id=XmlHelper.Str2Int(element.GetAttribute("id"));
			item.m_name=element.GetAttribute("name");
			item.m_type=XmlHelper.Str2Int(element.GetAttribute("type"));
			item.m_valueItemID=XmlHelper.Str2Int(element.GetAttribute("valueItemID"));
			item.m_refMod=XmlHelper.Str2Int(element.GetAttribute("refMod"));
			item.m_autoMode=XmlHelper.Str2Int(element.GetAttribute("autoMode"));
			item.m_autoCirle=XmlHelper.Str2Int(element.GetAttribute("autoCirle"));
			item.m_freeRefNum=XmlHelper.Str2Int(element.GetAttribute("freeRefNum"));
			item.m_freeRefCirle=XmlHelper.Str2Int(element.GetAttribute("freeRefCirle"));
			// refNeed stays unparsed text, so whatever structure it has must be read by the code
			// that uses the record.
			item.m_refNeed=element.GetAttribute("refNeed");
			item.m_refAward=XmlHelper.Str2Int(element.GetAttribute("refAward"));
			item.m_refNum=XmlHelper.Str2Int(element.GetAttribute("refNum"));
            // Records are appended without checks: no id is compared with another, and no count or
            // value is range-checked.
            list.Add(item);
        }
        return list.ToArray();
    }
}
