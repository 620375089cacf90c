/*
 * Parses a RandomeventConfig XML document into RandomeventDesc records, one per RandomeventDesc
 * child of the root, in document order. Names, pictures and the single guanQiaId are copied as
 * text, and ids and amounts go through XmlHelper.Str2Int. monsterId, guanQiaIdGroup, times and
 * award are split into string arrays by XmlHelper.Str2StrArray.
 */
using System.Xml;
using System.Collections.Generic;
public class RandomeventDesc
{
	public int m_id;
	public string m_eventName;
	public int m_eventType;
	public string m_picture;
	/// <summary>
	/// guanQiaId is one text value while guanQiaIdGroup is a string array; both are kept, and
	/// neither is checked against the other.
	/// </summary>
	public string m_guanQiaId;
	public string m_eventDes;
	public string m_logo;
	public string[] m_monsterId;
	public int m_money;
	public int m_gold;
	public string[] m_guanQiaIdGroup;
	public string[] m_times;
	public int m_contentType;
	public int m_finishTimes;
	/// <summary>
	/// The award entries stay strings after splitting, so any numbers inside them are left for the
	/// reader of the record to parse.
	/// </summary>
	public string[] m_award;
    public static RandomeventDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(xmlText);
        XmlNode rootNode = xmlDoc.SelectSingleNode("RandomeventConfig");

        if (rootNode == null)
        {
            return null;
        }
        List<RandomeventDesc> list = new List<RandomeventDesc>();
        XmlNodeList subs = rootNode.SelectNodes("RandomeventDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            XmlElement element = subs[index] as XmlElement;

            if (element == null)
            {
                continue;
            }
            RandomeventDesc item = new RandomeventDesc();
			item.m_id=XmlHelper.Str2Int(element.GetAttribute("id"));
			item.m_eventName=element.GetAttribute("eventName");
			item.m_eventType=XmlHelper.Str2Int(element.GetAttribute("eventType"));
			item.m_picture=element.GetAttribute("picture");
			item.m_guanQiaId=element.GetAttribute("guanQiaId");
			item.m_eventDes=element.GetAttribute("eventDes");
			item.m_logo=element.GetAttribute("logo");
			item.m_monsterId=XmlHelper.Str2StrArray(element.GetAttribute("monsterId"));
			item.m_money=XmlHelper.Str2Int(element.GetAttribute("money"));
			item.m_gold=XmlHelper.Str2Int(element.GetAttribute("gold"));
			item.m_guanQiaIdGroup=XmlHelper.Str2StrArray(element.GetAttribute("guanQiaIdGroup"));
			item.m_times=XmlHelper.Str2StrArray(element.GetAttribute("times"));
			item.m_contentType=XmlHelper.Str2Int(element.GetAttribute("contentType"));
			item.m_finishTimes=XmlHelper.Str2Int(element.GetAttribute("finishTimes"));
			item.m_award=XmlHelper.Str2StrArray(element.GetAttribute("award"));
            list.Add(item);
        }
        // An empty array comes back when the root exists but holds no RandomeventDesc elements.
        return list.ToArray();
    }
}
