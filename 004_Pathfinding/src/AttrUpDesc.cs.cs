/*
 * Converts AttrUpConfig XML text into AttrUpDesc rows, each holding a level, a coin cost and a
 * material list read from one AttrUpDesc element under the root.
 */
using System.Xml;
using System.Collections.Generic;

public class AttrUpDesc
{
    public int m_attrLv;            // 等级
    public int m_needCoin;            // 需求金币
    public string[] m_needMaterial;            // 需求材料

    public static AttrUpDesc[] Parse(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
    	xmlDoc.LoadXml(xmlText);
    	XmlNode rootNode = xmlDoc.SelectSingleNode("AttrUpConfig");
    	// Only a root named AttrUpConfig is accepted; any other root gives null.
    	if (rootNode == null)
        {
    		return null;
    	}

    	List<AttrUpDesc> list = new List<AttrUpDesc>();
    	XmlNodeList nodeList = rootNode.SelectNodes("AttrUpDesc");
    	for (int i = 0; i < nodeList.Count; i++)
        {
    		XmlElement nodeData = (XmlElement)nodeList[i];
    		if (nodeData == null)
            {
    			continue;
    		}

    		AttrUpDesc _temp = new AttrUpDesc();
    		_temp.m_attrLv = XmlHelper.Str2Int(nodeData.GetAttribute("attrLv"));
    		_temp.m_needCoin = XmlHelper.Str2Int(nodeData.GetAttribute("needCoin"));
    		// XmlHelper splits needMaterial into a string array. Rows are kept in file order and
    		// are not sorted by level.
    		_temp.m_needMaterial = XmlHelper.Str2StrArray(nodeData.GetAttribute("needMaterial"));
    		list.Add(_temp);
    	}

    	return list.ToArray();
    }

}
