/*
 * Reads BeautyDoubleConfig XML into BeautyDoubleDesc records, one for each BeautyDoubleDesc
 * element. Each record has an id, a name, a weight and a list of attribute pairs.
 */
using System.Xml;
using System.Collections.Generic;

public class BeautyDoubleDesc
{
    public int m_id;            // ID
    public string m_name;            // 美人名称
    public KeyValuePair<string, int>[] m_attr;            // 美人属性
    public int m_weight;            // 权值

    public static BeautyDoubleDesc[] Parse(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
    	xmlDoc.LoadXml(xmlText);
    	XmlNode rootNode = xmlDoc.SelectSingleNode("BeautyDoubleConfig");
    	// A root element with another name makes Parse return null.
    	if (rootNode == null)
        {
    		return null;
    	}

    	List<BeautyDoubleDesc> list = new List<BeautyDoubleDesc>();
    	XmlNodeList nodeList = rootNode.SelectNodes("BeautyDoubleDesc");
    	for (int i = 0; i < nodeList.Count; i++)
        {
    		XmlElement nodeData = (XmlElement)nodeList[i];
    		if (nodeData == null)
            {
    			continue;
    		}

    		BeautyDoubleDesc _temp = new BeautyDoubleDesc();
    		_temp.m_id = XmlHelper.Str2Int(nodeData.GetAttribute("id"));
    		_temp.m_name = nodeData.GetAttribute("name");
    		// Unlike BeautyDesc.m_attr, this attr is split by Str2StringToIntArray into pairs of a
    		// string key and an int value.
    		_temp.m_attr = XmlHelper.Str2StringToIntArray(nodeData.GetAttribute("attr"));
    		_temp.m_weight = XmlHelper.Str2Int(nodeData.GetAttribute("weight"));
    		list.Add(_temp);
    	}

    	return list.ToArray();
    }

}
