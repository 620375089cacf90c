/*
 * Builds a fixed lookup table that gives each listed netData message class, including several
 * classes nested inside others, its own integer for this partial ProtocolSeralizer, which derives
 * from protobuf-net's TypeModel. The table is the static knownTypes dictionary, and the static
 * constructor fills it once. It is therefore complete before any other static or instance member
 * of the class is reached. Numbers run from 0 to 258 with no gaps, each equal to its entry's place
 * in the list, so the order of the lines is itself part of the mapping.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtocolSeralizer : TypeModel
{
	/// <summary>
	/// The runtime runs this constructor once, before the first instance is created or any static
	/// member is used, so code elsewhere in the class can read knownTypes without checking whether
	/// it has been filled. If any Add here throws, the exception surfaces as a
	/// TypeInitializationException. The whole class then stays unusable for the life of the
	/// application domain, not just for one lookup.
	/// </summary>
	static ProtocolSeralizer()
	{
		// The capacity of 259 equals the number of Add calls below, so the dictionary is sized
		// once and never resizes while being filled. The value is only a sizing hint, not a limit:
		// adding a type without raising it still works, at the cost of one internal resize.
		knownTypes = new Dictionary<Type, int>(259);
		// Dictionary.Add throws on a key that is already present. Listing the same type twice
		// therefore fails inside the constructor instead of silently replacing the earlier number.
		knownTypes.Add(typeof(netData.AchievesData), 0);
		// A nested class is a separate Type key from the class that contains it, so AchievesData
		// and AchievesData.AchieveData each get their own number, 0 and 1.
		knownTypes.Add(typeof(netData.AchievesData.AchieveData), 1);
		knownTypes.Add(typeof(netData.ActFuncData), 2);
		knownTypes.Add(typeof(netData.ActFuncOverData), 3);
		knownTypes.Add(typeof(netData.ActivesData), 4);
		knownTypes.Add(typeof(netData.ActivesData.ActiveData), 5);
		knownTypes.Add(typeof(netData.AdminChatData), 6);
		knownTypes.Add(typeof(netData.AdminEquipData), 7);
		knownTypes.Add(typeof(netData.AdminHeroData), 8);
		knownTypes.Add(typeof(netData.AdminItemData), 9);
		knownTypes.Add(typeof(netData.AdminReqInfo), 10);
		knownTypes.Add(typeof(netData.AdminUnionCond), 11);
		knownTypes.Add(typeof(netData.AdminUnionListData), 12);
		knownTypes.Add(typeof(netData.AdminUnionNetData), 13);
		knownTypes.Add(typeof(netData.AdminUserData), 14);
		knownTypes.Add(typeof(netData.ApcAdminData), 15);
		knownTypes.Add(typeof(netData.ApcData), 16);
		knownTypes.Add(typeof(netData.ApplePayData), 17);
		// Keys are compared as Type objects, not as name strings, so the lower-case start of
		// approvedData makes no difference to lookup; only this exact type matches entry 18.
		knownTypes.Add(typeof(netData.approvedData), 18);
		knownTypes.Add(typeof(netData.AwardData), 19);
		knownTypes.Add(typeof(netData.AwardListData), 20);
		knownTypes.Add(typeof(netData.BattleData), 21);
		knownTypes.Add(typeof(netData.BattleEnterData), 22);
		knownTypes.Add(typeof(netData.BattleHeroData), 23);
		knownTypes.Add(typeof(netData.BattleResultData), 24);
		knownTypes.Add(typeof(netData.BBRankData), 25);
		knownTypes.Add(typeof(netData.BBRankGroupData), 26);
		knownTypes.Add(typeof(netData.BeautyData), 27);
		knownTypes.Add(typeof(netData.BeautyLoveData), 28);
		knownTypes.Add(typeof(netData.BeautyLoveOpData), 29);
		knownTypes.Add(typeof(netData.BindData), 30);
		knownTypes.Add(typeof(netData.BindFaceBookData), 31);
		knownTypes.Add(typeof(netData.BoolData), 32);
		knownTypes.Add(typeof(netData.BossData), 33);
		knownTypes.Add(typeof(netData.BossHurtData), 34);
		knownTypes.Add(typeof(netData.BossHurtRankData), 35);
		knownTypes.Add(typeof(netData.BossListData), 36);
		knownTypes.Add(typeof(netData.BossRankData), 37);
		knownTypes.Add(typeof(netData.BossRankGroupData), 38);
		knownTypes.Add(typeof(netData.BuyMoneyData), 39);
		knownTypes.Add(typeof(netData.ChangeSceneData), 40);
		knownTypes.Add(typeof(netData.CharFashionData), 41);
		knownTypes.Add(typeof(netData.CharInfoData), 42);
		knownTypes.Add(typeof(netData.CharInitData), 43);
		knownTypes.Add(typeof(netData.CharLvData), 44);
		knownTypes.Add(typeof(netData.ChatData), 45);
		knownTypes.Add(typeof(netData.ChatListData), 46);
		knownTypes.Add(typeof(netData.ChibiBattleOverData), 47);
		knownTypes.Add(typeof(netData.ChibiHeroData), 48);
		knownTypes.Add(typeof(netData.ChibiNetData), 49);
		knownTypes.Add(typeof(netData.CollectDatas), 50);
		knownTypes.Add(typeof(netData.CreateParamsData), 51);
		knownTypes.Add(typeof(netData.CultivateData), 52);
		knownTypes.Add(typeof(netData.CultureLandPayData), 53);
		knownTypes.Add(typeof(netData.DistSelectData), 54);
		knownTypes.Add(typeof(netData.DoubleIntData), 55);
		knownTypes.Add(typeof(netData.DoubleLongData), 56);
		knownTypes.Add(typeof(netData.EquipAdvancedData), 57);
		knownTypes.Add(typeof(netData.EquipAdvReturnData), 58);
		knownTypes.Add(typeof(netData.EquipAttrChange), 59);
		knownTypes.Add(typeof(netData.EquipAttrChange.GemInfo), 60);
		knownTypes.Add(typeof(netData.EquipAttrChange.WashInfo), 61);
		knownTypes.Add(typeof(netData.EquipData), 62);
		knownTypes.Add(typeof(netData.EquipData.AttrData), 63);
		knownTypes.Add(typeof(netData.EquipData.GemData), 64);
		knownTypes.Add(typeof(netData.EquipData.WashData), 65);
		knownTypes.Add(typeof(netData.EquipOperateData), 66);
		knownTypes.Add(typeof(netData.EquipRankData), 67);
		knownTypes.Add(typeof(netData.EquipRefineData), 68);
		knownTypes.Add(typeof(netData.EquipsData), 69);
		knownTypes.Add(typeof(netData.EquipShowData), 70);
		knownTypes.Add(typeof(netData.EquipWashOpData), 71);
		knownTypes.Add(typeof(netData.ExploreData), 72);
		knownTypes.Add(typeof(netData.ExploreEventBoxData), 73);
		knownTypes.Add(typeof(netData.ExploreEventData), 74);
		knownTypes.Add(typeof(netData.ExploreEventListData), 75);
		knownTypes.Add(typeof(netData.ExploreMapData), 76);
		knownTypes.Add(typeof(netData.ExploreSpEventData), 77);
		knownTypes.Add(typeof(netData.ExploreTeamData), 78);
		knownTypes.Add(typeof(netData.FashionData), 79);
		knownTypes.Add(typeof(netData.FashionsData), 80);
		knownTypes.Add(typeof(netData.FloatData), 81);
		knownTypes.Add(typeof(netData.FriendData), 82);
		// Two different nested classes share the simple name TeamHeroData: FriendData.TeamHeroData
		// here gets 83, and TeamData.TeamHeroData further down gets 208. Because the keys are the
		// types themselves, both fit in the dictionary without clashing.
		knownTypes.Add(typeof(netData.FriendData.TeamHeroData), 83);
		knownTypes.Add(typeof(netData.FriendDataUp), 84);
		knownTypes.Add(typeof(netData.FriendsData), 85);
		knownTypes.Add(typeof(netData.FubenCntData), 86);
		knownTypes.Add(typeof(netData.FubenData), 87);
		knownTypes.Add(typeof(netData.FubenReqData), 88);
		knownTypes.Add(typeof(netData.FubenTeamChar), 89);
		knownTypes.Add(typeof(netData.FuncData), 90);
		knownTypes.Add(typeof(netData.FunctionData), 91);
		knownTypes.Add(typeof(netData.GemFusionData), 92);
		knownTypes.Add(typeof(netData.GiftAwardData), 93);
		knownTypes.Add(typeof(netData.GoodsTypeData), 94);
		knownTypes.Add(typeof(netData.GoodsTypeDatas), 95);
		knownTypes.Add(typeof(netData.GooglePayData), 96);
		knownTypes.Add(typeof(netData.GuideData), 97);
		knownTypes.Add(typeof(netData.HanShiBattleData), 98);
		knownTypes.Add(typeof(netData.HanShiBKData), 99);
		knownTypes.Add(typeof(netData.HeroBuyData), 100);
		knownTypes.Add(typeof(netData.HeroBuyData.HeroTypeData), 101);
		knownTypes.Add(typeof(netData.HeroCombData), 102);
		knownTypes.Add(typeof(netData.HeroCombSetData), 103);
		knownTypes.Add(typeof(netData.HeroData), 104);
		knownTypes.Add(typeof(netData.HeroEquipData), 105);
		knownTypes.Add(typeof(netData.HeroEuqipSetData), 106);
		knownTypes.Add(typeof(netData.HeroEuqipSetData.ChangeData), 107);
		knownTypes.Add(typeof(netData.HeroInnOpData), 108);
		knownTypes.Add(typeof(netData.HeroLvData), 109);
		knownTypes.Add(typeof(netData.HeroRankData), 110);
		knownTypes.Add(typeof(netData.HerosData), 111);
		knownTypes.Add(typeof(netData.HeroSimpleData), 112);
		knownTypes.Add(typeof(netData.HeroSkillData), 113);
		knownTypes.Add(typeof(netData.HeroSkillOpData), 114);
		knownTypes.Add(typeof(netData.HeroStarData), 115);
		knownTypes.Add(typeof(netData.HeroStarUpData), 116);
		knownTypes.Add(typeof(netData.HeroTrialData), 117);
		knownTypes.Add(typeof(netData.HeroTrialData.HeroTrialLogData), 118);
		knownTypes.Add(typeof(netData.HeroUpData), 119);
		knownTypes.Add(typeof(netData.HurtData), 120);
		knownTypes.Add(typeof(netData.HurtHerosData), 121);
		knownTypes.Add(typeof(netData.IntData), 122);
		knownTypes.Add(typeof(netData.IntListData), 123);
		knownTypes.Add(typeof(netData.InvitedData), 124);
		knownTypes.Add(typeof(netData.IosFuncData), 125);
		knownTypes.Add(typeof(netData.ItemData), 126);
		knownTypes.Add(typeof(netData.ItemsData), 127);
		knownTypes.Add(typeof(netData.ItemUseData), 128);
		knownTypes.Add(typeof(netData.KakaoFriendsData), 129);
		knownTypes.Add(typeof(netData.LoginAwardData), 130);
		knownTypes.Add(typeof(netData.LoginParamsData), 131);
		knownTypes.Add(typeof(netData.LongData), 132);
		knownTypes.Add(typeof(netData.LongDatas), 133);
		knownTypes.Add(typeof(netData.LongIntData), 134);
		// Putting a new type in the middle of the list, for example just before mailAdd, leaves
		// two choices. The new type can take a number out of sequence, or mailAdd can shift from
		// 135 to 136 with every later entry moving up by one. The second choice changes the number
		// of every type after the insertion point.
		knownTypes.Add(typeof(netData.mailAdd), 135);
		knownTypes.Add(typeof(netData.mailAdd.ItemList), 136);
		knownTypes.Add(typeof(netData.MailBasicData), 137);
		knownTypes.Add(typeof(netData.MailsData), 138);
		knownTypes.Add(typeof(netData.MapDistSelectData), 139);
		knownTypes.Add(typeof(netData.MapPointData), 140);
		knownTypes.Add(typeof(netData.MoveData), 141);
		knownTypes.Add(typeof(netData.MysteryData), 142);
		knownTypes.Add(typeof(netData.npcData), 143);
		knownTypes.Add(typeof(netData.npcListData), 144);
		knownTypes.Add(typeof(netData.OfficialData), 145);
		knownTypes.Add(typeof(netData.OfficialsData), 146);
		knownTypes.Add(typeof(netData.OneCharData), 147);
		knownTypes.Add(typeof(netData.OperateAttrData), 148);
		knownTypes.Add(typeof(netData.OperateAwardData), 149);
		knownTypes.Add(typeof(netData.OperateAwardSucData), 150);
		knownTypes.Add(typeof(netData.OperateCharData), 151);
		knownTypes.Add(typeof(netData.OperateData), 152);
		knownTypes.Add(typeof(netData.OperateDData), 153);
		knownTypes.Add(typeof(netData.OperateReqData), 154);
		knownTypes.Add(typeof(netData.OperatesData), 155);
		knownTypes.Add(typeof(netData.OperateTimeCycleData), 156);
		knownTypes.Add(typeof(netData.PayOrderData), 157);
		knownTypes.Add(typeof(netData.PayParamsData), 158);
		knownTypes.Add(typeof(netData.PayResultData), 159);
		knownTypes.Add(typeof(netData.PlayerData), 160);
		knownTypes.Add(typeof(netData.PlayerFashionData), 161);
		knownTypes.Add(typeof(netData.PlayersData), 162);
		knownTypes.Add(typeof(netData.PspGold), 163);
		knownTypes.Add(typeof(netData.PspParamsData), 164);
		knownTypes.Add(typeof(netData.PveData), 165);
		knownTypes.Add(typeof(netData.PveData.pveLogData), 166);
		knownTypes.Add(typeof(netData.PveData.starAwardData), 167);
		knownTypes.Add(typeof(netData.RaidersCharData), 168);
		knownTypes.Add(typeof(netData.RaidersData), 169);
		knownTypes.Add(typeof(netData.RaidersEnemyItemsData), 170);
		knownTypes.Add(typeof(netData.RaidersHeroData), 171);
		knownTypes.Add(typeof(netData.RaidersItem), 172);
		knownTypes.Add(typeof(netData.RankCharData), 173);
		knownTypes.Add(typeof(netData.RankDatas), 174);
		knownTypes.Add(typeof(netData.RankEquipData), 175);
		knownTypes.Add(typeof(netData.RankHeroData), 176);
		knownTypes.Add(typeof(netData.RankInfoData), 177);
		knownTypes.Add(typeof(netData.RechData), 178);
		knownTypes.Add(typeof(netData.RechListData), 179);
		knownTypes.Add(typeof(netData.ScoreRankData), 180);
		knownTypes.Add(typeof(netData.SevenDayAwardData), 181);
		knownTypes.Add(typeof(netData.SevenDayData), 182);
		knownTypes.Add(typeof(netData.SevenDayServerData), 183);
		knownTypes.Add(typeof(netData.SheZhanBattleData), 184);
		knownTypes.Add(typeof(netData.SheZhanQRData), 185);
		knownTypes.Add(typeof(netData.ShopData), 186);
		knownTypes.Add(typeof(netData.ShopsData), 187);
		// Only keys are checked for duplicates. Nothing here stops two different types from being
		// given the same number, so keeping the values distinct depends on the list being edited
		// with care.
		knownTypes.Add(typeof(netData.ShopsLogData), 188);
		knownTypes.Add(typeof(netData.ShopTypeData), 189);
		knownTypes.Add(typeof(netData.SliceData), 190);
		knownTypes.Add(typeof(netData.SortLv), 191);
		knownTypes.Add(typeof(netData.StrategicData), 192);
		knownTypes.Add(typeof(netData.StrategicExpData), 193);
		knownTypes.Add(typeof(netData.StrategicUpData), 194);
		knownTypes.Add(typeof(netData.StringData), 195);
		knownTypes.Add(typeof(netData.StringListData), 196);
		knownTypes.Add(typeof(netData.SweepData), 197);
		knownTypes.Add(typeof(netData.SweepResultData), 198);
		knownTypes.Add(typeof(netData.TalentAttrData), 199);
		knownTypes.Add(typeof(netData.TalentData), 200);
		knownTypes.Add(typeof(netData.TalentOpData), 201);
		knownTypes.Add(typeof(netData.TaoFaBattleData), 202);
		knownTypes.Add(typeof(netData.TaoFaDZData), 203);
		knownTypes.Add(typeof(netData.TaskData), 204);
		knownTypes.Add(typeof(netData.TasksData), 205);
		knownTypes.Add(typeof(netData.TeamCharInfoData), 206);
		knownTypes.Add(typeof(netData.TeamData), 207);
		knownTypes.Add(typeof(netData.TeamData.TeamHeroData), 208);
		knownTypes.Add(typeof(netData.TeamHeroInfoData), 209);
		knownTypes.Add(typeof(netData.TimesData), 210);
		knownTypes.Add(typeof(netData.TitleData), 211);
		knownTypes.Add(typeof(netData.TitleInfoData), 212);
		knownTypes.Add(typeof(netData.TrainingData), 213);
		knownTypes.Add(typeof(netData.TrainOverData), 214);
		knownTypes.Add(typeof(netData.TrialBuffData), 215);
		knownTypes.Add(typeof(netData.TrialData), 216);
		knownTypes.Add(typeof(netData.TrialHeroData), 217);
		knownTypes.Add(typeof(netData.UnionChapterData), 218);
		knownTypes.Add(typeof(netData.UnionCreateNetData), 219);
		knownTypes.Add(typeof(netData.UnionEventListData), 220);
		knownTypes.Add(typeof(netData.UnionExamineData), 221);
		knownTypes.Add(typeof(netData.UnionExamineListData), 222);
		knownTypes.Add(typeof(netData.UnionItemAllotData), 223);
		knownTypes.Add(typeof(netData.UnionItemData), 224);
		knownTypes.Add(typeof(netData.UnionItemsData), 225);
		knownTypes.Add(typeof(netData.UnionListData), 226);
		knownTypes.Add(typeof(netData.UnionMemberData), 227);
		knownTypes.Add(typeof(netData.UnionMemberInfoData), 228);
		knownTypes.Add(typeof(netData.UnionMemberListData), 229);
		knownTypes.Add(typeof(netData.UnionMemberNetData), 230);
		knownTypes.Add(typeof(netData.UnionNetData), 231);
		knownTypes.Add(typeof(netData.UnionPveData), 232);
		knownTypes.Add(typeof(netData.UnionPveMonsterData), 233);
		knownTypes.Add(typeof(netData.unionPveOverCharData), 234);
		knownTypes.Add(typeof(netData.unionPveOverData), 235);
		knownTypes.Add(typeof(netData.UnionPveSceneData), 236);
		knownTypes.Add(typeof(netData.UnionPveTeamData), 237);
		knownTypes.Add(typeof(netData.UnionRvRCharTeamData), 238);
		knownTypes.Add(typeof(netData.UnionRvRCharTeamsData), 239);
		knownTypes.Add(typeof(netData.UnionRvRHeroInfo), 240);
		knownTypes.Add(typeof(netData.UnionRvRHerosInfo), 241);
		knownTypes.Add(typeof(netData.UnionRvRJoinData), 242);
		knownTypes.Add(typeof(netData.UnionRvRJoinHeroData), 243);
		knownTypes.Add(typeof(netData.UnionRvRJoinHerosData), 244);
		knownTypes.Add(typeof(netData.UnionRvRJoinTeamData), 245);
		knownTypes.Add(typeof(netData.UnionRvRTeamCharData), 246);
		knownTypes.Add(typeof(netData.UnionWarSceneData), 247);
		knownTypes.Add(typeof(netData.VieData), 248);
		knownTypes.Add(typeof(netData.VieData.ShopLogData), 249);
		// VieData's three nested classes take 249 to 251, right after VieData at 248. This follows
		// the same parent-then-nested pattern as EquipData (62 to 65) and PveData (165 to 167).
		knownTypes.Add(typeof(netData.VieData.VieHeroData), 250);
		knownTypes.Add(typeof(netData.VieData.ViePlayerData), 251);
		knownTypes.Add(typeof(netData.VieLogData), 252);
		knownTypes.Add(typeof(netData.vipTopUp), 253);
		knownTypes.Add(typeof(netData.WarCityData), 254);
		knownTypes.Add(typeof(netData.WarRoadTeamData), 255);
		knownTypes.Add(typeof(netData.WaveData), 256);
		knownTypes.Add(typeof(netData.WifiData), 257);
		// The last entry takes 258, one less than the capacity of 259, which matches the count of
		// 259 numbers from 0 through 258. A new type appended after it would take 259 and bring
		// the count to 260, so the capacity on the first line would need the same increase to keep
		// the dictionary from resizing.
		knownTypes.Add(typeof(netData.WifiPlayerData), 258);
	}
}
