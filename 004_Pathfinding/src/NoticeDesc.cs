/*
 * Reads a NoticeConfig XML document into NoticeDesc records, one per NoticeDesc child of the root
 * in document order, taking Tab and Content as raw text and Sign through XmlHelper.Str2Int.
 */
using System.Xml;
using System.Collections.Generic;
public class NoticeDesc
{
	public string m_Tab;
	public string m_Content;
	public int m_Sign;
    public static NoticeDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(xmlText);
        XmlNode rootNode = xmlDoc.SelectSingleNode("NoticeConfig");

        if (rootNode == null)
        {
            return null;
        }
        List<NoticeDesc> list = new List<NoticeDesc>();
        XmlNodeList subs = rootNode.SelectNodes("NoticeDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            XmlElement element = subs[index] as XmlElement;

            if (element == null)
            {
                continue;
            }
            NoticeDesc item = new NoticeDesc();
			// The attribute names here are capitalised, and GetAttribute matches case exactly, so
			// a lowercase tab attribute would leave this field empty.
			item.m_Tab=element.GetAttribute("Tab");
			item.m_Content=element.GetAttribute("Content");
			item.m_Sign=XmlHelper.Str2Int(element.GetAttribute("Sign"));
            list.Add(item);
        }
        return list.ToArray();
    }
}
