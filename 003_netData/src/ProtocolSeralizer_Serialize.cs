public sealed partial class ProtocolSeralizer:ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes one message object by dispatching on its type index. Each index is tied to exactly
	/// one message type, so i must come from the same table that produced these pairings. Adding,
	/// removing or reordering message types means updating every case here, or objects get written
	/// with another type's writer. Indexes run without gaps from 0 to 258. Any other value,
	/// negative ones included, matches no case, so the method returns without writing anything and
	/// raises no error. Callers cannot tell from this method that nothing was written.
	/// </summary>
	protected override void Serialize(int i, object o, ProtoBuf.ProtoWriter writer)
	{
		// The cast in each case selects the matching Write overload at compile time; o itself is
		// not inspected. If o is not of the case's type, or of a type derived from it, the cast
		// throws InvalidCastException before anything reaches the writer. A null o passes the cast
		// and is handed on to the Write overload as is.
		switch(i){
		// The switch picks a case by its label value alone, so the order of cases in the source
		// does not change which Write runs; keeping them ascending only makes a skipped or reused
		// key easy to spot. C# rejects two case labels with the same constant at build time, so
		// one key can never be bound to two types, but nothing in the language stops two keys from
		// naming the same type.
		case 0:
			// Nested types such as AchievesData.AchieveData have their own index, separate from
			// the outer type's. Writing an outer object does not go through this switch for its
			// nested members.
			Write((netData.AchievesData)o,writer);
			// Every case ends in break because C# forbids falling through from one non-empty case
			// into the next. Each call therefore runs at most one Write and leaves the switch
			// straight after it, so a single call never emits two objects.
			break;
		case 1:
			// Worked case: i = 1 with an AchievesData object casts it to AchievesData.AchieveData.
			// Unless AchievesData derives from that nested type, the cast throws
			// InvalidCastException and the writer gets nothing from this call. Outer and nested
			// keys are not interchangeable, even though one type is declared inside the other.
			Write((netData.AchievesData.AchieveData)o,writer);
			break;
		case 2:
			// ActFuncData (2) and ActFuncOverData (3) match through "ActFunc". The next differing
			// letter decides, 'D' before 'O', so their order comes from that letter and not from
			// name length.
			Write((netData.ActFuncData)o,writer);
			break;
		case 3:
			Write((netData.ActFuncOverData)o,writer);
			break;
		case 4:
			Write((netData.ActivesData)o,writer);
			break;
		case 5:
			Write((netData.ActivesData.ActiveData)o,writer);
			break;
		case 6:
			// AdminChatData through AdminUserData hold the nine consecutive keys 6 to 14, one per
			// type. The shared prefix does not group them under a single key, and each one is cast
			// and written on its own.
			Write((netData.AdminChatData)o,writer);
			break;
		case 7:
			Write((netData.AdminEquipData)o,writer);
			break;
		case 8:
			Write((netData.AdminHeroData)o,writer);
			break;
		case 9:
			Write((netData.AdminItemData)o,writer);
			break;
		case 10:
			Write((netData.AdminReqInfo)o,writer);
			break;
		case 11:
			Write((netData.AdminUnionCond)o,writer);
			break;
		case 12:
			Write((netData.AdminUnionListData)o,writer);
			break;
		case 13:
			Write((netData.AdminUnionNetData)o,writer);
			break;
		case 14:
			Write((netData.AdminUserData)o,writer);
			break;
		case 15:
			Write((netData.ApcAdminData)o,writer);
			break;
		case 16:
			Write((netData.ApcData)o,writer);
			break;
		case 17:
			Write((netData.ApplePayData)o,writer);
			break;
		case 18:
			// Indexes follow case-insensitive alphabetical order of the type names: approvedData
			// sits between ApplePayData and AwardData. A new type placed by name moves every later
			// index up by one.
			Write((netData.approvedData)o,writer);
			break;
		case 19:
			Write((netData.AwardData)o,writer);
			break;
		case 20:
			Write((netData.AwardListData)o,writer);
			break;
		case 21:
			// Worked example of the shifting rule: a new top-level type named BagData would sort
			// after AwardListData (20) and before BattleData, since "bag" and "bat" first differ
			// at 'g' against 't'. It would take 21, BattleData would move from 21 to 22, and every
			// later case would move up by one, through WifiPlayerData going from 258 to 259.
			Write((netData.BattleData)o,writer);
			break;
		case 22:
			Write((netData.BattleEnterData)o,writer);
			break;
		case 23:
			Write((netData.BattleHeroData)o,writer);
			break;
		case 24:
			Write((netData.BattleResultData)o,writer);
			break;
		case 25:
			// BattleResultData at 24 comes before BBRankData at 25 because, with case ignored, the
			// names differ at the second letter, 'a' against 'b'. If case were kept, 'B' would
			// sort before 'a' and BBRankData would come first. The keys match only the
			// case-insensitive order.
			Write((netData.BBRankData)o,writer);
			break;
		case 26:
			Write((netData.BBRankGroupData)o,writer);
			break;
		case 27:
			Write((netData.BeautyData)o,writer);
			break;
		case 28:
			Write((netData.BeautyLoveData)o,writer);
			break;
		case 29:
			Write((netData.BeautyLoveOpData)o,writer);
			break;
		case 30:
			Write((netData.BindData)o,writer);
			break;
		case 31:
			Write((netData.BindFaceBookData)o,writer);
			break;
		case 32:
			Write((netData.BoolData)o,writer);
			break;
		case 33:
			Write((netData.BossData)o,writer);
			break;
		case 34:
			Write((netData.BossHurtData)o,writer);
			break;
		case 35:
			Write((netData.BossHurtRankData)o,writer);
			break;
		case 36:
			Write((netData.BossListData)o,writer);
			break;
		case 37:
			Write((netData.BossRankData)o,writer);
			break;
		case 38:
			Write((netData.BossRankGroupData)o,writer);
			break;
		case 39:
			Write((netData.BuyMoneyData)o,writer);
			break;
		case 40:
			Write((netData.ChangeSceneData)o,writer);
			break;
		case 41:
			Write((netData.CharFashionData)o,writer);
			break;
		case 42:
			Write((netData.CharInfoData)o,writer);
			break;
		case 43:
			Write((netData.CharInitData)o,writer);
			break;
		case 44:
			Write((netData.CharLvData)o,writer);
			break;
		case 45:
			Write((netData.ChatData)o,writer);
			break;
		case 46:
			Write((netData.ChatListData)o,writer);
			break;
		case 47:
			Write((netData.ChibiBattleOverData)o,writer);
			break;
		case 48:
			Write((netData.ChibiHeroData)o,writer);
			break;
		case 49:
			Write((netData.ChibiNetData)o,writer);
			break;
		case 50:
			Write((netData.CollectDatas)o,writer);
			break;
		case 51:
			Write((netData.CreateParamsData)o,writer);
			break;
		case 52:
			Write((netData.CultivateData)o,writer);
			break;
		case 53:
			Write((netData.CultureLandPayData)o,writer);
			break;
		case 54:
			Write((netData.DistSelectData)o,writer);
			break;
		case 55:
			Write((netData.DoubleIntData)o,writer);
			break;
		case 56:
			Write((netData.DoubleLongData)o,writer);
			break;
		case 57:
			Write((netData.EquipAdvancedData)o,writer);
			break;
		case 58:
			Write((netData.EquipAdvReturnData)o,writer);
			break;
		case 59:
			Write((netData.EquipAttrChange)o,writer);
			break;
		case 60:
			// GemInfo and WashInfo are nested in EquipAttrChange and are distinct types from
			// EquipData.GemData and EquipData.WashData at 64 and 65. The two pairs are not
			// interchangeable.
			Write((netData.EquipAttrChange.GemInfo)o,writer);
			break;
		case 61:
			Write((netData.EquipAttrChange.WashInfo)o,writer);
			break;
		case 62:
			Write((netData.EquipData)o,writer);
			break;
		case 63:
			// AttrData, GemData and WashData are nested in EquipData. Each takes the index right
			// after its outer type or its preceding sibling.
			Write((netData.EquipData.AttrData)o,writer);
			break;
		case 64:
			Write((netData.EquipData.GemData)o,writer);
			break;
		case 65:
			Write((netData.EquipData.WashData)o,writer);
			break;
		case 66:
			Write((netData.EquipOperateData)o,writer);
			break;
		case 67:
			Write((netData.EquipRankData)o,writer);
			break;
		case 68:
			Write((netData.EquipRefineData)o,writer);
			break;
		case 69:
			// EquipsData (69) and EquipShowData (70) both begin with "Equips" when case is
			// ignored. The next letters, 'd' and 'h', put the plural name first, and the same
			// comparison places HerosData at 111 ahead of HeroSimpleData at 112.
			Write((netData.EquipsData)o,writer);
			break;
		case 70:
			Write((netData.EquipShowData)o,writer);
			break;
		case 71:
			Write((netData.EquipWashOpData)o,writer);
			break;
		case 72:
			Write((netData.ExploreData)o,writer);
			break;
		case 73:
			Write((netData.ExploreEventBoxData)o,writer);
			break;
		case 74:
			Write((netData.ExploreEventData)o,writer);
			break;
		case 75:
			Write((netData.ExploreEventListData)o,writer);
			break;
		case 76:
			Write((netData.ExploreMapData)o,writer);
			break;
		case 77:
			Write((netData.ExploreSpEventData)o,writer);
			break;
		case 78:
			Write((netData.ExploreTeamData)o,writer);
			break;
		case 79:
			Write((netData.FashionData)o,writer);
			break;
		case 80:
			Write((netData.FashionsData)o,writer);
			break;
		case 81:
			Write((netData.FloatData)o,writer);
			break;
		case 82:
			Write((netData.FriendData)o,writer);
			break;
		case 83:
			// FriendData.TeamHeroData and TeamData.TeamHeroData at 208 share a simple name but are
			// different types with different indexes.
			Write((netData.FriendData.TeamHeroData)o,writer);
			break;
		case 84:
			Write((netData.FriendDataUp)o,writer);
			break;
		case 85:
			Write((netData.FriendsData)o,writer);
			break;
		case 86:
			Write((netData.FubenCntData)o,writer);
			break;
		case 87:
			Write((netData.FubenData)o,writer);
			break;
		case 88:
			Write((netData.FubenReqData)o,writer);
			break;
		case 89:
			Write((netData.FubenTeamChar)o,writer);
			break;
		case 90:
			Write((netData.FuncData)o,writer);
			break;
		case 91:
			Write((netData.FunctionData)o,writer);
			break;
		case 92:
			Write((netData.GemFusionData)o,writer);
			break;
		case 93:
			Write((netData.GiftAwardData)o,writer);
			break;
		case 94:
			Write((netData.GoodsTypeData)o,writer);
			break;
		case 95:
			Write((netData.GoodsTypeDatas)o,writer);
			break;
		case 96:
			Write((netData.GooglePayData)o,writer);
			break;
		case 97:
			Write((netData.GuideData)o,writer);
			break;
		case 98:
			Write((netData.HanShiBattleData)o,writer);
			break;
		case 99:
			Write((netData.HanShiBKData)o,writer);
			break;
		case 100:
			Write((netData.HeroBuyData)o,writer);
			break;
		case 101:
			// HeroBuyData.HeroTypeData takes 101, directly after its outer HeroBuyData at 100 and
			// before HeroCombData at 102. A nested type sits inside its outer type's run; it is
			// not sorted among the top-level names by its own simple name.
			Write((netData.HeroBuyData.HeroTypeData)o,writer);
			break;
		case 102:
			Write((netData.HeroCombData)o,writer);
			break;
		case 103:
			Write((netData.HeroCombSetData)o,writer);
			break;
		case 104:
			Write((netData.HeroData)o,writer);
			break;
		case 105:
			Write((netData.HeroEquipData)o,writer);
			break;
		case 106:
			Write((netData.HeroEuqipSetData)o,writer);
			break;
		case 107:
			// HeroEuqipSetData.ChangeData shows the same placement at 107. By its simple name
			// "ChangeData" alone it would sit near ChangeSceneData at 40, so its key is set by the
			// outer type's position.
			Write((netData.HeroEuqipSetData.ChangeData)o,writer);
			break;
		case 108:
			Write((netData.HeroInnOpData)o,writer);
			break;
		case 109:
			Write((netData.HeroLvData)o,writer);
			break;
		case 110:
			Write((netData.HeroRankData)o,writer);
			break;
		case 111:
			Write((netData.HerosData)o,writer);
			break;
		case 112:
			Write((netData.HeroSimpleData)o,writer);
			break;
		case 113:
			Write((netData.HeroSkillData)o,writer);
			break;
		case 114:
			Write((netData.HeroSkillOpData)o,writer);
			break;
		case 115:
			Write((netData.HeroStarData)o,writer);
			break;
		case 116:
			Write((netData.HeroStarUpData)o,writer);
			break;
		case 117:
			Write((netData.HeroTrialData)o,writer);
			break;
		case 118:
			// HeroTrialLogData at 118 belongs to HeroTrialData at 117, and HeroUpData follows at
			// 119. Removing the nested type would pull HeroUpData and every later key down by one,
			// so each of those cases would then need its label lowered.
			Write((netData.HeroTrialData.HeroTrialLogData)o,writer);
			break;
		case 119:
			Write((netData.HeroUpData)o,writer);
			break;
		case 120:
			Write((netData.HurtData)o,writer);
			break;
		case 121:
			Write((netData.HurtHerosData)o,writer);
			break;
		case 122:
			Write((netData.IntData)o,writer);
			break;
		case 123:
			Write((netData.IntListData)o,writer);
			break;
		case 124:
			Write((netData.InvitedData)o,writer);
			break;
		case 125:
			Write((netData.IosFuncData)o,writer);
			break;
		case 126:
			Write((netData.ItemData)o,writer);
			break;
		case 127:
			Write((netData.ItemsData)o,writer);
			break;
		case 128:
			Write((netData.ItemUseData)o,writer);
			break;
		case 129:
			Write((netData.KakaoFriendsData)o,writer);
			break;
		case 130:
			Write((netData.LoginAwardData)o,writer);
			break;
		case 131:
			Write((netData.LoginParamsData)o,writer);
			break;
		case 132:
			Write((netData.LongData)o,writer);
			break;
		case 133:
			Write((netData.LongDatas)o,writer);
			break;
		case 134:
			Write((netData.LongIntData)o,writer);
			break;
		case 135:
			// mailAdd and mailAdd.ItemList start with a lowercase letter yet sort among the
			// capitalised names. This shows the ordering ignores case.
			Write((netData.mailAdd)o,writer);
			break;
		case 136:
			// ItemList stays at 136 beside mailAdd. Its simple name on its own would place it next
			// to ItemData at 126, so here too the outer type decides where a nested type lands.
			Write((netData.mailAdd.ItemList)o,writer);
			break;
		case 137:
			Write((netData.MailBasicData)o,writer);
			break;
		case 138:
			Write((netData.MailsData)o,writer);
			break;
		case 139:
			Write((netData.MapDistSelectData)o,writer);
			break;
		case 140:
			Write((netData.MapPointData)o,writer);
			break;
		case 141:
			Write((netData.MoveData)o,writer);
			break;
		case 142:
			Write((netData.MysteryData)o,writer);
			break;
		case 143:
			// npcData and npcListData (143 and 144) sort after MysteryData and before OfficialData
			// as if their names were capitalised. The casts must still use the exact lowercase
			// names, because C# type names are case-sensitive.
			Write((netData.npcData)o,writer);
			break;
		case 144:
			Write((netData.npcListData)o,writer);
			break;
		case 145:
			Write((netData.OfficialData)o,writer);
			break;
		case 146:
			Write((netData.OfficialsData)o,writer);
			break;
		case 147:
			Write((netData.OneCharData)o,writer);
			break;
		case 148:
			Write((netData.OperateAttrData)o,writer);
			break;
		case 149:
			Write((netData.OperateAwardData)o,writer);
			break;
		case 150:
			Write((netData.OperateAwardSucData)o,writer);
			break;
		case 151:
			Write((netData.OperateCharData)o,writer);
			break;
		case 152:
			Write((netData.OperateData)o,writer);
			break;
		case 153:
			Write((netData.OperateDData)o,writer);
			break;
		case 154:
			Write((netData.OperateReqData)o,writer);
			break;
		case 155:
			Write((netData.OperatesData)o,writer);
			break;
		case 156:
			Write((netData.OperateTimeCycleData)o,writer);
			break;
		case 157:
			Write((netData.PayOrderData)o,writer);
			break;
		case 158:
			Write((netData.PayParamsData)o,writer);
			break;
		case 159:
			Write((netData.PayResultData)o,writer);
			break;
		case 160:
			Write((netData.PlayerData)o,writer);
			break;
		case 161:
			Write((netData.PlayerFashionData)o,writer);
			break;
		case 162:
			Write((netData.PlayersData)o,writer);
			break;
		case 163:
			Write((netData.PspGold)o,writer);
			break;
		case 164:
			Write((netData.PspParamsData)o,writer);
			break;
		case 165:
			Write((netData.PveData)o,writer);
			break;
		case 166:
			// PveData's nested pveLogData (166) and starAwardData (167) are ordered by their own
			// names, 'p' before 's'. Both come right after PveData and before the next top-level
			// type, RaidersCharData at 168.
			Write((netData.PveData.pveLogData)o,writer);
			break;
		case 167:
			Write((netData.PveData.starAwardData)o,writer);
			break;
		case 168:
			Write((netData.RaidersCharData)o,writer);
			break;
		case 169:
			Write((netData.RaidersData)o,writer);
			break;
		case 170:
			Write((netData.RaidersEnemyItemsData)o,writer);
			break;
		case 171:
			Write((netData.RaidersHeroData)o,writer);
			break;
		case 172:
			Write((netData.RaidersItem)o,writer);
			break;
		case 173:
			Write((netData.RankCharData)o,writer);
			break;
		case 174:
			Write((netData.RankDatas)o,writer);
			break;
		case 175:
			Write((netData.RankEquipData)o,writer);
			break;
		case 176:
			Write((netData.RankHeroData)o,writer);
			break;
		case 177:
			Write((netData.RankInfoData)o,writer);
			break;
		case 178:
			Write((netData.RechData)o,writer);
			break;
		case 179:
			Write((netData.RechListData)o,writer);
			break;
		case 180:
			Write((netData.ScoreRankData)o,writer);
			break;
		case 181:
			Write((netData.SevenDayAwardData)o,writer);
			break;
		case 182:
			Write((netData.SevenDayData)o,writer);
			break;
		case 183:
			Write((netData.SevenDayServerData)o,writer);
			break;
		case 184:
			Write((netData.SheZhanBattleData)o,writer);
			break;
		case 185:
			Write((netData.SheZhanQRData)o,writer);
			break;
		// ShopData, ShopsData, ShopsLogData and ShopTypeData run from 186 to 189. After "Shop" the
		// next characters compare as d, s, s and t with case ignored. ShopsData comes ahead of
		// ShopsLogData because 'd' precedes 'l'.
		case 186:
			Write((netData.ShopData)o,writer);
			break;
		case 187:
			Write((netData.ShopsData)o,writer);
			break;
		case 188:
			Write((netData.ShopsLogData)o,writer);
			break;
		case 189:
			Write((netData.ShopTypeData)o,writer);
			break;
		case 190:
			Write((netData.SliceData)o,writer);
			break;
		case 191:
			Write((netData.SortLv)o,writer);
			break;
		case 192:
			Write((netData.StrategicData)o,writer);
			break;
		case 193:
			Write((netData.StrategicExpData)o,writer);
			break;
		case 194:
			Write((netData.StrategicUpData)o,writer);
			break;
		case 195:
			Write((netData.StringData)o,writer);
			break;
		case 196:
			Write((netData.StringListData)o,writer);
			break;
		case 197:
			Write((netData.SweepData)o,writer);
			break;
		case 198:
			Write((netData.SweepResultData)o,writer);
			break;
		case 199:
			Write((netData.TalentAttrData)o,writer);
			break;
		case 200:
			Write((netData.TalentData)o,writer);
			break;
		case 201:
			Write((netData.TalentOpData)o,writer);
			break;
		case 202:
			Write((netData.TaoFaBattleData)o,writer);
			break;
		case 203:
			Write((netData.TaoFaDZData)o,writer);
			break;
		case 204:
			Write((netData.TaskData)o,writer);
			break;
		case 205:
			Write((netData.TasksData)o,writer);
			break;
		case 206:
			Write((netData.TeamCharInfoData)o,writer);
			break;
		case 207:
			Write((netData.TeamData)o,writer);
			break;
		case 208:
			// Cases 208 and 209 cast to the nested TeamData.TeamHeroData and to the top-level
			// TeamHeroInfoData, whose names differ only after "TeamHero". Passing a
			// TeamHeroInfoData object with key 208 throws InvalidCastException unless that type
			// derives from the nested one.
			Write((netData.TeamData.TeamHeroData)o,writer);
			break;
		case 209:
			Write((netData.TeamHeroInfoData)o,writer);
			break;
		case 210:
			Write((netData.TimesData)o,writer);
			break;
		case 211:
			Write((netData.TitleData)o,writer);
			break;
		case 212:
			Write((netData.TitleInfoData)o,writer);
			break;
		case 213:
			Write((netData.TrainingData)o,writer);
			break;
		case 214:
			Write((netData.TrainOverData)o,writer);
			break;
		case 215:
			Write((netData.TrialBuffData)o,writer);
			break;
		case 216:
			Write((netData.TrialData)o,writer);
			break;
		case 217:
			Write((netData.TrialHeroData)o,writer);
			break;
		case 218:
			// UnionChapterData through UnionWarSceneData fill 218 to 247, the longest run of keys
			// sharing one prefix. Any type added inside this run moves VieData at 248 and every
			// key after it up by one.
			Write((netData.UnionChapterData)o,writer);
			break;
		case 219:
			Write((netData.UnionCreateNetData)o,writer);
			break;
		case 220:
			Write((netData.UnionEventListData)o,writer);
			break;
		case 221:
			Write((netData.UnionExamineData)o,writer);
			break;
		case 222:
			Write((netData.UnionExamineListData)o,writer);
			break;
		case 223:
			Write((netData.UnionItemAllotData)o,writer);
			break;
		case 224:
			Write((netData.UnionItemData)o,writer);
			break;
		case 225:
			Write((netData.UnionItemsData)o,writer);
			break;
		case 226:
			Write((netData.UnionListData)o,writer);
			break;
		case 227:
			Write((netData.UnionMemberData)o,writer);
			break;
		case 228:
			Write((netData.UnionMemberInfoData)o,writer);
			break;
		case 229:
			Write((netData.UnionMemberListData)o,writer);
			break;
		case 230:
			Write((netData.UnionMemberNetData)o,writer);
			break;
		case 231:
			Write((netData.UnionNetData)o,writer);
			break;
		case 232:
			Write((netData.UnionPveData)o,writer);
			break;
		case 233:
			Write((netData.UnionPveMonsterData)o,writer);
			break;
		case 234:
			// unionPveOverCharData and unionPveOverData are lowercase-initial types placed among
			// the UnionPve entries by the same case-insensitive order.
			Write((netData.unionPveOverCharData)o,writer);
			break;
		case 235:
			Write((netData.unionPveOverData)o,writer);
			break;
		case 236:
			Write((netData.UnionPveSceneData)o,writer);
			break;
		case 237:
			Write((netData.UnionPveTeamData)o,writer);
			break;
		case 238:
			// The RvR names compare as "rvr" with case ignored, so UnionRvRCharTeamData at 238
			// follows UnionPveTeamData at 237, since 'p' precedes 'r' right after "Union".
			Write((netData.UnionRvRCharTeamData)o,writer);
			break;
		case 239:
			Write((netData.UnionRvRCharTeamsData)o,writer);
			break;
		case 240:
			Write((netData.UnionRvRHeroInfo)o,writer);
			break;
		case 241:
			Write((netData.UnionRvRHerosInfo)o,writer);
			break;
		case 242:
			Write((netData.UnionRvRJoinData)o,writer);
			break;
		case 243:
			Write((netData.UnionRvRJoinHeroData)o,writer);
			break;
		case 244:
			Write((netData.UnionRvRJoinHerosData)o,writer);
			break;
		case 245:
			Write((netData.UnionRvRJoinTeamData)o,writer);
			break;
		case 246:
			Write((netData.UnionRvRTeamCharData)o,writer);
			break;
		case 247:
			Write((netData.UnionWarSceneData)o,writer);
			break;
		case 248:
			Write((netData.VieData)o,writer);
			break;
		case 249:
			// ShopLogData, VieHeroData and ViePlayerData are nested in VieData and follow it at
			// 249 to 251. VieLogData at 252 is a separate top-level type.
			Write((netData.VieData.ShopLogData)o,writer);
			break;
		case 250:
			Write((netData.VieData.VieHeroData)o,writer);
			break;
		case 251:
			Write((netData.VieData.ViePlayerData)o,writer);
			break;
		case 252:
			Write((netData.VieLogData)o,writer);
			break;
		case 253:
			// vipTopUp at 253 sorts after VieLogData because, with case ignored, "vie" precedes
			// "vip" ('e' before 'p'). It comes before WarCityData at 254, even though its name
			// starts with a lowercase letter.
			Write((netData.vipTopUp)o,writer);
			break;
		case 254:
			Write((netData.WarCityData)o,writer);
			break;
		case 255:
			Write((netData.WarRoadTeamData)o,writer);
			break;
		case 256:
			Write((netData.WaveData)o,writer);
			break;
		case 257:
			Write((netData.WifiData)o,writer);
			break;
		// WifiData (257) precedes WifiPlayerData (258) because after "Wifi" the letter 'd' comes
		// before 'p'. As the last name in the order, WifiPlayerData holds the largest key, and
		// with keys 0 to 258 the switch has 259 cases, one more than its top key.
		case 258:
			Write((netData.WifiPlayerData)o,writer);
			// 258 is the highest index handled. Any type added to the protocol needs its own case
			// here, or its objects are silently skipped.
			break;
		}
	} 
}
