/*
 * Reads the ErrorCodeConfig XML into a code-to-message map in Load, and GetContent answers lookups
 * from that map. Before Load, or when the text is empty or has no ErrorCodeConfig root, the map is
 * empty, so each non-empty code comes back unchanged.
 */
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Error-code table: the message shown for each code the server sends in cbError or a kick-out,
/// read from ErrorCodeConfig
/// (&lt;ErrorCodeConfig&gt;&lt;ErrorCodeDesc code="..." content="..."/&gt;...&lt;/ErrorCodeConfig&gt;).
/// </summary>
public class ErrorCodeDescContainer : DescContianer
{
    private Dictionary<string, string> m_ContentDic = new Dictionary<string, string>();

    /// <summary>
    /// An unknown code logs a warning and gives the code itself.
    /// </summary>
    public string GetContent(string code)
    {
        if (string.IsNullOrEmpty(code))
        {
            return string.Empty;
        }
        string content = null;
        if (m_ContentDic.TryGetValue(code, out content))
        {
            return content;
        }
        Debuger.LogWarning("ErrorCodeConfig: code is not exist: " + code);
        return code;
    }

    public override void Load()
    {
        // A fresh map per call means reloading drops every earlier code instead of merging, even
        // when the new text turns out empty.
        m_ContentDic = new Dictionary<string, string>();
        string xmlText = ResourcesManager.Instance.LoadConfigXML(RES_DEF.XML_ERRORCODE_CONFIG);
        if (string.IsNullOrEmpty(xmlText))
        {
            return;
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xmlText);
        XmlNode root = xmlDoc.SelectSingleNode("ErrorCodeConfig");
        if (root == null)
        {
            return;
        }
        XmlNodeList nodeList = root.SelectNodes("ErrorCodeDesc");
        for (int i = 0; i < nodeList.Count; i++)
        {
            XmlElement element = nodeList[i] as XmlElement;
            if (element == null)
            {
                continue;
            }
            // A missing code attribute reads as an empty string, so such an entry sits under the
            // empty key, which GetContent never looks up.
            string code = element.GetAttribute("code");
            // The first entry for a code wins; later duplicates only log a warning.
            if (!m_ContentDic.ContainsKey(code))
            {
                m_ContentDic.Add(code, element.GetAttribute("content"));
            }
            else
            {
                Debuger.LogWarning("ErrorCodeConfig code is repeated: " + code);
            }
        }
    }
}
