/*
 * Reads and writes several netData message types in protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, with one static Write and one static Read overload per type on the
 * partial TypeModel subclass. Each Write checks for the exact runtime type, emits fields in
 * ascending field-number order, skips a field while it holds its default, and then replays any
 * unknown fields stored on the object. Each Read loops over field headers in whatever order they
 * arrive, creates the target lazily, and sends field numbers it does not handle into the object's
 * extension data. Nested and repeated message fields are written as length-prefixed sub-items and
 * read back by calling the nested type's Read with a null target.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class ProtocolSeralizer : TypeModel
{
	/// <summary>
	/// Serializes a CharLvData as field 1 (lv) and field 2 (exp). For lv = 5 and exp = 0 the output
	/// is the header byte 0x08, which is (1 &lt;&lt; 3) | Variant, then 0x05, and nothing at all
	/// for exp.
	/// </summary>
	private static void Write(global::netData.CharLvData @this, global::ProtoBuf.ProtoWriter writer)
	{
		// Only the exact declared type is accepted: a subclass instance makes the method throw
		// rather than write a message that lacks the subclass's data.
		if (@this.GetType() != typeof(global::netData.CharLvData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.CharLvData), @this.GetType());
		}
		// lv counts as default at 1, not 0, so a level of 1 produces no bytes. A reader then keeps
		// whatever lv a new CharLvData starts with, so a lossless round trip needs that starting
		// value to be 1.
		int lv = @this.lv;
		if (lv != 1)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(lv, writer);
		}
		long exp = @this.exp;
		// exp is 64-bit and written as a plain varint, so a negative value takes ten bytes on the
		// wire.
		if (exp != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(exp, writer);
		}
		// Re-emits fields that an earlier Read could not map and stored on the object, after all
		// known fields.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@this, writer);
	}
	private static global::netData.CharLvData Read(global::netData.CharLvData @this, global::ProtoBuf.ProtoReader reader)
	{
		for (;;)
		{
			// A result of 0 or less marks the end of the current message or sub-item and ends the
			// loop.
			int field = reader.ReadFieldHeader();
			if (field <= 0)
			{
				break;
			}
			if (field != 1)
			{
				if (field != 2)
				{
					// Field numbers other than 1 and 2 are copied into extension data rather than
					// dropped, so a later Write puts them back.
					if (@this == null)
					{
						// The object is created only when the first field arrives and is
						// registered with the reader through NoteObject straight after
						// construction.
						@this = new global::netData.CharLvData();
						global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
					}
					reader.AppendExtensionData(@this);
				}
				else
				{
					if (@this == null)
					{
						@this = new global::netData.CharLvData();
						global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
					}
					long exp = reader.ReadInt64();
					@this.exp = exp;
				}
			}
			else
			{
				if (@this == null)
				{
					@this = new global::netData.CharLvData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				int lv = reader.ReadInt32();
				@this.lv = lv;
			}
		}
		// Input with no fields at all, such as a message whose every field was at its default,
		// still returns a non-null instance.
		if (@this == null)
		{
			@this = new global::netData.CharLvData();
			global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
		}
		return @this;
	}

	/// <summary>
	/// ChatData has 13 fields. channel and msgType are skipped at 1, each other number is skipped
	/// at 0, and strings are skipped when null or empty.
	/// </summary>
	private static void Write(global::netData.ChatData @this, global::ProtoBuf.ProtoWriter writer)
	{
		if (@this.GetType() != typeof(global::netData.ChatData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ChatData), @this.GetType());
		}
		int channel = @this.channel;
		if (channel != 1)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(channel, writer);
		}
		int cid = @this.cid;
		if (cid != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(cid, writer);
		}
		string name = @this.name;
		// Null and "" are both treated as absent, so an empty name and a missing name look the
		// same on the wire.
		if (name != null && name != "")
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(name, writer);
		}
		int playerId = @this.playerId;
		if (playerId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(playerId, writer);
		}
		int msgType = @this.msgType;
		if (msgType != 1)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(msgType, writer);
		}
		// Unlike the strings, msg is skipped only when null: an empty array still writes header
		// 0x32, which is (6 << 3) | String, followed by a zero length.
		byte[] msg = @this.msg;
		if (msg != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteBytes(msg, writer);
		}
		long atTime = @this.atTime;
		if (atTime != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(atTime, writer);
		}
		string toName = @this.toName;
		if (toName != null && toName != "")
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(toName, writer);
		}
		int toCid = @this.toCid;
		if (toCid != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(toCid, writer);
		}
		int functionType = @this.functionType;
		if (functionType != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(functionType, writer);
		}
		long functionValue = @this.functionValue;
		if (functionValue != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(functionValue, writer);
		}
		int toPlayerId = @this.toPlayerId;
		if (toPlayerId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(toPlayerId, writer);
		}
		int vip = @this.vip;
		if (vip != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(vip, writer);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@this, writer);
	}
	/// <summary>
	/// Dispatches on the field number. Cases 1 to 13 match the fields Write emits, and every other
	/// number falls to the default case and goes into extension data.
	/// </summary>
	private static global::netData.ChatData Read(global::netData.ChatData @this, global::ProtoBuf.ProtoReader reader)
	{
		for (;;)
		{
			int field = reader.ReadFieldHeader();
			if (field <= 0)
			{
				break;
			}
			switch (field)
			{
			case 1:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				int channel = reader.ReadInt32();
				@this.channel = channel;
				break;
			}
			case 2:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				int cid = reader.ReadInt32();
				@this.cid = cid;
				break;
			}
			case 3:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				string name = reader.ReadString();
				// A null result leaves the name field as it was.
				if (name != null)
				{
					@this.name = name;
				}
				break;
			}
			case 4:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				int playerId = reader.ReadInt32();
				@this.playerId = playerId;
				break;
			}
			case 5:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				int msgType = reader.ReadInt32();
				@this.msgType = msgType;
				break;
			}
			case 6:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				// AppendBytes adds the payload to the end of the existing msg array instead of
				// replacing it. If field 6 arrives twice, with 3 bytes and then 2, msg ends up 5
				// bytes long.
				byte[] msg = global::ProtoBuf.ProtoReader.AppendBytes(@this.msg, reader);
				if (msg != null)
				{
					@this.msg = msg;
				}
				break;
			}
			case 7:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				// atTime is read as int64, matching the WriteInt64 on the writing side.
				long atTime = reader.ReadInt64();
				@this.atTime = atTime;
				break;
			}
			case 8:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				string toName = reader.ReadString();
				if (toName != null)
				{
					@this.toName = toName;
				}
				break;
			}
			case 9:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				int toCid = reader.ReadInt32();
				@this.toCid = toCid;
				break;
			}
			case 10:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				int functionType = reader.ReadInt32();
				@this.functionType = functionType;
				break;
			}
			case 11:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				long functionValue = reader.ReadInt64();
				@this.functionValue = functionValue;
				break;
			}
			case 12:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				int toPlayerId = reader.ReadInt32();
				@this.toPlayerId = toPlayerId;
				break;
			}
			case 13:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				int vip = reader.ReadInt32();
				@this.vip = vip;
				break;
			}
			default:
			{
				if (@this == null)
				{
					@this = new global::netData.ChatData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				reader.AppendExtensionData(@this);
				break;
			}
			}
		}
		if (@this == null)
		{
			@this = new global::netData.ChatData();
			global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
		}
		return @this;
	}
	/// <summary>
	/// Each chat entry becomes its own field-1 record, because message fields cannot be packed. A
	/// null list and an empty list both produce no bytes, so a reader cannot tell them apart.
	/// </summary>
	private static void Write(global::netData.ChatListData @this, global::ProtoBuf.ProtoWriter writer)
	{
		if (@this.GetType() != typeof(global::netData.ChatListData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ChatListData), @this.GetType());
		}
		
		System.Collections.Generic.List<global::netData.ChatData> chatList;
		chatList = @this.chatList;
		if (chatList != null)
		{
			foreach (global::netData.ChatData chat in chatList)
			{
				// WireType.String is used because a nested message is length-delimited.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				// StartSubItem opens a length-prefixed region that EndSubItem closes with the same
				// token once the nested Write has finished. The calls must pair up in nesting
				// order, including for an entry that has no fields.
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(chat, writer);
				global::ProtocolSeralizer.Write(chat, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@this, writer);
	}
	/// <summary>
	/// Reads a ChatListData. Field 1 carries nested ChatData records, and every other number goes
	/// to extension data.
	/// </summary>
	private static global::netData.ChatListData Read(global::netData.ChatListData @this, global::ProtoBuf.ProtoReader reader)
	{
		for (;;)
		{
			int field = reader.ReadFieldHeader();
			if (field <= 0)
			{
				break;
			}
			if (field != 1)
			{
				if (@this == null)
				{
					@this = new global::netData.ChatListData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				reader.AppendExtensionData(@this);
			}
			else
			{
				if (@this == null)
				{
					@this = new global::netData.ChatListData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				System.Collections.Generic.List<global::netData.ChatData> chatList;
				chatList = @this.chatList;
				// Starts from the object's existing list when there is one, otherwise from a new
				// empty list.
				if (chatList == null)
				{
					chatList = new System.Collections.Generic.List<global::netData.ChatData>();
				}
				// Keeps the current field number so the do/while can take a run of consecutive
				// field-1 records in one pass. TryReadFieldHeader moves on only when the next
				// header has that number, so any other header is left for the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// A null target makes the nested Read build a fresh ChatData for each element.
					// The surrounding StartSubItem and EndSubItem limit that read to the element's
					// length, so its own ReadFieldHeader returns 0 at the element's end.
					global::netData.ChatData chat = global::ProtocolSeralizer.Read((global::netData.ChatData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					chatList.Add(chat);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
			}
		}
		if (@this == null)
		{
			@this = new global::netData.ChatListData();
			global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
		}
		return @this;
	}
	/// <summary>
	/// Writes ChibiBattleOverData: star on field 1, and the two hero lists as repeated
	/// ChibiHeroData sub-messages on fields 2 and 3.
	/// </summary>
	private static void Write(global::netData.ChibiBattleOverData @this, global::ProtoBuf.ProtoWriter writer)
	{
		if (@this.GetType() != typeof(global::netData.ChibiBattleOverData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ChibiBattleOverData), @this.GetType());
		}
		int star;
		star = @this.star;
		// star is written unconditionally, so field 1 is present even when star is 0.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(star, writer);
		System.Collections.Generic.List<global::netData.ChibiHeroData> myHeros;
		myHeros = @this.myHeros;
		if (myHeros != null)
		{
			foreach (global::netData.ChibiHeroData myHero in myHeros)
			{
				// Each hero in myHeros becomes its own field-2 record, and the list order is kept
				// on the wire.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(myHero, writer);
				global::ProtocolSeralizer.Write(myHero, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		System.Collections.Generic.List<global::netData.ChibiHeroData> otherHeros;
		otherHeros = @this.otherHeros;
		if (otherHeros != null)
		{
			foreach (global::netData.ChibiHeroData otherHero in otherHeros)
			{
				// otherHeros uses the same layout on field 3, so a reader separates the two lists
				// by field number alone.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken otherToken = global::ProtoBuf.ProtoWriter.StartSubItem(otherHero, writer);
				global::ProtocolSeralizer.Write(otherHero, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(otherToken, writer);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@this, writer);
	}
	/// <summary>
	/// Mirrors the Write above. A run of consecutive field-2 or field-3 records is taken in one
	/// do/while, and each record is read into a new ChibiHeroData.
	/// </summary>
	private static global::netData.ChibiBattleOverData Read(global::netData.ChibiBattleOverData @this, global::ProtoBuf.ProtoReader reader)
	{
		for (;;)
		{
			int field = reader.ReadFieldHeader();
			if (field <= 0)
			{
				break;
			}
			switch (field)
			{
			case 1:
			{
				if (@this == null)
				{
					@this = new global::netData.ChibiBattleOverData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				int star = reader.ReadInt32();
				@this.star = star;
				break;
			}
			case 2:
			{
				if (@this == null)
				{
					@this = new global::netData.ChibiBattleOverData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				System.Collections.Generic.List<global::netData.ChibiHeroData> myHeros;
				myHeros = @this.myHeros;
				if (myHeros == null)
				{
					myHeros = new System.Collections.Generic.List<global::netData.ChibiHeroData>();
				}
				// As in the chat list, the field number is kept so TryReadFieldHeader keeps
				// reading only while the next record has the same number.
				int fieldNumber = reader.FieldNumber;
				do
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::netData.ChibiHeroData myHero = global::ProtocolSeralizer.Read((global::netData.ChibiHeroData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					myHeros.Add(myHero);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 3:
			{
				if (@this == null)
				{
					@this = new global::netData.ChibiBattleOverData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				System.Collections.Generic.List<global::netData.ChibiHeroData> otherHeros;
				otherHeros = @this.otherHeros;
				if (otherHeros == null)
				{
					otherHeros = new System.Collections.Generic.List<global::netData.ChibiHeroData>();
				}
				// A field-3 run is handled separately from field 2, so records with the two
				// numbers mixed together come back as several shorter runs.
				int otherFieldNumber = reader.FieldNumber;
				do
				{
					global::ProtoBuf.SubItemToken otherToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::netData.ChibiHeroData otherHero = global::ProtocolSeralizer.Read((global::netData.ChibiHeroData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(otherToken, reader);
					otherHeros.Add(otherHero);
				}
				while (reader.TryReadFieldHeader(otherFieldNumber));
				break;
			}
			default:
			{
				if (@this == null)
				{
					@this = new global::netData.ChibiBattleOverData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				reader.AppendExtensionData(@this);
				break;
			}
			}
		}
		if (@this == null)
		{
			@this = new global::netData.ChibiBattleOverData();
			global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
		}
		return @this;
	}
	/// <summary>
	/// heroId is always written. hp and hpMap are skipped at 0, so a hero with every value at 0
	/// still writes the two bytes 0x08 0x00.
	/// </summary>
	private static void Write(global::netData.ChibiHeroData @this, global::ProtoBuf.ProtoWriter writer)
	{
		if (@this.GetType() != typeof(global::netData.ChibiHeroData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ChibiHeroData), @this.GetType());
		}
		long heroId;
		heroId = @this.heroId;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt64(heroId, writer);
		int hp = @this.hp;
		if (hp != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(hp, writer);
		}
		int hpMap = @this.hpMap;
		if (hpMap != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(hpMap, writer);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@this, writer);
	}
	/// <summary>
	/// Reads ChibiHeroData fields 1 to 3 in any order, and unknown numbers go to extension data as
	/// in the other readers.
	/// </summary>
	private static global::netData.ChibiHeroData Read(global::netData.ChibiHeroData @this, global::ProtoBuf.ProtoReader reader)
	{
		for (;;)
		{
			int field = reader.ReadFieldHeader();
			if (field <= 0)
			{
				break;
			}
			switch (field)
			{
			case 1:
			{
				if (@this == null)
				{
					@this = new global::netData.ChibiHeroData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				long heroId = reader.ReadInt64();
				@this.heroId = heroId;
				break;
			}
			case 2:
			{
				if (@this == null)
				{
					@this = new global::netData.ChibiHeroData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				int hp = reader.ReadInt32();
				@this.hp = hp;
				break;
			}
			case 3:
			{
				if (@this == null)
				{
					@this = new global::netData.ChibiHeroData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				int hpMap = reader.ReadInt32();
				@this.hpMap = hpMap;
				break;
			}
			default:
			{
				if (@this == null)
				{
					@this = new global::netData.ChibiHeroData();
					global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
				}
				reader.AppendExtensionData(@this);
				break;
			}
			}
		}
		if (@this == null)
		{
			@this = new global::netData.ChibiHeroData();
			global::ProtoBuf.ProtoReader.NoteObject(@this, reader);
		}
		return @this;
	}
	/// <summary>
	/// Writes ChibiNetData's 21 fields. Fields 1, 16 and 17 are repeated sub-messages and field 2
	/// is a single sub-message. Fields 11 and 15 are repeated strings, and the other fields are
	/// ints skipped at 0. Some locals are declared at the top and assigned just before use, but the
	/// output still follows field numbers 1 to 21.
	/// </summary>
	private static void Write(global::netData.ChibiNetData @this, global::ProtoBuf.ProtoWriter writer)
	{
		if (@this.GetType() != typeof(global::netData.ChibiNetData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ChibiNetData), @this.GetType());
		}
		
		int winCnt;
		System.Collections.Generic.List<string> myMsgList;
		int buffId;
		int leftScore;
		System.Collections.Generic.List<string> chibiMsgList;
		System.Collections.Generic.List<global::netData.ScoreRankData> leftRank;
		System.Collections.Generic.List<global::netData.ScoreRankData> rightRank;
		int myCamp;
		int attackTime;
		int winCamp;
		int group;
		System.Collections.Generic.List<global::netData.HeroData> heroList;
		heroList = @this.heroList;
		if (heroList != null)
		{
			// Each hero becomes its own length-prefixed field-1 record, written by the HeroData
			// Write overload.
			foreach (global::netData.HeroData hero in heroList)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(hero, writer);
				global::ProtocolSeralizer.Write(hero, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		global::netData.TeamData team;
		team = @this.team;
		global::ProtoBuf.SubItemToken teamToken;
		// A null team leaves field 2 out entirely. A non-null TeamData with every field at its
		// default still writes a header and a zero length.
		if (team != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			teamToken = global::ProtoBuf.ProtoWriter.StartSubItem(team, writer);
			global::ProtocolSeralizer.Write(team, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(teamToken, writer);
		}
		// From here, each int field is written only when it is not 0, so a value of 0 leaves no
		// trace on the wire.
		winCnt = @this.winCnt;
		if (winCnt != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(winCnt, writer);
		}
		int loseCnt = @this.loseCnt;
		if (loseCnt != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(loseCnt, writer);
		}
		int streakCnt = @this.streakCnt;
		if (streakCnt != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(streakCnt, writer);
		}
		int score = @this.score;
		if (score != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(score, writer);
		}
		int fightValue = @this.fightValue;
		if (fightValue != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(fightValue, writer);
		}
		int refBuffFree = @this.refBuffFree;
		if (refBuffFree != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(refBuffFree, writer);
		}
		int mateCnt = @this.mateCnt;
		if (mateCnt != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(mateCnt, writer);
		}
		int myRank = @this.myRank;
		if (myRank != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(myRank, writer);
		}
		myMsgList = @this.myMsgList;
		if (myMsgList != null)
		{
			// Every string element gets its own field-11 header, because repeated strings are
			// never packed. An empty string element still writes a zero-length entry, unlike the
			// single string fields in ChatData.
			foreach (string myMsg in myMsgList)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(myMsg, writer);
			}
		}
		buffId = @this.buffId;
		if (buffId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(buffId, writer);
		}
		leftScore = @this.leftScore;
		if (leftScore != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(leftScore, writer);
		}
		int rightScore = @this.rightScore;
		if (rightScore != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(rightScore, writer);
		}
		chibiMsgList = @this.chibiMsgList;
		if (chibiMsgList != null)
		{
			// chibiMsgList follows the same per-element layout on field 15.
			foreach (string chibiMsg in chibiMsgList)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(chibiMsg, writer);
			}
		}
		leftRank = @this.leftRank;
		if (leftRank != null)
		{
			// leftRank and rightRank share the ScoreRankData layout on fields 16 and 17, so each
			// list keeps its own order and the two lists stay apart by field number.
			foreach (global::netData.ScoreRankData leftEntry in leftRank)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken leftToken = global::ProtoBuf.ProtoWriter.StartSubItem(leftEntry, writer);
				global::ProtocolSeralizer.Write(leftEntry, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(leftToken, writer);
			}
		}
		rightRank = @this.rightRank;
		if (rightRank != null)
		{
			foreach (global::netData.ScoreRankData rightEntry in rightRank)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken rightToken = global::ProtoBuf.ProtoWriter.StartSubItem(rightEntry, writer);
				global::ProtocolSeralizer.Write(rightEntry, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(rightToken, writer);
			}
		}
		myCamp = @this.myCamp;
		if (myCamp != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(myCamp, writer);
		}
		attackTime = @this.attackTime;
		if (attackTime != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(attackTime, writer);
		}
		winCamp = @this.winCamp;
		if (winCamp != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(winCamp, writer);
		}
		group = @this.group;
		if (group != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(group, writer);
		}
		// Unknown fields stored on the object are emitted last, after field 21.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@this, writer);
	}
}
