/*
 * Turns achievement config XML text into an array of AchievementDesc records, one for each
 * AchievementDesc element directly under the AchievementConfig root. Parse loads the whole text
 * with XmlDocument and copies each attribute into the field of the same name. Numbers and lists go
 * through XmlHelper. Records come back in document order, and repeated ids are not filtered here.
 */
using System.Xml;
using System.Collections.Generic;

public class AchievementDesc
{
    public int m_id;            // 成就id
    public string m_achieveName;            // 成就名字
    public string m_desc;            // 成就描述
    public string m_nextId;            // 下一个成就id
    public string m_googleCode;            // Google代码
    public string m_iosCode;            // ios代码
    public string m_icons;            // icons
    public int m_achieveType;            // 成就类型
    public int m_finishCondition;            // 成就完成条件
    public int m_achievePoints;            // 成就点数
    public string[] m_award;            // 奖励

    public static AchievementDesc[] Parse(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
    	// LoadXml throws XmlException on malformed text, so a broken file fails here rather than
    	// returning null.
    	xmlDoc.LoadXml(xmlText);
    	XmlNode rootNode = xmlDoc.SelectSingleNode("AchievementConfig");
    	// A document whose root element has another name yields null, not an empty array.
    	if (rootNode == null)
        {
    		return null;
    	}

    	List<AchievementDesc> list = new List<AchievementDesc>();
    	XmlNodeList nodeList = rootNode.SelectNodes("AchievementDesc");
    	for (int i = 0; i < nodeList.Count; i++)
        {
    		XmlElement nodeData = (XmlElement)nodeList[i];
    		if (nodeData == null)
            {
    			continue;
    		}

    		AchievementDesc _temp = new AchievementDesc();
    		_temp.m_id = XmlHelper.Str2Int(nodeData.GetAttribute("id"));
    		_temp.m_achieveName = nodeData.GetAttribute("achieveName");
    		_temp.m_desc = nodeData.GetAttribute("desc");
    		// m_nextId is kept as raw text rather than converted like m_id. GetAttribute gives an
    		// empty string when the attribute is absent.
    		_temp.m_nextId = nodeData.GetAttribute("nextId");
    		_temp.m_googleCode = nodeData.GetAttribute("googleCode");
    		_temp.m_iosCode = nodeData.GetAttribute("iosCode");
    		_temp.m_icons = nodeData.GetAttribute("icons");
    		_temp.m_achieveType = XmlHelper.Str2Int(nodeData.GetAttribute("achieveType"));
    		_temp.m_finishCondition = XmlHelper.Str2Int(nodeData.GetAttribute("finishCondition"));
    		_temp.m_achievePoints = XmlHelper.Str2Int(nodeData.GetAttribute("achievePoints"));
    		_temp.m_award = XmlHelper.Str2StrArray(nodeData.GetAttribute("award"));
    		list.Add(_temp);
    	}

    	return list.ToArray();
    }

}
