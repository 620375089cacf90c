/*
 * Reads ActivenessAwardConfig XML text into ActivenessAwardDesc records, one for each
 * ActivenessAwardDesc child of the root, kept in document order.
 */
using System.Xml;
using System.Collections.Generic;

public class ActivenessAwardDesc
{
    public int m_activeness;
    public string[] m_award;
    public int m_chapterLimit;            // 章节限制

    public static ActivenessAwardDesc[] Parse(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
    	xmlDoc.LoadXml(xmlText);
    	XmlNode rootNode = xmlDoc.SelectSingleNode("ActivenessAwardConfig");
    	// Parse returns null when the root element is not ActivenessAwardConfig, and an empty
    	// array when the root has no matching children.
    	if (rootNode == null)
        {
    		return null;
    	}

    	List<ActivenessAwardDesc> list = new List<ActivenessAwardDesc>();
    	XmlNodeList nodeList = rootNode.SelectNodes("ActivenessAwardDesc");
    	for (int i = 0; i < nodeList.Count; i++)
        {
    		XmlElement nodeData = (XmlElement)nodeList[i];
    		if (nodeData == null)
            {
    			continue;
    		}

    		ActivenessAwardDesc _temp = new ActivenessAwardDesc();
    		_temp.m_activeness = XmlHelper.Str2Int(nodeData.GetAttribute("activeness"));
    		// XmlHelper splits the award attribute into a string array; the format of its entries
    		// is not checked here.
    		_temp.m_award = XmlHelper.Str2StrArray(nodeData.GetAttribute("award"));
    		_temp.m_chapterLimit = XmlHelper.Str2Int(nodeData.GetAttribute("chapterLimit"));
    		list.Add(_temp);
    	}

    	return list.ToArray();
    }

}
