/*
 * Turns a PatrolConfig XML document into PatrolDesc records, one per PatrolDesc child of the root,
 * in document order. Besides ints, floats and a bool, each record holds a way array of
 * UnityEngine.Vector4 values built by XmlHelper.Str2Vector4Array, which is why this file imports
 * UnityEngine.
 */
using System.Xml;
using System.Collections.Generic;
using UnityEngine;
public class PatrolDesc
{
	public int m_id;
	public int m_monsterID;
	public int m_type;
	public int m_scene;
	public int m_modle;
	public float m_cycle;
	public float m_speed;
	public bool m_isHide;
	/// <summary>
	/// Each way entry is a Vector4 rather than a Vector3; the meaning of the four components is set
	/// by the data and XmlHelper, not by this class.
	/// </summary>
	public Vector4[] m_way;
    public static PatrolDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(xmlText);
        XmlNode rootNode = xmlDoc.SelectSingleNode("PatrolConfig");

        if (rootNode == null)
        {
            return null;
        }
        List<PatrolDesc> list = new List<PatrolDesc>();
        XmlNodeList subs = rootNode.SelectNodes("PatrolDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            XmlElement element = subs[index] as XmlElement;

            if (element == null)
            {
                continue;
            }
            PatrolDesc item = new PatrolDesc();
			item.m_id=XmlHelper.Str2Int(element.GetAttribute("id"));
			item.m_monsterID=XmlHelper.Str2Int(element.GetAttribute("monsterID"));
			item.m_type=XmlHelper.Str2Int(element.GetAttribute("type"));
			item.m_scene=XmlHelper.Str2Int(element.GetAttribute("scene"));
			item.m_modle=XmlHelper.Str2Int(element.GetAttribute("modle"));
			item.m_cycle=XmlHelper.Str2Float(element.GetAttribute("cycle"));
			item.m_speed=XmlHelper.Str2Float(element.GetAttribute("speed"));
			item.m_isHide=XmlHelper.Str2Bool(element.GetAttribute("isHide"));
			item.m_way=XmlHelper.Str2Vector4Array(element.GetAttribute("way"));
            list.Add(item);
        }
        return list.ToArray();
    }
}
