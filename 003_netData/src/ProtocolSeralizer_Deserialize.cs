/*
 * Dispatches protobuf-net deserialization by numeric type key. ProtocolSeralizer derives from
 * ProtoBuf.Meta.TypeModel, and its Deserialize override receives a key, an existing instance or
 * null, and a ProtoReader. It casts the instance to the type bound to that key and passes both to
 * the Read overload for that type. The 259 keys run without gaps from 0x0 to 0x102, one per
 * message type in the netData namespace, and nested types get keys of their own. Because the
 * number alone picks the type, the same key must map to the same type wherever this model numbers
 * its types.
 */
using netData;

public sealed partial class ProtocolSeralizer : ProtoBuf.Meta.TypeModel
{
/// <summary>
/// Overrides the TypeModel hook that protobuf-net calls with a type key it has already resolved, so
/// this method never inspects the runtime type of value itself. The result is whatever the chosen
/// Read overload returns, boxed as object. For example, key 0x7A casts value to IntData, calls Read
/// with that IntData and the reader, and returns the result. A value whose runtime type does not
/// match the key's type makes the cast throw InvalidCastException before any bytes are read. When
/// value is null and the target is a reference type, the cast succeeds and the overload receives
/// null.
/// </summary>
protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source)
{			
    // Every case returns at once, so control never falls through to a later case. Any key that
    // matches no label, such as a negative number or anything above 0x102, leaves the switch and
    // reaches the final null return.
    switch (key)
    {
        // Key 0x0 belongs to the first type in the table. The labels climb by exactly one per
        // line, so a type's key equals its position in this list counted from zero. Inserting a
        // type in the middle would push every later type onto a new number.
        case 0x0 : return Read((AchievesData)value, source);
        // A nested type such as AchievesData.AchieveData has its own key (0x1), separate from its
        // enclosing type at 0x0. Reading an AchievesData therefore does not reach this case. Only
        // a request made with key 0x1 does.
        case 0x1 : return Read((AchievesData.AchieveData)value, source);
        case 0x2 : return Read((ActFuncData)value, source);
        case 0x3 : return Read((ActFuncOverData)value, source);
        case 0x4 : return Read((ActivesData)value, source);
        case 0x5 : return Read((ActivesData.ActiveData)value, source);
        case 0x6 : return Read((AdminChatData)value, source);
        case 0x7 : return Read((AdminEquipData)value, source);
        case 0x8 : return Read((AdminHeroData)value, source);
        case 0x9 : return Read((AdminItemData)value, source);
        // Labels are written in hex. For example, 0xA is 10 and AdminReqInfo sits at that
        // position. The key is an int, so the hex form carries no width limit.
        case 0xA : return Read((AdminReqInfo)value, source);
        case 0xB : return Read((AdminUnionCond)value, source);
        case 0xC : return Read((AdminUnionListData)value, source);
        case 0xD : return Read((AdminUnionNetData)value, source);
        case 0xE : return Read((AdminUserData)value, source);
        case 0xF : return Read((ApcAdminData)value, source);
        case 0x10 : return Read((ApcData)value, source);
        case 0x11 : return Read((ApplePayData)value, source);
        // The order follows type names alphabetically without regard to case, so approvedData,
        // which starts lowercase, falls between ApplePayData and AwardData rather than after every
        // capitalized name.
        case 0x12 : return Read((approvedData)value, source);
        case 0x13 : return Read((AwardData)value, source);
        case 0x14 : return Read((AwardListData)value, source);
        case 0x15 : return Read((BattleData)value, source);
        case 0x16 : return Read((BattleEnterData)value, source);
        case 0x17 : return Read((BattleHeroData)value, source);
        case 0x18 : return Read((BattleResultData)value, source);
        case 0x19 : return Read((BBRankData)value, source);
        case 0x1A : return Read((BBRankGroupData)value, source);
        case 0x1B : return Read((BeautyData)value, source);
        case 0x1C : return Read((BeautyLoveData)value, source);
        case 0x1D : return Read((BeautyLoveOpData)value, source);
        case 0x1E : return Read((BindData)value, source);
        case 0x1F : return Read((BindFaceBookData)value, source);
        // BoolData is one of several small wrapper types in the table, alongside FloatData,
        // IntData, LongData and StringData. Each has its own key and is read through its own
        // overload like any larger message.
        case 0x20 : return Read((BoolData)value, source);
        case 0x21 : return Read((BossData)value, source);
        case 0x22 : return Read((BossHurtData)value, source);
        case 0x23 : return Read((BossHurtRankData)value, source);
        case 0x24 : return Read((BossListData)value, source);
        case 0x25 : return Read((BossRankData)value, source);
        case 0x26 : return Read((BossRankGroupData)value, source);
        case 0x27 : return Read((BuyMoneyData)value, source);
        case 0x28 : return Read((ChangeSceneData)value, source);
        case 0x29 : return Read((CharFashionData)value, source);
        case 0x2A : return Read((CharInfoData)value, source);
        case 0x2B : return Read((CharInitData)value, source);
        case 0x2C : return Read((CharLvData)value, source);
        case 0x2D : return Read((ChatData)value, source);
        case 0x2E : return Read((ChatListData)value, source);
        case 0x2F : return Read((ChibiBattleOverData)value, source);
        case 0x30 : return Read((ChibiHeroData)value, source);
        case 0x31 : return Read((ChibiNetData)value, source);
        case 0x32 : return Read((CollectDatas)value, source);
        case 0x33 : return Read((CreateParamsData)value, source);
        case 0x34 : return Read((CultivateData)value, source);
        case 0x35 : return Read((CultureLandPayData)value, source);
        case 0x36 : return Read((DistSelectData)value, source);
        case 0x37 : return Read((DoubleIntData)value, source);
        case 0x38 : return Read((DoubleLongData)value, source);
        case 0x39 : return Read((EquipAdvancedData)value, source);
        case 0x3A : return Read((EquipAdvReturnData)value, source);
        case 0x3B : return Read((EquipAttrChange)value, source);
        // EquipAttrChange.GemInfo and EquipAttrChange.WashInfo at 0x3C and 0x3D are types separate
        // from EquipData.GemData and EquipData.WashData at 0x40 and 0x41. Each of these four keys
        // casts to a different type even though their names are close.
        case 0x3C : return Read((EquipAttrChange.GemInfo)value, source);
        case 0x3D : return Read((EquipAttrChange.WashInfo)value, source);
        case 0x3E : return Read((EquipData)value, source);
        case 0x3F : return Read((EquipData.AttrData)value, source);
        case 0x40 : return Read((EquipData.GemData)value, source);
        case 0x41 : return Read((EquipData.WashData)value, source);
        case 0x42 : return Read((EquipOperateData)value, source);
        case 0x43 : return Read((EquipRankData)value, source);
        case 0x44 : return Read((EquipRefineData)value, source);
        case 0x45 : return Read((EquipsData)value, source);
        case 0x46 : return Read((EquipShowData)value, source);
        case 0x47 : return Read((EquipWashOpData)value, source);
        case 0x48 : return Read((ExploreData)value, source);
        case 0x49 : return Read((ExploreEventBoxData)value, source);
        case 0x4A : return Read((ExploreEventData)value, source);
        case 0x4B : return Read((ExploreEventListData)value, source);
        case 0x4C : return Read((ExploreMapData)value, source);
        case 0x4D : return Read((ExploreSpEventData)value, source);
        case 0x4E : return Read((ExploreTeamData)value, source);
        case 0x4F : return Read((FashionData)value, source);
        case 0x50 : return Read((FashionsData)value, source);
        case 0x51 : return Read((FloatData)value, source);
        case 0x52 : return Read((FriendData)value, source);
        // FriendData.TeamHeroData at 0x53 and TeamData.TeamHeroData at 0xD0 share a simple name
        // but are distinct nested types. The enclosing type in the cast decides which Read
        // overload runs, so swapping these two keys would send data to the wrong reader.
        case 0x53 : return Read((FriendData.TeamHeroData)value, source);
        case 0x54 : return Read((FriendDataUp)value, source);
        case 0x55 : return Read((FriendsData)value, source);
        case 0x56 : return Read((FubenCntData)value, source);
        case 0x57 : return Read((FubenData)value, source);
        case 0x58 : return Read((FubenReqData)value, source);
        case 0x59 : return Read((FubenTeamChar)value, source);
        case 0x5A : return Read((FuncData)value, source);
        case 0x5B : return Read((FunctionData)value, source);
        case 0x5C : return Read((GemFusionData)value, source);
        case 0x5D : return Read((GiftAwardData)value, source);
        case 0x5E : return Read((GoodsTypeData)value, source);
        case 0x5F : return Read((GoodsTypeDatas)value, source);
        case 0x60 : return Read((GooglePayData)value, source);
        case 0x61 : return Read((GuideData)value, source);
        case 0x62 : return Read((HanShiBattleData)value, source);
        case 0x63 : return Read((HanShiBKData)value, source);
        case 0x64 : return Read((HeroBuyData)value, source);
        case 0x65 : return Read((HeroBuyData.HeroTypeData)value, source);
        case 0x66 : return Read((HeroCombData)value, source);
        case 0x67 : return Read((HeroCombSetData)value, source);
        case 0x68 : return Read((HeroData)value, source);
        case 0x69 : return Read((HeroEquipData)value, source);
        // HeroEuqipSetData and its nested ChangeData are used under that exact spelling. The cast
        // must name the type as declared for the overload to resolve.
        case 0x6A : return Read((HeroEuqipSetData)value, source);
        case 0x6B : return Read((HeroEuqipSetData.ChangeData)value, source);
        case 0x6C : return Read((HeroInnOpData)value, source);
        case 0x6D : return Read((HeroLvData)value, source);
        case 0x6E : return Read((HeroRankData)value, source);
        case 0x6F : return Read((HerosData)value, source);
        case 0x70 : return Read((HeroSimpleData)value, source);
        case 0x71 : return Read((HeroSkillData)value, source);
        case 0x72 : return Read((HeroSkillOpData)value, source);
        case 0x73 : return Read((HeroStarData)value, source);
        case 0x74 : return Read((HeroStarUpData)value, source);
        case 0x75 : return Read((HeroTrialData)value, source);
        case 0x76 : return Read((HeroTrialData.HeroTrialLogData)value, source);
        case 0x77 : return Read((HeroUpData)value, source);
        case 0x78 : return Read((HurtData)value, source);
        case 0x79 : return Read((HurtHerosData)value, source);
        // Worked example: key 0x7A is 122. Counting from 0x0, IntData is the 123rd entry, so it is
        // read here, and IntListData follows at 0x7B.
        case 0x7A : return Read((IntData)value, source);
        case 0x7B : return Read((IntListData)value, source);
        case 0x7C : return Read((InvitedData)value, source);
        case 0x7D : return Read((IosFuncData)value, source);
        case 0x7E : return Read((ItemData)value, source);
        case 0x7F : return Read((ItemsData)value, source);
        case 0x80 : return Read((ItemUseData)value, source);
        case 0x81 : return Read((KakaoFriendsData)value, source);
        case 0x82 : return Read((LoginAwardData)value, source);
        case 0x83 : return Read((LoginParamsData)value, source);
        case 0x84 : return Read((LongData)value, source);
        case 0x85 : return Read((LongDatas)value, source);
        case 0x86 : return Read((LongIntData)value, source);
        // mailAdd and mailAdd.ItemList take consecutive keys 0x87 and 0x88. The lowercase name
        // still sorts between LongIntData and MailBasicData.
        case 0x87 : return Read((mailAdd)value, source);
        case 0x88 : return Read((mailAdd.ItemList)value, source);
        case 0x89 : return Read((MailBasicData)value, source);
        case 0x8A : return Read((MailsData)value, source);
        case 0x8B : return Read((MapDistSelectData)value, source);
        case 0x8C : return Read((MapPointData)value, source);
        case 0x8D : return Read((MoveData)value, source);
        case 0x8E : return Read((MysteryData)value, source);
        // npcData and npcListData keep their lowercase names in the casts. The label order places
        // them after MysteryData by the same case-blind alphabetical rule.
        case 0x8F : return Read((npcData)value, source);
        case 0x90 : return Read((npcListData)value, source);
        case 0x91 : return Read((OfficialData)value, source);
        case 0x92 : return Read((OfficialsData)value, source);
        case 0x93 : return Read((OneCharData)value, source);
        case 0x94 : return Read((OperateAttrData)value, source);
        case 0x95 : return Read((OperateAwardData)value, source);
        case 0x96 : return Read((OperateAwardSucData)value, source);
        case 0x97 : return Read((OperateCharData)value, source);
        case 0x98 : return Read((OperateData)value, source);
        case 0x99 : return Read((OperateDData)value, source);
        case 0x9A : return Read((OperateReqData)value, source);
        case 0x9B : return Read((OperatesData)value, source);
        case 0x9C : return Read((OperateTimeCycleData)value, source);
        case 0x9D : return Read((PayOrderData)value, source);
        case 0x9E : return Read((PayParamsData)value, source);
        case 0x9F : return Read((PayResultData)value, source);
        case 0xA0 : return Read((PlayerData)value, source);
        case 0xA1 : return Read((PlayerFashionData)value, source);
        case 0xA2 : return Read((PlayersData)value, source);
        case 0xA3 : return Read((PspGold)value, source);
        case 0xA4 : return Read((PspParamsData)value, source);
        case 0xA5 : return Read((PveData)value, source);
        // PveData.pveLogData and PveData.starAwardData follow their enclosing PveData at 0xA5 with
        // keys 0xA6 and 0xA7. This is the same parent-then-nested layout used for AchievesData and
        // EquipData.
        case 0xA6 : return Read((PveData.pveLogData)value, source);
        case 0xA7 : return Read((PveData.starAwardData)value, source);
        case 0xA8 : return Read((RaidersCharData)value, source);
        case 0xA9 : return Read((RaidersData)value, source);
        case 0xAA : return Read((RaidersEnemyItemsData)value, source);
        case 0xAB : return Read((RaidersHeroData)value, source);
        case 0xAC : return Read((RaidersItem)value, source);
        case 0xAD : return Read((RankCharData)value, source);
        case 0xAE : return Read((RankDatas)value, source);
        case 0xAF : return Read((RankEquipData)value, source);
        case 0xB0 : return Read((RankHeroData)value, source);
        case 0xB1 : return Read((RankInfoData)value, source);
        case 0xB2 : return Read((RechData)value, source);
        case 0xB3 : return Read((RechListData)value, source);
        case 0xB4 : return Read((ScoreRankData)value, source);
        case 0xB5 : return Read((SevenDayAwardData)value, source);
        case 0xB6 : return Read((SevenDayData)value, source);
        case 0xB7 : return Read((SevenDayServerData)value, source);
        case 0xB8 : return Read((SheZhanBattleData)value, source);
        case 0xB9 : return Read((SheZhanQRData)value, source);
        case 0xBA : return Read((ShopData)value, source);
        case 0xBB : return Read((ShopsData)value, source);
        case 0xBC : return Read((ShopsLogData)value, source);
        case 0xBD : return Read((ShopTypeData)value, source);
        // SliceData at 0xBE is dispatched like any other entry. This method gives no key special
        // handling beyond picking the cast and overload.
        case 0xBE : return Read((SliceData)value, source);
        case 0xBF : return Read((SortLv)value, source);
        case 0xC0 : return Read((StrategicData)value, source);
        case 0xC1 : return Read((StrategicExpData)value, source);
        case 0xC2 : return Read((StrategicUpData)value, source);
        case 0xC3 : return Read((StringData)value, source);
        case 0xC4 : return Read((StringListData)value, source);
        case 0xC5 : return Read((SweepData)value, source);
        case 0xC6 : return Read((SweepResultData)value, source);
        case 0xC7 : return Read((TalentAttrData)value, source);
        case 0xC8 : return Read((TalentData)value, source);
        case 0xC9 : return Read((TalentOpData)value, source);
        case 0xCA : return Read((TaoFaBattleData)value, source);
        case 0xCB : return Read((TaoFaDZData)value, source);
        case 0xCC : return Read((TaskData)value, source);
        case 0xCD : return Read((TasksData)value, source);
        case 0xCE : return Read((TeamCharInfoData)value, source);
        case 0xCF : return Read((TeamData)value, source);
        // This second TeamHeroData is nested in TeamData and gets 0xD0. Its neighbors TeamData at
        // 0xCF and TeamHeroInfoData at 0xD1 keep the one-per-line numbering intact.
        case 0xD0 : return Read((TeamData.TeamHeroData)value, source);
        case 0xD1 : return Read((TeamHeroInfoData)value, source);
        case 0xD2 : return Read((TimesData)value, source);
        case 0xD3 : return Read((TitleData)value, source);
        case 0xD4 : return Read((TitleInfoData)value, source);
        case 0xD5 : return Read((TrainingData)value, source);
        case 0xD6 : return Read((TrainOverData)value, source);
        case 0xD7 : return Read((TrialBuffData)value, source);
        case 0xD8 : return Read((TrialData)value, source);
        case 0xD9 : return Read((TrialHeroData)value, source);
        case 0xDA : return Read((UnionChapterData)value, source);
        case 0xDB : return Read((UnionCreateNetData)value, source);
        case 0xDC : return Read((UnionEventListData)value, source);
        case 0xDD : return Read((UnionExamineData)value, source);
        case 0xDE : return Read((UnionExamineListData)value, source);
        case 0xDF : return Read((UnionItemAllotData)value, source);
        case 0xE0 : return Read((UnionItemData)value, source);
        case 0xE1 : return Read((UnionItemsData)value, source);
        case 0xE2 : return Read((UnionListData)value, source);
        case 0xE3 : return Read((UnionMemberData)value, source);
        case 0xE4 : return Read((UnionMemberInfoData)value, source);
        case 0xE5 : return Read((UnionMemberListData)value, source);
        case 0xE6 : return Read((UnionMemberNetData)value, source);
        case 0xE7 : return Read((UnionNetData)value, source);
        case 0xE8 : return Read((UnionPveData)value, source);
        case 0xE9 : return Read((UnionPveMonsterData)value, source);
        // unionPveOverCharData and unionPveOverData start lowercase but still slot among the
        // UnionPve names, between UnionPveMonsterData and UnionPveSceneData.
        case 0xEA : return Read((unionPveOverCharData)value, source);
        case 0xEB : return Read((unionPveOverData)value, source);
        case 0xEC : return Read((UnionPveSceneData)value, source);
        case 0xED : return Read((UnionPveTeamData)value, source);
        case 0xEE : return Read((UnionRvRCharTeamData)value, source);
        case 0xEF : return Read((UnionRvRCharTeamsData)value, source);
        case 0xF0 : return Read((UnionRvRHeroInfo)value, source);
        case 0xF1 : return Read((UnionRvRHerosInfo)value, source);
        case 0xF2 : return Read((UnionRvRJoinData)value, source);
        case 0xF3 : return Read((UnionRvRJoinHeroData)value, source);
        case 0xF4 : return Read((UnionRvRJoinHerosData)value, source);
        case 0xF5 : return Read((UnionRvRJoinTeamData)value, source);
        case 0xF6 : return Read((UnionRvRTeamCharData)value, source);
        case 0xF7 : return Read((UnionWarSceneData)value, source);
        case 0xF8 : return Read((VieData)value, source);
        // VieData has three nested types, ShopLogData, VieHeroData and ViePlayerData, on keys 0xF9
        // to 0xFB right after VieData itself at 0xF8. Each is read through its own overload.
        case 0xF9 : return Read((VieData.ShopLogData)value, source);
        case 0xFA : return Read((VieData.VieHeroData)value, source);
        case 0xFB : return Read((VieData.ViePlayerData)value, source);
        case 0xFC : return Read((VieLogData)value, source);
        case 0xFD : return Read((vipTopUp)value, source);
        case 0xFE : return Read((WarCityData)value, source);
        case 0xFF : return Read((WarRoadTeamData)value, source);
        // Key 0x100 (256) is the first label past one byte. The switch works on an int key, so the
        // table continues upward with no change in handling.
        case 0x100 : return Read((WaveData)value, source);
        case 0x101 : return Read((WifiData)value, source);
        // 0x102 (258) is the highest key handled, which gives 259 cases in total counting 0x0. A
        // key of 0x103 or more matches nothing and returns null.
        case 0x102 : return Read((WifiPlayerData)value, source);
    }
	// Reached only for a key outside 0x0 to 0x102. The method signals this by returning null
	// rather than throwing, so a caller that needs a non-null result must check for it.
	return null;
}
}
