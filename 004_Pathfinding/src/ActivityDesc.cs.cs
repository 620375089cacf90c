/*
 * Builds ActivityDesc records from ActivityConfig XML text, one for each ActivityDesc child
 * element, in document order. Most attributes are kept as raw strings; only id and activityType
 * become ints, and item is split into a string array. The INDEX constants give positions within an
 * id,type,num item string, and Parse itself does not use them.
 */
using System.Xml;
using System.Collections.Generic;

public class ActivityDesc
{
    public int m_id;            // Id
    public string m_activityName;            // 活动名称
    public int m_activityType;            // 活动类型
    public string m_activityDesc;            // 活动描述
    public string m_activityPic;            // 活动图片
    public string m_activityMap;            // 活动地图
    public string m_exchangeItem;            // 兑换类型
    public string m_awardDesc;            // 奖励描述
    public string m_cycle;            // 周期
    public string[] m_item;            // 道具

    // Field indexes in an "id,type,num" item string.
    public const int INDEX_ID = 0;
    public const int INDEX_type = 1;
    public const int INDEX_num = 2;

    public static ActivityDesc[] Parse(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
    	xmlDoc.LoadXml(xmlText);
    	XmlNode rootNode = xmlDoc.SelectSingleNode("ActivityConfig");
    	// A missing root element gives null, so callers must check for it before reading Length.
    	if (rootNode == null)
        {
    		return null;
    	}

    	List<ActivityDesc> list = new List<ActivityDesc>();
    	XmlNodeList nodeList = rootNode.SelectNodes("ActivityDesc");
    	for (int i = 0; i < nodeList.Count; i++)
        {
    		XmlElement nodeData = (XmlElement)nodeList[i];
    		if (nodeData == null)
            {
    			continue;
    		}

    		ActivityDesc _temp = new ActivityDesc();
    		_temp.m_id = XmlHelper.Str2Int(nodeData.GetAttribute("id"));
    		_temp.m_activityName = nodeData.GetAttribute("activityName");
    		_temp.m_activityType = XmlHelper.Str2Int(nodeData.GetAttribute("activityType"));
    		_temp.m_activityDesc = nodeData.GetAttribute("activityDesc");
    		_temp.m_activityPic = nodeData.GetAttribute("activityPic");
    		_temp.m_activityMap = nodeData.GetAttribute("activityMap");
    		// exchangeItem and cycle are kept as unparsed strings; only item is split here.
    		_temp.m_exchangeItem = nodeData.GetAttribute("exchangeItem");
    		_temp.m_awardDesc = nodeData.GetAttribute("awardDesc");
    		_temp.m_cycle = nodeData.GetAttribute("cycle");
    		// An absent item attribute reaches Str2StrArray as an empty string, because
    		// GetAttribute returns empty rather than null.
    		_temp.m_item = XmlHelper.Str2StrArray(nodeData.GetAttribute("item"));
    		list.Add(_temp);
    	}

    	return list.ToArray();
    }

}
