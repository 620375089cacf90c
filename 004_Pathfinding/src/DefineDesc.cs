/*
 * Turns XML text whose top element is DefineConfig into an array of DefineDesc objects, each
 * holding typed settings grouped into nested section classes. Parse loads the text, walks every
 * DefineDesc child of DefineConfig and reads its id attribute. For each of nineteen section names
 * it then builds an array sized to the number of matching child elements and fills one new section
 * object per element, field by field. Numeric, boolean and list attributes go through XmlHelper
 * converters, while some attributes are kept as raw strings. The nested classes are plain public
 * field holders with no behavior; Parse is the only code here that fills them.
 */
using System.Xml;
using System.Collections.Generic;

namespace DALRIRA;

/// <summary>
/// One parsed DefineDesc element: an id plus one array per section type. After Parse, every array
/// field is non-null, even when the element has no children of that section.
/// </summary>
public class DefineDesc
{
	/// <summary>
	/// Taken from the element's id attribute through XmlHelper.Str2Int. Nothing checks it for
	/// uniqueness, so two elements with the same id both end up in the result, in document order.
	/// </summary>
	public int m_id;

	/// <summary>
	/// Index j holds the j-th Setting child of the source element in document order. Two Setting
	/// children give a length-2 array, and zero children give an empty array.
	/// </summary>
	public Setting[] m_SettingArray;

	public Fight[] m_FightArray;

	public Chat[] m_ChatArray;

	public FightValuePara[] m_FightValueParaArray;

	/// <summary>
	/// Unlike most sections, Fuben carries arrays of int pairs produced by
	/// XmlHelper.Str2IntToIntArray.
	/// </summary>
	public Fuben[] m_FubenArray;

	public ChiBi[] m_ChiBiArray;

	public FirstRecharge[] m_FirstRechargeArray;

	/// <summary>
	/// Raffle values are kept exactly as written in the attributes; any splitting or parsing is
	/// left to the code that reads them.
	/// </summary>
	public Raffle[] m_RaffleArray;

	public Fusion[] m_FusionArray;

	public Force[] m_ForceArray;

	public Talent[] m_TalentArray;

	public KuaFu[] m_KuaFuArray;

	public Equip[] m_EquipArray;

	public Awoke[] m_AwokeArray;

	public UnionWar[] m_UnionWarArray;

	public PurchasePara[] m_PurchaseParaArray;

	public WorldBoss[] m_WorldBossArray;

	public GemstoneCompose[] m_GemstoneComposeArray;

	/// <summary>
	/// Last section filled by Parse. Like the others, a DefineDesc element with none of these
	/// children yields an empty array rather than null.
	/// </summary>
	public KakaoFriend[] m_KakaoFriendArray;

	/// <summary>
	/// Builds the result in one pass over the document and keeps no state between calls. It returns
	/// null when there is no DefineConfig element, an empty array when DefineConfig has no
	/// DefineDesc children, and otherwise one DefineDesc per child, in document order. Callers
	/// therefore need to tell null apart from an empty array.
	/// </summary>
	public static DefineDesc[] Parse(string xmlText)
	{
		XmlDocument xml = new XmlDocument();
		// LoadXml throws XmlException on malformed text and reports no partial result, so a bad
		// file stops the whole parse.
		xml.LoadXml(xmlText);
		// A relative path evaluated from the document node, so DefineConfig must be the root
		// element itself; a DefineConfig nested deeper is not found.
		XmlNode topNode = xml.SelectSingleNode("DefineConfig");
		if (topNode == null)
		{
			// The only path that returns null instead of an array.
			return null;
		}		
		List<DefineDesc> defineDescList = new List<DefineDesc>();
		// A plain name selects only direct children of DefineConfig; DefineDesc elements nested
		// deeper are ignored.
		XmlNodeList nodeList = topNode.SelectNodes("DefineDesc");
		for (int i = 0; i < nodeList.Count; ++i)
		{
			// SelectNodes with a name test yields elements. The cast and null check only skip an
			// entry that is not an XmlElement.
			XmlElement parentElement = nodeList[i] as XmlElement;
			if (parentElement == null)
				continue;
			DefineDesc defineDesc= new DefineDesc();
			// GetAttribute returns an empty string when the attribute is absent. What that becomes
			// is left to XmlHelper.Str2Int.
			defineDesc.m_id = XmlHelper.Str2Int(parentElement.GetAttribute("id"));
			// The count and the list come from the same name query on an unchanged document, so
			// the array length matches the loop bound and index j never runs past the array.
			int SettingCount = parentElement.SelectNodes("Setting").Count;
			defineDesc.m_SettingArray = new Setting[SettingCount];
			XmlNodeList nodeList_Setting = parentElement.SelectNodes("Setting");
			// Only direct Setting children of this DefineDesc are read. A Setting nested inside
			// another section is not picked up.
			for (int j = 0 ; j < nodeList_Setting.Count ; j++)
			{
				XmlElement element = nodeList_Setting[j] as XmlElement;
				if (element == null)
					continue;
				// A fresh object for every element, so no two DefineDesc results share section
				// objects.
				defineDesc.m_SettingArray[j] = new Setting();
				// Each field reads the attribute named like the field without its m_ prefix. A new
				// field therefore needs its own assignment line here; otherwise it keeps the
				// type's default (false, 0 or null).
				defineDesc.m_SettingArray[j].m_IsDebug = XmlHelper.Str2Bool(element.GetAttribute("IsDebug"));
				defineDesc.m_SettingArray[j].m_IsReportBug = XmlHelper.Str2Bool(element.GetAttribute("IsReportBug"));
				defineDesc.m_SettingArray[j].m_SyncMoveInterval = XmlHelper.Str2Float(element.GetAttribute("SyncMoveInterval"));
				defineDesc.m_SettingArray[j].m_IsVisibleMove = XmlHelper.Str2Bool(element.GetAttribute("IsVisibleMove"));
				defineDesc.m_SettingArray[j].m_CitySyncPlayerNum1 = XmlHelper.Str2Int(element.GetAttribute("CitySyncPlayerNum1"));
				defineDesc.m_SettingArray[j].m_CitySyncPlayerNum2 = XmlHelper.Str2Int(element.GetAttribute("CitySyncPlayerNum2"));
				defineDesc.m_SettingArray[j].m_CitySyncPlayerNum3 = XmlHelper.Str2Int(element.GetAttribute("CitySyncPlayerNum3"));
				defineDesc.m_SettingArray[j].m_BackpackMaxNum = XmlHelper.Str2Int(element.GetAttribute("BackpackMaxNum"));
                // The attribute name is spelled exactly as the field, so renaming either one alone
                // breaks the lookup without any error.
                defineDesc.m_SettingArray[j].m_EneryRecoverPerTenMinu = XmlHelper.Str2Int(element.GetAttribute("EneryRecoverPerTenMinu"));
                defineDesc.m_SettingArray[j].m_FaceBookFriendCount = XmlHelper.Str2Int(element.GetAttribute("FaceBookFriendCount"));
                // The four rank code attributes are stored as raw strings with no conversion. A
                // missing attribute stores an empty string, not null.
                defineDesc.m_SettingArray[j].m_IOSRankLVCode = element.GetAttribute("IOSRankLVCode");
                defineDesc.m_SettingArray[j].m_GoogleRankLVCode = element.GetAttribute("GoogleRankLVCode");
                defineDesc.m_SettingArray[j].m_IOSRankFightValueCode = element.GetAttribute("IOSRankFightValueCode");
				defineDesc.m_SettingArray[j].m_GoogleRankFightValueCode = element.GetAttribute("GoogleRankFightValueCode");
			}	
			// Same count, allocate and fill pattern as Setting, applied to Fight children. Every
			// section below repeats it with its own element name and field list.
			int FightCount = parentElement.SelectNodes("Fight").Count;
			defineDesc.m_FightArray = new Fight[FightCount];
			XmlNodeList nodeList_Fight = parentElement.SelectNodes("Fight");
			for (int j = 0 ; j < nodeList_Fight.Count ; j++)
			{
				XmlElement element = nodeList_Fight[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_FightArray[j] = new Fight();
				// Unit counts are read as integers. The converter decides the result for text that
				// is not an integer.
				defineDesc.m_FightArray[j].m_Max_Soldier_Gong = XmlHelper.Str2Int(element.GetAttribute("Max_Soldier_Gong"));
				defineDesc.m_FightArray[j].m_Max_Soldier_Qiang = XmlHelper.Str2Int(element.GetAttribute("Max_Soldier_Qiang"));
				defineDesc.m_FightArray[j].m_Max_Soldier_Ceshi = XmlHelper.Str2Int(element.GetAttribute("Max_Soldier_Ceshi"));
				defineDesc.m_FightArray[j].m_Max_Soldier_Qi = XmlHelper.Str2Int(element.GetAttribute("Max_Soldier_Qi"));
				// From here the section mixes floats and integers. Each line's converter must
				// match the declared type of its field, or the assignment will not compile.
				defineDesc.m_FightArray[j].m_Formation_Random_Time = XmlHelper.Str2Float(element.GetAttribute("Formation_Random_Time"));
				defineDesc.m_FightArray[j].m_RiseSpeed = XmlHelper.Str2Float(element.GetAttribute("RiseSpeed"));
				defineDesc.m_FightArray[j].m_GV = XmlHelper.Str2Float(element.GetAttribute("GV"));
				defineDesc.m_FightArray[j].m_SoldierMinAttackDist = XmlHelper.Str2Float(element.GetAttribute("SoldierMinAttackDist"));
				defineDesc.m_FightArray[j].m_Melee_Attack_Range = XmlHelper.Str2Float(element.GetAttribute("Melee_Attack_Range"));
				defineDesc.m_FightArray[j].m_Yuanshe_Range = XmlHelper.Str2Float(element.GetAttribute("Yuanshe_Range"));
				defineDesc.m_FightArray[j].m_Tuji_Min_Range = XmlHelper.Str2Float(element.GetAttribute("Tuji_Min_Range"));
				defineDesc.m_FightArray[j].m_Tuji_Max_Range = XmlHelper.Str2Float(element.GetAttribute("Tuji_Max_Range"));
				defineDesc.m_FightArray[j].m_Kill_Num_Continuous_Time_Interval = XmlHelper.Str2Float(element.GetAttribute("Kill_Num_Continuous_Time_Interval"));
				defineDesc.m_FightArray[j].m_Kill_Increase = XmlHelper.Str2Float(element.GetAttribute("Kill_Increase"));
				defineDesc.m_FightArray[j].m_Resurrect_Interval_Time = XmlHelper.Str2Float(element.GetAttribute("Resurrect_Interval_Time"));
				defineDesc.m_FightArray[j].m_Moba_Resurrect_Time_Add = XmlHelper.Str2Float(element.GetAttribute("Moba_Resurrect_Time_Add"));
				// Credit values are integers even though the surrounding time and range values are
				// floats.
				defineDesc.m_FightArray[j].m_Tirial_Normal_Kill_Credit = XmlHelper.Str2Int(element.GetAttribute("Tirial_Normal_Kill_Credit"));
				defineDesc.m_FightArray[j].m_Tirial_Boss_Kill_Credit = XmlHelper.Str2Int(element.GetAttribute("Tirial_Boss_Kill_Credit"));
				defineDesc.m_FightArray[j].m_Fuben_Tongqian_Initial_Buff_Id = XmlHelper.Str2Int(element.GetAttribute("Fuben_Tongqian_Initial_Buff_Id"));
				defineDesc.m_FightArray[j].m_Fuben_Tongqian_Kill_Num_Interval = XmlHelper.Str2Int(element.GetAttribute("Fuben_Tongqian_Kill_Num_Interval"));
				defineDesc.m_FightArray[j].m_Fuben_Tongqian_Kill_Time_Interval = XmlHelper.Str2Int(element.GetAttribute("Fuben_Tongqian_Kill_Time_Interval"));
				defineDesc.m_FightArray[j].m_Fuben_Tongqian_Boss_Tongqian = XmlHelper.Str2Int(element.GetAttribute("Fuben_Tongqian_Boss_Tongqian"));
				defineDesc.m_FightArray[j].m_Fuben_Tongqian_Xiaoguai_tongqian = XmlHelper.Str2Int(element.GetAttribute("Fuben_Tongqian_Xiaoguai_tongqian"));
				defineDesc.m_FightArray[j].m_PvpSkillInterval = XmlHelper.Str2Float(element.GetAttribute("PvpSkillInterval"));
				// An integer id. Nothing here checks it against any other table.
				defineDesc.m_FightArray[j].m_BossInspireStartId = XmlHelper.Str2Int(element.GetAttribute("BossInspireStartId"));
                defineDesc.m_FightArray[j].m_AutoFightLimitLevel = XmlHelper.Str2Int(element.GetAttribute("AutoFightLimitLevel"));
            }	
			// Chat settings: two floats and three integers per element.
			int ChatCount = parentElement.SelectNodes("Chat").Count;
			defineDesc.m_ChatArray = new Chat[ChatCount];
			XmlNodeList nodeList_Chat = parentElement.SelectNodes("Chat");
			for (int j = 0 ; j < nodeList_Chat.Count ; j++)
			{
				XmlElement element = nodeList_Chat[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_ChatArray[j] = new Chat();
				defineDesc.m_ChatArray[j].m_MaxChatInterval = XmlHelper.Str2Float(element.GetAttribute("MaxChatInterval"));
				defineDesc.m_ChatArray[j].m_MaxChatMsgCount = XmlHelper.Str2Int(element.GetAttribute("MaxChatMsgCount"));
				defineDesc.m_ChatArray[j].m_MaxRoleCount = XmlHelper.Str2Int(element.GetAttribute("MaxRoleCount"));
				defineDesc.m_ChatArray[j].m_MarquessTime = XmlHelper.Str2Float(element.GetAttribute("MarquessTime"));
				defineDesc.m_ChatArray[j].m_ChatReqLv = XmlHelper.Str2Int(element.GetAttribute("ChatReqLv"));
			}	
			// Every FightValuePara value is a float, converted with Str2Float.
			int FightValueParaCount = parentElement.SelectNodes("FightValuePara").Count;
			defineDesc.m_FightValueParaArray = new FightValuePara[FightValueParaCount];
			XmlNodeList nodeList_FightValuePara = parentElement.SelectNodes("FightValuePara");
			for (int j = 0 ; j < nodeList_FightValuePara.Count ; j++)
			{
				XmlElement element = nodeList_FightValuePara[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_FightValueParaArray[j] = new FightValuePara();
				defineDesc.m_FightValueParaArray[j].m_PhyAttack = XmlHelper.Str2Float(element.GetAttribute("PhyAttack"));
				defineDesc.m_FightValueParaArray[j].m_MagicAttack = XmlHelper.Str2Float(element.GetAttribute("MagicAttack"));
				defineDesc.m_FightValueParaArray[j].m_PhyDef = XmlHelper.Str2Float(element.GetAttribute("PhyDef"));
				defineDesc.m_FightValueParaArray[j].m_MagicDef = XmlHelper.Str2Float(element.GetAttribute("MagicDef"));
				defineDesc.m_FightValueParaArray[j].m_MaxHp = XmlHelper.Str2Float(element.GetAttribute("MaxHp"));
			}	
			// Fuben mixes integer limits with two pair-array attributes.
			int FubenCount = parentElement.SelectNodes("Fuben").Count;
			defineDesc.m_FubenArray = new Fuben[FubenCount];
			XmlNodeList nodeList_Fuben = parentElement.SelectNodes("Fuben");
			for (int j = 0 ; j < nodeList_Fuben.Count ; j++)
			{
				XmlElement element = nodeList_Fuben[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_FubenArray[j] = new Fuben();
				defineDesc.m_FubenArray[j].m_MaxHanshiTime = XmlHelper.Str2Int(element.GetAttribute("MaxHanshiTime"));
				defineDesc.m_FubenArray[j].m_MaxDongZhuoFightTime = XmlHelper.Str2Int(element.GetAttribute("MaxDongZhuoFightTime"));
				defineDesc.m_FubenArray[j].m_MaxDongZhuoHelpTime = XmlHelper.Str2Int(element.GetAttribute("MaxDongZhuoHelpTime"));
				defineDesc.m_FubenArray[j].m_MaxSheZhanFightTime = XmlHelper.Str2Int(element.GetAttribute("MaxSheZhanFightTime"));
				defineDesc.m_FubenArray[j].m_MaxSheZhanHelpTime = XmlHelper.Str2Int(element.GetAttribute("MaxSheZhanHelpTime"));
				// Str2IntToIntArray yields a KeyValuePair<int, int> array, matching the declared
				// type of m_DongZhuoHelpDropItem. How the text is split into pairs is decided by
				// that helper.
				defineDesc.m_FubenArray[j].m_DongZhuoHelpDropItem = XmlHelper.Str2IntToIntArray(element.GetAttribute("DongZhuoHelpDropItem"));
				defineDesc.m_FubenArray[j].m_SheZhanHelpDropItem = XmlHelper.Str2IntToIntArray(element.GetAttribute("SheZhanHelpDropItem"));
				defineDesc.m_FubenArray[j].m_MaxTrialFightTime = XmlHelper.Str2Int(element.GetAttribute("MaxTrialFightTime"));
				defineDesc.m_FubenArray[j].m_MaxBraveTrialFightTime = XmlHelper.Str2Int(element.GetAttribute("MaxBraveTrialFightTime"));
			}	
			// ChiBi holds five integer timings plus a reward list split into strings.
			int ChiBiCount = parentElement.SelectNodes("ChiBi").Count;
			defineDesc.m_ChiBiArray = new ChiBi[ChiBiCount];
			XmlNodeList nodeList_ChiBi = parentElement.SelectNodes("ChiBi");
			for (int j = 0 ; j < nodeList_ChiBi.Count ; j++)
			{
				XmlElement element = nodeList_ChiBi[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_ChiBiArray[j] = new ChiBi();
				defineDesc.m_ChiBiArray[j].m_FightCD = XmlHelper.Str2Int(element.GetAttribute("FightCD"));
				defineDesc.m_ChiBiArray[j].m_MatchingTime = XmlHelper.Str2Int(element.GetAttribute("MatchingTime"));
				defineDesc.m_ChiBiArray[j].m_MatchReqInterval = XmlHelper.Str2Int(element.GetAttribute("MatchReqInterval"));
				defineDesc.m_ChiBiArray[j].m_PrepareTime = XmlHelper.Str2Int(element.GetAttribute("PrepareTime"));
				defineDesc.m_ChiBiArray[j].m_FreeInspireTime = XmlHelper.Str2Int(element.GetAttribute("FreeInspireTime"));
				// Str2StrArray turns one attribute into a string array; the entries are not
				// converted further here.
				defineDesc.m_ChiBiArray[j].m_Reward = XmlHelper.Str2StrArray(element.GetAttribute("Reward"));
			}	
			// FirstRecharge has a single list field. An element without the Award attribute still
			// produces an object, and its Award content depends on how XmlHelper treats an empty
			// string.
			int FirstRechargeCount = parentElement.SelectNodes("FirstRecharge").Count;
			defineDesc.m_FirstRechargeArray = new FirstRecharge[FirstRechargeCount];
			XmlNodeList nodeList_FirstRecharge = parentElement.SelectNodes("FirstRecharge");
			for (int j = 0 ; j < nodeList_FirstRecharge.Count ; j++)
			{
				XmlElement element = nodeList_FirstRecharge[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_FirstRechargeArray[j] = new FirstRecharge();
				defineDesc.m_FirstRechargeArray[j].m_Award = XmlHelper.Str2StrArray(element.GetAttribute("Award"));
			}	
			// Raffle keeps both award attributes as whole strings rather than splitting them like
			// ChiBi or FirstRecharge.
			int RaffleCount = parentElement.SelectNodes("Raffle").Count;
			defineDesc.m_RaffleArray = new Raffle[RaffleCount];
			XmlNodeList nodeList_Raffle = parentElement.SelectNodes("Raffle");
			for (int j = 0 ; j < nodeList_Raffle.Count ; j++)
			{
				XmlElement element = nodeList_Raffle[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_RaffleArray[j] = new Raffle();
				defineDesc.m_RaffleArray[j].m_OnceAward = element.GetAttribute("OnceAward");
				defineDesc.m_RaffleArray[j].m_TenTimesAward = element.GetAttribute("TenTimesAward");
			}	
			// A single integer per Fusion element.
			int FusionCount = parentElement.SelectNodes("Fusion").Count;
			defineDesc.m_FusionArray = new Fusion[FusionCount];
			XmlNodeList nodeList_Fusion = parentElement.SelectNodes("Fusion");
			for (int j = 0 ; j < nodeList_Fusion.Count ; j++)
			{
				XmlElement element = nodeList_Fusion[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_FusionArray[j] = new Fusion();
				defineDesc.m_FusionArray[j].m_MaterialBound = XmlHelper.Str2Int(element.GetAttribute("MaterialBound"));
			}	
			// Force mixes integers, raw strings and split string arrays in one element.
			int ForceCount = parentElement.SelectNodes("Force").Count;
			defineDesc.m_ForceArray = new Force[ForceCount];
			XmlNodeList nodeList_Force = parentElement.SelectNodes("Force");
			for (int j = 0 ; j < nodeList_Force.Count ; j++)
			{
				XmlElement element = nodeList_Force[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_ForceArray[j] = new Force();
				defineDesc.m_ForceArray[j].m_DonateItem = XmlHelper.Str2Int(element.GetAttribute("DonateItem"));
				defineDesc.m_ForceArray[j].m_MaxAltarTime = XmlHelper.Str2Int(element.GetAttribute("MaxAltarTime"));
				defineDesc.m_ForceArray[j].m_AltarCostContribution = XmlHelper.Str2Int(element.GetAttribute("AltarCostContribution"));
				defineDesc.m_ForceArray[j].m_ImpeachGold = XmlHelper.Str2Int(element.GetAttribute("ImpeachGold"));
				// Stored verbatim; no conversion or comparison happens here.
				defineDesc.m_ForceArray[j].m_ConfirmDissolveKey = element.GetAttribute("ConfirmDissolveKey");
				// Both donate award attributes are split by Str2StrArray into string arrays.
				defineDesc.m_ForceArray[j].m_ItemDonateGetAward = XmlHelper.Str2StrArray(element.GetAttribute("ItemDonateGetAward"));
				defineDesc.m_ForceArray[j].m_GoldDonateGetAward = XmlHelper.Str2StrArray(element.GetAttribute("GoldDonateGetAward"));
				defineDesc.m_ForceArray[j].m_JoinCD = XmlHelper.Str2Int(element.GetAttribute("JoinCD"));
				defineDesc.m_ForceArray[j].m_ForceBossInpireSkill = XmlHelper.Str2Int(element.GetAttribute("ForceBossInpireSkill"));
				defineDesc.m_ForceArray[j].m_FubenItemAssignNum = XmlHelper.Str2Int(element.GetAttribute("FubenItemAssignNum"));
				// Kept as raw text, not converted to a number or a time value here.
				defineDesc.m_ForceArray[j].m_FubenAllocTime = element.GetAttribute("FubenAllocTime");
			}	
			// Talent holds three integers and one float, LineTweenTime.
			int TalentCount = parentElement.SelectNodes("Talent").Count;
			defineDesc.m_TalentArray = new Talent[TalentCount];
			XmlNodeList nodeList_Talent = parentElement.SelectNodes("Talent");
			for (int j = 0 ; j < nodeList_Talent.Count ; j++)
			{
				XmlElement element = nodeList_Talent[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_TalentArray[j] = new Talent();
				defineDesc.m_TalentArray[j].m_ResetCost = XmlHelper.Str2Int(element.GetAttribute("ResetCost"));
				defineDesc.m_TalentArray[j].m_AttrUpMaterial = XmlHelper.Str2Int(element.GetAttribute("AttrUpMaterial"));
				defineDesc.m_TalentArray[j].m_LineTweenTime = XmlHelper.Str2Float(element.GetAttribute("LineTweenTime"));
				defineDesc.m_TalentArray[j].m_MaxResetTime = XmlHelper.Str2Int(element.GetAttribute("MaxResetTime"));
			}	
			// KuaFu reads one raw string, five integer arrays through Str2IntArray, and three
			// integers.
			int KuaFuCount = parentElement.SelectNodes("KuaFu").Count;
			defineDesc.m_KuaFuArray = new KuaFu[KuaFuCount];
			XmlNodeList nodeList_KuaFu = parentElement.SelectNodes("KuaFu");
			for (int j = 0 ; j < nodeList_KuaFu.Count ; j++)
			{
				XmlElement element = nodeList_KuaFu[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_KuaFuArray[j] = new KuaFu();
				defineDesc.m_KuaFuArray[j].m_ChampionPrize = element.GetAttribute("ChampionPrize");
				// Str2IntArray yields a plain int[], unlike the pair arrays that Str2IntToIntArray
				// returns for Fuben.
				defineDesc.m_KuaFuArray[j].m_DefaultModel = XmlHelper.Str2IntArray(element.GetAttribute("DefaultModel"));
				defineDesc.m_KuaFuArray[j].m_Clothes = XmlHelper.Str2IntArray(element.GetAttribute("Clothes"));
				defineDesc.m_KuaFuArray[j].m_Weapon = XmlHelper.Str2IntArray(element.GetAttribute("Weapon"));
				defineDesc.m_KuaFuArray[j].m_Wing = XmlHelper.Str2IntArray(element.GetAttribute("Wing"));
				defineDesc.m_KuaFuArray[j].m_Horse = XmlHelper.Str2IntArray(element.GetAttribute("Horse"));
				defineDesc.m_KuaFuArray[j].m_TitleFirst = XmlHelper.Str2Int(element.GetAttribute("TitleFirst"));
				defineDesc.m_KuaFuArray[j].m_TitleSecond = XmlHelper.Str2Int(element.GetAttribute("TitleSecond"));
				defineDesc.m_KuaFuArray[j].m_OpenDayNeed = XmlHelper.Str2Int(element.GetAttribute("OpenDayNeed"));
			}	
			// Three integer level values per Equip element.
			int EquipCount = parentElement.SelectNodes("Equip").Count;
			defineDesc.m_EquipArray = new Equip[EquipCount];
			XmlNodeList nodeList_Equip = parentElement.SelectNodes("Equip");
			for (int j = 0 ; j < nodeList_Equip.Count ; j++)
			{
				XmlElement element = nodeList_Equip[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_EquipArray[j] = new Equip();
				defineDesc.m_EquipArray[j].m_RefineReqLv = XmlHelper.Str2Int(element.GetAttribute("RefineReqLv"));
				defineDesc.m_EquipArray[j].m_InlaySecondLv = XmlHelper.Str2Int(element.GetAttribute("InlaySecondLv"));
				defineDesc.m_EquipArray[j].m_InlayThirdLv = XmlHelper.Str2Int(element.GetAttribute("InlayThirdLv"));
			}	
			// Four integer values, one for each numbered step in the field names.
			int AwokeCount = parentElement.SelectNodes("Awoke").Count;
			defineDesc.m_AwokeArray = new Awoke[AwokeCount];
			XmlNodeList nodeList_Awoke = parentElement.SelectNodes("Awoke");
			for (int j = 0 ; j < nodeList_Awoke.Count ; j++)
			{
				XmlElement element = nodeList_Awoke[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_AwokeArray[j] = new Awoke();
				defineDesc.m_AwokeArray[j].m_AwokeOnceStarMat = XmlHelper.Str2Int(element.GetAttribute("AwokeOnceStarMat"));
				defineDesc.m_AwokeArray[j].m_AwokeTwiceStarMat = XmlHelper.Str2Int(element.GetAttribute("AwokeTwiceStarMat"));
				defineDesc.m_AwokeArray[j].m_AwokeThirdStarMat = XmlHelper.Str2Int(element.GetAttribute("AwokeThirdStarMat"));
				defineDesc.m_AwokeArray[j].m_AwokeFourthStarMat = XmlHelper.Str2Int(element.GetAttribute("AwokeFourthStarMat"));
			}	
			// Six integer UnionWar values, all read with Str2Int.
			int UnionWarCount = parentElement.SelectNodes("UnionWar").Count;
			defineDesc.m_UnionWarArray = new UnionWar[UnionWarCount];
			XmlNodeList nodeList_UnionWar = parentElement.SelectNodes("UnionWar");
			for (int j = 0 ; j < nodeList_UnionWar.Count ; j++)
			{
				XmlElement element = nodeList_UnionWar[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_UnionWarArray[j] = new UnionWar();
				defineDesc.m_UnionWarArray[j].m_HeroStarLimit = XmlHelper.Str2Int(element.GetAttribute("HeroStarLimit"));
				defineDesc.m_UnionWarArray[j].m_ProtectTime = XmlHelper.Str2Int(element.GetAttribute("ProtectTime"));
				defineDesc.m_UnionWarArray[j].m_ReadyTime = XmlHelper.Str2Int(element.GetAttribute("ReadyTime"));
				defineDesc.m_UnionWarArray[j].m_ReviveAddTime = XmlHelper.Str2Int(element.GetAttribute("ReviveAddTime"));
				defineDesc.m_UnionWarArray[j].m_IntegralCycle = XmlHelper.Str2Int(element.GetAttribute("IntegralCycle"));
				defineDesc.m_UnionWarArray[j].m_MaxHeroCount = XmlHelper.Str2Int(element.GetAttribute("MaxHeroCount"));
			}	
			// A single integer, Mobai, per PurchasePara element.
			int PurchaseParaCount = parentElement.SelectNodes("PurchasePara").Count;
			defineDesc.m_PurchaseParaArray = new PurchasePara[PurchaseParaCount];
			XmlNodeList nodeList_PurchasePara = parentElement.SelectNodes("PurchasePara");
			for (int j = 0 ; j < nodeList_PurchasePara.Count ; j++)
			{
				XmlElement element = nodeList_PurchasePara[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_PurchaseParaArray[j] = new PurchasePara();
				defineDesc.m_PurchaseParaArray[j].m_Mobai = XmlHelper.Str2Int(element.GetAttribute("Mobai"));
			}	
			// Three integers per WorldBoss element. The attribute name GoldInspreRate must keep
			// its exact spelling to be found.
			int WorldBossCount = parentElement.SelectNodes("WorldBoss").Count;
			defineDesc.m_WorldBossArray = new WorldBoss[WorldBossCount];
			XmlNodeList nodeList_WorldBoss = parentElement.SelectNodes("WorldBoss");
			for (int j = 0 ; j < nodeList_WorldBoss.Count ; j++)
			{
				XmlElement element = nodeList_WorldBoss[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_WorldBossArray[j] = new WorldBoss();
				defineDesc.m_WorldBossArray[j].m_GoldInspreRate = XmlHelper.Str2Int(element.GetAttribute("GoldInspreRate"));
				defineDesc.m_WorldBossArray[j].m_CoinInspireCost = XmlHelper.Str2Int(element.GetAttribute("CoinInspireCost"));
				defineDesc.m_WorldBossArray[j].m_CoinInspireRate = XmlHelper.Str2Int(element.GetAttribute("CoinInspireRate"));
			}	
			// Nine raw strings numbered 2 through 10; there is no number 1 field. Adding another
			// number needs both a new field and a new assignment.
			int GemstoneComposeCount = parentElement.SelectNodes("GemstoneCompose").Count;
			defineDesc.m_GemstoneComposeArray = new GemstoneCompose[GemstoneComposeCount];
			XmlNodeList nodeList_GemstoneCompose = parentElement.SelectNodes("GemstoneCompose");
			for (int j = 0 ; j < nodeList_GemstoneCompose.Count ; j++)
			{
				XmlElement element = nodeList_GemstoneCompose[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_GemstoneComposeArray[j] = new GemstoneCompose();
				defineDesc.m_GemstoneComposeArray[j].m_ExtraConsumption2 = element.GetAttribute("ExtraConsumption2");
				defineDesc.m_GemstoneComposeArray[j].m_ExtraConsumption3 = element.GetAttribute("ExtraConsumption3");
				defineDesc.m_GemstoneComposeArray[j].m_ExtraConsumption4 = element.GetAttribute("ExtraConsumption4");
				defineDesc.m_GemstoneComposeArray[j].m_ExtraConsumption5 = element.GetAttribute("ExtraConsumption5");
				defineDesc.m_GemstoneComposeArray[j].m_ExtraConsumption6 = element.GetAttribute("ExtraConsumption6");
				defineDesc.m_GemstoneComposeArray[j].m_ExtraConsumption7 = element.GetAttribute("ExtraConsumption7");
				defineDesc.m_GemstoneComposeArray[j].m_ExtraConsumption8 = element.GetAttribute("ExtraConsumption8");
				defineDesc.m_GemstoneComposeArray[j].m_ExtraConsumption9 = element.GetAttribute("ExtraConsumption9");
				defineDesc.m_GemstoneComposeArray[j].m_ExtraConsumption10 = element.GetAttribute("ExtraConsumption10");
			}	
			// Two integers per element, read the same way as the other sections.
			int KakaoFriendCount = parentElement.SelectNodes("KakaoFriend").Count;
			defineDesc.m_KakaoFriendArray = new KakaoFriend[KakaoFriendCount];
			XmlNodeList nodeList_KakaoFriend = parentElement.SelectNodes("KakaoFriend");
			for (int j = 0 ; j < nodeList_KakaoFriend.Count ; j++)
			{
				XmlElement element = nodeList_KakaoFriend[j] as XmlElement;
				if (element == null)
					continue;
				defineDesc.m_KakaoFriendArray[j] = new KakaoFriend();
				defineDesc.m_KakaoFriendArray[j].m_DayNum = XmlHelper.Str2Int(element.GetAttribute("DayNum"));
				defineDesc.m_KakaoFriendArray[j].m_MonthNum = XmlHelper.Str2Int(element.GetAttribute("MonthNum"));
			}	
			// Added only after all nineteen sections are filled, so a converter exception partway
			// through means Parse returns nothing at all.
			defineDescList.Add(defineDesc);
		}
		// Copies the list into an array in document order of the DefineDesc elements.
		return defineDescList.ToArray();
	}


	/// <summary>
	/// Fields match the attributes of a Setting element. Parse is the only code here that writes
	/// them.
	/// </summary>
	public class Setting 
	{
		public bool m_IsDebug;

		public bool m_IsReportBug;

		public float m_SyncMoveInterval;

		public bool m_IsVisibleMove;

		public int m_CitySyncPlayerNum1;

		public int m_CitySyncPlayerNum2;

		public int m_CitySyncPlayerNum3;

		public int m_BackpackMaxNum;

		public int m_EneryRecoverPerTenMinu;

		public int m_FaceBookFriendCount;

		public string m_IOSRankLVCode;

		public string m_GoogleRankLVCode;

		public string m_IOSRankFightValueCode;

		public string m_GoogleRankFightValueCode;
	}
	/// <summary>
	/// Holds Fight attributes; int fields use Str2Int and float fields use Str2Float.
	/// </summary>
	public class Fight 
	{
		public int m_Max_Soldier_Gong;

		public int m_Max_Soldier_Qiang;

		public int m_Max_Soldier_Ceshi;

		public int m_Max_Soldier_Qi;

		public float m_Formation_Random_Time;

		public float m_RiseSpeed;

		public float m_GV;

		public float m_SoldierMinAttackDist;

		public float m_Melee_Attack_Range;

		public float m_Yuanshe_Range;

		public float m_Tuji_Min_Range;

		public float m_Tuji_Max_Range;

		public float m_Kill_Num_Continuous_Time_Interval;

		public float m_Kill_Increase;

		public float m_Resurrect_Interval_Time;

		public float m_Moba_Resurrect_Time_Add;

		public int m_Tirial_Normal_Kill_Credit;

		public int m_Tirial_Boss_Kill_Credit;

		public int m_Fuben_Tongqian_Initial_Buff_Id;

		public int m_Fuben_Tongqian_Kill_Num_Interval;

		public int m_Fuben_Tongqian_Kill_Time_Interval;

		public int m_Fuben_Tongqian_Boss_Tongqian;

		public int m_Fuben_Tongqian_Xiaoguai_tongqian;

		public float m_PvpSkillInterval;

		public int m_BossInspireStartId;

        public int m_AutoFightLimitLevel;
	}
	/// <summary>
	/// Holds Chat attributes: two floats and three integers.
	/// </summary>
	public class Chat 
	{
		public float m_MaxChatInterval;

		public int m_MaxChatMsgCount;

		public int m_MaxRoleCount;

		public float m_MarquessTime;

		public int m_ChatReqLv;
	}
	/// <summary>
	/// All five fields are floats read with Str2Float.
	/// </summary>
	public class FightValuePara 
	{
		public float m_PhyAttack;

		public float m_MagicAttack;

		public float m_PhyDef;

		public float m_MagicDef;

		public float m_MaxHp;
	}
	/// <summary>
	/// Holds Fuben attributes. The two drop item fields are pair arrays; the rest are integers.
	/// </summary>
	public class Fuben 
	{
		public int m_MaxHanshiTime;

		public int m_MaxDongZhuoFightTime;

		public int m_MaxDongZhuoHelpTime;

		public int m_MaxSheZhanFightTime;

		public int m_MaxSheZhanHelpTime;

		/// <summary>
		/// Filled from XmlHelper.Str2IntToIntArray, as is m_SheZhanHelpDropItem.
		/// </summary>
		public KeyValuePair<int, int>[] m_DongZhuoHelpDropItem;

		public KeyValuePair<int, int>[] m_SheZhanHelpDropItem;

		public int m_MaxTrialFightTime;

		public int m_MaxBraveTrialFightTime;
	}
	/// <summary>
	/// Holds ChiBi attributes: five integers and one split string list.
	/// </summary>
	public class ChiBi 
	{
		public int m_FightCD;

		public int m_MatchingTime;

		public int m_MatchReqInterval;

		public int m_PrepareTime;

		public int m_FreeInspireTime;

		/// <summary>
		/// Entries stay strings; no numeric conversion is applied in Parse.
		/// </summary>
		public string[] m_Reward;
	}
	/// <summary>
	/// Holds only the split Award list.
	/// </summary>
	public class FirstRecharge 
	{
		public string[] m_Award;
	}
	/// <summary>
	/// Both fields hold the attribute text unchanged.
	/// </summary>
	public class Raffle 
	{
		public string m_OnceAward;

		public string m_TenTimesAward;
	}
	/// <summary>
	/// One integer field read with Str2Int.
	/// </summary>
	public class Fusion 
	{
		public int m_MaterialBound;
	}
	/// <summary>
	/// Holds Force attributes, mixing integers, two raw strings and two string arrays.
	/// </summary>
	public class Force 
	{
		public int m_DonateItem;

		public int m_MaxAltarTime;

		public int m_AltarCostContribution;

		public int m_ImpeachGold;

		/// <summary>
		/// Holds the attribute text as read. Parse compares or checks nothing.
		/// </summary>
		public string m_ConfirmDissolveKey;

		public string[] m_ItemDonateGetAward;

		public string[] m_GoldDonateGetAward;

		public int m_JoinCD;

		public int m_ForceBossInpireSkill;

		public int m_FubenItemAssignNum;

		/// <summary>
		/// Raw text; any parsing is left to the code that uses it.
		/// </summary>
		public string m_FubenAllocTime;
	}
	/// <summary>
	/// Holds Talent attributes: three integers and the float m_LineTweenTime.
	/// </summary>
	public class Talent 
	{
		public int m_ResetCost;

		public int m_AttrUpMaterial;

		public float m_LineTweenTime;

		public int m_MaxResetTime;
	}
	/// <summary>
	/// Holds KuaFu attributes: one raw string, five int arrays and three integers.
	/// </summary>
	public class KuaFu 
	{
		public string m_ChampionPrize;

		/// <summary>
		/// Filled by XmlHelper.Str2IntArray, like the four int arrays after it.
		/// </summary>
		public int[] m_DefaultModel;

		public int[] m_Clothes;

		public int[] m_Weapon;

		public int[] m_Wing;

		public int[] m_Horse;

		public int m_TitleFirst;

		public int m_TitleSecond;

		public int m_OpenDayNeed;
	}
	/// <summary>
	/// Holds three integer level values read with Str2Int.
	/// </summary>
	public class Equip 
	{
		public int m_RefineReqLv;

		public int m_InlaySecondLv;

		public int m_InlayThirdLv;
	}
	/// <summary>
	/// Holds four integer values read with Str2Int.
	/// </summary>
	public class Awoke 
	{
		public int m_AwokeOnceStarMat;

		public int m_AwokeTwiceStarMat;

		public int m_AwokeThirdStarMat;

		public int m_AwokeFourthStarMat;
	}
	/// <summary>
	/// Holds six integer UnionWar values.
	/// </summary>
	public class UnionWar 
	{
		public int m_HeroStarLimit;

		public int m_ProtectTime;

		public int m_ReadyTime;

		public int m_ReviveAddTime;

		public int m_IntegralCycle;

		public int m_MaxHeroCount;
	}
	/// <summary>
	/// One integer field, m_Mobai.
	/// </summary>
	public class PurchasePara 
	{
		public int m_Mobai;
	}
	/// <summary>
	/// Holds three integers. The field names follow the attribute spellings exactly.
	/// </summary>
	public class WorldBoss 
	{
		public int m_GoldInspreRate;

		public int m_CoinInspireCost;

		public int m_CoinInspireRate;
	}
	/// <summary>
	/// Nine raw string fields numbered 2 through 10, each copied from the attribute of the same
	/// number.
	/// </summary>
	public class GemstoneCompose 
	{
		public string m_ExtraConsumption2;

		public string m_ExtraConsumption3;

		public string m_ExtraConsumption4;

		public string m_ExtraConsumption5;

		public string m_ExtraConsumption6;

		public string m_ExtraConsumption7;

		public string m_ExtraConsumption8;

		public string m_ExtraConsumption9;

		public string m_ExtraConsumption10;
	}
	/// <summary>
	/// Holds two integer counts read with Str2Int.
	/// </summary>
	public class KakaoFriend 
	{
		public int m_DayNum;

		public int m_MonthNum;
	}
}
