/*
 * Parses ItemConfig XML text into ItemDesc rows, one for each direct ItemDesc child in document
 * order. Each attribute maps to the field of the same name. Ints go through Str2Int, canUse
 * through Str2IntArray, and dropSource and itemListClient through Str2StrArray; the rest are
 * copied as raw strings. Null is returned if the root element is not ItemConfig.
 */
using System.Collections.Generic;
using System.Xml;

public class ItemDesc
{
	public int m_id;
	public string m_name;
	public string m_resCode;
	public int m_mainType;
	public int m_subType;
	public int m_color;
	public int m_reqLv;
	public int m_reqArmy;
	public string m_desc;
	public int[] m_canUse;
	public int m_attrType;
	public string m_attrValue;
	public int m_maxNum;
	/// <summary>
	/// canSell is an int rather than a bool, so it is read with Str2Int, not Str2Bool.
	/// </summary>
	public int m_canSell;
	public int m_sellPrice;
	public int m_useObj;
	public string[] m_dropSource;
	public int m_itemLv;
	/// <summary>
	/// Read like any other int; nothing here checks that it names an existing item or that a chain
	/// of nextID links ends.
	/// </summary>
	public int m_nextID;
	public string m_cost;
	public int m_reqVIP;
	/// <summary>
	/// The item list is read twice: the client copy is split into an array, while the server copy
	/// below stays one unparsed string, and nothing here checks that the two agree.
	/// </summary>
	public string[] m_itemListClient;
	public string m_itemListServer;
	public string m_usage;

	public static ItemDesc[] Parse(string xmlText)
	{
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlText);

		XmlNode root = xml.SelectSingleNode("ItemConfig");
		if (root == null)
			return null;

		List<ItemDesc> configList = new List<ItemDesc>();
		XmlNodeList childNodeList = root.SelectNodes("ItemDesc");
		for (int i = 0; i < childNodeList.Count; i++)
		{
			XmlElement element = childNodeList[i] as XmlElement;
			if (element == null) continue;
			ItemDesc desc = new ItemDesc();
			desc.m_id = XmlHelper.Str2Int(element.GetAttribute("id"));
			desc.m_name = element.GetAttribute("name");
			desc.m_resCode = element.GetAttribute("resCode");
			desc.m_mainType = XmlHelper.Str2Int(element.GetAttribute("mainType"));
			desc.m_subType = XmlHelper.Str2Int(element.GetAttribute("subType"));
			desc.m_color = XmlHelper.Str2Int(element.GetAttribute("color"));
			desc.m_reqLv = XmlHelper.Str2Int(element.GetAttribute("reqLv"));
			desc.m_reqArmy = XmlHelper.Str2Int(element.GetAttribute("reqArmy"));
			desc.m_desc = element.GetAttribute("desc");
			desc.m_canUse = XmlHelper.Str2IntArray(element.GetAttribute("canUse"));
			desc.m_attrType = XmlHelper.Str2Int(element.GetAttribute("attrType"));
			desc.m_attrValue = element.GetAttribute("attrValue");
			desc.m_maxNum = XmlHelper.Str2Int(element.GetAttribute("maxNum"));
			desc.m_canSell = XmlHelper.Str2Int(element.GetAttribute("canSell"));
			desc.m_sellPrice = XmlHelper.Str2Int(element.GetAttribute("sellPrice"));
			desc.m_useObj = XmlHelper.Str2Int(element.GetAttribute("useObj"));
			desc.m_dropSource = XmlHelper.Str2StrArray(element.GetAttribute("dropSource"));
			desc.m_itemLv = XmlHelper.Str2Int(element.GetAttribute("itemLv"));
			desc.m_nextID = XmlHelper.Str2Int(element.GetAttribute("nextID"));
			desc.m_cost = element.GetAttribute("cost");
			desc.m_reqVIP = XmlHelper.Str2Int(element.GetAttribute("reqVIP"));
			desc.m_itemListClient = XmlHelper.Str2StrArray(element.GetAttribute("itemListClient"));
			desc.m_itemListServer = element.GetAttribute("itemListServer");
			desc.m_usage = element.GetAttribute("usage");
			configList.Add(desc);
		}
		return configList.ToArray();
	}
}
