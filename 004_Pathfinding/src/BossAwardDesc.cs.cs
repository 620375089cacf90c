/*
 * Parses BossAwardConfig XML text into BossAwardDesc records, one for each BossAwardDesc child of
 * the root. Each record carries a rank group, a rank and a title. It also holds nine reward lists:
 * three numbered variants each of partakeAward, lastKill and outputRank, each split into a string
 * array by XmlHelper.Str2StrArray. The numbered variants are independent attributes, so an element
 * can fill any subset of them.
 */
using System.Xml;
using System.Collections.Generic;

public class BossAwardDesc
{
    public int m_rankGroup;            // 世界Boss奖励分组
    public int m_rank;            // 世界Boss奖励名次
    public string m_title;            // 世界Boss奖励称号
    public string[] m_partakeAward01;            // 世界Boss参与奖励1
    public string[] m_partakeAward02;            // 世界Boss参与奖励2
    public string[] m_partakeAward03;            // 世界Boss参与奖励3
    public string[] m_lastKill01;            // 世界Boss击杀奖励1
    public string[] m_lastKill02;            // 世界Boss击杀奖励2
    public string[] m_lastKill03;            // 世界Boss击杀奖励3
    public string[] m_outputRank01;            // 世界Boss伤害排名奖励1
    public string[] m_outputRank02;            // 世界Boss伤害排名奖励2
    public string[] m_outputRank03;            // 世界Boss伤害排名奖励3

    public static BossAwardDesc[] Parse(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
    	xmlDoc.LoadXml(xmlText);
    	XmlNode rootNode = xmlDoc.SelectSingleNode("BossAwardConfig");
    	// Returns null when the root is not BossAwardConfig, leaving the caller to detect a wrong
    	// file.
    	if (rootNode == null)
        {
    		return null;
    	}

    	List<BossAwardDesc> list = new List<BossAwardDesc>();
    	XmlNodeList nodeList = rootNode.SelectNodes("BossAwardDesc");
    	for (int i = 0; i < nodeList.Count; i++)
        {
    		XmlElement nodeData = (XmlElement)nodeList[i];
    		if (nodeData == null)
            {
    			continue;
    		}

    		BossAwardDesc _temp = new BossAwardDesc();
    		// rankGroup and rank are stored on each row; rows with the same pair are kept, not
    		// merged.
    		_temp.m_rankGroup = XmlHelper.Str2Int(nodeData.GetAttribute("rankGroup"));
    		_temp.m_rank = XmlHelper.Str2Int(nodeData.GetAttribute("rank"));
    		_temp.m_title = nodeData.GetAttribute("title");
    		// An absent reward attribute is passed on as an empty string, because GetAttribute
    		// returns empty for missing attributes.
    		_temp.m_partakeAward01 = XmlHelper.Str2StrArray(nodeData.GetAttribute("partakeAward01"));
    		_temp.m_partakeAward02 = XmlHelper.Str2StrArray(nodeData.GetAttribute("partakeAward02"));
    		_temp.m_partakeAward03 = XmlHelper.Str2StrArray(nodeData.GetAttribute("partakeAward03"));
    		_temp.m_lastKill01 = XmlHelper.Str2StrArray(nodeData.GetAttribute("lastKill01"));
    		_temp.m_lastKill02 = XmlHelper.Str2StrArray(nodeData.GetAttribute("lastKill02"));
    		_temp.m_lastKill03 = XmlHelper.Str2StrArray(nodeData.GetAttribute("lastKill03"));
    		_temp.m_outputRank01 = XmlHelper.Str2StrArray(nodeData.GetAttribute("outputRank01"));
    		_temp.m_outputRank02 = XmlHelper.Str2StrArray(nodeData.GetAttribute("outputRank02"));
    		_temp.m_outputRank03 = XmlHelper.Str2StrArray(nodeData.GetAttribute("outputRank03"));
    		list.Add(_temp);
    	}

    	return list.ToArray();
    }

}
