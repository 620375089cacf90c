/*
 * Reads a PushNoticeConfig XML document into PushNoticeDesc records, one per PushNoticeDesc child
 * of the root, in document order. time is kept as unparsed text, while cycle becomes an int array
 * through XmlHelper.Str2IntArray.
 */
using System.Xml;
using System.Collections.Generic;
public class PushNoticeDesc
{
	public int m_id;
	public int m_type;
	public int m_function;
	/// <summary>
	/// time is a string, not a number, so any schedule it describes has to be interpreted by the
	/// code that reads the record; Parse does not validate it.
	/// </summary>
	public string m_time;
	public int[] m_cycle;
	public string m_desc;
    public static PushNoticeDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(xmlText);
        XmlNode rootNode = xmlDoc.SelectSingleNode("PushNoticeConfig");

        if (rootNode == null)
        {
            return null;
        }
        List<PushNoticeDesc> list = new List<PushNoticeDesc>();
        XmlNodeList subs = rootNode.SelectNodes("PushNoticeDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            XmlElement element = subs[index] as XmlElement;

            if (element == null)
            {
                continue;
            }
            PushNoticeDesc item = new PushNoticeDesc();
			item.m_id=XmlHelper.Str2Int(element.GetAttribute("id"));
			item.m_type=XmlHelper.Str2Int(element.GetAttribute("type"));
			item.m_function=XmlHelper.Str2Int(element.GetAttribute("function"));
			item.m_time=element.GetAttribute("time");
			item.m_cycle=XmlHelper.Str2IntArray(element.GetAttribute("cycle"));
			item.m_desc=element.GetAttribute("desc");
            list.Add(item);
        }
        return list.ToArray();
    }
}
