using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Language table: the text shown for each key, read from LanguageConfig
/// (&lt;LanguageConfig&gt;&lt;LanguageDesc key="..." text="..."/&gt;...&lt;/LanguageConfig&gt;).
/// </summary>
public class LanguageDescContainer : DescContianer
{
    private Dictionary<string, string> m_TextDic = new Dictionary<string, string>();

    /// <summary>
    /// A key missing from the table logs a warning and gives the key itself, so the screen shows
    /// which text is missing; an empty key gives an empty string.
    /// </summary>
    public string GetText(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return string.Empty;
        }
        string text = null;
        if (m_TextDic.TryGetValue(key, out text))
        {
            return text;
        }
        Debuger.LogWarning("LanguageConfig: key is not exist: " + key);
        return key;
    }

    public override void Load()
    {
        m_TextDic = new Dictionary<string, string>();
        string xmlText = ResourcesManager.Instance.LoadConfigXML(RES_DEF.XML_LANGUAGE_CONFIG);
        if (string.IsNullOrEmpty(xmlText))
        {
            return;
        }
        XmlDocument xmlDoc = new XmlDocument();
        // No resolver, so external entities and DTDs in the text are never fetched while loading.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xmlText);
        XmlNode root = xmlDoc.SelectSingleNode("LanguageConfig");
        if (root == null)
        {
            return;
        }
        XmlNodeList nodeList = root.SelectNodes("LanguageDesc");
        for (int i = 0; i < nodeList.Count; i++)
        {
            XmlElement element = nodeList[i] as XmlElement;
            if (element == null)
            {
                continue;
            }
            string key = element.GetAttribute("key");
            if (!m_TextDic.ContainsKey(key))
            {
                m_TextDic.Add(key, element.GetAttribute("text"));
            }
            else
            {
                Debuger.LogWarning("LanguageConfig key is repeated: " + key);
            }
        }
    }
}
