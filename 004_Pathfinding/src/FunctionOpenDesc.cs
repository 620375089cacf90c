/// <summary>
/// Parses a FunctionOpenConfig XML document into FunctionOpenDesc rows, one per FunctionOpenDesc
/// child of the root, in document order. Most columns are integers read through XmlHelper.Str2Int,
/// desc stays raw text, and openShow is the one column converted with XmlHelper.Str2Bool.
/// levelLimit and lvLimit come from two distinct attributes and are stored in separate fields, so
/// setting one in the XML does not fill the other.
/// </summary>
public class FunctionOpenDesc
{

	public string m_desc;

	public int m_functionId;

	public int m_heroSize;

	public int m_levelLimit;

	public int m_lvLimit;

	public bool m_openShow;

	public int m_receiveTask;

	public int m_taskLimit;

	public FunctionOpenDesc()
	{
	}

	public static FunctionOpenDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("FunctionOpenConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<FunctionOpenDesc> list = new System.Collections.Generic.List<FunctionOpenDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("FunctionOpenDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				FunctionOpenDesc functionOpenDesc = new FunctionOpenDesc();
				functionOpenDesc.m_desc = xmlElement.GetAttribute("desc");
				functionOpenDesc.m_functionId = XmlHelper.Str2Int(xmlElement.GetAttribute("functionId"));
				functionOpenDesc.m_heroSize = XmlHelper.Str2Int(xmlElement.GetAttribute("heroSize"));
				functionOpenDesc.m_levelLimit = XmlHelper.Str2Int(xmlElement.GetAttribute("levelLimit"));
				functionOpenDesc.m_lvLimit = XmlHelper.Str2Int(xmlElement.GetAttribute("lvLimit"));
				functionOpenDesc.m_openShow = XmlHelper.Str2Bool(xmlElement.GetAttribute("openShow"));
				functionOpenDesc.m_receiveTask = XmlHelper.Str2Int(xmlElement.GetAttribute("receiveTask"));
				functionOpenDesc.m_taskLimit = XmlHelper.Str2Int(xmlElement.GetAttribute("taskLimit"));
				list.Add(functionOpenDesc);
			}
		}
		return list.ToArray();
	}
}
