/// <summary>
/// Loads XML config text into an array of records, one per WayPointDesc child of the WayPointConfig
/// root, each with a loop flag, a loop count, two floats, a list of Vector4 points and two note
/// strings.
/// </summary>
public class WayPointDesc
{
	public int m_id;

	public bool m_isLoop;

	public int m_loopTimes;

	public float m_cycleTime;

	public float m_speed;

	public UnityEngine.Vector4[] m_way;

	public string m_noteScene;

	public string m_note;

	public static WayPointDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode("WayPointConfig");
		if (xmlNode == null)
		{
			return null;
		}
		System.Collections.Generic.List<WayPointDesc> list = new System.Collections.Generic.List<WayPointDesc>();
		System.Xml.XmlNodeList xmlNodeList = xmlNode.SelectNodes("WayPointDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				WayPointDesc wayPointDesc = new WayPointDesc();
				wayPointDesc.m_id = XmlHelper.Str2Int(xmlElement.GetAttribute("id"));
				// Str2Bool treats "0" and any casing of "false" as false and every other non-empty
				// text as true; a missing attribute gives false.
				wayPointDesc.m_isLoop = XmlHelper.Str2Bool(xmlElement.GetAttribute("isLoop"));
				wayPointDesc.m_loopTimes = XmlHelper.Str2Int(xmlElement.GetAttribute("loopTimes"));
				wayPointDesc.m_cycleTime = XmlHelper.Str2Float(xmlElement.GetAttribute("cycleTime"));
				wayPointDesc.m_speed = XmlHelper.Str2Float(xmlElement.GetAttribute("speed"));
				// The way attribute holds '|'-separated points of four comma-separated numbers, so
				// "0,0,0,1|5,0,2,1" gives two Vector4s; a point with another count becomes all
				// zeros.
				wayPointDesc.m_way = XmlHelper.Str2Vector4Array(xmlElement.GetAttribute("way"));
				wayPointDesc.m_noteScene = xmlElement.GetAttribute("noteScene");
				wayPointDesc.m_note = xmlElement.GetAttribute("note");
				list.Add(wayPointDesc);
			}
		}
		return list.ToArray();
	}
}
