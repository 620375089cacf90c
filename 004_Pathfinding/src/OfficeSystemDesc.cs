/*
 * Parses an XML document whose root is OfficeSystem, not a name ending in Config, into
 * OfficeSystemDesc records. For each OfficeSystemDesc child of that root, Parse reads id,
 * qualityLimit and condition as integers and name as text. It reads the ten lists attr1 to attr10
 * through XmlHelper.Str2StrArray.
 */
using System.Xml;
using System.Collections.Generic;
public class OfficeSystemDesc
{
	public int m_id;
	public string m_name;
	public int m_qualityLimit;
	public int m_condition;
	/// <summary>
	/// The ten list fields are separate numbered fields rather than one array of lists, so adding
	/// an eleventh means adding both a field and a line in Parse.
	/// </summary>
	public string[] m_attr1;
	public string[] m_attr2;
	public string[] m_attr3;
	public string[] m_attr4;
	public string[] m_attr5;
	public string[] m_attr6;
	public string[] m_attr7;
	public string[] m_attr8;
	public string[] m_attr9;
	public string[] m_attr10;
    public static OfficeSystemDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(xmlText);
        // A document rooted at OfficeSystemConfig would not match here, and Parse would return
        // null.
        XmlNode rootNode = xmlDoc.SelectSingleNode("OfficeSystem");

        if (rootNode == null)
        {
            return null;
        }
        List<OfficeSystemDesc> list = new List<OfficeSystemDesc>();
        XmlNodeList subs = rootNode.SelectNodes("OfficeSystemDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            XmlElement element = subs[index] as XmlElement;

            if (element == null)
            {
                continue;
            }
            OfficeSystemDesc item = new OfficeSystemDesc();
			item.m_id=XmlHelper.Str2Int(element.GetAttribute("id"));
			item.m_name=element.GetAttribute("name");
			item.m_qualityLimit=XmlHelper.Str2Int(element.GetAttribute("qualityLimit"));
			item.m_condition=XmlHelper.Str2Int(element.GetAttribute("condition"));
			item.m_attr1=XmlHelper.Str2StrArray(element.GetAttribute("attr1"));
			item.m_attr2=XmlHelper.Str2StrArray(element.GetAttribute("attr2"));
			item.m_attr3=XmlHelper.Str2StrArray(element.GetAttribute("attr3"));
			item.m_attr4=XmlHelper.Str2StrArray(element.GetAttribute("attr4"));
			item.m_attr5=XmlHelper.Str2StrArray(element.GetAttribute("attr5"));
			item.m_attr6=XmlHelper.Str2StrArray(element.GetAttribute("attr6"));
			item.m_attr7=XmlHelper.Str2StrArray(element.GetAttribute("attr7"));
			item.m_attr8=XmlHelper.Str2StrArray(element.GetAttribute("attr8"));
			item.m_attr9=XmlHelper.Str2StrArray(element.GetAttribute("attr9"));
			// Each attrN field is read from the attribute with the same number, so the order of
			// these lines has no effect.
			item.m_attr10=XmlHelper.Str2StrArray(element.GetAttribute("attr10"));
            list.Add(item);
        }
        return list.ToArray();
    }
}
