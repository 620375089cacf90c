/*
 * Turns BuffConfig XML text into BuffDesc records, one for each BuffDesc element under the root,
 * in document order. Integer, float, bool and array attributes go through the matching XmlHelper
 * converters. The five float values are stored as ObscuredFloat from the anti-cheat library, which
 * keeps them masked in memory. Name, effect and description are copied as raw attribute strings.
 */
using System.Xml;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuffDesc
{
    public int m_nId;            // Buff表的ID
    public int m_eBuff;            // Buff枚举类型
    public int m_eParas;            // 添加类型
    public ObscuredFloat m_fParas;            // 参数1
    public ObscuredFloat m_fParas2;            // 参数2
    public ObscuredFloat m_fParas3;            // 参数3
    public ObscuredFloat m_fLifeTime;            // Buff持续时间
    public ObscuredFloat m_fIntervalTime;            // 跳动时间间隔
    public bool m_bCanCover;            // 是否可以覆盖
    public int m_nKey;            // 用于区分buff是否来自于一个技能
    public string m_strName;            // Buff名字
    public string[] m_strIcon;            // Buff对应图片
    public string m_strEffect;            // FX资源名字
    public string m_strDesc;            // Buff描述
    public string[] m_eTargets;            // Buff附加对象类型
    public bool m_nCanDispel;            // 是否可以被驱散
    
    public static BuffDesc[] Parse(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
    	xmlDoc.LoadXml(xmlText);
    	XmlNode rootNode = xmlDoc.SelectSingleNode("BuffConfig");
    	// Returns null when the root is not BuffConfig.
    	if (rootNode == null)
        {
    		return null;
    	}

    	List<BuffDesc> list = new List<BuffDesc>();
    	XmlNodeList nodeList = rootNode.SelectNodes("BuffDesc");
    	for (int i = 0; i < nodeList.Count; i++)
        {
    		XmlElement nodeData = (XmlElement)nodeList[i];
    		if (nodeData == null)
            {
    			continue;
    		}

    		BuffDesc _temp = new BuffDesc();
    		// nId and nKey are read as separate ints, and records sharing an nKey are all kept.
    		_temp.m_nId = XmlHelper.Str2Int(nodeData.GetAttribute("nId"));
    		_temp.m_eBuff = XmlHelper.Str2Int(nodeData.GetAttribute("eBuff"));
    		_temp.m_eParas = XmlHelper.Str2Int(nodeData.GetAttribute("eParas"));
    		// fParas, fParas2 and fParas3 are separate attributes, each converted on its own, so a
    		// missing one does not shift the others.
    		_temp.m_fParas = XmlHelper.Str2Float(nodeData.GetAttribute("fParas"));
    		_temp.m_fParas2 = XmlHelper.Str2Float(nodeData.GetAttribute("fParas2"));
    		_temp.m_fParas3 = XmlHelper.Str2Float(nodeData.GetAttribute("fParas3"));
    		_temp.m_fLifeTime = XmlHelper.Str2Float(nodeData.GetAttribute("fLifeTime"));
    		_temp.m_fIntervalTime = XmlHelper.Str2Float(nodeData.GetAttribute("fIntervalTime"));
    		// bCanCover and nCanDispel both go through Str2Bool.
    		_temp.m_bCanCover = XmlHelper.Str2Bool(nodeData.GetAttribute("bCanCover"));
    		_temp.m_nKey = XmlHelper.Str2Int(nodeData.GetAttribute("nKey"));
    		_temp.m_strName = nodeData.GetAttribute("strName");
    		_temp.m_strIcon = XmlHelper.Str2StrArray(nodeData.GetAttribute("strIcon"));
    		_temp.m_strEffect = nodeData.GetAttribute("strEffect");
    		_temp.m_strDesc = nodeData.GetAttribute("strDesc");
    		// eTargets is kept as a string array of target entries and is not converted to an enum
    		// here.
    		_temp.m_eTargets = XmlHelper.Str2StrArray(nodeData.GetAttribute("eTargets"));
    		_temp.m_nCanDispel = XmlHelper.Str2Bool(nodeData.GetAttribute("nCanDispel"));
    		list.Add(_temp);
    	}

    	return list.ToArray();
    }

}
