/*
 * Parses BeautyConfig XML text into BeautyDesc records, one for each BeautyDesc element directly
 * under the root. The ids, the level cap and the text fields of each record come straight from the
 * element's attributes. The attr attribute is kept as one raw string rather than split.
 */
using System.Xml;
using System.Collections.Generic;

public class BeautyDesc
{
    public int m_id;            // ID
    public string m_name;            // 美人名字
    public string m_desc;            // 功能描述
    public string m_resCode;            // 资源代码
    public string m_halfCardAtlas;            // 半卡资源代码
    public int m_chapId;            // 美人开启章节
    public int m_heroId;            // 招募该美人需要的英雄ID
    public int m_maxLv;            // 美人最大等级
    public string m_attr;            // 美人属性
    public int m_haloId;            // 光环ID
    public static BeautyDesc[] Parse(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
    	xmlDoc.LoadXml(xmlText);
    	XmlNode rootNode = xmlDoc.SelectSingleNode("BeautyConfig");
    	// Returns null, not an empty array, when the root element has a different name.
    	if (rootNode == null)
        {
    		return null;
    	}

    	List<BeautyDesc> list = new List<BeautyDesc>();
    	XmlNodeList nodeList = rootNode.SelectNodes("BeautyDesc");
    	for (int i = 0; i < nodeList.Count; i++)
        {
    		XmlElement nodeData = (XmlElement)nodeList[i];
    		if (nodeData == null)
            {
    			continue;
    		}

    		BeautyDesc _temp = new BeautyDesc();
    		_temp.m_id = XmlHelper.Str2Int(nodeData.GetAttribute("id"));
    		_temp.m_name = nodeData.GetAttribute("name");
    		_temp.m_desc = nodeData.GetAttribute("desc");
    		_temp.m_resCode = nodeData.GetAttribute("resCode");
    		_temp.m_halfCardAtlas = nodeData.GetAttribute("halfCardAtlas");
    		// chapId, heroId, maxLv and haloId go through Str2Int. haloId is not checked here
    		// against any halo records.
    		_temp.m_chapId = XmlHelper.Str2Int(nodeData.GetAttribute("chapId"));
    		_temp.m_heroId = XmlHelper.Str2Int(nodeData.GetAttribute("heroId"));
    		_temp.m_maxLv = XmlHelper.Str2Int(nodeData.GetAttribute("maxLv"));
    		_temp.m_attr = nodeData.GetAttribute("attr");
    		_temp.m_haloId = XmlHelper.Str2Int(nodeData.GetAttribute("haloId"));
    		list.Add(_temp);
    	}

    	return list.ToArray();
    }

}
