/*
 * Loads fashion item rows from a FashionConfig XML document, one FashionDesc per FashionDesc child
 * of the root, in document order. Parse copies each attribute into its field. Single numbers go
 * through XmlHelper.Str2Int, attr becomes a string array, obtain an int array and fateSkill
 * string-keyed pairs. Names, codes, desc, useDay and useTime stay as raw text.
 */
using System.Collections.Generic;

public class FashionDesc
{

	public int m_tempId;

	public string m_name;

	public string m_resCode;

	public string m_modelCode;

	public int m_playCode;

	public string m_desc;

	public int m_kind;

	public int m_type;

	public int m_color;

	public int m_reqLv;

	/// <summary>
	/// attr is read as a plain string array, not as string-int pairs as on EquipmentsDesc, so the
	/// two attr columns are not interchangeable.
	/// </summary>
	public string[] m_attr;

	public int[] m_obtain;

	public int m_suiteId;

	public int m_canSell;

	public int m_sellPrice;

	/// <summary>
	/// Keys are strings here, filled by XmlHelper.Str2StringToIntArray, whereas the field of the
	/// same name on EquipmentsDesc holds int keys from Str2IntToIntArray; code moving values
	/// between the two must convert the key type.
	/// </summary>
	public System.Collections.Generic.KeyValuePair<string, int>[] m_fateSkill;

	public string m_useDay;

	public string m_useTime;

	public FashionDesc()
	{
	}

	public static FashionDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("FashionConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<FashionDesc> list = new System.Collections.Generic.List<FashionDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("FashionDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				FashionDesc fashionDesc = new FashionDesc();
				fashionDesc.m_tempId = XmlHelper.Str2Int(xmlElement.GetAttribute("tempId"));
				fashionDesc.m_name = xmlElement.GetAttribute("name");
				fashionDesc.m_resCode = xmlElement.GetAttribute("resCode");
				fashionDesc.m_modelCode = xmlElement.GetAttribute("modelCode");
				fashionDesc.m_playCode = XmlHelper.Str2Int(xmlElement.GetAttribute("playCode"));
				fashionDesc.m_desc = xmlElement.GetAttribute("desc");
				fashionDesc.m_kind = XmlHelper.Str2Int(xmlElement.GetAttribute("kind"));
				fashionDesc.m_type = XmlHelper.Str2Int(xmlElement.GetAttribute("type"));
				fashionDesc.m_color = XmlHelper.Str2Int(xmlElement.GetAttribute("color"));
				fashionDesc.m_reqLv = XmlHelper.Str2Int(xmlElement.GetAttribute("reqLv"));
				fashionDesc.m_attr = XmlHelper.Str2StrArray(xmlElement.GetAttribute("attr"));
				fashionDesc.m_obtain = XmlHelper.Str2IntArray(xmlElement.GetAttribute("obtain"));
				fashionDesc.m_suiteId = XmlHelper.Str2Int(xmlElement.GetAttribute("suiteId"));
				fashionDesc.m_canSell = XmlHelper.Str2Int(xmlElement.GetAttribute("canSell"));
				fashionDesc.m_sellPrice = XmlHelper.Str2Int(xmlElement.GetAttribute("sellPrice"));
				fashionDesc.m_fateSkill = XmlHelper.Str2StringToIntArray(xmlElement.GetAttribute("fateSkill"));
				fashionDesc.m_useDay = xmlElement.GetAttribute("useDay");
				fashionDesc.m_useTime = xmlElement.GetAttribute("useTime");
				list.Add(fashionDesc);
			}
		}
		return list.ToArray();
	}
}
