/// <summary>
/// Parses a FilterWordConfig XML document into a list of words, one FilterWordDesc per
/// FilterWordDesc child of the root, keeping each text attribute exactly as written and in document
/// order. A root of another name returns null, and an element with no text attribute still adds a
/// row that holds an empty string.
/// </summary>
public class FilterWordDesc
{

	public string m_text;

	public FilterWordDesc()
	{
	}

	public static FilterWordDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("FilterWordConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<FilterWordDesc> list = new System.Collections.Generic.List<FilterWordDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("FilterWordDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				FilterWordDesc filterWordDesc = new FilterWordDesc();
				filterWordDesc.m_text = xmlElement.GetAttribute("text");
				list.Add(filterWordDesc);
			}
		}
		return list.ToArray();
	}
}
