/// <summary>
/// Parses an ExploreConfig XML document into ExploreDesc rows, one per ExploreDesc child of the
/// root element, in document order. Each row copies twenty-two attributes. Ids, levels, types,
/// star, weight and the two rate columns go through XmlHelper.Str2Int, and armyType, item and both
/// random event columns go through XmlHelper.Str2StrArray. Names, pictures, colours, fightValue,
/// time and drop stay as raw strings. A root with any other name gives null, and a malformed
/// document throws from LoadXml.
/// </summary>
public class ExploreDesc
{

	public int m_id;

	public int m_mapId;

	public string m_mapName;

	public int m_lv;

	public string m_mapPicture;

	public string m_mapColor;

	public int m_mapType;

	public string m_terrainName;

	public int m_terrainType;

	public string m_terrainPicture;

	public string m_freePicture;

	public string[] m_armyType;

	public int m_star;

	public int m_weight;

	/// <summary>
	/// Kept as raw attribute text and not converted at parse time; a missing attribute leaves an
	/// empty string here rather than null.
	/// </summary>
	public string m_fightValue;

	public string m_time;

	public string[] m_item;

	public string m_drop;

	public int m_rate1Per;

	public string[] m_randomEvent1;

	public int m_rate2Per;

	public string[] m_randomEvent2;

	public ExploreDesc()
	{
	}

	public static ExploreDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("ExploreConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<ExploreDesc> list = new System.Collections.Generic.List<ExploreDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("ExploreDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				ExploreDesc exploreDesc = new ExploreDesc();
				exploreDesc.m_id = XmlHelper.Str2Int(xmlElement.GetAttribute("id"));
				exploreDesc.m_mapId = XmlHelper.Str2Int(xmlElement.GetAttribute("mapId"));
				exploreDesc.m_mapName = xmlElement.GetAttribute("mapName");
				exploreDesc.m_lv = XmlHelper.Str2Int(xmlElement.GetAttribute("lv"));
				exploreDesc.m_mapPicture = xmlElement.GetAttribute("mapPicture");
				exploreDesc.m_mapColor = xmlElement.GetAttribute("mapColor");
				exploreDesc.m_mapType = XmlHelper.Str2Int(xmlElement.GetAttribute("mapType"));
				exploreDesc.m_terrainName = xmlElement.GetAttribute("terrainName");
				exploreDesc.m_terrainType = XmlHelper.Str2Int(xmlElement.GetAttribute("terrainType"));
				exploreDesc.m_terrainPicture = xmlElement.GetAttribute("terrainPicture");
				exploreDesc.m_freePicture = xmlElement.GetAttribute("freePicture");
				exploreDesc.m_armyType = XmlHelper.Str2StrArray(xmlElement.GetAttribute("armyType"));
				exploreDesc.m_star = XmlHelper.Str2Int(xmlElement.GetAttribute("star"));
				exploreDesc.m_weight = XmlHelper.Str2Int(xmlElement.GetAttribute("weight"));
				exploreDesc.m_fightValue = xmlElement.GetAttribute("fightValue");
				exploreDesc.m_time = xmlElement.GetAttribute("time");
				exploreDesc.m_item = XmlHelper.Str2StrArray(xmlElement.GetAttribute("item"));
				exploreDesc.m_drop = xmlElement.GetAttribute("drop");
				exploreDesc.m_rate1Per = XmlHelper.Str2Int(xmlElement.GetAttribute("rate1Per"));
				exploreDesc.m_randomEvent1 = XmlHelper.Str2StrArray(xmlElement.GetAttribute("randomEvent1"));
				exploreDesc.m_rate2Per = XmlHelper.Str2Int(xmlElement.GetAttribute("rate2Per"));
				exploreDesc.m_randomEvent2 = XmlHelper.Str2StrArray(xmlElement.GetAttribute("randomEvent2"));
				// The row is added only after every field is set; if a converter throws, the
				// exception leaves Parse and no array is returned.
				list.Add(exploreDesc);
			}
		}
		return list.ToArray();
	}
}
