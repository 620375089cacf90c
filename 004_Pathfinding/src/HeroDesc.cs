/*
 * Turns the text of a hero configuration XML document into an array of HeroDesc records, one for
 * each HeroDesc element directly under the HeroConfig root. Parse builds a DOM, walks the matching
 * elements in document order and copies each attribute into its field. Numeric, boolean and list
 * attributes go through the XmlHelper converters, and the rest stay raw strings. The class keeps
 * no shared state, and each call returns new objects.
 */
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Fields are public and filled by Parse, each from the XML attribute whose name is the field name
/// without its m_ prefix, e.g. m_phyAttack from phyAttack.
/// </summary>
public class HeroDesc
{
	public int m_tempId;
	public string m_name;
	public string m_resCode;
	public string m_halfCardAtlas;
	public string m_flag;
	public string m_cardCode;
	public string m_modelCode;
	public string m_soldierModelIndex;
	public bool m_isOpen;
	public string m_desc;
	public int m_quality;
	public int m_armyType;
	public int m_heroType;
	public float m_hp;
	public float m_phyAttack;
	public float m_phyDef;
	public float m_magicDef;
	public float m_magicAttack;
	public int m_hit;
	public int m_dodge;
	public int m_crit;
	public int m_tough;
	public float m_hpGrow;
	public float m_phyAttackGrow;
	public float m_magicAttackGrow;
	public float m_phyDefGrow;
	public float m_magicDefGrow;
	/// <summary>
	/// m_attack, m_skill and m_passive are arrays of int pairs built by
	/// XmlHelper.Str2IntToIntArray.
	/// </summary>
	public KeyValuePair<int, int>[] m_attack;
	public KeyValuePair<int, int>[] m_skill;
	public KeyValuePair<int, int>[] m_passive;
	public float m_attRange;
	public float m_moveSpeed;
	public int[] m_combID;
	public KeyValuePair<int, int>[] m_actMaterial;
	/// <summary>
	/// Unlike the int pairs above, the keys here stay strings, produced by Str2StringToIntArray.
	/// </summary>
	public KeyValuePair<string, int>[] m_actEffect;
	public int[] m_recommendEquip;
	public int[] m_obtain;
	public string m_upSound;
	public string m_deathSound;
	public string[] m_dropSource;
	public float m_inherit;
	public float m_hpAwoke;
	public float m_phyAttackAwoke;
	public float m_magicAttackAwoke;
	public float m_phyDefAwoke;
	public float m_magicDefAwoke;
	public int m_awoke;

	/// <summary>
	/// Returns null when the document element is not HeroConfig, but an empty array when it is
	/// HeroConfig with no HeroDesc children, so callers see two different empty results. Malformed
	/// text makes LoadXml throw XmlException, which is not caught here.
	/// </summary>
	public static HeroDesc[] Parse(string xmlText)
	{
		XmlDocument xml = new XmlDocument();
		// With no resolver, LoadXml does not resolve external DTDs or entities that the text
		// refers to.
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		// A relative path from the document node matches only the document element, so a
		// HeroConfig element nested deeper is not found.
		XmlNode root = xml.SelectSingleNode("HeroConfig");
		if (root == null)
			return null;

		List<HeroDesc> configList = new List<HeroDesc>();
		// A bare name selects direct children only, in document order. The output keeps that order
		// and keeps duplicates, e.g. two entries with tempId 7 both appear.
		XmlNodeList childNodeList = root.SelectNodes("HeroDesc");
		for (int i = 0; i < childNodeList.Count; i++)
		{
			XmlElement element = childNodeList[i] as XmlElement;
			if (element == null) continue;
			HeroDesc desc = new HeroDesc();
			// GetAttribute returns an empty string, not null, for a missing attribute, so the
			// string fields below are never null and each converter gets an empty string for an
			// absent value.
			desc.m_tempId = XmlHelper.Str2Int(element.GetAttribute("tempId"));
			desc.m_name = element.GetAttribute("name");
			desc.m_resCode = element.GetAttribute("resCode");
			desc.m_halfCardAtlas = element.GetAttribute("halfCardAtlas");
			desc.m_flag = element.GetAttribute("flag");
			desc.m_cardCode = element.GetAttribute("cardCode");
			desc.m_modelCode = element.GetAttribute("modelCode");
			desc.m_soldierModelIndex = element.GetAttribute("soldierModelIndex");
			desc.m_isOpen = XmlHelper.Str2Bool(element.GetAttribute("isOpen"));
			desc.m_desc = element.GetAttribute("desc");
			desc.m_quality = XmlHelper.Str2Int(element.GetAttribute("quality"));
			desc.m_armyType = XmlHelper.Str2Int(element.GetAttribute("armyType"));
			desc.m_heroType = XmlHelper.Str2Int(element.GetAttribute("heroType"));
			desc.m_hp = XmlHelper.Str2Float(element.GetAttribute("hp"));
			desc.m_phyAttack = XmlHelper.Str2Float(element.GetAttribute("phyAttack"));
			desc.m_phyDef = XmlHelper.Str2Float(element.GetAttribute("phyDef"));
			desc.m_magicDef = XmlHelper.Str2Float(element.GetAttribute("magicDef"));
			desc.m_magicAttack = XmlHelper.Str2Float(element.GetAttribute("magicAttack"));
			desc.m_hit = XmlHelper.Str2Int(element.GetAttribute("hit"));
			desc.m_dodge = XmlHelper.Str2Int(element.GetAttribute("dodge"));
			desc.m_crit = XmlHelper.Str2Int(element.GetAttribute("crit"));
			desc.m_tough = XmlHelper.Str2Int(element.GetAttribute("tough"));
			desc.m_hpGrow = XmlHelper.Str2Float(element.GetAttribute("hpGrow"));
			desc.m_phyAttackGrow = XmlHelper.Str2Float(element.GetAttribute("phyAttackGrow"));
			desc.m_magicAttackGrow = XmlHelper.Str2Float(element.GetAttribute("magicAttackGrow"));
			desc.m_phyDefGrow = XmlHelper.Str2Float(element.GetAttribute("phyDefGrow"));
			desc.m_magicDefGrow = XmlHelper.Str2Float(element.GetAttribute("magicDefGrow"));
			desc.m_attack = XmlHelper.Str2IntToIntArray(element.GetAttribute("attack"));
			desc.m_skill = XmlHelper.Str2IntToIntArray(element.GetAttribute("skill"));
			desc.m_passive = XmlHelper.Str2IntToIntArray(element.GetAttribute("passive"));
			desc.m_attRange = XmlHelper.Str2Float(element.GetAttribute("attRange"));
			desc.m_moveSpeed = XmlHelper.Str2Float(element.GetAttribute("moveSpeed"));
			desc.m_combID = XmlHelper.Str2IntArray(element.GetAttribute("combID"));
			desc.m_actMaterial = XmlHelper.Str2IntToIntArray(element.GetAttribute("actMaterial"));
			desc.m_actEffect = XmlHelper.Str2StringToIntArray(element.GetAttribute("actEffect"));
			desc.m_recommendEquip = XmlHelper.Str2IntArray(element.GetAttribute("recommendEquip"));
			desc.m_obtain = XmlHelper.Str2IntArray(element.GetAttribute("obtain"));
			desc.m_upSound = element.GetAttribute("upSound");
			desc.m_deathSound = element.GetAttribute("deathSound");
			desc.m_dropSource = XmlHelper.Str2StrArray(element.GetAttribute("dropSource"));
			desc.m_inherit = XmlHelper.Str2Float(element.GetAttribute("inherit"));
			desc.m_hpAwoke = XmlHelper.Str2Float(element.GetAttribute("hpAwoke"));
			desc.m_phyAttackAwoke = XmlHelper.Str2Float(element.GetAttribute("phyAttackAwoke"));
			desc.m_magicAttackAwoke = XmlHelper.Str2Float(element.GetAttribute("magicAttackAwoke"));
			desc.m_phyDefAwoke = XmlHelper.Str2Float(element.GetAttribute("phyDefAwoke"));
			desc.m_magicDefAwoke = XmlHelper.Str2Float(element.GetAttribute("magicDefAwoke"));
			desc.m_awoke = XmlHelper.Str2Int(element.GetAttribute("awoke"));
			configList.Add(desc);
		}
		return configList.ToArray();
	}
}
