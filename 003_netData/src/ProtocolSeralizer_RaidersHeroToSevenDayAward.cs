/*
 * Hand-written protobuf-net serializers for a group of netData message types, all on the partial
 * ProtocolSeralizer model. Each Write overload first rejects subclasses. It then emits only
 * non-default scalars and non-null nested messages as tagged fields, calling other Write overloads
 * for nested and repeated messages inside StartSubItem/EndSubItem pairs, and ends by re-emitting
 * unknown fields kept from an earlier read. Each Read overload loops over field headers until the
 * reader reports 0, creates its instance lazily, and assigns known fields by number. Unknown
 * fields go into the extension data, so a Write after a Read of the same type gives them back. The
 * field numbers in each pair must match the ProtoMember numbers on the netData classes.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtocolSeralizer : TypeModel
{
	/// <summary>
	/// Decodes a RaidersHeroData, mapping fields 1 to 5 to heroId, star, pos, lv and awoke. It
	/// fills the instance passed in if there is one, otherwise it builds one; a number seen twice
	/// keeps the later value.
	/// </summary>
	private static netData.RaidersHeroData Read(netData.RaidersHeroData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			// The instance is created only once a header has been read, and NoteObject registers
			// it with the reader right after creation, before any field is assigned.
			if (value == null)
			{
				value = new netData.RaidersHeroData();
				ProtoReader.NoteObject(value, reader);
			}
			switch (field)
			{
				case 1: value.heroId = reader.ReadInt32(); break;
				case 2: value.star = reader.ReadInt32(); break;
				case 3: value.pos = reader.ReadInt32(); break;
				case 4: value.lv = reader.ReadInt32(); break;
				case 5: value.awoke = reader.ReadInt32(); break;
				// Unknown field numbers are stored in the object's extension data instead of being
				// dropped, so a later Write re-emits them.
				default: reader.AppendExtensionData(value); break;
			}
		}
		// An empty message yields no headers, so this still returns a new default instance; a call
		// with a null value never returns null.
		if (value == null)
		{
			value = new netData.RaidersHeroData();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Encodes a RaidersItem as fields 1 to 3. Example: tempId 5, num 0, rate 3 gives tag 0x08
	/// followed by 5, then tag 0x18 followed by 3. num is skipped because 0 is the proto default
	/// and a reader leaves it at 0 anyway.
	/// </summary>
	private static void Write(netData.RaidersItem value, ProtoWriter writer)
	{
		// Only the exact type is accepted, because members added by a subclass would not be
		// written; ThrowUnexpectedSubtype raises instead.
		if (value.GetType() != typeof(netData.RaidersItem))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.RaidersItem), value.GetType());
		}
		int tempId = value.tempId;
		if (tempId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tempId, writer);
		}
		int num = value.num;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		int rate = value.rate;
		if (rate != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(rate, writer);
		}
		// Runs after all known fields and appends any unknown fields captured by Read, so they
		// survive a read and rewrite.
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Mirror of the RaidersItem Write: numbers 1, 2 and 3 map back to tempId, num and rate, and
	/// any other number goes to the extension data.
	/// </summary>
	private static netData.RaidersItem Read(netData.RaidersItem value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new netData.RaidersItem();
				ProtoReader.NoteObject(value, reader);
			}
			switch (field)
			{
				case 1: value.tempId = reader.ReadInt32(); break;
				case 2: value.num = reader.ReadInt32(); break;
				case 3: value.rate = reader.ReadInt32(); break;
				default: reader.AppendExtensionData(value); break;
			}
		}
		if (value == null)
		{
			value = new netData.RaidersItem();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Encodes rank as field 1 and the nested charInfo as length-delimited field 2; a null charInfo
	/// is left out.
	/// </summary>
	private static void Write(netData.RankCharData value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(netData.RankCharData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.RankCharData), value.GetType());
		}
		int rank = value.rank;
		if (rank != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(rank, writer);
		}
		netData.CharInfoData charInfo = value.charInfo;
		if (charInfo != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			// StartSubItem reserves the length prefix and EndSubItem fills it in after the nested
			// Write, so the two calls must stay paired around exactly one message. The tag here is
			// 0x12, that is (2 << 3) | 2.
			SubItemToken token = ProtoWriter.StartSubItem(charInfo, writer);
			Write(charInfo, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Decodes rank and charInfo; field 2 is read as a bounded sub-message between StartSubItem and
	/// EndSubItem.
	/// </summary>
	private static netData.RankCharData Read(netData.RankCharData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new netData.RankCharData();
				ProtoReader.NoteObject(value, reader);
			}
			switch (field)
			{
				case 1:
					value.rank = reader.ReadInt32();
					break;
				case 2:
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// The current charInfo is passed to the nested Read, which can fill it in
					// place. The result replaces the field only when it is non-null.
					netData.CharInfoData charInfo = Read(value.charInfo, reader);
					ProtoReader.EndSubItem(token, reader);
					if (charInfo != null)
					{
						value.charInfo = charInfo;
					}
					break;
				}
				default:
					reader.AppendExtensionData(value);
					break;
			}
		}
		if (value == null)
		{
			value = new netData.RankCharData();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Writes each OneCharData in list as its own field-1 entry, not packed. Three items give three
	/// 0x0A tags, each followed by a length and a body; a null list writes nothing.
	/// </summary>
	private static void Write(netData.RankDatas value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(netData.RankDatas))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.RankDatas), value.GetType());
		}
		List<netData.OneCharData> list = value.list;
		if (list != null)
		{
			foreach (netData.OneCharData item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Reads repeated field 1 into list as OneCharData items; any other number goes to the
	/// extension data.
	/// </summary>
	private static netData.RankDatas Read(netData.RankDatas value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new netData.RankDatas();
				ProtoReader.NoteObject(value, reader);
			}
			if (field == 1)
			{
				// Reuses the existing list, so entries of field 1 that arrive in separate runs are
				// appended, not replaced.
				List<netData.OneCharData> list = value.list ?? new List<netData.OneCharData>();
				// FieldNumber is saved so the inner loop can keep taking consecutive entries with
				// the same number. TryReadFieldHeader moves on only when the next header matches;
				// otherwise control returns to the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// A null seed makes each element a new OneCharData, so list items never share
					// an instance.
					netData.OneCharData item = Read((netData.OneCharData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				} while (reader.TryReadFieldHeader(fieldNumber));
			}
			else
			{
				reader.AppendExtensionData(value);
			}
		}
		if (value == null)
		{
			value = new netData.RankDatas();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Same layout as the RankDatas Write: each EquipRankData in list becomes its own
	/// length-delimited field-1 entry.
	/// </summary>
	private static void Write(netData.RankEquipData value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(netData.RankEquipData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.RankEquipData), value.GetType());
		}
		List<netData.EquipRankData> list = value.list;
		if (list != null)
		{
			foreach (netData.EquipRankData item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Same repeated-field pattern as the RankDatas Read, collecting EquipRankData items into list.
	/// </summary>
	private static netData.RankEquipData Read(netData.RankEquipData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new netData.RankEquipData();
				ProtoReader.NoteObject(value, reader);
			}
			if (field == 1)
			{
				List<netData.EquipRankData> list = value.list ?? new List<netData.EquipRankData>();
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					netData.EquipRankData item = Read((netData.EquipRankData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				} while (reader.TryReadFieldHeader(fieldNumber));
			}
			else
			{
				reader.AppendExtensionData(value);
			}
		}
		if (value == null)
		{
			value = new netData.RankEquipData();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Same layout as the RankDatas Write, for HeroRankData elements.
	/// </summary>
	private static void Write(netData.RankHeroData value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(netData.RankHeroData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.RankHeroData), value.GetType());
		}
		List<netData.HeroRankData> list = value.list;
		if (list != null)
		{
			foreach (netData.HeroRankData item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Same repeated-field pattern as the RankDatas Read, collecting HeroRankData items.
	/// </summary>
	private static netData.RankHeroData Read(netData.RankHeroData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new netData.RankHeroData();
				ProtoReader.NoteObject(value, reader);
			}
			if (field == 1)
			{
				List<netData.HeroRankData> list = value.list ?? new List<netData.HeroRankData>();
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					netData.HeroRankData item = Read((netData.HeroRankData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				} while (reader.TryReadFieldHeader(fieldNumber));
			}
			else
			{
				reader.AppendExtensionData(value);
			}
		}
		if (value == null)
		{
			value = new netData.RankHeroData();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Writes list as repeated field 1 through the RankCharData Write above. It then writes myRank,
	/// value and centerPvpNum as fields 2 to 4, skipping each one that is zero.
	/// </summary>
	private static void Write(netData.RankInfoData value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(netData.RankInfoData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.RankInfoData), value.GetType());
		}
		List<netData.RankCharData> list = value.list;
		if (list != null)
		{
			foreach (netData.RankCharData item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		int myRank = value.myRank;
		if (myRank != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(myRank, writer);
		}
		int rankValue = value.value;
		if (rankValue != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(rankValue, writer);
		}
		int centerPvpNum = value.centerPvpNum;
		if (centerPvpNum != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(centerPvpNum, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Decodes RankInfoData. Field 1 gathers RankCharData entries through the RankCharData Read,
	/// fields 2 to 4 are plain varints, and the break after the do-while keeps case 1 from falling
	/// into case 2.
	/// </summary>
	private static netData.RankInfoData Read(netData.RankInfoData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new netData.RankInfoData();
				ProtoReader.NoteObject(value, reader);
			}
			switch (field)
			{
				case 1:
				{
					List<netData.RankCharData> list = value.list ?? new List<netData.RankCharData>();
					int fieldNumber = reader.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						netData.RankCharData item = Read((netData.RankCharData)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list.Add(item);
					} while (reader.TryReadFieldHeader(fieldNumber));
					break;
				}
				case 2:
					value.myRank = reader.ReadInt32();
					break;
				case 3:
					value.value = reader.ReadInt32();
					break;
				case 4:
					value.centerPvpNum = reader.ReadInt32();
					break;
				default:
					reader.AppendExtensionData(value);
					break;
			}
		}
		if (value == null)
		{
			value = new netData.RankInfoData();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Encodes RechData fields 1 to 7. Ints are skipped at zero and the two bools are written only
	/// when true, so an all-default RechData writes nothing but its stored extension data.
	/// </summary>
	private static void Write(netData.RechData value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(netData.RechData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.RechData), value.GetType());
		}
		int id = value.id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(id, writer);
		}
		int expGold = value.expGold;
		if (expGold != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(expGold, writer);
		}
		int type = value.type;
		if (type != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(type, writer);
		}
		bool isOpen = value.isOpen;
		if (isOpen)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			// WriteBoolean emits the varint 1, the only bool value written here because false is
			// skipped.
			ProtoWriter.WriteBoolean(isOpen, writer);
		}
		int startTime = value.startTime;
		if (startTime != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(startTime, writer);
		}
		int endTime = value.endTime;
		if (endTime != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(endTime, writer);
		}
		bool showReal = value.showReal;
		if (showReal)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(showReal, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Reads fields 4 and 7 as booleans and the others as int32; if a field is sent twice, the
	/// later value wins.
	/// </summary>
	private static netData.RechData Read(netData.RechData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new netData.RechData();
				ProtoReader.NoteObject(value, reader);
			}
			switch (field)
			{
				case 1: value.id = reader.ReadInt32(); break;
				case 2: value.expGold = reader.ReadInt32(); break;
				case 3: value.type = reader.ReadInt32(); break;
				case 4: value.isOpen = reader.ReadBoolean(); break;
				case 5: value.startTime = reader.ReadInt32(); break;
				case 6: value.endTime = reader.ReadInt32(); break;
				case 7: value.showReal = reader.ReadBoolean(); break;
				default: reader.AppendExtensionData(value); break;
			}
		}
		if (value == null)
		{
			value = new netData.RechData();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Writes each RechData in list as a separate field-1 sub-message through the RechData Write
	/// above; a null list writes nothing.
	/// </summary>
	private static void Write(netData.RechListData value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(netData.RechListData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.RechListData), value.GetType());
		}
		List<netData.RechData> list = value.list;
		if (list != null)
		{
			foreach (netData.RechData item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Collects repeated field 1 into RechData items, appending to the list already on the
	/// instance.
	/// </summary>
	private static netData.RechListData Read(netData.RechListData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new netData.RechListData();
				ProtoReader.NoteObject(value, reader);
			}
			if (field == 1)
			{
				List<netData.RechData> list = value.list ?? new List<netData.RechData>();
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					netData.RechData item = Read((netData.RechData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				} while (reader.TryReadFieldHeader(fieldNumber));
			}
			else
			{
				reader.AppendExtensionData(value);
			}
		}
		if (value == null)
		{
			value = new netData.RechListData();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Encodes rank (1), the nested charInfo (2, length-delimited, left out when null), score (3)
	/// and streakCnt (4), skipping zero ints.
	/// </summary>
	private static void Write(netData.ScoreRankData value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(netData.ScoreRankData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.ScoreRankData), value.GetType());
		}
		int rank = value.rank;
		if (rank != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(rank, writer);
		}
		netData.CharInfoData charInfo = value.charInfo;
		if (charInfo != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(charInfo, writer);
			Write(charInfo, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		int score = value.score;
		if (score != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(score, writer);
		}
		int streakCnt = value.streakCnt;
		if (streakCnt != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(streakCnt, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Mirror of the ScoreRankData Write. The charInfo case follows the same rule as in
	/// RankCharData: fill the existing value, then assign it only if non-null.
	/// </summary>
	private static netData.ScoreRankData Read(netData.ScoreRankData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new netData.ScoreRankData();
				ProtoReader.NoteObject(value, reader);
			}
			switch (field)
			{
				case 1:
					value.rank = reader.ReadInt32();
					break;
				case 2:
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					netData.CharInfoData charInfo = Read(value.charInfo, reader);
					ProtoReader.EndSubItem(token, reader);
					if (charInfo != null)
					{
						value.charInfo = charInfo;
					}
					break;
				}
				case 3:
					value.score = reader.ReadInt32();
					break;
				case 4:
					value.streakCnt = reader.ReadInt32();
					break;
				default:
					reader.AppendExtensionData(value);
					break;
			}
		}
		if (value == null)
		{
			value = new netData.ScoreRankData();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Encodes two separate repeated fields: every SevenDayData in dayAwardList as field 1, then
	/// every SevenDayServerData in serverAwardList as field 2, each element in its own sub-message.
	/// Example: two day entries and one server entry give tags 0x0A, 0x0A, 0x12 in that order.
	/// </summary>
	private static void Write(netData.SevenDayAwardData value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(netData.SevenDayAwardData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.SevenDayAwardData), value.GetType());
		}
		List<netData.SevenDayData> dayAwardList = value.dayAwardList;
		if (dayAwardList != null)
		{
			foreach (netData.SevenDayData item in dayAwardList)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// A null serverAwardList is skipped just like a null dayAwardList; each list is checked on
		// its own.
		List<netData.SevenDayServerData> serverAwardList = value.serverAwardList;
		if (serverAwardList != null)
		{
			foreach (netData.SevenDayServerData item in serverAwardList)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Unknown fields go after both lists, as in every other Write here.
		ProtoWriter.AppendExtensionData(value, writer);
	}
}
