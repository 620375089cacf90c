/*
 * Parses BeautyLvBreakConfig XML text into BeautyLvBreakDesc rows, one for each BeautyLvBreakDesc
 * element, each pairing a level with its consum list.
 */
using System.Xml;
using System.Collections.Generic;

public class BeautyLvBreakDesc
{
    public int m_lv;            // 等级
    public string[] m_consum;            // 突破消耗

    public static BeautyLvBreakDesc[] Parse(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
    	xmlDoc.LoadXml(xmlText);
    	XmlNode rootNode = xmlDoc.SelectSingleNode("BeautyLvBreakConfig");
    	// Returns null when the root is not BeautyLvBreakConfig.
    	if (rootNode == null)
        {
    		return null;
    	}

    	List<BeautyLvBreakDesc> list = new List<BeautyLvBreakDesc>();
    	XmlNodeList nodeList = rootNode.SelectNodes("BeautyLvBreakDesc");
    	for (int i = 0; i < nodeList.Count; i++)
        {
    		XmlElement nodeData = (XmlElement)nodeList[i];
    		if (nodeData == null)
            {
    			continue;
    		}

    		BeautyLvBreakDesc _temp = new BeautyLvBreakDesc();
    		_temp.m_lv = XmlHelper.Str2Int(nodeData.GetAttribute("lv"));
    		// XmlHelper splits consum into a string array, and rows keep document order.
    		_temp.m_consum = XmlHelper.Str2StrArray(nodeData.GetAttribute("consum"));
    		list.Add(_temp);
    	}

    	return list.ToArray();
    }

}
