/*
 * Builds an array of monster records from the text of a MonsterConfig XML document. Parse loads
 * the text and checks the root element's name. It then visits each MonsterDesc child in document
 * order and copies its attributes into the matching fields, converting numbers, flags and lists
 * through XmlHelper. Each call makes a new document and new records, and nothing is shared between
 * calls.
 */
using System.Xml;
using System.Collections.Generic;
public class MonsterDesc
{
	public int m_tempId;
	public string m_name;
	public string m_resCode;
	public string m_flag;
	public string m_modelCode;
	public string m_soldierModelIndex;
	public int m_lv;
	public int m_star;
	public int m_isPatrol;
	public string m_desc;
	public string m_own;
	public int m_armyType;
	public int m_heroType;
	public float m_hp;
	public float m_phyAttack;
	public float m_magicAttack;
	public float m_phyDef;
	public float m_magicDef;
	public float m_hit;
	public float m_dodge;
	public float m_crit;
	public float m_tough;
	/// <summary>
	/// How the attack, skill and passive pairs are split from the attribute text is decided by
	/// XmlHelper.Str2IntToIntArray, not by this class.
	/// </summary>
	public KeyValuePair<int, int>[] m_attack;
	public KeyValuePair<int, int>[] m_skill;
	public KeyValuePair<int, int>[] m_passive;
	public float m_resurrectTime;
	public float m_viewRange;
	public float m_attRange;
	public float m_moveSpeed;
	public string m_upSound;
	public string m_deathSound;
	public bool m_isBoss;
	public string[] m_bossShow;
	public string[] m_attackTarget;
    public static MonsterDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, LoadXml does not fetch external DTDs or entities named in the text, so
        // the result depends only on xmlText.
        xmlDoc.XmlResolver = null;

        // Malformed text makes LoadXml throw an XmlException, which is not caught here and reaches
        // the caller.
        xmlDoc.LoadXml(xmlText);
        XmlNode rootNode = xmlDoc.SelectSingleNode("MonsterConfig");

        // A root not named MonsterConfig yields null, whereas a correct root with no MonsterDesc
        // children yields an empty array, so callers have to handle both.
        if (rootNode == null)
        {
            return null;
        }
        List<MonsterDesc> list = new List<MonsterDesc>();
        XmlNodeList subs = rootNode.SelectNodes("MonsterDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            XmlElement element = subs[index] as XmlElement;

            if (element == null)
            {
                continue;
            }
            MonsterDesc item = new MonsterDesc();
			item.m_tempId=XmlHelper.Str2Int(element.GetAttribute("tempId"));
			// GetAttribute gives an empty string for an absent attribute, so the string fields are
			// never null after Parse.
			item.m_name=element.GetAttribute("name");
			item.m_resCode=element.GetAttribute("resCode");
			item.m_flag=element.GetAttribute("flag");
			item.m_modelCode=element.GetAttribute("modelCode");
			item.m_soldierModelIndex=element.GetAttribute("soldierModelIndex");
			item.m_lv=XmlHelper.Str2Int(element.GetAttribute("lv"));
			item.m_star=XmlHelper.Str2Int(element.GetAttribute("star"));
			item.m_isPatrol=XmlHelper.Str2Int(element.GetAttribute("isPatrol"));
			item.m_desc=element.GetAttribute("desc");
			item.m_own=element.GetAttribute("own");
			item.m_armyType=XmlHelper.Str2Int(element.GetAttribute("armyType"));
			item.m_heroType=XmlHelper.Str2Int(element.GetAttribute("heroType"));
			item.m_hp=XmlHelper.Str2Float(element.GetAttribute("hp"));
			item.m_phyAttack=XmlHelper.Str2Float(element.GetAttribute("phyAttack"));
			item.m_magicAttack=XmlHelper.Str2Float(element.GetAttribute("magicAttack"));
			item.m_phyDef=XmlHelper.Str2Float(element.GetAttribute("phyDef"));
			item.m_magicDef=XmlHelper.Str2Float(element.GetAttribute("magicDef"));
			item.m_hit=XmlHelper.Str2Float(element.GetAttribute("hit"));
			item.m_dodge=XmlHelper.Str2Float(element.GetAttribute("dodge"));
			item.m_crit=XmlHelper.Str2Float(element.GetAttribute("crit"));
			item.m_tough=XmlHelper.Str2Float(element.GetAttribute("tough"));
			item.m_attack=XmlHelper.Str2IntToIntArray(element.GetAttribute("attack"));
			item.m_skill=XmlHelper.Str2IntToIntArray(element.GetAttribute("skill"));
			item.m_passive=XmlHelper.Str2IntToIntArray(element.GetAttribute("passive"));
			item.m_resurrectTime=XmlHelper.Str2Float(element.GetAttribute("resurrectTime"));
			item.m_viewRange=XmlHelper.Str2Float(element.GetAttribute("viewRange"));
			item.m_attRange=XmlHelper.Str2Float(element.GetAttribute("attRange"));
			item.m_moveSpeed=XmlHelper.Str2Float(element.GetAttribute("moveSpeed"));
			item.m_upSound=element.GetAttribute("upSound");
			item.m_deathSound=element.GetAttribute("deathSound");
			item.m_isBoss=XmlHelper.Str2Bool(element.GetAttribute("isBoss"));
			item.m_bossShow=XmlHelper.Str2StrArray(element.GetAttribute("bossShow"));
			item.m_attackTarget=XmlHelper.Str2StrArray(element.GetAttribute("attackTarget"));
            list.Add(item);
        }
        // Duplicate tempId values are all kept in file order, so any lookup by id must choose
        // which one wins.
        return list.ToArray();
    }
}
