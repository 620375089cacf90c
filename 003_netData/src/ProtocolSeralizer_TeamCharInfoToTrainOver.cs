/*
 * Serializes several netData message types to and from the protobuf wire format through ProtoBuf's
 * reader and writer, as static Write and Read overloads on a partial TypeModel class, picked by
 * parameter type. Each Write checks the exact runtime type and emits the fields in ascending
 * field-number order. Nested messages and list items go out as length-delimited sub-items, filled
 * by recursing into the matching overload, and any captured extension data comes last. Each Read
 * loops over field headers until the current message ends and creates its object on the first
 * field. Unknown numbers go to extension data, and an empty message yields a fresh default
 * instance.
 */
using System;
using System.Collections.Generic;

public sealed partial class ProtocolSeralizer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes a TeamCharInfoData from field numbers 1 cid, 2 name, 3 fightValue, 4 playerId, 5
    /// repeated TeamHeroInfoData entries and 6 lv. Any other number is kept as extension data. The
    /// nested if chain tests 1, 2, 3 and so on in turn, so it acts as a switch on the field number.
    /// A non-null obj passed in is filled in place, fields absent from the stream keep their
    /// earlier values, and a scalar that appears twice ends with its last value.
    /// </summary>
    private static netData.TeamCharInfoData Read(netData.TeamCharInfoData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader gives the next field number, and 0 once the current message or sub-item
        // has no more fields, which ends the loop. The > 0 test relies on that.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (num != 5)
                            {
                                if (num != 6)
                                {
                                    // Numbers outside 1 to 6 are stored with the object's
                                    // extension data instead of being dropped, so a later Write
                                    // can emit them again through AppendExtensionData.
                                    if (obj == null)
                                    {
                                        // Every branch creates the object only when it is still
                                        // null and calls NoteObject on it before any field is set,
                                        // so the reader has the instance registered from the first
                                        // field on.
                                        netData.TeamCharInfoData created = new netData.TeamCharInfoData();
                                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                                        obj = created;
                                    }
                                    reader.AppendExtensionData(obj);
                                }
                                else
                                {
                                    if (obj == null)
                                    {
                                        netData.TeamCharInfoData created = new netData.TeamCharInfoData();
                                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                                        obj = created;
                                    }
                                    obj.lv = reader.ReadInt32();
                                }
                            }
                            else
                            {
                                if (obj == null)
                                {
                                    netData.TeamCharInfoData created = new netData.TeamCharInfoData();
                                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                // Entries are added to the heros list already on obj, or to a new
                                // list when heros is null.
                                List<netData.TeamHeroInfoData> list = obj.heros;
                                if (list == null)
                                {
                                    list = new List<netData.TeamHeroInfoData>();
                                }
                                // The field number is kept so that back-to-back entries with the
                                // same number are read in one run. For example, three consecutive
                                // field-5 items run the loop body three times, and the first
                                // header that carries a different number ends the run and is left
                                // for the outer while.
                                int fieldNumber = reader.FieldNumber;
                                do
                                {
                                    // StartSubItem limits the reader to this entry's
                                    // length-prefixed bytes, so the nested Read ends at the
                                    // entry's end. EndSubItem must follow with the same token to
                                    // return to the enclosing message.
                                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                    // The cast on null picks the TeamHeroInfoData overload by
                                    // static type, and since obj is null that Read creates the
                                    // element itself.
                                    netData.TeamHeroInfoData teamHeroInfoData = Read((netData.TeamHeroInfoData)null, reader);
                                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                    list.Add(teamHeroInfoData);
                                }
                                while (reader.TryReadFieldHeader(fieldNumber));
                            }
                        }
                        else
                        {
                            if (obj == null)
                            {
                                netData.TeamCharInfoData created = new netData.TeamCharInfoData();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                obj = created;
                            }
                            obj.playerId = reader.ReadInt32();
                        }
                    }
                    else
                    {
                        if (obj == null)
                        {
                            netData.TeamCharInfoData created = new netData.TeamCharInfoData();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.fightValue = reader.ReadInt32();
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        netData.TeamCharInfoData created = new netData.TeamCharInfoData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // A null result from ReadString leaves any name already on obj unchanged.
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        obj.name = text;
                    }
                }
            }
            else
            {
                if (obj == null)
                {
                    netData.TeamCharInfoData created = new netData.TeamCharInfoData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                obj.cid = reader.ReadInt32();
            }
        }
        // Reached with obj still null only when the message carried no fields at all, for example
        // a zero-length sub-item. The caller then gets a new instance with default values instead
        // of null.
        if (obj == null)
        {
            netData.TeamCharInfoData created = new netData.TeamCharInfoData();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
	/// <summary>
	/// Encodes a TeamData by writing each pveTeam entry as field 1 and then each pvpTeam entry as
	/// field 2, so all pve entries come before any pvp entry, followed by extension data. A null
	/// list and an empty list both write nothing, so the two look the same on the wire.
	/// </summary>
	private static void Write(netData.TeamData obj,ProtoBuf.ProtoWriter writer)
	{
		// Only the exact declared type passes. An instance of a subclass makes
		// ThrowUnexpectedSubtype report the mismatch. obj must be non-null because GetType is
		// called on it before anything else.
		if(obj.GetType()!=typeof(netData.TeamData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.TeamData),obj.GetType());
		}
		List<netData.TeamData.TeamHeroData> team;
		team=obj.pveTeam;
		if(team!=null)
		{
			// The List struct enumerator is disposed in finally, the same cleanup a foreach over
			// the list would do.
			List<netData.TeamData.TeamHeroData>.Enumerator enumerator=team.GetEnumerator();
			try
			{
				while(enumerator.MoveNext())
				{
					netData.TeamData.TeamHeroData current=enumerator.Current;
					// WireType.String marks the entry as length-delimited. The header for field 1
					// is (1 << 3) | 2 = 0x0A, and for field 2 in the pvp loop it is 0x12.
					ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.String,writer);
					// StartSubItem opens a length-prefixed block for current, the recursive Write
					// fills its body, and EndSubItem closes it with the same token. All three
					// calls must stay paired in this order for every entry.
					ProtoBuf.SubItemToken token=ProtoBuf.ProtoWriter.StartSubItem(current,writer);
					// Resolves to the TeamHeroData overload through the static type of current.
					Write(current,writer);
					ProtoBuf.ProtoWriter.EndSubItem(token,writer);
				}
			}
			finally
			{
				((IDisposable)enumerator).Dispose();
			}
		}
		// The same local is reused for the second list, and the null check is needed again because
		// pvpTeam is independent of pveTeam.
		team=obj.pvpTeam;
		if(team!=null)
		{
			List<netData.TeamData.TeamHeroData>.Enumerator enumerator=team.GetEnumerator();
			try
			{
				while(enumerator.MoveNext())
				{
					netData.TeamData.TeamHeroData current=enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(2,ProtoBuf.WireType.String,writer);
					ProtoBuf.SubItemToken token=ProtoBuf.ProtoWriter.StartSubItem(current,writer);
					Write(current,writer);
					ProtoBuf.ProtoWriter.EndSubItem(token,writer);
				}
			}
			finally
			{
				((IDisposable)enumerator).Dispose();
			}
		}
		// Unknown fields captured by an earlier Read go out after the known ones, so a
		// decode–encode round trip keeps them.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj,writer);
	}
	/// <summary>
	/// Decodes field 1 entries as pveTeam items and field 2 entries as pvpTeam items, each a nested
	/// TeamHeroData. Other numbers go to extension data. Interleaved pve and pvp entries are
	/// accepted, with each run of equal numbers handled by its own do-while.
	/// </summary>
	private static netData.TeamData Read(netData.TeamData obj,ProtoBuf.ProtoReader reader)
	{
		int num;
		while((num=reader.ReadFieldHeader())>0)
		{
			if(num != 1)
            {
                if (num != 2)
                {
                    if (obj == null)
                    {
                        netData.TeamData created = new netData.TeamData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.AppendExtensionData(obj);
                }
                else
                {
                    if (obj == null)
                    {
                        netData.TeamData created = new netData.TeamData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    List<netData.TeamData.TeamHeroData> list;
                    // The entries go into the existing pvpTeam list, or into a new list when
                    // pvpTeam is null.
                    if ((list = obj.pvpTeam) == null)
                    {
                        list = new List<netData.TeamData.TeamHeroData>();
                    }
                    // Reading repeats while the next header has this same number. A different
                    // number stops the run without being consumed, so the outer while reads it
                    // next.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The typed null selects the TeamHeroData overload, which builds and
                        // returns a new element.
                        netData.TeamData.TeamHeroData teamHeroData = Read((netData.TeamData.TeamHeroData)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                        list.Add(teamHeroData);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
            }
            else
			{
				if(obj == null)
                {
                    netData.TeamData created = new netData.TeamData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                List<netData.TeamData.TeamHeroData> list;
                // Field 1 entries go into the existing pveTeam list, or into a new list when
                // pveTeam is null.
                if ((list = obj.pveTeam) == null)
                {
                    list = new List<netData.TeamData.TeamHeroData>();
                }
                int fieldNumber = reader.FieldNumber;
                do
                {
                    ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.TeamData.TeamHeroData teamHeroData = Read((netData.TeamData.TeamHeroData)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                    list.Add(teamHeroData);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
		}
		// Only an empty TeamData message gets here with obj null. The result is a new TeamData
		// whose lists are left as its constructor sets them.
		if(obj==null)
        {
            netData.TeamData created = new netData.TeamData();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Encodes a TeamHeroData as heroId in field 1 (Int64) and pos in field 2 (Int32), then
	/// extension data. This is the body written inside each sub-item by the TeamData Write.
	/// </summary>
	private static void Write(netData.TeamData.TeamHeroData obj,ProtoBuf.ProtoWriter writer)
	{
		if(obj.GetType()!=typeof(netData.TeamData.TeamHeroData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.TeamData.TeamHeroData),obj.GetType());
		}
		// heroId is written even when it is zero, unlike pos. A TeamHeroData with heroId 0 and pos
		// 0 still encodes to the two bytes 0x08 0x00.
		long heroId = obj.heroId;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.Variant,writer);
		ProtoBuf.ProtoWriter.WriteInt64(heroId,writer);
		// A zero pos is left out entirely. The matching Read then never assigns pos, so the object
		// keeps whatever value it was constructed with.
		int pos = obj.pos;
		if(pos!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(pos,writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj,writer);
	}
	/// <summary>
	/// Decodes field 1 as heroId with ReadInt64 and field 2 as pos with ReadInt32, matching the
	/// writer's widths. Every other number goes to extension data.
	/// </summary>
	private static netData.TeamData.TeamHeroData Read(netData.TeamData.TeamHeroData obj,ProtoBuf.ProtoReader reader)
	{
		int num;
		while((num=reader.ReadFieldHeader())>0)
		{
			if(num != 1)
            {
                if (num != 2)
                {
                    if (obj == null)
                    {
                        netData.TeamData.TeamHeroData created = new netData.TeamData.TeamHeroData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.AppendExtensionData(obj);
                }
                else
                {
                    if (obj == null)
                    {
                        netData.TeamData.TeamHeroData created = new netData.TeamData.TeamHeroData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.pos = reader.ReadInt32();
                }
            }
			else
			{
				if(obj == null)
                {
                    netData.TeamData.TeamHeroData created = new netData.TeamData.TeamHeroData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // ReadInt64 matches the WriteInt64 used for heroId in Write.
                obj.heroId = reader.ReadInt64();
            }
		}
		// An empty sub-item, with no heroId and no pos, still yields a new TeamHeroData here, so
		// each list entry read by the TeamData Read is non-null.
		if(obj==null)
        {
            netData.TeamData.TeamHeroData created = new netData.TeamData.TeamHeroData();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Encodes a TeamHeroInfoData with field 1 tempID, 2 hp, 3 maxHp and 4 id as a 64-bit value,
	/// then extension data. For example, hp 0 and maxHp 100 produce field 1, then the header (3
	/// &lt;&lt; 3) | 0 = 0x18 followed by 0x64, with no field 2.
	/// </summary>
	private static void Write(netData.TeamHeroInfoData obj,ProtoBuf.ProtoWriter writer)
	{
		if(obj.GetType()!=typeof(netData.TeamHeroInfoData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.TeamHeroInfoData),obj.GetType());
		}
		// tempID is written unconditionally, so field 1 is present in every encoded
		// TeamHeroInfoData, even when its value is 0.
		int tempID = obj.tempID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.Variant,writer);
		ProtoBuf.ProtoWriter.WriteInt32(tempID,writer);
		// hp, maxHp and id are skipped when zero, so on reading they are simply not assigned.
		int hp = obj.hp;
		if(hp!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(hp,writer);
		}
		int maxHp = obj.maxHp;
		if(maxHp!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(maxHp,writer);
		}
		// id is a long and is written with WriteInt64, which pairs with ReadInt64 in the reader
		// below.
		long id = obj.id;
		if(id!=0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt64(id,writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj,writer);
	}
	
	/// <summary>
	/// Decodes tempID, hp, maxHp and id from fields 1 to 4 with the same widths Write uses. Any
	/// other number goes to extension data. This is the overload the TeamCharInfoData Read calls
	/// for each heros entry.
	/// </summary>
	private static netData.TeamHeroInfoData Read(netData.TeamHeroInfoData obj,ProtoBuf.ProtoReader reader)
	{
		int num;
		while((num=reader.ReadFieldHeader())>0)
		{
			if(num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            // Numbers other than 1 to 4 are kept as extension data so a later
                            // Write of this object emits them again.
                            if (obj == null)
                            {
                                netData.TeamHeroInfoData created = new netData.TeamHeroInfoData();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                obj = created;
                            }
                            reader.AppendExtensionData(obj);
                        }
                        else
                        {
                            if (obj == null)
                            {
                                netData.TeamHeroInfoData created = new netData.TeamHeroInfoData();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                obj = created;
                            }
                            obj.id = reader.ReadInt64();
                        }
                    }
                    else
                    {
                        if (obj == null)
                        {
                            netData.TeamHeroInfoData created = new netData.TeamHeroInfoData();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.maxHp = reader.ReadInt32();
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        netData.TeamHeroInfoData created = new netData.TeamHeroInfoData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.hp = reader.ReadInt32();
                }
            }
            else
			{
				if(obj == null)
                {
                    netData.TeamHeroInfoData created = new netData.TeamHeroInfoData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                obj.tempID = reader.ReadInt32();
            }
		}
		// A zero-length entry leaves obj null through the loop, so a default instance is created
		// here and returned.
		if(obj==null)
        {
            netData.TeamHeroInfoData created = new netData.TeamHeroInfoData();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	
	/// <summary>
	/// Encodes the nine int counters of a TimesData as fields 1 to 9 in declaration order, leaving
	/// out each counter that is zero. With only heroFreeTime = 3 set, the body is two bytes, the
	/// header (2 &lt;&lt; 3) | 0 = 0x10 and then 0x03. An all-zero TimesData without extension data
	/// produces an empty body.
	/// </summary>
	private static void Write(netData.TimesData obj,ProtoBuf.ProtoWriter writer)
	{
		if(obj.GetType()!=typeof(netData.TimesData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.TimesData),obj.GetType());
		}
		// Every counter follows the same steps: copy it once into a local, then write header and
		// value only when the local is non-zero.
		int buyTiliCnt = obj.buyTiliCnt;
		if(buyTiliCnt!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(buyTiliCnt,writer);
		}
		int heroFreeTime = obj.heroFreeTime;
		if(heroFreeTime!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(heroFreeTime,writer);
		}
		int soulExchCnt = obj.soulExchCnt;
		if(soulExchCnt!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(soulExchCnt,writer);
		}
		int heroBuyCnt = obj.heroBuyCnt;
		if(heroBuyCnt!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(heroBuyCnt,writer);
		}
		int beautyFreeCnt = obj.beautyFreeCnt;
		if(beautyFreeCnt!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(beautyFreeCnt,writer);
		}
		int moneyShakeCnt = obj.moneyShakeCnt;
		if(moneyShakeCnt!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(moneyShakeCnt,writer);
		}
		int moneyCnt = obj.moneyCnt;
		if(moneyCnt!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(moneyCnt,writer);
		}
		int worshipCnt = obj.worshipCnt;
		if(worshipCnt!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(worshipCnt,writer);
		}
		int worshipBuyCnt = obj.worshipBuyCnt;
		if(worshipBuyCnt!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(worshipBuyCnt,writer);
		}
		// Extension data comes after field 9, so any unknown fields kept from a Read are written
		// after all known counters.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj,writer);
	}
	/// <summary>
	/// Maps field numbers 1 to 9 to the same counters Write uses, in the same order, so a field
	/// added in one method needs the same number in the other. The nine-deep if chain works as a
	/// switch on num.
	/// </summary>
	private static netData.TimesData Read(netData.TimesData obj,ProtoBuf.ProtoReader reader)
	{
		int num;
		while((num=reader.ReadFieldHeader())>0)
		{
			if(num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (num != 5)
                            {
                                if (num != 6)
                                {
                                    if (num != 7)
                                    {
                                        if (num != 8)
                                        {
                                            if (num != 9)
                                            {
                                                // Field numbers above 9 reach this innermost branch
                                                // and are stored as extension data.
                                                if (obj == null)
                                                {
                                                    netData.TimesData created = new netData.TimesData();
                                                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                                                    obj = created;
                                                }
                                                reader.AppendExtensionData(obj);
                                            }
                                            else
                                            {
                                                if (obj == null)
                                                {
                                                    netData.TimesData created = new netData.TimesData();
                                                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                                                    obj = created;
                                                }
                                                obj.worshipBuyCnt = reader.ReadInt32();
                                            }
                                        }
                                        else
                                        {
                                            if (obj == null)
                                            {
                                                netData.TimesData created = new netData.TimesData();
                                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                                obj = created;
                                            }
                                            obj.worshipCnt = reader.ReadInt32();
                                        }
                                    }
                                    else
                                    {
                                        if (obj == null)
                                        {
                                            netData.TimesData created = new netData.TimesData();
                                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                                            obj = created;
                                        }
                                        obj.moneyCnt = reader.ReadInt32();
                                    }
                                }
                                else
                                {
                                    if (obj == null)
                                    {
                                        netData.TimesData created = new netData.TimesData();
                                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                                        obj = created;
                                    }
                                    obj.moneyShakeCnt = reader.ReadInt32();
                                }
                            }
                            else
                            {
                                if (obj == null)
                                {
                                    netData.TimesData created = new netData.TimesData();
                                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                obj.beautyFreeCnt = reader.ReadInt32();
                            }
                        }
                        else
                        {
                            if (obj == null)
                            {
                                netData.TimesData created = new netData.TimesData();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                obj = created;
                            }
                            obj.heroBuyCnt = reader.ReadInt32();
                        }
                    }
                    else
                    {
                        if (obj == null)
                        {
                            netData.TimesData created = new netData.TimesData();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.soulExchCnt = reader.ReadInt32();
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        netData.TimesData created = new netData.TimesData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.heroFreeTime = reader.ReadInt32();
                }
            }
            else
			{
				if(obj == null)
                {
                    netData.TimesData created = new netData.TimesData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // Field 1 is buyTiliCnt, the first counter that Write emits.
                obj.buyTiliCnt = reader.ReadInt32();
            }
		}
		// When no counter was present, as with an all-zero TimesData encoded by Write, a default
		// TimesData is created here.
		if(obj==null)
        {
            netData.TimesData created = new netData.TimesData();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	
	/// <summary>
	/// Encodes a TitleData as field 1 titleId, field 2 one sub-item per entry of list, and field 3
	/// titleId2, then extension data. Because fields go out in number order, the list entries sit
	/// between the two scalar ids on the wire.
	/// </summary>
	private static void Write(netData.TitleData obj,ProtoBuf.ProtoWriter writer)
	{
		if(obj.GetType()!=typeof(netData.TitleData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.TitleData),obj.GetType());
		}
		int titleId = obj.titleId;
		// A zero titleId is left out. The same applies to titleId2 further down.
		if(titleId!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(titleId,writer);
		}
		List<netData.TitleInfoData> titles;
		titles=obj.list;
		// A null list writes no field 2 entries, the same as an empty list.
		if(titles!=null)
		{
			List<netData.TitleInfoData>.Enumerator enumerator=titles.GetEnumerator();
			try
			{
				while(enumerator.MoveNext())
				{
					netData.TitleInfoData current=enumerator.Current;
					// The header for each title entry is (2 << 3) | 2 = 0x12, the length-delimited
					// wire type.
					ProtoBuf.ProtoWriter.WriteFieldHeader(2,ProtoBuf.WireType.String,writer);
					ProtoBuf.SubItemToken token=ProtoBuf.ProtoWriter.StartSubItem(current,writer);
					Write(current,writer);
					ProtoBuf.ProtoWriter.EndSubItem(token,writer);
				}
			}
			finally
			{
				((IDisposable)enumerator).Dispose();
			}
		}
		int titleId2 = obj.titleId2;
		if(titleId2!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(titleId2,writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj,writer);
	}
	
	/// <summary>
	/// Decodes titleId from field 1, title entries from repeated field 2, and titleId2 from field
	/// 3. Other numbers go to extension data.
	/// </summary>
	private static netData.TitleData Read(netData.TitleData obj,ProtoBuf.ProtoReader reader)
	{
		int num;
		while((num=reader.ReadFieldHeader())>0)
		{
			if(num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (obj == null)
                        {
                            netData.TitleData created = new netData.TitleData();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData(obj);
                    }
                    else
                    {
                        if (obj == null)
                        {
                            netData.TitleData created = new netData.TitleData();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.titleId2 = reader.ReadInt32();
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        netData.TitleData created = new netData.TitleData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    List<netData.TitleInfoData> list;
                    // Entries go into the existing list on obj, or into a new list when obj.list
                    // is null.
                    if ((list = obj.list) == null)
                    {
                        list = new List<netData.TitleInfoData>();
                    }
                    // Consecutive field-2 headers are consumed by the do-while. A later, separate
                    // run of field 2 starts a new pass through this branch.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The typed null selects the TitleInfoData overload, which creates the
                        // element.
                        netData.TitleInfoData titleInfoData = Read((netData.TitleInfoData)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                        list.Add(titleInfoData);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
            }
            else
			{
				if(obj == null)
                {
                    netData.TitleData created = new netData.TitleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                obj.titleId = reader.ReadInt32();
            }
		}
		if(obj==null)
        {
            netData.TitleData created = new netData.TitleData();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	
	/// <summary>
	/// Encodes a TitleInfoData as id in field 1 (Int32) and atTime in field 2 (Int64), each left
	/// out when zero, then extension data. An id of 5 with atTime 0 encodes to 0x08 0x05.
	/// </summary>
	private static void Write(netData.TitleInfoData obj,ProtoBuf.ProtoWriter writer)
	{
		if(obj.GetType()!=typeof(netData.TitleInfoData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.TitleInfoData),obj.GetType());
		}
		int id = obj.id;
		if(id!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(id,writer);
		}
		// atTime is a long and is written with WriteInt64. The reader uses ReadInt64 for the same
		// field.
		long atTime = obj.atTime;
		if(atTime!=0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt64(atTime,writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj,writer);
	}
	
	/// <summary>
	/// Decodes id from field 1 and atTime from field 2 with the widths Write uses. Everything else
	/// goes to extension data.
	/// </summary>
	private static netData.TitleInfoData Read(netData.TitleInfoData obj,ProtoBuf.ProtoReader reader)
	{
		int num;
		while((num=reader.ReadFieldHeader())>0)
		{
			if(num != 1)
            {
                if (num != 2)
                {
                    if (obj == null)
                    {
                        netData.TitleInfoData created = new netData.TitleInfoData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.AppendExtensionData(obj);
                }
                else
                {
                    if (obj == null)
                    {
                        netData.TitleInfoData created = new netData.TitleInfoData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.atTime = reader.ReadInt64();
                }
            }
            else
			{
				if(obj == null)
                {
                    netData.TitleInfoData created = new netData.TitleInfoData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                obj.id = reader.ReadInt32();
            }
		}
		// A zero-length entry, such as one whose id and atTime were both zero and had no extension
		// data, results in a default TitleInfoData.
		if(obj==null)
        {
            netData.TitleInfoData created = new netData.TitleInfoData();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	
	/// <summary>
	/// Encodes a TrainingData as fHero and tHero in fields 1 and 2 as 64-bit values, then time,
	/// pos, timeType and exp in fields 3 to 6 as 32-bit values. Each field is left out when zero,
	/// and extension data follows.
	/// </summary>
	private static void Write(netData.TrainingData obj,ProtoBuf.ProtoWriter writer)
	{
		if(obj.GetType()!=typeof(netData.TrainingData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.TrainingData),obj.GetType());
		}
		// fHero and tHero are longs and use WriteInt64, and their Read counterparts use ReadInt64.
		long fHero = obj.fHero;
		if(fHero!=0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt64(fHero,writer);
		}
		long tHero = obj.tHero;
		if(tHero!=0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt64(tHero,writer);
		}
		int time = obj.time;
		if(time!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(time,writer);
		}
		int pos = obj.pos;
		if(pos!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(pos,writer);
		}
		int timeType = obj.timeType;
		if(timeType!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(timeType,writer);
		}
		int exp = obj.exp;
		if(exp!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(exp,writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj,writer);
	}
	
	/// <summary>
	/// Decodes fields 1 to 6 of a TrainingData with ReadInt64 for fHero and tHero and ReadInt32 for
	/// the rest. Numbers above 6 go to extension data.
	/// </summary>
	private static netData.TrainingData Read(netData.TrainingData obj,ProtoBuf.ProtoReader reader)
	{
		int num;
		while((num=reader.ReadFieldHeader())>0)
		{
			if(num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (num != 5)
                            {
                                if (num != 6)
                                {
                                    // Any field number other than 1 to 6 is preserved here rather
                                    // than dropped.
                                    if (obj == null)
                                    {
                                        netData.TrainingData created = new netData.TrainingData();
                                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                                        obj = created;
                                    }
                                    reader.AppendExtensionData(obj);
                                }
                                else
                                {
                                    if (obj == null)
                                    {
                                        netData.TrainingData created = new netData.TrainingData();
                                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                                        obj = created;
                                    }
                                    obj.exp = reader.ReadInt32();
                                }
                            }
                            else
                            {
                                if (obj == null)
                                {
                                    netData.TrainingData created = new netData.TrainingData();
                                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                obj.timeType = reader.ReadInt32();
                            }
                        }
                        else
                        {
                            if (obj == null)
                            {
                                netData.TrainingData created = new netData.TrainingData();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                obj = created;
                            }
                            obj.pos = reader.ReadInt32();
                        }
                    }
                    else
                    {
                        if (obj == null)
                        {
                            netData.TrainingData created = new netData.TrainingData();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.time = reader.ReadInt32();
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        netData.TrainingData created = new netData.TrainingData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.tHero = reader.ReadInt64();
                }
            }
            else
			{
				if(obj == null)
                {
                    netData.TrainingData created = new netData.TrainingData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                obj.fHero = reader.ReadInt64();
            }
		}
		// A TrainingData written with all six values zero and no extension data has an empty body,
		// so this default instance is what comes back.
		if(obj==null)
        {
            netData.TrainingData created = new netData.TrainingData();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	
	/// <summary>
	/// Encodes a TrainOverData as key in field 1 (Int64), value in field 2 and changeLv in field 3,
	/// each left out when zero, then extension data. For example, key 0, value 7 and changeLv 1
	/// give 0x10 0x07 0x18 0x01.
	/// </summary>
	private static void Write(netData.TrainOverData obj,ProtoBuf.ProtoWriter writer)
	{
		if(obj.GetType()!=typeof(netData.TrainOverData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.TrainOverData),obj.GetType());
		}
		long key = obj.key;
		if(key!=0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt64(key,writer);
		}
		int value = obj.value;
		if(value!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(value,writer);
		}
		int changeLv = obj.changeLv;
		if(changeLv!=0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3,ProtoBuf.WireType.Variant,writer);
			ProtoBuf.ProtoWriter.WriteInt32(changeLv,writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj,writer);
	}
	
	/// <summary>
	/// Decodes key, value and changeLv from fields 1 to 3 with the widths Write uses. Other numbers
	/// go to extension data.
	/// </summary>
	private static netData.TrainOverData Read(netData.TrainOverData obj,ProtoBuf.ProtoReader reader)
	{
		int num;
		while((num=reader.ReadFieldHeader())>0)
		{
			if(num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (obj == null)
                        {
                            netData.TrainOverData created = new netData.TrainOverData();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData(obj);
                    }
                    else
                    {
                        if (obj == null)
                        {
                            netData.TrainOverData created = new netData.TrainOverData();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.changeLv = reader.ReadInt32();
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        netData.TrainOverData created = new netData.TrainOverData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.value = reader.ReadInt32();
                }
            }
            else
			{
				if(obj == null)
                {
                    netData.TrainOverData created = new netData.TrainOverData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // key is read with ReadInt64 to match the WriteInt64 that encodes it.
                obj.key = reader.ReadInt64();
            }
		}
		// Reached with obj null only for an empty message. The caller then receives a new
		// TrainOverData rather than null.
		if(obj==null)
        {
            netData.TrainOverData created = new netData.TrainOverData();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
}
