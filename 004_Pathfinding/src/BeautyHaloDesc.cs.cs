/*
 * Turns BeautyHaloConfig XML text into BeautyHaloDesc records, one for each BeautyHaloDesc child
 * of the root, in file order.
 */
using System.Xml;
using System.Collections.Generic;

public class BeautyHaloDesc
{
    public int m_id;            // ID
    public string m_name;            // 光环名字
    public string m_desc;            // 光环描述
    public int m_armyType;            // 兵种
    public string m_attr;            // 光环属性

    public static BeautyHaloDesc[] Parse(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
    	xmlDoc.LoadXml(xmlText);
    	XmlNode rootNode = xmlDoc.SelectSingleNode("BeautyHaloConfig");
    	// Null signals a wrong or missing root element; an empty array signals that there are no
    	// halo entries.
    	if (rootNode == null)
        {
    		return null;
    	}

    	List<BeautyHaloDesc> list = new List<BeautyHaloDesc>();
    	XmlNodeList nodeList = rootNode.SelectNodes("BeautyHaloDesc");
    	for (int i = 0; i < nodeList.Count; i++)
        {
    		XmlElement nodeData = (XmlElement)nodeList[i];
    		if (nodeData == null)
            {
    			continue;
    		}

    		BeautyHaloDesc _temp = new BeautyHaloDesc();
    		// Ids are copied as read, so duplicates pass through to the returned array.
    		_temp.m_id = XmlHelper.Str2Int(nodeData.GetAttribute("id"));
    		_temp.m_name = nodeData.GetAttribute("name");
    		_temp.m_desc = nodeData.GetAttribute("desc");
    		// armyType is converted to int, while attr stays as the attribute's raw text, which is
    		// empty when the attribute is absent.
    		_temp.m_armyType = XmlHelper.Str2Int(nodeData.GetAttribute("armyType"));
    		_temp.m_attr = nodeData.GetAttribute("attr");
    		list.Add(_temp);
    	}

    	return list.ToArray();
    }

}
