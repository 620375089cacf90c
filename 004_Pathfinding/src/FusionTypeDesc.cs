/*
 * Parses a FusionTypeConfig XML document into FusionTypeDesc rows, one per FusionTypeDesc child of
 * the root, in document order. Each row has an int kindId, a kindName kept as raw text, and an
 * itemId column turned into int-keyed pairs by XmlHelper.Str2IntToIntArray.
 */
using System.Collections.Generic;

public class FusionTypeDesc
{

	public int m_kindId;

	public string m_kindName;

	/// <summary>
	/// Despite the singular name this is an array of int-int pairs, so one row can carry several
	/// entries.
	/// </summary>
	public System.Collections.Generic.KeyValuePair<int, int>[] m_itemId;

	public FusionTypeDesc()
	{
	}

	public static FusionTypeDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("FusionTypeConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<FusionTypeDesc> list = new System.Collections.Generic.List<FusionTypeDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("FusionTypeDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				FusionTypeDesc fusionTypeDesc = new FusionTypeDesc();
				fusionTypeDesc.m_kindId = XmlHelper.Str2Int(xmlElement.GetAttribute("kindId"));
				fusionTypeDesc.m_kindName = xmlElement.GetAttribute("kindName");
				fusionTypeDesc.m_itemId = XmlHelper.Str2IntToIntArray(xmlElement.GetAttribute("itemId"));
				list.Add(fusionTypeDesc);
			}
		}
		return list.ToArray();
	}
}
