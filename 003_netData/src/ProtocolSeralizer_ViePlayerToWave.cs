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
    /// Reads one ViePlayerData. A non-null argument is filled in place; otherwise an object is
    /// created on the first field. For a scalar field that appears more than once, the last value
    /// wins.
    /// </summary>
    private static netData.VieData.ViePlayerData Read(netData.VieData.ViePlayerData nameSP, ProtoBuf.ProtoReader protoReader){
		// ReadFieldHeader returns 0 at the end of the message or of the current sub-message, which
		// ends the loop.
		int num;
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			int num2;
			string text;
			switch (num)
			{
                case 1:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieData.ViePlayerData();
                        // The instance is registered with the reader as soon as it exists, before
                        // any field is read into it.
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.ranking = num2;
                    continue;
                case 2:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    text = protoReader.ReadString();
                    // A null result leaves the current name as it is instead of clearing it.
                    if (text != null)
                    {
                        nameSP.name = text;
                    }
                    continue;
                case 3:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.type = num2;
                    continue;
                case 4:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.fightValue = num2;
                    continue;
                case 5:
                    {
                        if (nameSP == null)
                        {
                            nameSP = new netData.VieData.ViePlayerData();
                            ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                        }
                        List<netData.VieData.VieHeroData> list = nameSP.heros;
                            if (list == null)
                            {
                                list = new List<netData.VieData.VieHeroData>();
                            }
                        int fieldNumber = protoReader.FieldNumber;
                        // Consecutive entries with the same field number are read in one pass.
                        // TryReadFieldHeader consumes the next header only if its number matches;
                        // otherwise the header is left for the outer loop.
                        do
                        {
                            List<netData.VieData.VieHeroData> list2 = list;
                            // Each hero is a length-delimited sub-message. StartSubItem bounds the
                            // nested Read to that length, so the inner loop stops at the end of
                            // the hero and not at the end of the player.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(protoReader);
                            netData.VieData.VieHeroData item = Read((netData.VieData.VieHeroData)null, protoReader);
                            ProtoBuf.ProtoReader.EndSubItem(token, protoReader);
                            list2.Add(item);
                        }
                        while (protoReader.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                case 6:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    nameSP.canVie = protoReader.ReadBoolean();
                    continue;
                case 7:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.formationId = num2;
                    continue;
                case 8:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.streakCnt = num2;
                    continue;
                case 9:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.vip = num2;
                    continue;
                case 10:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.cid = num2;
                    continue;
                case 11:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.score = num2;
                    continue;
                default:
					if (nameSP == null)
					{
                        nameSP = new netData.VieData.ViePlayerData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
					}
					// Unknown field numbers are stored on the object rather than dropped. Write's
					// AppendExtensionData then sends them on unchanged, so newer fields survive a
					// read and write round trip.
					protoReader.AppendExtensionData(nameSP);
					continue;
			}
		}
		// An empty message still yields an object holding all defaults, never null.
		if (nameSP == null)
		{
            nameSP = new netData.VieData.ViePlayerData();
            ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
		}
		return nameSP;
	}

	/// <summary>
	/// Writes one VieLogData. Zero numbers, false, and null or empty strings are skipped, so the
	/// reader sees them as absent and keeps its defaults. The field numbers must match the cases in
	/// the matching Read.
	/// </summary>
	private static void Write(netData.VieLogData nameSP,ProtoBuf.ProtoWriter protoWriter)
	{
		// Only the exact type is accepted. A subclass could carry fields this method does not
		// know, so it throws rather than writing part of the object.
		if (nameSP.GetType() != typeof(netData.VieLogData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.VieLogData), nameSP.GetType());
		}
		int otherCid = nameSP.otherCid;
		if (otherCid != 0)
		{
			// Wire type 0 is varint and 2 is length-delimited. Each header's type has to match the
			// value written after it.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(otherCid, protoWriter);
		}
		string otherName = nameSP.otherName;
		if (otherName != null && otherName != string.Empty)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)2, protoWriter);
			ProtoBuf.ProtoWriter.WriteString(otherName, protoWriter);
		}
		int otherPlayerId = nameSP.otherPlayerId;
		if (otherPlayerId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(otherPlayerId, protoWriter);
		}
		long atTime = nameSP.atTime;
		if (atTime != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)0, protoWriter);
			// atTime is 64-bit. It must stay WriteInt64 to match ReadInt64 in Read, or large
			// values would be cut off.
			ProtoBuf.ProtoWriter.WriteInt64(atTime, protoWriter);
		}
		int star = nameSP.star;
		if (star != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(star, protoWriter);
		}
		int rank = nameSP.rank;
		if (rank != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(rank, protoWriter);
		}
		int streakCnt = nameSP.streakCnt;
		if (streakCnt != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(streakCnt, protoWriter);
		}
		int vip = nameSP.vip;
		if (vip != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(vip, protoWriter);
		}
		bool isDef = nameSP.isDef;
		// Booleans are sent only when true, because false is the default.
		if (isDef)
		{
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteBoolean(isDef, protoWriter);
		}
		int group = nameSP.group;
		if (group != 0)
		{
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(group, protoWriter);
		}
        // Unknown fields kept by Read go out last, after the known fields, which are written in
        // ascending field number order.
        ProtoBuf.ProtoWriter.AppendExtensionData(nameSP, protoWriter);
    }

	/// <summary>
	/// Reads one VieLogData. It follows the same lazy creation, last-value-wins and unknown-field
	/// rules as the player reader above.
	/// </summary>
	private static netData.VieLogData Read(netData.VieLogData nameSP, ProtoBuf.ProtoReader protoReader)
	{
		int num;
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			int num2;
			string text;
			switch (num)
			{
			case 1:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.otherCid = num2;
                    continue;
			case 2:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    text = protoReader.ReadString();
                    if (text != null)
                    {
                        nameSP.otherName = text;
                    }
                    continue;
			case 3:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.otherPlayerId = num2;
                    continue;
			case 4:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    nameSP.atTime = protoReader.ReadInt64();
                    continue;
			case 5:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.star = num2;
                    continue;
			case 6:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.rank = num2;
                    continue;
			case 7:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.streakCnt = num2;
                    continue;
			case 8:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.vip = num2;
                    continue;
			case 9:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    nameSP.isDef = protoReader.ReadBoolean();
                    continue;
            case 10:
                    if (nameSP == null)
                    {
                        nameSP = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.group = num2;
                    continue;
            default:
					if (nameSP == null)
					{
                        nameSP = new netData.VieLogData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
					}
					protoReader.AppendExtensionData(nameSP);
					continue;
			}
		}
		if (nameSP == null)
		{
            nameSP = new netData.VieLogData();
            ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
		}
		return nameSP;
	}

	/// <summary>
	/// Writes one vipTopUp. Each role becomes its own field 3 entry, in list order. A null or empty
	/// list writes nothing.
	/// </summary>
	private static void Write(netData.vipTopUp nameSP, ProtoBuf.ProtoWriter protoWriter)
	{
		if (nameSP.GetType() != typeof(netData.vipTopUp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.vipTopUp), nameSP.GetType());
		}
		int money = nameSP.money;
		// Unlike every other scalar in this file, money has no default check. It is always
		// written, so a zero amount still appears on the wire as field 1.
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, protoWriter);
		ProtoBuf.ProtoWriter.WriteInt32(money, protoWriter);
		int mode = nameSP.mode;
		if (mode != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(mode, protoWriter);
		}
		{
			List<string> roles = nameSP.roles;
			if (roles != null && roles != null)
			{
				List<string>.Enumerator enumerator = roles.GetEnumerator();
				while (enumerator.MoveNext())
				{
					string current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)2, protoWriter);
					ProtoBuf.ProtoWriter.WriteString(current, protoWriter);
				}
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(nameSP, protoWriter);
	}

	/// <summary>
	/// Reads one vipTopUp. Only money, mode and roles are known; every other field is kept as
	/// extension data.
	/// </summary>
	private static netData.vipTopUp Read(netData.vipTopUp nameSP, ProtoBuf.ProtoReader protoReader)
	{
		int num;
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			int num2;
			switch (num)
			{
			case 1:
                    if (nameSP == null)
                    {
                        nameSP = new netData.vipTopUp();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.money = num2;
                    continue;
			case 2:
                    if (nameSP == null)
                    {
                        nameSP = new netData.vipTopUp();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.mode = num2;
                    continue;
			case 3:
                    {
                        if (nameSP == null)
                        {
                            nameSP = new netData.vipTopUp();
                            ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                        }
                        List<string> s = nameSP.roles;
                            if (s == null)
                            {
                                s = new List<string>();
                            }
                        // A run of consecutive field 3 strings is read in one pass, in wire order.
                        int fieldNumber = protoReader.FieldNumber;
                        do
                        {
                            s.Add(protoReader.ReadString());
                        }
                        while (protoReader.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
			default:
					if (nameSP == null)
					{
                        nameSP = new netData.vipTopUp();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
					}
					protoReader.AppendExtensionData(nameSP);
					continue;
			}
		}
		if (nameSP == null)
		{
            nameSP = new netData.vipTopUp();
            ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
		}
		return nameSP;
	}

	/// <summary>
	/// Writes one WarCityData. Here cid is a string sent length-delimited, and unionId is a 64-bit
	/// varint.
	/// </summary>
	private static void Write(netData.WarCityData nameSP, ProtoBuf.ProtoWriter protoWriter)
	{
		if (nameSP.GetType() != typeof(netData.WarCityData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.WarCityData), nameSP.GetType());
		}
		int id = nameSP.id;
		if (id != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(id, protoWriter);
		}
		long unionId = nameSP.unionId;
		if (unionId != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt64(unionId, protoWriter);
		}
		string cid = nameSP.cid;
		if (cid != null && cid != string.Empty)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)2, protoWriter);
			ProtoBuf.ProtoWriter.WriteString(cid, protoWriter);
		}
		string shortName = nameSP.shortName;
		if (shortName != null && shortName != string.Empty)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)2, protoWriter);
			ProtoBuf.ProtoWriter.WriteString(shortName, protoWriter);
		}
		int state = nameSP.state;
		if (state != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(state, protoWriter);
		}
        ProtoBuf.ProtoWriter.AppendExtensionData(nameSP, protoWriter);
    }

	/// <summary>
	/// Reads one WarCityData. unionId must be read as Int64 to match the writer, or values beyond
	/// int range would be lost.
	/// </summary>
	private static netData.WarCityData Read(netData.WarCityData nameSP, ProtoBuf.ProtoReader protoReader)
	{
		int num;
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			int num2;
			long unionId;
			string text;
			switch (num)
			{
			case 1:
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarCityData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.id = num2;
                    continue;
			case 2:
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarCityData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    unionId = protoReader.ReadInt64();
                    nameSP.unionId = unionId;
                    continue;
			case 3:
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarCityData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    text = protoReader.ReadString();
                    if (text != null)
                    {
                        nameSP.cid = text;
                    }
                    continue;
			case 4:
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarCityData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    text = protoReader.ReadString();
                    if (text != null)
                    {
                        nameSP.shortName = text;
                    }
                    continue;
			case 5:
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarCityData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.state = num2;
                    continue;
			default:
					if (nameSP == null)
					{
                        nameSP = new netData.WarCityData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
					}
					protoReader.AppendExtensionData(nameSP);
					continue;
			}
		}
		if (nameSP == null)
		{
            nameSP = new netData.WarCityData();
            ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
		}
		return nameSP;
	}

	/// <summary>
	/// Writes one WarRoadTeamData. Field numbers run 1 to 7, then 9 and 10.
	/// </summary>
	private static void Write(netData.WarRoadTeamData nameSP, ProtoBuf.ProtoWriter protoWriter)
	{
		if (nameSP.GetType() != typeof(netData.WarRoadTeamData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.WarRoadTeamData), nameSP.GetType());
		}
		long id = nameSP.id;
		if (id != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt64(id, protoWriter);
		}
		string cid = nameSP.cid;
		if (cid != null && cid != string.Empty)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)2, protoWriter);
			ProtoBuf.ProtoWriter.WriteString(cid, protoWriter);
		}
		int speed = nameSP.speed;
		if (speed != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(speed, protoWriter);
		}
		int roadId = nameSP.roadId;
		if (roadId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(roadId, protoWriter);
		}
		{
			List<int> heros = nameSP.heros;
			if (heros != null && heros != null)
			{
				List<int>.Enumerator enumerator = heros.GetEnumerator();
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					// Each hero id gets its own header, which is the unpacked form. Read also
					// accepts the packed form.
					ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)0, protoWriter);
					ProtoBuf.ProtoWriter.WriteInt32(current, protoWriter);
				}
			}
		}
		bool isFighting = nameSP.isFighting;
		if (isFighting)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteBoolean(isFighting, protoWriter);
		}
		int raodPer = nameSP.raodPer;
		if (raodPer != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(raodPer, protoWriter);
		}
		// Field number 8 is neither written nor read for this type. If it arrives, Read's default
		// case keeps it as extension data, and this method sends it on through
		// AppendExtensionData.
		int fromCity = nameSP.fromCity;
		if (fromCity != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(fromCity, protoWriter);
		}
		int toCity = nameSP.toCity;
		if (toCity != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(toCity, protoWriter);
		}
        ProtoBuf.ProtoWriter.AppendExtensionData(nameSP, protoWriter);
    }

	/// <summary>
	/// Reads one WarRoadTeamData. The id is 64-bit and must be read with ReadInt64.
	/// </summary>
	private static netData.WarRoadTeamData Read(netData.WarRoadTeamData nameSP, ProtoBuf.ProtoReader protoReader)
	{
		int num;
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			long id;
			int num2;
			string text;
			switch (num)
			{
			case 1:
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    id = protoReader.ReadInt64();
                    nameSP.id = id;
                    continue;
			case 2:
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    text = protoReader.ReadString();
                    if (text != null)
                    {
                        nameSP.cid = text;
                    }
                    continue;
			case 3:
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.speed = num2;
                    continue;
			case 4:
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.roadId = num2;
                    continue;
			case 5:
                {
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    List<int> n = nameSP.heros;
                        if (n == null)
                        {
                            n = new List<int>();
                        }
                    // A repeated int field can arrive packed, as one length-delimited block of
                    // varints, or unpacked, as one varint per header. This reader accepts both
                    // forms, while the writer for this type always emits the unpacked form.
                    if (protoReader.WireType != ProtoBuf.WireType.String)
                    {
                            int fieldNumber = protoReader.FieldNumber;
                            do
                            {
                                n.Add(protoReader.ReadInt32());
                            }
                            while (protoReader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(protoReader);
                        // Packed form: keep reading varints until the block's length is used up.
                        // EndSubItem then checks that reading stopped exactly where the length
                        // prefix said the block ends.
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, protoReader))
                            {
                                n.Add(protoReader.ReadInt32());
                            }
                        ProtoBuf.ProtoReader.EndSubItem(token, protoReader);
                    }
                    continue;
                }
			case 6:
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    nameSP.isFighting = protoReader.ReadBoolean();
                    continue;
			case 7:
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.raodPer = num2;
                    continue;
			case 9:
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.fromCity = num2;
                    continue;
			case 10:
                    if (nameSP == null)
                    {
                        nameSP = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
                    }
                    num2 = protoReader.ReadInt32();
                    nameSP.toCity = num2;
                    continue;
			default:
					if (nameSP == null)
					{
                        nameSP = new netData.WarRoadTeamData();
                        ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
					}
					protoReader.AppendExtensionData(nameSP);
					continue;
			}
		}
		if (nameSP == null)
		{
            nameSP = new netData.WarRoadTeamData();
            ProtoBuf.ProtoReader.NoteObject(nameSP, protoReader);
		}
		return nameSP;
	}

	/// <summary>
	/// Writes one WaveData. Two fields use non-zero defaults: refreshValue skips "0" and
	/// nextWaveIndex skips -1.
	/// </summary>
	private static void Write(netData.WaveData nameSP, ProtoBuf.ProtoWriter protoWriter)
	{
		if (nameSP.GetType() != typeof(netData.WaveData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.WaveData), nameSP.GetType());
		}
		{
			List<BattleHeroData> team = nameSP.team;
			if (team != null && team != null)
			{
				List<BattleHeroData>.Enumerator enumerator = team.GetEnumerator();
				while (enumerator.MoveNext())
				{
					BattleHeroData current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)2, protoWriter);
					// Each team member is a nested message. StartSubItem and EndSubItem put the
					// length prefix around it, so the inner Write has to stay between them.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, protoWriter);
                    Write(current, protoWriter);
					ProtoBuf.ProtoWriter.EndSubItem(token, protoWriter);
				}
			}
		}
		int delayTime = nameSP.delayTime;
		if (delayTime != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(delayTime, protoWriter);
		}
		int refreshType = nameSP.refreshType;
		if (refreshType != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(refreshType, protoWriter);
		}
		string refreshValue = nameSP.refreshValue;
		// The skipped default is the string "0", not the empty string. Null and "0" are omitted,
		// but "" is still written as an empty field 4.
		if (refreshValue != null && refreshValue != "0")
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)2, protoWriter);
			ProtoBuf.ProtoWriter.WriteString(refreshValue, protoWriter);
		}
		{
			List<int> startWaveIndexList = nameSP.startWaveIndexList;
			if (startWaveIndexList != null && startWaveIndexList != null)
			{
				List<int>.Enumerator enumerator2 = startWaveIndexList.GetEnumerator();
				while (enumerator2.MoveNext())
				{
					int current2 = enumerator2.Current;
					// Start wave indexes are written unpacked, one varint per header, in list
					// order.
					ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)0, protoWriter);
					ProtoBuf.ProtoWriter.WriteInt32(current2, protoWriter);
				}
			}
		}
		int nextWaveIndex = nameSP.nextWaveIndex;
		// The skipped default here is -1, not 0. A value of 0 is written and -1 is omitted, so a
		// reader that finds no field 6 has to restore -1 itself. Other negatives still go out as
		// ten-byte varints, for example -2.
		if (nextWaveIndex != -1)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(nextWaveIndex, protoWriter);
		}
		int index = nameSP.index;
		if (index != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, (ProtoBuf.WireType)0, protoWriter);
			ProtoBuf.ProtoWriter.WriteInt32(index, protoWriter);
		}
        ProtoBuf.ProtoWriter.AppendExtensionData(nameSP, protoWriter);
    }
}
