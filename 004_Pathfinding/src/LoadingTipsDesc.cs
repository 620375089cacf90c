/*
 * Parses a loading-tips XML config into an array with one LoadingTipsDesc per LoadingTipsDesc
 * element under a LoadingTipsConfig root. sceneType and time are converted through
 * XmlHelper.Str2Int, and content is kept as the raw attribute text.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class LoadingTipsDesc
{
    public string m_content;                //提示内容
    public int m_sceneType;                //场景类型（0：主城场景 1：战斗场景）
    public int m_time;                      //显示时间

    /// <summary>
    /// Returns null if the root is not found and an empty array if it has no tip elements. Tips
    /// keep document order, and malformed XML makes LoadXml throw.
    /// </summary>
    public static LoadingTipsDesc[] Parse(string xmlText)
    {
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(xmlText);

        XmlNode sceneRootNode = xml.SelectSingleNode("LoadingTipsConfig");
        if (sceneRootNode == null)
        {
            return null;
        }

        List<LoadingTipsDesc> descs = new List<LoadingTipsDesc>();

        XmlNodeList secneDecNodes = sceneRootNode.SelectNodes("LoadingTipsDesc");

        for (int i = 0; i < secneDecNodes.Count; ++i)
        {
            XmlElement secneNode = secneDecNodes[i] as XmlElement;
            if (secneNode == null)
            {
                continue;
            }

            LoadingTipsDesc desc = new LoadingTipsDesc();
            desc.m_content = (secneNode.GetAttribute("content"));
            desc.m_sceneType = XmlHelper.Str2Int(secneNode.GetAttribute("sceneType"));
            desc.m_time = XmlHelper.Str2Int(secneNode.GetAttribute("time"));

            descs.Add(desc);
        }
        return descs.ToArray();
    }
}
