/*
 * Loads equipment rows from an EquipmentsConfig XML document into EquipmentsDesc objects, one per
 * EquipmentsDesc child of the root. Parse reads every attribute of an element into the matching
 * field. Plain text stays a string, single numbers go through XmlHelper.Str2Int, and list columns
 * go through the XmlHelper array converters, which give int arrays, string arrays or arrays of
 * key-value pairs. Rows keep document order, and a root with another name gives null.
 */
using System.Collections.Generic;

public class EquipmentsDesc
{

	public int m_tempId;

	public string m_name;

	public string m_resCode;

	public string m_modelCode;

	public string m_desc;

	public int m_kind;

	public int m_color;

	public int m_reqLv;

	public int[] m_reqArmy;

	public int m_reqSex;

	/// <summary>
	/// Pairs with a string key and an int value, produced by XmlHelper.Str2StringToIntArray from
	/// the attr attribute; the same converter fills m_fateAttr.
	/// </summary>
	public System.Collections.Generic.KeyValuePair<string, int>[] m_attr;

	public string[] m_refine_attr;

	public int[] m_obtain;

	public int m_suiteId;

	public int m_canSell;

	public int m_sellPrice;

	public int m_fateHeroId;

	public System.Collections.Generic.KeyValuePair<string, int>[] m_fateAttr;

	/// <summary>
	/// Unlike the string-keyed pair arrays, this one has int keys and is filled by
	/// XmlHelper.Str2IntToIntArray from the fateSkill attribute.
	/// </summary>
	public System.Collections.Generic.KeyValuePair<int, int>[] m_fateSkill;

	public EquipmentsDesc()
	{
	}

	public static EquipmentsDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("EquipmentsConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<EquipmentsDesc> list = new System.Collections.Generic.List<EquipmentsDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("EquipmentsDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			// The cast yields null for any node that is not an element, and such a node is
			// skipped, so it adds no row.
			if (!(xmlElement == null))
			{
				EquipmentsDesc equipmentsDesc = new EquipmentsDesc();
				equipmentsDesc.m_tempId = XmlHelper.Str2Int(xmlElement.GetAttribute("tempId"));
				equipmentsDesc.m_name = xmlElement.GetAttribute("name");
				equipmentsDesc.m_resCode = xmlElement.GetAttribute("resCode");
				equipmentsDesc.m_modelCode = xmlElement.GetAttribute("modelCode");
				equipmentsDesc.m_desc = xmlElement.GetAttribute("desc");
				equipmentsDesc.m_kind = XmlHelper.Str2Int(xmlElement.GetAttribute("kind"));
				equipmentsDesc.m_color = XmlHelper.Str2Int(xmlElement.GetAttribute("color"));
				equipmentsDesc.m_reqLv = XmlHelper.Str2Int(xmlElement.GetAttribute("reqLv"));
				equipmentsDesc.m_reqArmy = XmlHelper.Str2IntArray(xmlElement.GetAttribute("reqArmy"));
				equipmentsDesc.m_reqSex = XmlHelper.Str2Int(xmlElement.GetAttribute("reqSex"));
				equipmentsDesc.m_attr = XmlHelper.Str2StringToIntArray(xmlElement.GetAttribute("attr"));
				equipmentsDesc.m_refine_attr = XmlHelper.Str2StrArray(xmlElement.GetAttribute("refine_attr"));
				equipmentsDesc.m_obtain = XmlHelper.Str2IntArray(xmlElement.GetAttribute("obtain"));
				equipmentsDesc.m_suiteId = XmlHelper.Str2Int(xmlElement.GetAttribute("suiteId"));
				equipmentsDesc.m_canSell = XmlHelper.Str2Int(xmlElement.GetAttribute("canSell"));
				equipmentsDesc.m_sellPrice = XmlHelper.Str2Int(xmlElement.GetAttribute("sellPrice"));
				equipmentsDesc.m_fateHeroId = XmlHelper.Str2Int(xmlElement.GetAttribute("fateHeroId"));
				equipmentsDesc.m_fateAttr = XmlHelper.Str2StringToIntArray(xmlElement.GetAttribute("fateAttr"));
				equipmentsDesc.m_fateSkill = XmlHelper.Str2IntToIntArray(xmlElement.GetAttribute("fateSkill"));
				list.Add(equipmentsDesc);
			}
		}
		return list.ToArray();
	}
}
