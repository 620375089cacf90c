/*
 * Turns a task configuration XML string into an array of TaskDesc records, one per TaskDesc child
 * element of the TaskConfig root, in document order. Parse is static and builds a fresh
 * XmlDocument on each call, so calls share no state. Each record's public fields are filled from
 * attributes of the same name: numeric and list attributes pass through XmlHelper converters, and
 * text attributes are kept exactly as read. Callers get null when the root element is not
 * TaskConfig, and an empty array when it is but has no TaskDesc children.
 */
using System.Collections.Generic;
using System.Xml;
public class TaskDesc
{
	public int	m_id;
	public string	m_name;
	public string	m_desc;
	public int	m_type;
	public int	m_chapterLimit;
	public int	m_numLimit;
	public int	m_armyLimit;
	public int	m_preId;
	public int	m_nextId;
	public int	m_triggerNpc;
	public int	m_fightStartNpc;
	public int	m_fightEndNpc;
	public int	m_finishNpc;
	public int	m_triggerTalk;
	public int	m_fightStartTalk;
	public int	m_fightEndTalk;
	public int	m_finishTalk;
	public int	m_unfinishTalk;
	public int	m_fightLevel;
	public string	m_content;
	public int	m_taskLevel;
	/// <summary>
	/// Filled from the reward attribute by XmlHelper.Str2StrArray; the plain string fields above it
	/// are stored exactly as read, with no conversion.
	/// </summary>
	public string[] m_reward;

	public  static TaskDesc[] Parse(string xmlText)
	{
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, LoadXml does not fetch any external DTDs or entities that the text
		// refers to.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlText);
		// Malformed text has already thrown XmlException inside LoadXml. Here only the document
		// element is matched, by exact case-sensitive name, so a differently named root gives null
		// rather than an exception.
		XmlNode root = xmlDoc.SelectSingleNode("TaskConfig");
		if(null == root)
		{
			return null;
		}
		List<TaskDesc> desc = new List<TaskDesc>();
		XmlNodeList xmlnodeList = root.SelectNodes("TaskDesc"); 
		for(int j=0; j<xmlnodeList.Count; j++)
		{ 
			XmlElement xmlnode = xmlnodeList[j] as XmlElement; //必用as,不能用强制类型转换  
			if (null == xmlnode) continue;

			TaskDesc _TaskDesc = new TaskDesc();
			{	// parse node
				_TaskDesc.m_id = XmlHelper.Str2Int(xmlnode.GetAttribute("id"));
				_TaskDesc.m_name = xmlnode.GetAttribute("name");
				_TaskDesc.m_desc = xmlnode.GetAttribute("desc");
				_TaskDesc.m_type = XmlHelper.Str2Int(xmlnode.GetAttribute("type"));
				_TaskDesc.m_chapterLimit = XmlHelper.Str2Int(xmlnode.GetAttribute("chapterLimit"));
				_TaskDesc.m_numLimit = XmlHelper.Str2Int(xmlnode.GetAttribute("numLimit"));
				_TaskDesc.m_armyLimit = XmlHelper.Str2Int(xmlnode.GetAttribute("armyLimit"));
				_TaskDesc.m_preId = XmlHelper.Str2Int(xmlnode.GetAttribute("preId"));
				_TaskDesc.m_nextId = XmlHelper.Str2Int(xmlnode.GetAttribute("nextId"));
				_TaskDesc.m_triggerNpc = XmlHelper.Str2Int(xmlnode.GetAttribute("triggerNpc"));
				_TaskDesc.m_fightStartNpc = XmlHelper.Str2Int(xmlnode.GetAttribute("fightStartNpc"));
				_TaskDesc.m_fightEndNpc = XmlHelper.Str2Int(xmlnode.GetAttribute("fightEndNpc"));
				_TaskDesc.m_finishNpc = XmlHelper.Str2Int(xmlnode.GetAttribute("finishNpc"));
				_TaskDesc.m_triggerTalk = XmlHelper.Str2Int(xmlnode.GetAttribute("triggerTalk"));
				_TaskDesc.m_fightStartTalk = XmlHelper.Str2Int(xmlnode.GetAttribute("fightStartTalk"));
				_TaskDesc.m_fightEndTalk = XmlHelper.Str2Int(xmlnode.GetAttribute("fightEndTalk"));
				_TaskDesc.m_finishTalk = XmlHelper.Str2Int(xmlnode.GetAttribute("finishTalk"));
				_TaskDesc.m_unfinishTalk = XmlHelper.Str2Int(xmlnode.GetAttribute("unfinishTalk"));
				_TaskDesc.m_fightLevel = XmlHelper.Str2Int(xmlnode.GetAttribute("fightLevel"));
				_TaskDesc.m_content = xmlnode.GetAttribute("content");
				_TaskDesc.m_taskLevel = XmlHelper.Str2Int(xmlnode.GetAttribute("taskLevel"));
				_TaskDesc.m_reward = XmlHelper.Str2StrArray(xmlnode.GetAttribute("reward"));
			}
			desc.Add(_TaskDesc);
		}
		return desc.ToArray();
	}
}
