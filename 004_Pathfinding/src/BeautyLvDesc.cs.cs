/*
 * Reads BeautyLvConfig XML text into BeautyLvDesc rows, one for each BeautyLvDesc element under
 * the root, each pairing a lv with an exp value.
 */
using System.Xml;
using System.Collections.Generic;

public class BeautyLvDesc
{
    public int m_lv;            // 美人等级
    public int m_exp;            // 美人升级经验

    public static BeautyLvDesc[] Parse(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
    	xmlDoc.LoadXml(xmlText);
    	XmlNode rootNode = xmlDoc.SelectSingleNode("BeautyLvConfig");
    	// Null here means the root name did not match; a file with no rows gives an empty array
    	// instead.
    	if (rootNode == null)
        {
    		return null;
    	}

    	List<BeautyLvDesc> list = new List<BeautyLvDesc>();
    	XmlNodeList nodeList = rootNode.SelectNodes("BeautyLvDesc");
    	for (int i = 0; i < nodeList.Count; i++)
        {
    		XmlElement nodeData = (XmlElement)nodeList[i];
    		if (nodeData == null)
            {
    			continue;
    		}

    		BeautyLvDesc _temp = new BeautyLvDesc();
    		_temp.m_lv = XmlHelper.Str2Int(nodeData.GetAttribute("lv"));
    		// Both fields go through Str2Int. Rows are not sorted or checked for gaps in lv.
    		_temp.m_exp = XmlHelper.Str2Int(nodeData.GetAttribute("exp"));
    		list.Add(_temp);
    	}

    	return list.ToArray();
    }

}
