/*
 * Parses ActivenessConfig XML text into ActivenessDesc records. Every ActivenessDesc element under
 * the root becomes one record whose seven fields are copied from the attributes of the same name.
 * Numbers are converted by XmlHelper.Str2Int, while desc and name are kept as text.
 */
using System.Xml;
using System.Collections.Generic;

public class ActivenessDesc
{
    public int m_awardNum;            // 奖励次数
    public int m_chapterLimit;            // 章节限制
    public int m_contentType;            // 跳转类型
    public string m_desc;            // 具体描述
    public int m_finishTimes;            // 完成次数
    public int m_id;            // ID
    public string m_name;            // 活动名称

    public static ActivenessDesc[] Parse(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
    	xmlDoc.LoadXml(xmlText);
    	XmlNode rootNode = xmlDoc.SelectSingleNode("ActivenessConfig");
    	// Null here, versus an empty array later, lets callers tell a wrong root element from a
    	// config with no entries.
    	if (rootNode == null)
        {
    		return null;
    	}

    	List<ActivenessDesc> list = new List<ActivenessDesc>();
    	XmlNodeList nodeList = rootNode.SelectNodes("ActivenessDesc");
    	for (int i = 0; i < nodeList.Count; i++)
        {
    		XmlElement nodeData = (XmlElement)nodeList[i];
    		if (nodeData == null)
            {
    			continue;
    		}

    		ActivenessDesc _temp = new ActivenessDesc();
    		_temp.m_awardNum = XmlHelper.Str2Int(nodeData.GetAttribute("awardNum"));
    		_temp.m_chapterLimit = XmlHelper.Str2Int(nodeData.GetAttribute("chapterLimit"));
    		_temp.m_contentType = XmlHelper.Str2Int(nodeData.GetAttribute("contentType"));
    		_temp.m_desc = nodeData.GetAttribute("desc");
    		_temp.m_finishTimes = XmlHelper.Str2Int(nodeData.GetAttribute("finishTimes"));
    		// Records are added in document order and repeated id values are not filtered, so
    		// callers that key by m_id must handle duplicates.
    		_temp.m_id = XmlHelper.Str2Int(nodeData.GetAttribute("id"));
    		_temp.m_name = nodeData.GetAttribute("name");
    		list.Add(_temp);
    	}

    	return list.ToArray();
    }

}
