/// <summary>
/// Reads XML config text into an array of records, one per VipDesc child of the VipConfig root,
/// made of seventeen ints, two floats and two '|'-separated string lists. Each attribute goes
/// through the XmlHelper converter that matches its field type, so those converters' rules for
/// empty and malformed text decide the resulting values.
/// </summary>
public class VipDesc
{
	public int m_vip;

	public int m_needGold;

	public string[] m_vipPackage;

	public int m_vieCnt;

	public int m_maxTili;

	public int m_maxLove;

	public int m_maxHanshi;

	public float m_mysteryShopCost;

	public int m_maxDongzhuo;

	public int m_maxBuyTili;

	public int m_maxBuyMoneyTree;

	public int m_maxBraveTrial;

	public int m_maxShezhan;

	public int m_vieBuyCnt;

	public int m_maxTrial;

	public int m_soulExchCnt;

	public float m_movingSpeedPlus;

	public int m_maxDuobao;

	public int m_maxFatigue;

	public int m_recoveryFatigue;

	public string[] m_dayAward;

	public static VipDesc[] Parse(string xmlText)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(xmlText);
		// Returns null, not an empty array, when the root is named anything other than VipConfig.
		System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode("VipConfig");
		if (xmlNode == null)
		{
			return null;
		}
		System.Collections.Generic.List<VipDesc> list = new System.Collections.Generic.List<VipDesc>();
		System.Xml.XmlNodeList xmlNodeList = xmlNode.SelectNodes("VipDesc");
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			System.Xml.XmlElement xmlElement = xmlNodeList[i] as System.Xml.XmlElement;
			if (!(xmlElement == null))
			{
				VipDesc vipDesc = new VipDesc();
				// Rows are neither sorted nor checked for duplicate vip values, so the array order
				// follows the XML.
				vipDesc.m_vip = XmlHelper.Str2Int(xmlElement.GetAttribute("vip"));
				vipDesc.m_needGold = XmlHelper.Str2Int(xmlElement.GetAttribute("needGold"));
				// An absent vipPackage gives an empty array and logs nothing, while "a|b" gives
				// two entries.
				vipDesc.m_vipPackage = XmlHelper.Str2StrArray(xmlElement.GetAttribute("vipPackage"));
				vipDesc.m_vieCnt = XmlHelper.Str2Int(xmlElement.GetAttribute("vieCnt"));
				vipDesc.m_maxTili = XmlHelper.Str2Int(xmlElement.GetAttribute("maxTili"));
				vipDesc.m_maxLove = XmlHelper.Str2Int(xmlElement.GetAttribute("maxLove"));
				vipDesc.m_maxHanshi = XmlHelper.Str2Int(xmlElement.GetAttribute("maxHanshi"));
				// Str2Float has no format check: empty text gives 0 with an error, but non-numeric
				// text makes Convert.ToSingle throw a FormatException that ends the whole Parse.
				vipDesc.m_mysteryShopCost = XmlHelper.Str2Float(xmlElement.GetAttribute("mysteryShopCost"));
				vipDesc.m_maxDongzhuo = XmlHelper.Str2Int(xmlElement.GetAttribute("maxDongzhuo"));
				vipDesc.m_maxBuyTili = XmlHelper.Str2Int(xmlElement.GetAttribute("maxBuyTili"));
				vipDesc.m_maxBuyMoneyTree = XmlHelper.Str2Int(xmlElement.GetAttribute("maxBuyMoneyTree"));
				vipDesc.m_maxBraveTrial = XmlHelper.Str2Int(xmlElement.GetAttribute("maxBraveTrial"));
				vipDesc.m_maxShezhan = XmlHelper.Str2Int(xmlElement.GetAttribute("maxShezhan"));
				vipDesc.m_vieBuyCnt = XmlHelper.Str2Int(xmlElement.GetAttribute("vieBuyCnt"));
				vipDesc.m_maxTrial = XmlHelper.Str2Int(xmlElement.GetAttribute("maxTrial"));
				vipDesc.m_soulExchCnt = XmlHelper.Str2Int(xmlElement.GetAttribute("soulExchCnt"));
				// Convert.ToSingle reads with the current culture, so whether "1.5" parses depends
				// on the running culture's decimal separator.
				vipDesc.m_movingSpeedPlus = XmlHelper.Str2Float(xmlElement.GetAttribute("movingSpeedPlus"));
				vipDesc.m_maxDuobao = XmlHelper.Str2Int(xmlElement.GetAttribute("maxDuobao"));
				vipDesc.m_maxFatigue = XmlHelper.Str2Int(xmlElement.GetAttribute("maxFatigue"));
				vipDesc.m_recoveryFatigue = XmlHelper.Str2Int(xmlElement.GetAttribute("recoveryFatigue"));
				vipDesc.m_dayAward = XmlHelper.Str2StrArray(xmlElement.GetAttribute("dayAward"));
				list.Add(vipDesc);
			}
		}
		return list.ToArray();
	}
}
