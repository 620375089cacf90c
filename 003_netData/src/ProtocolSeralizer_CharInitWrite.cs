using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using netData;
	public sealed partial class ProtocolSeralizer: TypeModel
	{
		/// <summary>
		/// Writes one CharInitData as protobuf fields in ascending field-number order, 1 through
		/// 76, then appends any extension data. Scalars equal to their type default are omitted, so
		/// a reader sees 0, false or null for them either way, and the message stays small.
		/// </summary>
		static void Write(CharInitData obj, ProtoBuf.ProtoWriter dest) {
			// Only the exact type is accepted. A subclass would lose its own members, because this
			// writer knows only CharInitData's fields, so it throws instead of silently writing a
			// partial message.
			if(!ReferenceEquals(obj.GetType(), typeof(CharInitData))) {
				ThrowUnexpectedSubtype(typeof(CharInitData), obj.GetType());
			}
			// uid and cid are written even when zero, unlike every other scalar here. A reader
			// therefore always finds fields 1 and 2 in the output.
			int field_0 = obj.uid;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(field_0, dest);
			int field_1 = obj.cid;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(field_1, dest);
			string field_2 = obj.name;
			// A null name is skipped, but an empty name is still written as a zero-length field 3.
			// Other strings such as resCode also skip "", so name is the one string that survives
			// empty.
			if (field_2!=default(string)) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(field_2, dest);
			}
			string field_3 = obj.resCode;
			// Null and empty are both skipped here, so the reader cannot tell a missing resCode
			// from an empty one.
			if ((field_3!=default(string)&&field_3!="")) {
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(field_3, dest);
			}
			int field_5 = obj.vip;
			if((field_5!=default(int))) {
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_5, dest);
			}
			int field_6 = obj.minor;
			if((field_6!=default(int))) {
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_6, dest);
			}
			int field_7 = obj.type;
			if((field_7!=default(int))) {
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_7, dest);
			}
			int field_8 = obj.groupId;
			if((field_8!=default(int))) {
				ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_8, dest);
			}
			// The currency totals money, gold, exp, goldRech and unionId are 64-bit and go through
			// WriteInt64. Narrowing any of them to int would change the wire value once it passes
			// int.MaxValue.
			long field_9 = obj.money;
			if((field_9!=default(long))) {
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
				ProtoWriter.WriteInt64(field_9, dest);
			}
			long field_10 = obj.gold;
			if((field_10!=default(long))) {
				ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
				ProtoWriter.WriteInt64(field_10, dest);
			}
			int field_11 = obj.tili;
			if((field_11!=default(int))) {
				ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_11, dest);
			}
			int field_12 = obj.sceneId;
			if((field_12!=default(int))) {
				ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_12, dest);
			}
			int field_13 = obj.playerId;
			if((field_13!=default(int))) {
				ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_13, dest);
			}
			// A repeated message field has no count and no wrapper. Each element gets its own
			// field-14 header and length-prefixed body. A null list and an empty list both write
			// nothing, so the reader cannot tell them apart.
			List<HeroData> list14 = obj.heroList;
			if (list14!=null) {
				foreach(HeroData select14 in list14) {
					ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
					// StartSubItem and EndSubItem must pair around the nested Write. The token
					// lets the writer fill in the length prefix of the element once its size is
					// known. A missing EndSubItem leaves the output corrupt.
					SubItemToken token14 = ProtoWriter.StartSubItem(select14,dest);
					// This resolves to the overload for HeroData, so each element is checked
					// against its own exact type in the same way as the outer object.
					Write(select14, dest);
					ProtoWriter.EndSubItem(token14,dest);
				}
			}
			TeamData field_15 = obj.team;
			// A null sub-message is skipped. Any non-null instance is written, even one whose
			// fields are all default, so it arrives as a present but empty field 15.
			if (field_15!=default(TeamData)) {
				ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
				SubItemToken token15 = ProtoWriter.StartSubItem(field_15,dest);
				Write(field_15, dest);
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
			PveData field_18 = obj.pve;
			if (field_18!=default(PveData)) {
				ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
				SubItemToken token18 = ProtoWriter.StartSubItem(field_18,dest);
				Write(field_18, dest);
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
			MapPointData field_20 = obj.pos;
			if (field_20!=default(MapPointData)) {
				ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
				SubItemToken token20 = ProtoWriter.StartSubItem(field_20,dest);
				Write(field_20, dest);
				ProtoWriter.EndSubItem(token20,dest);
			}
			int field_21 = obj.merit;
			if((field_21!=default(int))) {
				ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_21, dest);
			}
			int field_22 = obj.heroSoul;
			if((field_22!=default(int))) {
				ProtoWriter.WriteFieldHeader(22, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_22, dest);
			}
			LoginAwardData field_23 = obj.loginAward;
			if (field_23!=default(LoginAwardData)) {
				ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
				SubItemToken token23 = ProtoWriter.StartSubItem(field_23,dest);
				Write(field_23, dest);
				ProtoWriter.EndSubItem(token23,dest);
			}
			int field_24 = obj.heroFreeTime;
			if((field_24!=default(int))) {
				ProtoWriter.WriteFieldHeader(24, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_24, dest);
			}
			int field_25 = obj.soulExchCnt;
			if((field_25!=default(int))) {
				ProtoWriter.WriteFieldHeader(25, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_25, dest);
			}
			int field_26 = obj.heroBuyCnt;
			if((field_26!=default(int))) {
				ProtoWriter.WriteFieldHeader(26, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_26, dest);
			}
			bool field_27 = obj.haveMail;
			// A bool is written only when true. False is the default and costs no bytes. Writing
			// false explicitly would still decode the same.
			if((field_27==true)) {
				ProtoWriter.WriteFieldHeader(27, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(field_27, dest);
			}
			bool field_28 = obj.haveFriend;
			if((field_28==true)) {
				ProtoWriter.WriteFieldHeader(28, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(field_28, dest);
			}
			int field_29 = obj.beautyId;
			if((field_29!=default(int))) {
				ProtoWriter.WriteFieldHeader(29, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_29, dest);
			}
			List<BeautyData> list30 = obj.beautyList;
			if (list30!=null) {
				foreach(BeautyData select30 in list30) {
					ProtoWriter.WriteFieldHeader(30, WireType.String, dest);
					SubItemToken token30 = ProtoWriter.StartSubItem(select30,dest);
					Write(select30, dest);
					ProtoWriter.EndSubItem(token30,dest);
				}
			}
			int field_31 = obj.beautyFreeCnt;
			if((field_31!=default(int))) {
				ProtoWriter.WriteFieldHeader(31, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_31, dest);
			}
			int field_32 = obj.moneyShakeCnt;
			if((field_32!=default(int))) {
				ProtoWriter.WriteFieldHeader(32, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_32, dest);
			}
			int field_33 = obj.moneyCnt;
			if((field_33!=default(int))) {
				ProtoWriter.WriteFieldHeader(33, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_33, dest);
			}
			ActivesData field_34 = obj.active;
			if (field_34!=default(ActivesData)) {
				ProtoWriter.WriteFieldHeader(34, WireType.String, dest);
				SubItemToken token34 = ProtoWriter.StartSubItem(field_34,dest);
				Write(field_34, dest);
				ProtoWriter.EndSubItem(token34,dest);
			}
			FunctionData field_35 = obj.function;
			if (field_35!=default(FunctionData)) {
				ProtoWriter.WriteFieldHeader(35, WireType.String, dest);
				SubItemToken token35 = ProtoWriter.StartSubItem(field_35,dest);
				Write(field_35, dest);
				ProtoWriter.EndSubItem(token35,dest);
			}
			GuideData field_36 = obj.guide;
			if (field_36!=default(GuideData)) {
				ProtoWriter.WriteFieldHeader(36, WireType.String, dest);
				SubItemToken token36 = ProtoWriter.StartSubItem(field_36,dest);
				Write(field_36, dest);
				ProtoWriter.EndSubItem(token36,dest);
			}
			int field_37 = obj.lv;
			if((field_37!=default(int))) {
				ProtoWriter.WriteFieldHeader(37, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_37, dest);
			}
			long field_38 = obj.exp;
			if((field_38!=default(long))) {
				ProtoWriter.WriteFieldHeader(38, WireType.Variant, dest);
				ProtoWriter.WriteInt64(field_38, dest);
			}
			int field_39 = obj.selectHero;
			if((field_39!=default(int))) {
				ProtoWriter.WriteFieldHeader(39, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_39, dest);
			}
			TitleData field_40 = obj.title;
			if (field_40!=default(TitleData)) {
				ProtoWriter.WriteFieldHeader(40, WireType.String, dest);
				SubItemToken token40 = ProtoWriter.StartSubItem(field_40,dest);
				Write(field_40, dest);
				ProtoWriter.EndSubItem(token40,dest);
			}
			int field_41 = obj.pvpRank;
			if((field_41!=default(int))) {
				ProtoWriter.WriteFieldHeader(41, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_41, dest);
			}
			ActFuncData field_42 = obj.actFunc;
			if (field_42!=default(ActFuncData)) {
				ProtoWriter.WriteFieldHeader(42, WireType.String, dest);
				SubItemToken token42 = ProtoWriter.StartSubItem(field_42,dest);
				Write(field_42, dest);
				ProtoWriter.EndSubItem(token42,dest);
			}
			CharInfoData field_43 = obj.weekBossKiller;
			if (field_43!=default(CharInfoData)) {
				ProtoWriter.WriteFieldHeader(43, WireType.String, dest);
				SubItemToken token43 = ProtoWriter.StartSubItem(field_43,dest);
				Write(field_43, dest);
				ProtoWriter.EndSubItem(token43,dest);
			}
			int field_44 = obj.worshipCnt;
			if((field_44!=default(int))) {
				ProtoWriter.WriteFieldHeader(44, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_44, dest);
			}
			int field_45 = obj.worshipBuyCnt;
			if((field_45!=default(int))) {
				ProtoWriter.WriteFieldHeader(45, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_45, dest);
			}
			int field_46 = obj.greenSoul;
			if((field_46!=default(int))) {
				ProtoWriter.WriteFieldHeader(46, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_46, dest);
			}
			int field_47 = obj.blueSoul;
			if((field_47!=default(int))) {
				ProtoWriter.WriteFieldHeader(47, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_47, dest);
			}
			int field_48 = obj.purpleSoul;
			if((field_48!=default(int))) {
				ProtoWriter.WriteFieldHeader(48, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_48, dest);
			}
			int field_49 = obj.orangeSoul;
			if((field_49!=default(int))) {
				ProtoWriter.WriteFieldHeader(49, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_49, dest);
			}
			bool field_50 = obj.hasShop;
			if((field_50==true)) {
				ProtoWriter.WriteFieldHeader(50, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(field_50, dest);
			}
			bool field_51 = obj.hasOpAward;
			if((field_51==true)) {
				ProtoWriter.WriteFieldHeader(51, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(field_51, dest);
			}
			bool field_52 = obj.isJoinChibi;
			if((field_52==true)) {
				ProtoWriter.WriteFieldHeader(52, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(field_52, dest);
			}
			long field_53 = obj.goldRech;
			if((field_53!=default(long))) {
				ProtoWriter.WriteFieldHeader(53, WireType.Variant, dest);
				ProtoWriter.WriteInt64(field_53, dest);
			}
			bool field_54 = obj.firstRechAward;
			if((field_54==true)) {
				ProtoWriter.WriteFieldHeader(54, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(field_54, dest);
			}
			// Repeated ints are written unpacked, with one header plus varint per value under
			// field 55. With a list of three ids, the output holds three field-55 entries and no
			// length prefix.
			List<int> list55 = obj.vipAwardList;
			if (list55!=null) {
				foreach(int value55 in list55) {
					// Negative values sent through WriteInt32 as a varint take ten bytes each,
					// since the sign is extended to 64 bits.
					ProtoWriter.WriteFieldHeader(55, WireType.Variant, dest);
					ProtoWriter.WriteInt32(value55, dest);
				}
			}
			TimesData field_56 = obj.times;
			if (field_56!=default(TimesData)) {
				ProtoWriter.WriteFieldHeader(56, WireType.String, dest);
				SubItemToken token56 = ProtoWriter.StartSubItem(field_56,dest);
				Write(field_56, dest);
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
			string field_59 = obj.reqCode;
			if ((field_59!=default(string)&&field_59!="")) {
				ProtoWriter.WriteFieldHeader(59, WireType.String, dest);
				ProtoWriter.WriteString(field_59, dest);
			}
			IosFuncData field_60 = obj.iosFunc;
			if (field_60!=default(IosFuncData)) {
				ProtoWriter.WriteFieldHeader(60, WireType.String, dest);
				SubItemToken token60 = ProtoWriter.StartSubItem(field_60,dest);
				Write(field_60, dest);
				ProtoWriter.EndSubItem(token60,dest);
			}
			int field_61 = obj.hero10FreeTime;
			if((field_61!=default(int))) {
				ProtoWriter.WriteFieldHeader(61, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_61, dest);
			}
			StrategicData field_62 = obj.strategic;
			if (field_62!=default(StrategicData)) {
				ProtoWriter.WriteFieldHeader(62, WireType.String, dest);
				SubItemToken token62 = ProtoWriter.StartSubItem(field_62,dest);
				Write(field_62, dest);
				ProtoWriter.EndSubItem(token62,dest);
			}
			ExploreData field_63 = obj.explore;
			if (field_63!=default(ExploreData)) {
				ProtoWriter.WriteFieldHeader(63, WireType.String, dest);
				SubItemToken token63 = ProtoWriter.StartSubItem(field_63,dest);
				Write(field_63, dest);
				ProtoWriter.EndSubItem(token63,dest);
			}
			long field_64 = obj.unionId;
			if((field_64!=default(long))) {
				ProtoWriter.WriteFieldHeader(64, WireType.Variant, dest);
				ProtoWriter.WriteInt64(field_64, dest);
			}
			// Union ids are repeated 64-bit varints, and each entry gets its own field-65 header.
			List<long> list65 = obj.unionExamineList;
			if (list65!=null) {
				foreach(long value65 in list65) {
					ProtoWriter.WriteFieldHeader(65, WireType.Variant, dest);
					ProtoWriter.WriteInt64(value65, dest);
				}
			}
			int field_66 = obj.unionQuit;
			if((field_66!=default(int))) {
				ProtoWriter.WriteFieldHeader(66, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_66, dest);
			}
			string field_67 = obj.unionName;
			if ((field_67!=default(string)&&field_67!="")) {
				ProtoWriter.WriteFieldHeader(67, WireType.String, dest);
				ProtoWriter.WriteString(field_67, dest);
			}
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
			bool field_70 = obj.canKuafuPvp;
			if((field_70==true)) {
				ProtoWriter.WriteFieldHeader(70, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(field_70, dest);
			}
			List<ChatData> list71 = obj.chatList;
			if (list71!=null) {
				foreach(ChatData select71 in list71) {
					ProtoWriter.WriteFieldHeader(71, WireType.String, dest);
					SubItemToken token71 = ProtoWriter.StartSubItem(select71,dest);
					Write(select71, dest);
					ProtoWriter.EndSubItem(token71,dest);
				}
			}
			AchievesData field_72 = obj.achieve;
			if (field_72!=default(AchievesData)) {
				ProtoWriter.WriteFieldHeader(72, WireType.String, dest);
				SubItemToken token72 = ProtoWriter.StartSubItem(field_72,dest);
				Write(field_72, dest);
				ProtoWriter.EndSubItem(token72,dest);
			}
			string field_73 = obj.pspUserName;
			if ((field_73!=default(string)&&field_73!="")) {
				ProtoWriter.WriteFieldHeader(73, WireType.String, dest);
				ProtoWriter.WriteString(field_73, dest);
			}
			string field_74 = obj.facebook;
			if ((field_74!=default(string)&&field_74!="")) {
				ProtoWriter.WriteFieldHeader(74, WireType.String, dest);
				ProtoWriter.WriteString(field_74, dest);
			}
			int field_75 = obj.pveFightValue;
			if((field_75!=default(int))) {
				ProtoWriter.WriteFieldHeader(75, WireType.Variant, dest);
				ProtoWriter.WriteInt32(field_75, dest);
			}
			List<OperateData> list76 = obj.loginOperateList;
			if (list76!=null) {
				foreach(OperateData select76 in list76) {
					ProtoWriter.WriteFieldHeader(76, WireType.String, dest);
					SubItemToken token76 = ProtoWriter.StartSubItem(select76,dest);
					Write(select76, dest);
					ProtoWriter.EndSubItem(token76,dest);
				}
			}
			// Any unknown fields kept from an earlier decode are re-emitted after the known ones,
			// so they survive a read and write round trip. The cast throws if a CharInitData does
			// not implement IExtensible.
			ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, dest);
		}
	}
