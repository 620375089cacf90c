/// <summary>
/// Parses a GuideDetailConfig XML document into GuideDetailDesc rows, one per GuideDetailDesc child
/// of the root, kept in document order rather than sorted by branch, id or index. Integer columns
/// go through XmlHelper.Str2Int, and finishCondition becomes a string array through
/// XmlHelper.Str2StrArray. args, desc, the start and restart conditions and talk stay as raw text.
/// isBreak and isLock are stored as ints, not bools, so they keep whatever number the converter
/// returns.
/// </summary>
public class GuideDetailDesc
{

	public string m_RestartCondition;

	public string m_args;

	public int m_argsType;

	public int m_branch;

	public string m_desc;

	public string[] m_finishCondition;

	public int m_id;

	public int m_index;

	public int m_isBreak;

	public int m_isLock;

	public int m_operateType;

	public string m_startCondition;

	public string m_talk;

	public GuideDetailDesc()
	{
	}

	public static GuideDetailDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("GuideDetailConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<GuideDetailDesc> list = new System.Collections.Generic.List<GuideDetailDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("GuideDetailDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				GuideDetailDesc guideDetailDesc = new GuideDetailDesc();
				// XML attribute names are case-sensitive, so the source must spell this one
				// RestartCondition with a capital R; a lowercase restartCondition would be missed
				// and leave an empty string.
				guideDetailDesc.m_RestartCondition = xmlElement.GetAttribute("RestartCondition");
				guideDetailDesc.m_args = xmlElement.GetAttribute("args");
				guideDetailDesc.m_argsType = XmlHelper.Str2Int(xmlElement.GetAttribute("argsType"));
				guideDetailDesc.m_branch = XmlHelper.Str2Int(xmlElement.GetAttribute("branch"));
				guideDetailDesc.m_desc = xmlElement.GetAttribute("desc");
				guideDetailDesc.m_finishCondition = XmlHelper.Str2StrArray(xmlElement.GetAttribute("finishCondition"));
				guideDetailDesc.m_id = XmlHelper.Str2Int(xmlElement.GetAttribute("id"));
				guideDetailDesc.m_index = XmlHelper.Str2Int(xmlElement.GetAttribute("index"));
				guideDetailDesc.m_isBreak = XmlHelper.Str2Int(xmlElement.GetAttribute("isBreak"));
				guideDetailDesc.m_isLock = XmlHelper.Str2Int(xmlElement.GetAttribute("isLock"));
				guideDetailDesc.m_operateType = XmlHelper.Str2Int(xmlElement.GetAttribute("operateType"));
				guideDetailDesc.m_startCondition = xmlElement.GetAttribute("startCondition");
				guideDetailDesc.m_talk = xmlElement.GetAttribute("talk");
				list.Add(guideDetailDesc);
			}
		}
		return list.ToArray();
	}
}
