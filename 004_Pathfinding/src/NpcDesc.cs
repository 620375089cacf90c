/*
 * Builds NpcDesc records from an NpcConfig XML document, one per NpcDesc child of the root, in
 * document order. Parse copies text attributes as they are and passes numeric ones through
 * XmlHelper.Str2Int, or through Str2Float for size. An absent text attribute becomes an empty
 * string.
 */
using System.Xml;
using System.Collections.Generic;
public class NpcDesc
{
	public int m_id;
	public int m_type;
	public string m_name;
	public string m_icon;
	public string m_face;
	public string m_model;
	public float m_size;
	public string m_desc;
	public int m_lifeStartTask;
	public int m_lifeEndTask;
	public int m_talk;
	/// <summary>
	/// The field and the attribute it is read from are both spelled fuction, so renaming one
	/// without the other breaks the mapping.
	/// </summary>
	public int m_fuction;
	public string m_audio;
	public int m_sceneId;
	public int m_patrolId;
    public static NpcDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        // No resolver is set, so LoadXml does not load external resources that the text
        // references.
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(xmlText);
        XmlNode rootNode = xmlDoc.SelectSingleNode("NpcConfig");

        if (rootNode == null)
        {
            return null;
        }
        List<NpcDesc> list = new List<NpcDesc>();
        XmlNodeList subs = rootNode.SelectNodes("NpcDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            XmlElement element = subs[index] as XmlElement;

            if (element == null)
            {
                continue;
            }
            NpcDesc item = new NpcDesc();
			item.m_id=XmlHelper.Str2Int(element.GetAttribute("id"));
			item.m_type=XmlHelper.Str2Int(element.GetAttribute("type"));
			item.m_name=element.GetAttribute("name");
			item.m_icon=element.GetAttribute("icon");
			item.m_face=element.GetAttribute("face");
			item.m_model=element.GetAttribute("model");
			item.m_size=XmlHelper.Str2Float(element.GetAttribute("size"));
			item.m_desc=element.GetAttribute("desc");
			item.m_lifeStartTask=XmlHelper.Str2Int(element.GetAttribute("lifeStartTask"));
			item.m_lifeEndTask=XmlHelper.Str2Int(element.GetAttribute("lifeEndTask"));
			item.m_talk=XmlHelper.Str2Int(element.GetAttribute("talk"));
			item.m_fuction=XmlHelper.Str2Int(element.GetAttribute("fuction"));
			item.m_audio=element.GetAttribute("audio");
			item.m_sceneId=XmlHelper.Str2Int(element.GetAttribute("sceneId"));
			item.m_patrolId=XmlHelper.Str2Int(element.GetAttribute("patrolId"));
            list.Add(item);
        }
        // Records are returned without any check that lifeStartTask, lifeEndTask, sceneId or
        // patrolId refer to existing entries.
        return list.ToArray();
    }
}
