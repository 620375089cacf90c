/*
 * Reads a PlayerBuffConfig XML document into PlayerBuffDesc records, one per PlayerBuffDesc child
 * of the root, in document order. desc, effect and name are copied as text, and id, replaceType,
 * sceneLimit and time are passed through XmlHelper.Str2Int.
 */
using System.Xml;
using System.Collections.Generic;
public class PlayerBuffDesc
{
	public string m_desc;
	public string m_effect;
	public int m_id;
	public string m_name;
	public int m_replaceType;
	public int m_sceneLimit;
	public int m_time;
    public static PlayerBuffDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(xmlText);
        // Parse returns null when the root is not PlayerBuffConfig, and an empty array when the
        // root has no PlayerBuffDesc children.
        XmlNode rootNode = xmlDoc.SelectSingleNode("PlayerBuffConfig");

        if (rootNode == null)
        {
            return null;
        }
        List<PlayerBuffDesc> list = new List<PlayerBuffDesc>();
        XmlNodeList subs = rootNode.SelectNodes("PlayerBuffDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            XmlElement element = subs[index] as XmlElement;

            if (element == null)
            {
                continue;
            }
            PlayerBuffDesc item = new PlayerBuffDesc();
			// Fields are filled in a different order from their declarations, but each assignment
			// names its own attribute, so the order has no effect.
			item.m_desc=element.GetAttribute("desc");
			item.m_effect=element.GetAttribute("effect");
			item.m_id=XmlHelper.Str2Int(element.GetAttribute("id"));
			item.m_name=element.GetAttribute("name");
			item.m_replaceType=XmlHelper.Str2Int(element.GetAttribute("replaceType"));
			item.m_sceneLimit=XmlHelper.Str2Int(element.GetAttribute("sceneLimit"));
			item.m_time=XmlHelper.Str2Int(element.GetAttribute("time"));
            list.Add(item);
        }
        return list.ToArray();
    }
}
