/*
 * Builds PlayerDesc records from a PlayerConfig XML document, one per PlayerDesc child of the
 * root, in document order. Image, model and sound names are kept as raw attribute text. tempId,
 * sex and the eight equipment ids are converted with XmlHelper.Str2Int.
 */
using System.Xml;
using System.Collections.Generic;
public class PlayerDesc
{
	public int m_tempId;
	public string m_name;
	public int m_sex;
	public string m_bigHead;
	public string m_middleHead;
	public string m_miniHead;
	public string m_face;
	public string m_cardCode;
	public string m_modelCode;
	public string m_actionSound;
	public string m_voiceSound;
	/// <summary>
	/// Two parallel groups of four ids follow, initial and role, each covering clothes, wing,
	/// weapon and horse. Each id is read from the attribute of the same name, so adding a slot
	/// needs a field and a Parse line in both groups.
	/// </summary>
	public int m_initialClothes;
	public int m_initialWing;
	public int m_initialWeapon;
	public int m_initialHorse;
	public int m_roleClothes;
	public int m_roleWing;
	public int m_roleWeapon;
	public int m_roleHorse;
    public static PlayerDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(xmlText);
        XmlNode rootNode = xmlDoc.SelectSingleNode("PlayerConfig");

        if (rootNode == null)
        {
            return null;
        }
        List<PlayerDesc> list = new List<PlayerDesc>();
        XmlNodeList subs = rootNode.SelectNodes("PlayerDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            XmlElement element = subs[index] as XmlElement;

            // Anything in the node list that is not an element is skipped without adding a record.
            if (element == null)
            {
                continue;
            }
            PlayerDesc item = new PlayerDesc();
			item.m_tempId=XmlHelper.Str2Int(element.GetAttribute("tempId"));
			item.m_name=element.GetAttribute("name");
			item.m_sex=XmlHelper.Str2Int(element.GetAttribute("sex"));
			item.m_bigHead=element.GetAttribute("bigHead");
			item.m_middleHead=element.GetAttribute("middleHead");
			item.m_miniHead=element.GetAttribute("miniHead");
			item.m_face=element.GetAttribute("face");
			item.m_cardCode=element.GetAttribute("cardCode");
			item.m_modelCode=element.GetAttribute("modelCode");
			item.m_actionSound=element.GetAttribute("actionSound");
			item.m_voiceSound=element.GetAttribute("voiceSound");
			// No default is applied here: an absent id attribute reaches Str2Int as an empty
			// string, and the field holds whatever that call returns.
			item.m_initialClothes=XmlHelper.Str2Int(element.GetAttribute("initialClothes"));
			item.m_initialWing=XmlHelper.Str2Int(element.GetAttribute("initialWing"));
			item.m_initialWeapon=XmlHelper.Str2Int(element.GetAttribute("initialWeapon"));
			item.m_initialHorse=XmlHelper.Str2Int(element.GetAttribute("initialHorse"));
			item.m_roleClothes=XmlHelper.Str2Int(element.GetAttribute("roleClothes"));
			item.m_roleWing=XmlHelper.Str2Int(element.GetAttribute("roleWing"));
			item.m_roleWeapon=XmlHelper.Str2Int(element.GetAttribute("roleWeapon"));
			item.m_roleHorse=XmlHelper.Str2Int(element.GetAttribute("roleHorse"));
            list.Add(item);
        }
        return list.ToArray();
    }
}
