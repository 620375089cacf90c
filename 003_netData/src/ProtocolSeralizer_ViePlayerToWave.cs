/*
 * Hand-written protobuf-net read and write routines for several netData message types, as part of
 * a partial TypeModel subclass. Each Write method first rejects subclasses, then emits fields in
 * ascending field-number order, skipping values equal to their default, and finally re-emits any
 * stored extension data. Each Read method loops over field headers until the current message scope
 * ends, creating the target object on the first field (or at the end if none arrive) and
 * registering it with the reader through NoteObject. Field numbers with no matching case are kept
 * as extension data. Nested messages and repeated fields are read with sub-item tokens and
 * TryReadFieldHeader loops, and these routines call same-named overloads for the nested types.
 */
using netData;
using ProtoBuf;
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

/*
	模型序列化工具类，基于ProtobufIOSModel
 */
public sealed partial class ProtocolSeralizer : TypeModel
{
    /// <summary>
    /// Passing a non-null obj merges the incoming fields into that instance, and passing null makes
    /// the method allocate one. Fields absent from the stream leave the existing values untouched,
    /// so merging only overwrites what was actually sent.
    /// </summary>
    private static netData.VieData.ViePlayerData Read(netData.VieData.ViePlayerData obj, ProtoBuf.ProtoReader reader){
		int num;
		// ReadFieldHeader returns 0 when the current scope is exhausted, either at the end of the
		// stream or at the end of the sub-item length set by a caller's StartSubItem. That is what
		// stops this loop for a nested message.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			int num2;
			string text;
			switch (num)
			{
                case 1:
                    // The instance is created lazily on the first field so a caller-supplied
                    // object is reused. NoteObject registers the new instance with the reader
                    // before any nested read can run.
                    if (obj == null)
                    {
                        obj = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Wire type 0 carries a varint, and ReadInt32 decodes it into the int field
                    // directly.
                    num2 = reader.ReadInt32();
                    obj.ranking = num2;
                    continue;
                case 2:
                    if (obj == null)
                    {
                        obj = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    // A null result leaves the name already on the object in place instead of
                    // clearing it.
                    if (text != null)
                    {
                        obj.name = text;
                    }
                    continue;
                case 3:
                    if (obj == null)
                    {
                        obj = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.type = num2;
                    continue;
                case 4:
                    if (obj == null)
                    {
                        obj = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.fightValue = num2;
                    continue;
                case 5:
                    {
                        if (obj == null)
                        {
                            obj = new netData.VieData.ViePlayerData();
                            ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        // Field 5 is a repeated nested message, and each element arrives as its
                        // own length-delimited block with its own field-5 header.
                        List<netData.VieData.VieHeroData> list = obj.heros;
                            if (list == null)
                            {
                                list = new List<netData.VieData.VieHeroData>();
                            }
                        // The field number is captured so TryReadFieldHeader can consume the next
                        // header only when it is also 5. For the sequence 5, 5, 6, two heroes are
                        // read here and the loop exits, leaving field 6 for the next pass of the
                        // outer while.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            // StartSubItem limits the reader to this element's byte length, so the
                            // nested Read stops at the element boundary. EndSubItem must follow to
                            // restore the outer scope, and the two calls must stay paired.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Null is passed so the nested Read allocates a fresh hero for each
                            // element rather than merging into a previous one.
                            netData.VieData.VieHeroData item = Read((netData.VieData.VieHeroData)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                case 6:
                    if (obj == null)
                    {
                        obj = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Booleans are varints on the wire, and any field-6 value is taken as written.
                    obj.canVie = reader.ReadBoolean();
                    continue;
                case 7:
                    if (obj == null)
                    {
                        obj = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.formationId = num2;
                    continue;
                case 8:
                    if (obj == null)
                    {
                        obj = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.streakCnt = num2;
                    continue;
                case 9:
                    if (obj == null)
                    {
                        obj = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.vip = num2;
                    continue;
                case 10:
                    if (obj == null)
                    {
                        obj = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.cid = num2;
                    continue;
                case 11:
                    if (obj == null)
                    {
                        obj = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.score = num2;
                    continue;
                // Unrecognised field numbers are stored on the object instead of being discarded,
                // so a later Write can send them back unchanged.
                default:
					if (obj == null)
					{
                        obj = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.AppendExtensionData(obj);
					continue;
			}
		}
		// A message with zero fields still returns a new, registered instance and never null.
		if (obj == null)
		{
            obj = new netData.VieData.ViePlayerData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes VieLogData fields 1 through 10 in ascending order. A field is omitted when it holds
	/// its default (0, false, null or empty), so the reader simply leaves that member untouched.
	/// </summary>
	private static void Write(netData.VieLogData obj,ProtoBuf.ProtoWriter writer)
	{
		// Only the exact type is accepted. A derived instance would have members this writer knows
		// nothing about, so it throws instead of silently dropping them.
		if (obj.GetType() != typeof(netData.VieLogData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.VieLogData), obj.GetType());
		}
		int otherCid = obj.otherCid;
		// Zero is the default, so nothing is emitted for it. For example, otherCid = 0 produces no
		// bytes, while otherCid = 5 produces a field-1 varint header followed by 5.
		if (otherCid != 0)
		{
			// Wire type 0 is varint encoding, the encoding used for all the integer and bool
			// fields here.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(otherCid, writer);
		}
		string otherName = obj.otherName;
		// Null and empty are both omitted, so after a round trip the two cannot be told apart on
		// the wire.
		if (otherName != null && otherName != string.Empty)
		{
			// Wire type 2 is length-delimited, the encoding protobuf uses for strings.
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)2, writer);
			ProtoBuf.ProtoWriter.WriteString(otherName, writer);
		}
		int otherPlayerId = obj.otherPlayerId;
		if (otherPlayerId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(otherPlayerId, writer);
		}
		// atTime is a 64-bit value and is written with WriteInt64, matching the ReadInt64 in the
		// reader.
		long atTime = obj.atTime;
		if (atTime != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt64(atTime, writer);
		}
		int star = obj.star;
		if (star != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(star, writer);
		}
		int rank = obj.rank;
		if (rank != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(rank, writer);
		}
		int streakCnt = obj.streakCnt;
		if (streakCnt != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(streakCnt, writer);
		}
		int vip = obj.vip;
		if (vip != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(vip, writer);
		}
		bool isDef = obj.isDef;
		// The bool is written only when true. False is the default and produces no bytes.
		if (isDef)
		{
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(isDef, writer);
		}
		int group = obj.group;
		if (group != 0)
		{
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(group, writer);
		}
        // Any unknown fields captured by Read are appended after the known ones.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

	/// <summary>
	/// Mirrors the VieLogData Write field numbers 1 to 10, with the same lazy creation and
	/// extension-data fallback used by the other readers.
	/// </summary>
	private static netData.VieLogData Read(netData.VieLogData obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			int num2;
			string text;
			switch (num)
			{
			case 1:
                    if (obj == null)
                    {
                        obj = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.otherCid = num2;
                    continue;
			case 2:
                    if (obj == null)
                    {
                        obj = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.otherName = text;
                    }
                    continue;
			case 3:
                    if (obj == null)
                    {
                        obj = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.otherPlayerId = num2;
                    continue;
			case 4:
                    if (obj == null)
                    {
                        obj = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Field 4 is read as a 64-bit varint to match the long member it fills.
                    obj.atTime = reader.ReadInt64();
                    continue;
			case 5:
                    if (obj == null)
                    {
                        obj = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.star = num2;
                    continue;
			case 6:
                    if (obj == null)
                    {
                        obj = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.rank = num2;
                    continue;
			case 7:
                    if (obj == null)
                    {
                        obj = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.streakCnt = num2;
                    continue;
			case 8:
                    if (obj == null)
                    {
                        obj = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.vip = num2;
                    continue;
			case 9:
                    if (obj == null)
                    {
                        obj = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Field 9 is decoded as a boolean straight into isDef.
                    obj.isDef = reader.ReadBoolean();
                    continue;
            case 10:
                    if (obj == null)
                    {
                        obj = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.group = num2;
                    continue;
            // Any field number outside 1 to 10 is preserved as extension data.
            default:
					if (obj == null)
					{
                        obj = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.AppendExtensionData(obj);
					continue;
			}
		}
		// An empty VieLogData message still yields a registered, non-null instance.
		if (obj == null)
		{
            obj = new netData.VieLogData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes vipTopUp. Unlike the other writers here, field 1 carries no default check.
	/// </summary>
	private static void Write(netData.vipTopUp obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(netData.vipTopUp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.vipTopUp), obj.GetType());
		}
		// money is written even when it is 0, so a reader always sees field 1. For example, money
		// = 0 emits the header plus a single zero byte, whereas mode = 0 emits nothing.
		int money = obj.money;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, writer);
		ProtoBuf.ProtoWriter.WriteInt32(money, writer);
		int mode = obj.mode;
		if (mode != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(mode, writer);
		}
		{
			// roles is a repeated string field written unpacked, one field-3 header per element,
			// in list order. A null list writes nothing.
			List<string> roles = obj.roles;
			if (roles != null && roles != null)
			{
				List<string>.Enumerator enumerator = roles.GetEnumerator();
				while (enumerator.MoveNext())
				{
					string current = enumerator.Current;
					// Each string gets its own length-delimited header, because strings cannot be
					// packed.
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)2, writer);
					ProtoBuf.ProtoWriter.WriteString(current, writer);
				}
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads vipTopUp fields 1 to 3, and any other field number goes to extension data.
	/// </summary>
	private static netData.vipTopUp Read(netData.vipTopUp obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			int num2;
			switch (num)
			{
			case 1:
                    if (obj == null)
                    {
                        obj = new netData.vipTopUp();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.money = num2;
                    continue;
			case 2:
                    if (obj == null)
                    {
                        obj = new netData.vipTopUp();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.mode = num2;
                    continue;
			case 3:
                    {
                        if (obj == null)
                        {
                            obj = new netData.vipTopUp();
                            ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        // Consecutive field-3 strings are consumed in one pass by the do/while
                        // below.
                        List<string> roles = obj.roles;
                            if (roles == null)
                            {
                                roles = new List<string>();
                            }
                        // TryReadFieldHeader advances only when the next header is field 3 again.
                        // Otherwise it leaves the header for the outer loop.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            // The do/while runs at least once, because the current header has
                            // already been confirmed as field 3.
                            roles.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
			default:
					if (obj == null)
					{
                        obj = new netData.vipTopUp();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.AppendExtensionData(obj);
					continue;
			}
		}
		if (obj == null)
		{
            obj = new netData.vipTopUp();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes WarCityData fields 1 to 5, skipping zero values and null or empty strings.
	/// </summary>
	private static void Write(netData.WarCityData obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(netData.WarCityData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.WarCityData), obj.GetType());
		}
		int id = obj.id;
		if (id != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(id, writer);
		}
		// unionId is a long and uses a 64-bit varint, so values above the int range survive.
		long unionId = obj.unionId;
		if (unionId != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt64(unionId, writer);
		}
		// In this type cid is a string written length-delimited, unlike the int cid on
		// ViePlayerData.
		string cid = obj.cid;
		if (cid != null && cid != string.Empty)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)2, writer);
			ProtoBuf.ProtoWriter.WriteString(cid, writer);
		}
		string shortName = obj.shortName;
		if (shortName != null && shortName != string.Empty)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)2, writer);
			ProtoBuf.ProtoWriter.WriteString(shortName, writer);
		}
		int state = obj.state;
		if (state != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(state, writer);
		}
        // Extension data from an earlier read is re-emitted after field 5.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

	/// <summary>
	/// Reads WarCityData fields 1 to 5, creating the instance on the first field or at the end.
	/// </summary>
	private static netData.WarCityData Read(netData.WarCityData obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			int num2;
			long unionId;
			string text;
			switch (num)
			{
			case 1:
                    if (obj == null)
                    {
                        obj = new netData.WarCityData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.id = num2;
                    continue;
			case 2:
                    if (obj == null)
                    {
                        obj = new netData.WarCityData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Field 2 is decoded as a 64-bit value to match the long member.
                    unionId = reader.ReadInt64();
                    obj.unionId = unionId;
                    continue;
			case 3:
                    if (obj == null)
                    {
                        obj = new netData.WarCityData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // A null result leaves the existing cid unchanged.
                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.cid = text;
                    }
                    continue;
			case 4:
                    if (obj == null)
                    {
                        obj = new netData.WarCityData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.shortName = text;
                    }
                    continue;
			case 5:
                    if (obj == null)
                    {
                        obj = new netData.WarCityData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.state = num2;
                    continue;
			default:
					if (obj == null)
					{
                        obj = new netData.WarCityData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.AppendExtensionData(obj);
					continue;
			}
		}
		if (obj == null)
		{
            obj = new netData.WarCityData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes WarRoadTeamData. Field numbers run 1 to 7 and then 9 and 10, and number 8 is not
	/// written.
	/// </summary>
	private static void Write(netData.WarRoadTeamData obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(netData.WarRoadTeamData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.WarRoadTeamData), obj.GetType());
		}
		// id is a 64-bit field and is omitted when 0.
		long id = obj.id;
		if (id != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt64(id, writer);
		}
		string cid = obj.cid;
		if (cid != null && cid != string.Empty)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)2, writer);
			ProtoBuf.ProtoWriter.WriteString(cid, writer);
		}
		int speed = obj.speed;
		if (speed != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(speed, writer);
		}
		int roadId = obj.roadId;
		if (roadId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(roadId, writer);
		}
		{
			// heros is written unpacked, with a separate field-5 varint header per element. For
			// example, [7, 9] becomes header 5, 7, header 5, 9, and a null or empty list writes
			// nothing.
			List<int> heros = obj.heros;
			if (heros != null && heros != null)
			{
				List<int>.Enumerator enumerator = heros.GetEnumerator();
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)0, writer);
					ProtoBuf.ProtoWriter.WriteInt32(current, writer);
				}
			}
		}
		bool isFighting = obj.isFighting;
		if (isFighting)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(isFighting, writer);
		}
		// raodPer is emitted as field 7 when non-zero.
		int raodPer = obj.raodPer;
		if (raodPer != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(raodPer, writer);
		}
		// fromCity uses field 9, because number 8 is not assigned in this writer.
		int fromCity = obj.fromCity;
		if (fromCity != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(fromCity, writer);
		}
		int toCity = obj.toCity;
		if (toCity != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(toCity, writer);
		}
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

	/// <summary>
	/// Reads WarRoadTeamData. Field 5 accepts both the packed and the unpacked encoding of the int
	/// list.
	/// </summary>
	private static netData.WarRoadTeamData Read(netData.WarRoadTeamData obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			long id;
			int num2;
			string text;
			switch (num)
			{
			case 1:
                    if (obj == null)
                    {
                        obj = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Field 1 is a 64-bit varint stored in the long id.
                    id = reader.ReadInt64();
                    obj.id = id;
                    continue;
			case 2:
                    if (obj == null)
                    {
                        obj = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.cid = text;
                    }
                    continue;
			case 3:
                    if (obj == null)
                    {
                        obj = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.speed = num2;
                    continue;
			case 4:
                    if (obj == null)
                    {
                        obj = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.roadId = num2;
                    continue;
			case 5:
                {
                    if (obj == null)
                    {
                        obj = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    List<int> heros = obj.heros;
                        if (heros == null)
                        {
                            heros = new List<int>();
                        }
                    // A length-delimited wire type on field 5 means a packed block of varints. Any
                    // other wire type means one value per header, which is the form this file's
                    // Write produces.
                    if (reader.WireType != ProtoBuf.WireType.String)
                    {
                            // Unpacked form: values are read while successive headers keep the
                            // same field number.
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                heros.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        // Packed form: StartSubItem bounds the reader to the block's length, and
                        // HasSubValue stays true while varint bytes remain inside it.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                            {
                                heros.Add(reader.ReadInt32());
                            }
                        // The token from StartSubItem is closed here so the outer loop resumes
                        // after the packed block.
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                }
			case 6:
                    if (obj == null)
                    {
                        obj = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Field 6 is decoded as a boolean into isFighting.
                    obj.isFighting = reader.ReadBoolean();
                    continue;
			case 7:
                    if (obj == null)
                    {
                        obj = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.raodPer = num2;
                    continue;
			// There is no case 8, so an incoming field 8 falls to the default branch and is kept
			// as extension data.
			case 9:
                    if (obj == null)
                    {
                        obj = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.fromCity = num2;
                    continue;
			case 10:
                    if (obj == null)
                    {
                        obj = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt32();
                    obj.toCity = num2;
                    continue;
			// Unknown numbers, including 8, are stored for a later Write to re-emit.
			default:
					if (obj == null)
					{
                        obj = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.AppendExtensionData(obj);
					continue;
			}
		}
		// An empty message still returns a registered instance.
		if (obj == null)
		{
            obj = new netData.WarRoadTeamData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes WaveData. Two of its fields use non-zero defaults: refreshValue is "0" and
	/// nextWaveIndex is -1.
	/// </summary>
	private static void Write(netData.WaveData obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(netData.WaveData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.WaveData), obj.GetType());
		}
		{
			// team is a repeated nested message. Each element gets a field-1 length-delimited
			// header, and the nested write is framed by StartSubItem and EndSubItem so that its
			// length prefix is recorded.
			List<BattleHeroData> team = obj.team;
			if (team != null && team != null)
			{
				List<BattleHeroData>.Enumerator enumerator = team.GetEnumerator();
				while (enumerator.MoveNext())
				{
					BattleHeroData current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)2, writer);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                    // Resolves to the BattleHeroData overload of Write, which writes the element's
                    // own fields inside the sub-item.
                    Write(current, writer);
					// EndSubItem must pair with the token from StartSubItem, otherwise the length
					// of the nested block is left unfinished.
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		int delayTime = obj.delayTime;
		if (delayTime != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(delayTime, writer);
		}
		int refreshType = obj.refreshType;
		// refreshType is omitted when 0, its default.
		if (refreshType != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(refreshType, writer);
		}
		string refreshValue = obj.refreshValue;
		// The skip value here is the string "0", not empty. So refreshValue = "" is still written
		// as an empty string, while "0" produces no bytes.
		if (refreshValue != null && refreshValue != "0")
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)2, writer);
			ProtoBuf.ProtoWriter.WriteString(refreshValue, writer);
		}
		{
			// startWaveIndexList is written unpacked, as one field-5 varint header per element in
			// list order.
			List<int> startWaveIndexList = obj.startWaveIndexList;
			if (startWaveIndexList != null && startWaveIndexList != null)
			{
				List<int>.Enumerator enumerator2 = startWaveIndexList.GetEnumerator();
				while (enumerator2.MoveNext())
				{
					int current2 = enumerator2.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)0, writer);
					ProtoBuf.ProtoWriter.WriteInt32(current2, writer);
				}
			}
		}
		int nextWaveIndex = obj.nextWaveIndex;
		// -1 is this field's default, so 0 is a real value that gets written. For example,
		// nextWaveIndex = 0 emits field 6 with 0, and nextWaveIndex = -1 emits nothing.
		if (nextWaveIndex != -1)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(nextWaveIndex, writer);
		}
		int index = obj.index;
		// index uses the usual zero default and is written only when non-zero.
		if (index != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, (ProtoBuf.WireType)0, writer);
			ProtoBuf.ProtoWriter.WriteInt32(index, writer);
		}
        // Stored extension data is appended after field 7, closing the message body.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
