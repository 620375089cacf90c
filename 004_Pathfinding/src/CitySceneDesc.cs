/*
 * Parses a CitySceneConfig XML text into CitySceneDesc records. Each record carries scene
 * resources, camera and spawn settings as Unity Vector3 values, and a list of NPC placements read
 * from nested NPC elements. Parse walks the top-level CitySceneDesc children. For each one, a
 * second loop walks that element's own NPC children, so every NPC is attached to the scene whose
 * element contains it.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
public class CitySceneDesc
{
    /// <summary>
    /// One NPC placement with an id, a position, a rotation and an integer hatch type. Only the
    /// inner loop of Parse fills it.
    /// </summary>
    public class NPC
    {
        public int m_id;
        public Vector3 m_pos;
        public Vector3 m_rotation;
        public int m_hatchType;
    }
    public int m_id;
    public int m_sceneType;
    public int m_syncType;
    public int m_chapterLimit;
    public string m_name;
    public string m_desc;
    public string m_sceneRes;
    public string m_nightSceneRes;
    public string m_terrainRes;
    public string m_audioRes;
    public Vector3 m_cameraOffset;
    public Vector3 m_cameraAngle;
    public Vector3 m_bornPoint;
    public float m_bornRadius;
    /// <summary>
    /// Holds whatever XmlHelper.Str2StrArray produces from the attribute spelled tranferPoints in
    /// the XML.
    /// </summary>
    public string[] m_tranferPoints;
    public List<NPC> m_NPCList;
    public static CitySceneDesc[] Parse(string xmlText)
    {
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode config = xml.SelectSingleNode("CitySceneConfig");
		if (config == null)
		{
			return null;
		}

		List<CitySceneDesc> list = new List<CitySceneDesc>();
		XmlNodeList nodeList = config.SelectNodes("CitySceneDesc");

		for (int i = 0; i < nodeList.Count; i++)
		{
			XmlElement item = nodeList[i] as XmlElement;
			if (item == null)
			{
				continue;
			}
			CitySceneDesc child = new CitySceneDesc();
			child.m_id = XmlHelper.Str2Int(item.GetAttribute("id"));
			child.m_sceneType = XmlHelper.Str2Int(item.GetAttribute("sceneType"));
			child.m_syncType = XmlHelper.Str2Int(item.GetAttribute("syncType"));
			child.m_chapterLimit = XmlHelper.Str2Int(item.GetAttribute("chapterLimit"));
			child.m_name = item.GetAttribute("name");
			child.m_desc = item.GetAttribute("desc");
			child.m_sceneRes = item.GetAttribute("sceneRes");
			child.m_nightSceneRes = item.GetAttribute("nightSceneRes");
			child.m_terrainRes = item.GetAttribute("terrainRes");
			child.m_audioRes = item.GetAttribute("audioRes");
			// Vector3 and float fields go through XmlHelper.Str2Vector3 and Str2Float, which
			// define the text format they accept.
			child.m_cameraOffset = XmlHelper.Str2Vector3(item.GetAttribute("cameraOffset"));
			child.m_cameraAngle = XmlHelper.Str2Vector3(item.GetAttribute("cameraAngle"));
			child.m_bornPoint = XmlHelper.Str2Vector3(item.GetAttribute("bornPoint"));
			child.m_bornRadius = XmlHelper.Str2Float(item.GetAttribute("bornRadius"));
			child.m_tranferPoints = XmlHelper.Str2StrArray(item.GetAttribute("tranferPoints"));
			// A new list is made for each scene before its NPCs are read. As a result, m_NPCList
			// is never null and is simply empty when the element has no NPC children.
			child.m_NPCList = new List<NPC>();
			// SelectNodes with a bare name looks only at direct children of this scene element, so
			// NPC elements nested deeper are not picked up.
			XmlNodeList list2 = item.SelectNodes("NPC");
			for (int j = 0; j < list2.Count; j++)
			{
				XmlElement item2 = list2[j] as XmlElement;
				if (item2 == null)
				{
					continue;
				}
				NPC child2 = new NPC();
				child2.m_id = XmlHelper.Str2Int(item2.GetAttribute("id"));
				child2.m_pos = XmlHelper.Str2Vector3(item2.GetAttribute("pos"));
				child2.m_rotation = XmlHelper.Str2Vector3(item2.GetAttribute("rotation"));
				child2.m_hatchType = XmlHelper.Str2Int(item2.GetAttribute("hatchType"));
				child.m_NPCList.Add(child2);
			}
			list.Add(child);
		}

		return list.ToArray();
	}
}
