/// <summary>
/// Parses a HeroAwokeConfig XML document into HeroAwokeDesc rows, one per HeroAwokeDesc child of
/// the root, in document order. quality, needSoul, needAwoke and needStar are read as integers
/// through XmlHelper.Str2Int, and awokeMaterial becomes a string array through
/// XmlHelper.Str2StrArray. Nothing checks for a repeated quality, so two rows with the same quality
/// both appear in the result.
/// </summary>
public class HeroAwokeDesc
{

	public int m_quality;

	public string[] m_awokeMaterial;

	public int m_needSoul;

	public int m_needAwoke;

	public int m_needStar;

	public HeroAwokeDesc()
	{
	}

	public static HeroAwokeDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		System.Xml.XmlNode newChild = xmlDocument.SelectSingleNode("HeroAwokeConfig");
		if (newChild == null)
		{
			return null;
		}
		System.Collections.Generic.List<HeroAwokeDesc> list = new System.Collections.Generic.List<HeroAwokeDesc>();
		System.Xml.XmlNodeList xmlNodeList = newChild.SelectNodes("HeroAwokeDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				HeroAwokeDesc heroAwokeDesc = new HeroAwokeDesc();
				heroAwokeDesc.m_quality = XmlHelper.Str2Int(xmlElement.GetAttribute("quality"));
				heroAwokeDesc.m_awokeMaterial = XmlHelper.Str2StrArray(xmlElement.GetAttribute("awokeMaterial"));
				heroAwokeDesc.m_needSoul = XmlHelper.Str2Int(xmlElement.GetAttribute("needSoul"));
				heroAwokeDesc.m_needAwoke = XmlHelper.Str2Int(xmlElement.GetAttribute("needAwoke"));
				heroAwokeDesc.m_needStar = XmlHelper.Str2Int(xmlElement.GetAttribute("needStar"));
				list.Add(heroAwokeDesc);
			}
		}
		return list.ToArray();
	}
}
