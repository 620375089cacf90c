/*
 * Reads LevelHatchConfig XML text into LevelHatchDesc rows; unlike the flat tables, each row also
 * gathers its nested Monster child elements. The outer loop visits the direct LevelHatchDesc
 * children, and for each one an inner loop turns that element's direct Monster children into
 * Monster objects, in document order.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class LevelHatchDesc
{
	public int m_id;
	public List<Monster> m_MonsterList;
	public class Monster
	{
		public int m_id;
		public Vector3 m_pos;
		public Vector3 m_dir;
		public int m_spawnTime;
	}

	public static LevelHatchDesc[] Parse(string xmlText)
	{
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode root = xml.SelectSingleNode("LevelHatchConfig");
		if (root == null)
			return null;

		List<LevelHatchDesc> configList = new List<LevelHatchDesc>();
		XmlNodeList childNodeList = root.SelectNodes("LevelHatchDesc");
		for (int i = 0; i < childNodeList.Count; i++)
		{
			XmlElement element = childNodeList[i] as XmlElement;
			if (element == null) continue;
			LevelHatchDesc desc = new LevelHatchDesc();
			desc.m_id = XmlHelper.Str2Int(element.GetAttribute("id"));
			// The list is created before the inner loop, so a row with no Monster children gets an
			// empty list rather than null.
			desc.m_MonsterList = new List<Monster>();
			// Selected relative to this element, so Monster elements belonging to other rows, or
			// nested deeper, are not picked up.
			XmlNodeList MonsterList = element.SelectNodes("Monster");
			for (int j = 0; j < MonsterList.Count; j++)
			{
				XmlElement itemElement = MonsterList[j] as XmlElement;
				if (itemElement == null) continue;
				Monster MonsterItem = new Monster();
				MonsterItem.m_id = XmlHelper.Str2Int(itemElement.GetAttribute("id"));
				MonsterItem.m_pos = XmlHelper.Str2Vector3(itemElement.GetAttribute("pos"));
				MonsterItem.m_dir = XmlHelper.Str2Vector3(itemElement.GetAttribute("dir"));
				MonsterItem.m_spawnTime = XmlHelper.Str2Int(itemElement.GetAttribute("spawnTime"));
				desc.m_MonsterList.Add(MonsterItem);
			}
			configList.Add(desc);
		}
		return configList.ToArray();
	}
}
