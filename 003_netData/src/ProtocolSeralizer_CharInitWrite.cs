/*
 * Encodes a CharInitData object into protocol buffer wire format through a ProtoWriter, one field
 * at a time in ascending field-number order from 1 to 76. Numbers and bools go out as varint
 * fields, while strings and nested messages go out as length-delimited fields. Each nested message
 * is bracketed by StartSubItem and EndSubItem, and its body is written by the Write overload for
 * its own type in this partial class. Most scalar and single-message fields are left out when they
 * hold their default, so a reader falls back to zero, false or null for them. Any extension data
 * held by the object is appended after all known fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using netData;
	public sealed partial class ProtocolSeralizer: TypeModel
	{
		/// <summary>
		/// The caller supplies a non-null obj and a writer already positioned where this message's
		/// body belongs. A null obj fails at the GetType call before anything is written.
		/// </summary>
		static void Write(CharInitData obj, ProtoBuf.ProtoWriter dest) {
			// Only an object whose runtime type is exactly CharInitData gets past here. A derived
			// instance is passed to ThrowUnexpectedSubtype together with the expected and actual
			// types, so a subclass's extra members are never silently dropped.
			if(!ReferenceEquals(obj.GetType(), typeof(CharInitData))) {
				ThrowUnexpectedSubtype(typeof(CharInitData), obj.GetType());
			}
			// Fields 1 and 2 have no default check and are written even when zero. For example,
			// uid 0 still emits header byte 0x08 followed by a single 0x00 varint byte.
			int uid = obj.uid;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(uid, dest);
			int cid = obj.cid;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(cid, dest);
			// Only null is skipped here. An empty name is still written as field 3 with a zero
			// length, which is unlike resCode and the other strings below that also skip "".
			string name = obj.name;
			if (name!=default(string)) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(name, dest);
			}
			string resCode = obj.resCode;
			// Both null and "" count as absent for field 4.
			if ((resCode!=default(string)&&resCode!="")) {
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(resCode, dest);
			}
			// The pattern used for most ints: zero is omitted. A negative value passed to
			// WriteInt32 as a varint takes ten bytes on the wire under standard protobuf int32
			// encoding.
			int vip = obj.vip;
			if((vip!=default(int))) {
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
				ProtoWriter.WriteInt32(vip, dest);
			}
			int minor = obj.minor;
			if((minor!=default(int))) {
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteInt32(minor, dest);
			}
			int type = obj.type;
			if((type!=default(int))) {
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
				ProtoWriter.WriteInt32(type, dest);
			}
			int groupId = obj.groupId;
			if((groupId!=default(int))) {
				ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
				ProtoWriter.WriteInt32(groupId, dest);
			}
			// The long fields follow the same skip-on-zero rule but go through WriteInt64.
			long money = obj.money;
			if((money!=default(long))) {
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
				ProtoWriter.WriteInt64(money, dest);
			}
			long gold = obj.gold;
			if((gold!=default(long))) {
				ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
				ProtoWriter.WriteInt64(gold, dest);
			}
			int tili = obj.tili;
			if((tili!=default(int))) {
				ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tili, dest);
			}
			int sceneId = obj.sceneId;
			if((sceneId!=default(int))) {
				ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
				ProtoWriter.WriteInt32(sceneId, dest);
			}
			int playerId = obj.playerId;
			if((playerId!=default(int))) {
				ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
				ProtoWriter.WriteInt32(playerId, dest);
			}
			// For repeated message fields, a null list and an empty list both write nothing. Every
			// element gets its own field-14 header and its own length-delimited body, so three
			// heroes produce three separate field-14 entries.
			List<HeroData> list14 = obj.heroList;
			if (list14!=null) {
				foreach(HeroData select14 in list14) {
					ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
					// Header, StartSubItem, nested Write, then EndSubItem must stay in this order.
					// The token ties the end call to its start so the writer can complete that
					// element's length prefix, and mismatched tokens would corrupt the framing.
					SubItemToken token14 = ProtoWriter.StartSubItem(select14,dest);
					Write(select14, dest);
					ProtoWriter.EndSubItem(token14,dest);
				}
			}
			// For a single nested message, default(TeamData) is null, so field 15 is omitted only
			// when no team is set. A team whose own fields are all defaults is still written, as
			// an empty body.
			TeamData team = obj.team;
			if (team!=default(TeamData)) {
				ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
				SubItemToken token15 = ProtoWriter.StartSubItem(team,dest);
				Write(team, dest);
				ProtoWriter.EndSubItem(token15,dest);
			}
			List<ItemData> list16 = obj.itemList;
			if (list16!=null) {
				foreach(ItemData select16 in list16) {
					ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
					SubItemToken token16 = ProtoWriter.StartSubItem(select16,dest);
					Write(select16, dest);
					ProtoWriter.EndSubItem(token16,dest);
				}
			}
			List<EquipData> list17 = obj.equipList;
			if (list17!=null) {
				foreach(EquipData select17 in list17) {
					ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
					SubItemToken token17 = ProtoWriter.StartSubItem(select17,dest);
					Write(select17, dest);
					ProtoWriter.EndSubItem(token17,dest);
				}
			}
			// The pve, pos and later single-message fields repeat the team pattern: null means
			// absent, and anything else becomes one sub-item.
			PveData pve = obj.pve;
			if (pve!=default(PveData)) {
				ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
				SubItemToken token18 = ProtoWriter.StartSubItem(pve,dest);
				Write(pve, dest);
				ProtoWriter.EndSubItem(token18,dest);
			}
			List<TaskData> list19 = obj.taskList;
			if (list19!=null) {
				foreach(TaskData select19 in list19) {
					ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
					SubItemToken token19 = ProtoWriter.StartSubItem(select19,dest);
					Write(select19, dest);
					ProtoWriter.EndSubItem(token19,dest);
				}
			}
			MapPointData pos = obj.pos;
			if (pos!=default(MapPointData)) {
				ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
				SubItemToken token20 = ProtoWriter.StartSubItem(pos,dest);
				Write(pos, dest);
				ProtoWriter.EndSubItem(token20,dest);
			}
			int merit = obj.merit;
			if((merit!=default(int))) {
				ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest);
				ProtoWriter.WriteInt32(merit, dest);
			}
			int heroSoul = obj.heroSoul;
			if((heroSoul!=default(int))) {
				ProtoWriter.WriteFieldHeader(22, WireType.Variant, dest);
				ProtoWriter.WriteInt32(heroSoul, dest);
			}
			LoginAwardData loginAward = obj.loginAward;
			if (loginAward!=default(LoginAwardData)) {
				ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
				SubItemToken token23 = ProtoWriter.StartSubItem(loginAward,dest);
				Write(loginAward, dest);
				ProtoWriter.EndSubItem(token23,dest);
			}
			int heroFreeTime = obj.heroFreeTime;
			if((heroFreeTime!=default(int))) {
				ProtoWriter.WriteFieldHeader(24, WireType.Variant, dest);
				ProtoWriter.WriteInt32(heroFreeTime, dest);
			}
			int soulExchCnt = obj.soulExchCnt;
			if((soulExchCnt!=default(int))) {
				ProtoWriter.WriteFieldHeader(25, WireType.Variant, dest);
				ProtoWriter.WriteInt32(soulExchCnt, dest);
			}
			int heroBuyCnt = obj.heroBuyCnt;
			if((heroBuyCnt!=default(int))) {
				ProtoWriter.WriteFieldHeader(26, WireType.Variant, dest);
				ProtoWriter.WriteInt32(heroBuyCnt, dest);
			}
			// The bools are written only when true. False is indistinguishable from absent, and a
			// reader ends up with false either way.
			bool haveMail = obj.haveMail;
			if((haveMail==true)) {
				ProtoWriter.WriteFieldHeader(27, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(haveMail, dest);
			}
			bool haveFriend = obj.haveFriend;
			if((haveFriend==true)) {
				ProtoWriter.WriteFieldHeader(28, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(haveFriend, dest);
			}
			int beautyId = obj.beautyId;
			if((beautyId!=default(int))) {
				ProtoWriter.WriteFieldHeader(29, WireType.Variant, dest);
				ProtoWriter.WriteInt32(beautyId, dest);
			}
			// Field 30 is another repeated message list, with one header and sub-item per
			// BeautyData.
			List<BeautyData> list30 = obj.beautyList;
			if (list30!=null) {
				foreach(BeautyData select30 in list30) {
					ProtoWriter.WriteFieldHeader(30, WireType.String, dest);
					SubItemToken token30 = ProtoWriter.StartSubItem(select30,dest);
					Write(select30, dest);
					ProtoWriter.EndSubItem(token30,dest);
				}
			}
			int beautyFreeCnt = obj.beautyFreeCnt;
			if((beautyFreeCnt!=default(int))) {
				ProtoWriter.WriteFieldHeader(31, WireType.Variant, dest);
				ProtoWriter.WriteInt32(beautyFreeCnt, dest);
			}
			int moneyShakeCnt = obj.moneyShakeCnt;
			if((moneyShakeCnt!=default(int))) {
				ProtoWriter.WriteFieldHeader(32, WireType.Variant, dest);
				ProtoWriter.WriteInt32(moneyShakeCnt, dest);
			}
			int moneyCnt = obj.moneyCnt;
			if((moneyCnt!=default(int))) {
				ProtoWriter.WriteFieldHeader(33, WireType.Variant, dest);
				ProtoWriter.WriteInt32(moneyCnt, dest);
			}
			// Fields 34 through 36 are three independent nested messages. Each is written only if
			// its reference is non-null.
			ActivesData active = obj.active;
			if (active!=default(ActivesData)) {
				ProtoWriter.WriteFieldHeader(34, WireType.String, dest);
				SubItemToken token34 = ProtoWriter.StartSubItem(active,dest);
				Write(active, dest);
				ProtoWriter.EndSubItem(token34,dest);
			}
			FunctionData function = obj.function;
			if (function!=default(FunctionData)) {
				ProtoWriter.WriteFieldHeader(35, WireType.String, dest);
				SubItemToken token35 = ProtoWriter.StartSubItem(function,dest);
				Write(function, dest);
				ProtoWriter.EndSubItem(token35,dest);
			}
			GuideData guide = obj.guide;
			if (guide!=default(GuideData)) {
				ProtoWriter.WriteFieldHeader(36, WireType.String, dest);
				SubItemToken token36 = ProtoWriter.StartSubItem(guide,dest);
				Write(guide, dest);
				ProtoWriter.EndSubItem(token36,dest);
			}
			int lv = obj.lv;
			if((lv!=default(int))) {
				ProtoWriter.WriteFieldHeader(37, WireType.Variant, dest);
				ProtoWriter.WriteInt32(lv, dest);
			}
			long exp = obj.exp;
			if((exp!=default(long))) {
				ProtoWriter.WriteFieldHeader(38, WireType.Variant, dest);
				ProtoWriter.WriteInt64(exp, dest);
			}
			int selectHero = obj.selectHero;
			if((selectHero!=default(int))) {
				ProtoWriter.WriteFieldHeader(39, WireType.Variant, dest);
				ProtoWriter.WriteInt32(selectHero, dest);
			}
			TitleData title = obj.title;
			if (title!=default(TitleData)) {
				ProtoWriter.WriteFieldHeader(40, WireType.String, dest);
				SubItemToken token40 = ProtoWriter.StartSubItem(title,dest);
				Write(title, dest);
				ProtoWriter.EndSubItem(token40,dest);
			}
			int pvpRank = obj.pvpRank;
			if((pvpRank!=default(int))) {
				ProtoWriter.WriteFieldHeader(41, WireType.Variant, dest);
				ProtoWriter.WriteInt32(pvpRank, dest);
			}
			ActFuncData actFunc = obj.actFunc;
			if (actFunc!=default(ActFuncData)) {
				ProtoWriter.WriteFieldHeader(42, WireType.String, dest);
				SubItemToken token42 = ProtoWriter.StartSubItem(actFunc,dest);
				Write(actFunc, dest);
				ProtoWriter.EndSubItem(token42,dest);
			}
			// Field 43 holds a CharInfoData, which is encoded by that type's own Write overload.
			// None of CharInitData's fields are reused for it.
			CharInfoData weekBossKiller = obj.weekBossKiller;
			if (weekBossKiller!=default(CharInfoData)) {
				ProtoWriter.WriteFieldHeader(43, WireType.String, dest);
				SubItemToken token43 = ProtoWriter.StartSubItem(weekBossKiller,dest);
				Write(weekBossKiller, dest);
				ProtoWriter.EndSubItem(token43,dest);
			}
			int worshipCnt = obj.worshipCnt;
			if((worshipCnt!=default(int))) {
				ProtoWriter.WriteFieldHeader(44, WireType.Variant, dest);
				ProtoWriter.WriteInt32(worshipCnt, dest);
			}
			int worshipBuyCnt = obj.worshipBuyCnt;
			if((worshipBuyCnt!=default(int))) {
				ProtoWriter.WriteFieldHeader(45, WireType.Variant, dest);
				ProtoWriter.WriteInt32(worshipBuyCnt, dest);
			}
			int greenSoul = obj.greenSoul;
			if((greenSoul!=default(int))) {
				ProtoWriter.WriteFieldHeader(46, WireType.Variant, dest);
				ProtoWriter.WriteInt32(greenSoul, dest);
			}
			int blueSoul = obj.blueSoul;
			if((blueSoul!=default(int))) {
				ProtoWriter.WriteFieldHeader(47, WireType.Variant, dest);
				ProtoWriter.WriteInt32(blueSoul, dest);
			}
			int purpleSoul = obj.purpleSoul;
			if((purpleSoul!=default(int))) {
				ProtoWriter.WriteFieldHeader(48, WireType.Variant, dest);
				ProtoWriter.WriteInt32(purpleSoul, dest);
			}
			int orangeSoul = obj.orangeSoul;
			if((orangeSoul!=default(int))) {
				ProtoWriter.WriteFieldHeader(49, WireType.Variant, dest);
				ProtoWriter.WriteInt32(orangeSoul, dest);
			}
			bool hasShop = obj.hasShop;
			if((hasShop==true)) {
				ProtoWriter.WriteFieldHeader(50, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(hasShop, dest);
			}
			bool hasOpAward = obj.hasOpAward;
			if((hasOpAward==true)) {
				ProtoWriter.WriteFieldHeader(51, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(hasOpAward, dest);
			}
			bool isJoinChibi = obj.isJoinChibi;
			if((isJoinChibi==true)) {
				ProtoWriter.WriteFieldHeader(52, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(isJoinChibi, dest);
			}
			// goldRech is a long, so it is written with WriteInt64 like money, gold and exp.
			long goldRech = obj.goldRech;
			if((goldRech!=default(long))) {
				ProtoWriter.WriteFieldHeader(53, WireType.Variant, dest);
				ProtoWriter.WriteInt64(goldRech, dest);
			}
			bool firstRechAward = obj.firstRechAward;
			if((firstRechAward==true)) {
				ProtoWriter.WriteFieldHeader(54, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(firstRechAward, dest);
			}
			// Repeated ints are written unpacked, one varint field per element, and elements are
			// not filtered for defaults. For example, [3, 0] emits field 55 twice, with 3 and then
			// 0.
			List<int> list55 = obj.vipAwardList;
			if (list55!=null) {
				foreach(int value55 in list55) {
					ProtoWriter.WriteFieldHeader(55, WireType.Variant, dest);
					ProtoWriter.WriteInt32(value55, dest);
				}
			}
			// Field 56 follows the same null-means-absent rule as the other single nested
			// messages.
			TimesData times = obj.times;
			if (times!=default(TimesData)) {
				ProtoWriter.WriteFieldHeader(56, WireType.String, dest);
				SubItemToken token56 = ProtoWriter.StartSubItem(times,dest);
				Write(times, dest);
				ProtoWriter.EndSubItem(token56,dest);
			}
			List<TrainingData> list57 = obj.trainingList;
			if (list57!=null) {
				foreach(TrainingData select57 in list57) {
					ProtoWriter.WriteFieldHeader(57, WireType.String, dest);
					SubItemToken token57 = ProtoWriter.StartSubItem(select57,dest);
					Write(select57, dest);
					ProtoWriter.EndSubItem(token57,dest);
				}
			}
			List<OfficialData> list58 = obj.officialList;
			if (list58!=null) {
				foreach(OfficialData select58 in list58) {
					ProtoWriter.WriteFieldHeader(58, WireType.String, dest);
					SubItemToken token58 = ProtoWriter.StartSubItem(select58,dest);
					Write(select58, dest);
					ProtoWriter.EndSubItem(token58,dest);
				}
			}
			// reqCode uses the same null-or-empty skip as resCode, under field 59.
			string reqCode = obj.reqCode;
			if ((reqCode!=default(string)&&reqCode!="")) {
				ProtoWriter.WriteFieldHeader(59, WireType.String, dest);
				ProtoWriter.WriteString(reqCode, dest);
			}
			// Fields 60, 62 and 63 are nested messages written only when non-null. Field 61,
			// between them, is a plain int with the zero skip.
			IosFuncData iosFunc = obj.iosFunc;
			if (iosFunc!=default(IosFuncData)) {
				ProtoWriter.WriteFieldHeader(60, WireType.String, dest);
				SubItemToken token60 = ProtoWriter.StartSubItem(iosFunc,dest);
				Write(iosFunc, dest);
				ProtoWriter.EndSubItem(token60,dest);
			}
			int hero10FreeTime = obj.hero10FreeTime;
			if((hero10FreeTime!=default(int))) {
				ProtoWriter.WriteFieldHeader(61, WireType.Variant, dest);
				ProtoWriter.WriteInt32(hero10FreeTime, dest);
			}
			StrategicData strategic = obj.strategic;
			if (strategic!=default(StrategicData)) {
				ProtoWriter.WriteFieldHeader(62, WireType.String, dest);
				SubItemToken token62 = ProtoWriter.StartSubItem(strategic,dest);
				Write(strategic, dest);
				ProtoWriter.EndSubItem(token62,dest);
			}
			ExploreData explore = obj.explore;
			if (explore!=default(ExploreData)) {
				ProtoWriter.WriteFieldHeader(63, WireType.String, dest);
				SubItemToken token63 = ProtoWriter.StartSubItem(explore,dest);
				Write(explore, dest);
				ProtoWriter.EndSubItem(token63,dest);
			}
			// unionId is a long. A zero id is omitted, so a reader sees 0 whether or not the field
			// was ever set.
			long unionId = obj.unionId;
			if((unionId!=default(long))) {
				ProtoWriter.WriteFieldHeader(64, WireType.Variant, dest);
				ProtoWriter.WriteInt64(unionId, dest);
			}
			// Repeated longs, unpacked like field 55: each value gets its own field-65 header, and
			// zero entries are kept.
			List<long> list65 = obj.unionExamineList;
			if (list65!=null) {
				foreach(long value65 in list65) {
					ProtoWriter.WriteFieldHeader(65, WireType.Variant, dest);
					ProtoWriter.WriteInt64(value65, dest);
				}
			}
			int unionQuit = obj.unionQuit;
			if((unionQuit!=default(int))) {
				ProtoWriter.WriteFieldHeader(66, WireType.Variant, dest);
				ProtoWriter.WriteInt32(unionQuit, dest);
			}
			// unionName uses the null-or-empty skip, so a cleared name and a missing name look
			// alike on the wire.
			string unionName = obj.unionName;
			if ((unionName!=default(string)&&unionName!="")) {
				ProtoWriter.WriteFieldHeader(67, WireType.String, dest);
				ProtoWriter.WriteString(unionName, dest);
			}
			// Fields 68 and 69 are two separate repeated message lists of different element types.
			// Each element is written as its own sub-item.
			List<FashionData> list68 = obj.fashionList;
			if (list68!=null) {
				foreach(FashionData select68 in list68) {
					ProtoWriter.WriteFieldHeader(68, WireType.String, dest);
					SubItemToken token68 = ProtoWriter.StartSubItem(select68,dest);
					Write(select68, dest);
					ProtoWriter.EndSubItem(token68,dest);
				}
			}
			List<CharFashionData> list69 = obj.fashionEquip;
			if (list69!=null) {
				foreach(CharFashionData select69 in list69) {
					ProtoWriter.WriteFieldHeader(69, WireType.String, dest);
					SubItemToken token69 = ProtoWriter.StartSubItem(select69,dest);
					Write(select69, dest);
					ProtoWriter.EndSubItem(token69,dest);
				}
			}
			// canKuafuPvp is emitted only when true, like the other bools.
			bool canKuafuPvp = obj.canKuafuPvp;
			if((canKuafuPvp==true)) {
				ProtoWriter.WriteFieldHeader(70, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(canKuafuPvp, dest);
			}
			// The chat list is written in list order, one field-71 sub-item per ChatData.
			List<ChatData> list71 = obj.chatList;
			if (list71!=null) {
				foreach(ChatData select71 in list71) {
					ProtoWriter.WriteFieldHeader(71, WireType.String, dest);
					SubItemToken token71 = ProtoWriter.StartSubItem(select71,dest);
					Write(select71, dest);
					ProtoWriter.EndSubItem(token71,dest);
				}
			}
			AchievesData achieve = obj.achieve;
			if (achieve!=default(AchievesData)) {
				ProtoWriter.WriteFieldHeader(72, WireType.String, dest);
				SubItemToken token72 = ProtoWriter.StartSubItem(achieve,dest);
				Write(achieve, dest);
				ProtoWriter.EndSubItem(token72,dest);
			}
			// Fields 73 and 74 are strings that skip both null and "".
			string pspUserName = obj.pspUserName;
			if ((pspUserName!=default(string)&&pspUserName!="")) {
				ProtoWriter.WriteFieldHeader(73, WireType.String, dest);
				ProtoWriter.WriteString(pspUserName, dest);
			}
			string facebook = obj.facebook;
			if ((facebook!=default(string)&&facebook!="")) {
				ProtoWriter.WriteFieldHeader(74, WireType.String, dest);
				ProtoWriter.WriteString(facebook, dest);
			}
			int pveFightValue = obj.pveFightValue;
			if((pveFightValue!=default(int))) {
				ProtoWriter.WriteFieldHeader(75, WireType.Variant, dest);
				ProtoWriter.WriteInt32(pveFightValue, dest);
			}
			// The last known field, 76, is another repeated message list, with one field-76
			// sub-item per OperateData element.
			List<OperateData> list76 = obj.loginOperateList;
			if (list76!=null) {
				foreach(OperateData select76 in list76) {
					ProtoWriter.WriteFieldHeader(76, WireType.String, dest);
					SubItemToken token76 = ProtoWriter.StartSubItem(select76,dest);
					Write(select76, dest);
					ProtoWriter.EndSubItem(token76,dest);
				}
			}
			// This call runs after every known field, so the known fields stay in ascending order
			// ahead of any extension bytes. The cast requires CharInitData to implement
			// ProtoBuf.IExtensible and fails at runtime if it does not.
			ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, dest);
		}
	}
