/*
 * Reads a RandomeventSpecialConfig XML document into RandomeventSpecialDesc records, one per
 * RandomeventSpecialDesc child of the root, in document order. Only eventId and type are
 * converted, through XmlHelper.Str2Int, and the other thirteen attributes are stored as raw text.
 */
using System.Xml;
using System.Collections.Generic;
public class RandomeventSpecialDesc
{
	/// <summary>
	/// eventId has no uniqueness check, so several records may share one eventId; all of them are
	/// kept, in the order they appear in the file.
	/// </summary>
	public int m_eventId;
	public int m_type;
	public string m_log;
	/// <summary>
	/// From here on, every field is a string even where the name suggests a number, so comparing or
	/// summing these values needs parsing by the caller; Parse does no conversion or validation.
	/// </summary>
	public string m_ratePer;
	public string m_maxLv;
	public string m_vip;
	public string m_fightValue;
	public string m_totalHeroNum;
	public string m_heroId;
	public string m_heroNum;
	public string m_heroLv;
	public string m_heroStar;
	public string m_skillNum;
	public string m_skillAverage;
	public string m_equipqColor;
    public static RandomeventSpecialDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(xmlText);
        XmlNode rootNode = xmlDoc.SelectSingleNode("RandomeventSpecialConfig");

        if (rootNode == null)
        {
            return null;
        }
        List<RandomeventSpecialDesc> list = new List<RandomeventSpecialDesc>();
        XmlNodeList subs = rootNode.SelectNodes("RandomeventSpecialDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            XmlElement element = subs[index] as XmlElement;

            if (element == null)
            {
                continue;
            }
            RandomeventSpecialDesc item = new RandomeventSpecialDesc();
			item.m_eventId=XmlHelper.Str2Int(element.GetAttribute("eventId"));
			item.m_type=XmlHelper.Str2Int(element.GetAttribute("type"));
			item.m_log=element.GetAttribute("log");
			item.m_ratePer=element.GetAttribute("ratePer");
			item.m_maxLv=element.GetAttribute("maxLv");
			item.m_vip=element.GetAttribute("vip");
			item.m_fightValue=element.GetAttribute("fightValue");
			item.m_totalHeroNum=element.GetAttribute("totalHeroNum");
			item.m_heroId=element.GetAttribute("heroId");
			item.m_heroNum=element.GetAttribute("heroNum");
			item.m_heroLv=element.GetAttribute("heroLv");
			item.m_heroStar=element.GetAttribute("heroStar");
			item.m_skillNum=element.GetAttribute("skillNum");
			item.m_skillAverage=element.GetAttribute("skillAverage");
			item.m_equipqColor=element.GetAttribute("equipqColor");
            list.Add(item);
        }
        return list.ToArray();
    }
}
