/*
 * Protobuf encoding and decoding for a set of message types, all inside the ProtocolSeralizer
 * model. Each type has a Write overload and, for most types, a matching Read overload. Write emits
 * the non-default fields as tagged wire values in ascending field-number order, then replays any
 * stored extension data. Nested messages and list elements are passed to the Write or Read
 * overload for their own type, framed by StartSubItem and EndSubItem so each one carries a length
 * prefix on the wire. A Read overload takes an existing instance to fill or null, creates the
 * instance on the first field it meets, registers it with the reader through NoteObject and
 * returns a non-null object. Field numbers a Read does not recognise are kept as extension data,
 * so they survive a read followed by a write.
 */
using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf;

using netData;

public sealed partial class ProtocolSeralizer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Encodes one UnionRvRTeamCharData as fields 1 to 5 (cid, name, playerId, lv, fightValue),
    /// followed by any stored extension data. When the type is nested, the caller supplies the
    /// field header and the StartSubItem framing, as the list loops further down do, and this
    /// method writes only the body. value must be non-null, because GetType is called on it before
    /// anything else.
    /// </summary>
    private static void Write(UnionRvRTeamCharData value, ProtoWriter writer)
    {
        // The test compares the exact runtime type, so an instance of a subclass fails here and
        // ThrowUnexpectedSubtype raises an exception before any byte is written for it.
        if ((object)((object)value).GetType() != (object)typeof(UnionRvRTeamCharData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnionRvRTeamCharData), ((object)value).GetType());
        }
        // Zero is the protobuf default, so the field is left out entirely and a reader keeps
        // whatever cid its target object already had. For cid = 150 the output is tag 0x08 (field
        // 1 shifted left three bits, wire type 0), then the varint bytes 0x96 0x01.
        int num = value.cid;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            // WriteInt32 sign-extends a negative value, so -1 costs ten varint bytes rather than
            // one.
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        string text = value.name;
        string text2;
        // Null and the empty string are both skipped, so a round trip cannot tell them apart. A
        // non-empty name is written as tag 0x12 (field 2, length-delimited), then its UTF-8 byte
        // length, then the bytes.
        if (text != null && (text2 = text) != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(text2, writer);
        }
        int num2 = value.playerId;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
        int num3 = value.lv;
        if (num3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
        }
        int num4 = value.fightValue;
        if (num4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
        }
        // Fields that an earlier Read stored in the object's extension storage are re-emitted
        // after the known fields, so unrecognised data survives a read-then-write round trip. The
        // call casts value to IExtensible, so a type that lacks that interface throws
        // InvalidCastException here.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, writer);
    }

    /// <summary>
    /// Decodes fields into value, writing over whatever it already holds, or into a new instance
    /// when value is null. Each branch creates the instance only when the first header arrives and
    /// registers it with NoteObject before storing a field. If a field appears twice, the last
    /// value read wins; for example, lv arriving as 3 and then 7 leaves lv at 7.
    /// </summary>
    private static UnionRvRTeamCharData Read(UnionRvRTeamCharData value, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
        // the loop. The header's wire type stays with the reader for the value call that follows.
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
                                // Any field number other than 1 to 5 ends up here.
                                // AppendExtensionData copies the raw field into the object's
                                // extension storage instead of dropping it, and the Write overload
                                // replays that storage at the end of its output.
                                if (value == null)
                                {
                                    UnionRvRTeamCharData unionRvRTeamCharData2 = new UnionRvRTeamCharData();
                                    // The new instance is registered with the reader as soon as it
                                    // exists, before any field is stored into it.
                                    global::ProtoBuf.ProtoReader.NoteObject(unionRvRTeamCharData2, reader);
                                    value = unionRvRTeamCharData2;
                                }
                                reader.AppendExtensionData(value);
                            }
                            else
                            {
                                if (value == null)
                                {
                                    UnionRvRTeamCharData unionRvRTeamCharData3 = new UnionRvRTeamCharData();
                                    global::ProtoBuf.ProtoReader.NoteObject(unionRvRTeamCharData3, reader);
                                    value = unionRvRTeamCharData3;
                                }
                                // ReadInt32 decodes the varint and narrows it to 32 bits, so the
                                // ten-byte form that Write produces for a negative number comes
                                // back as the original negative value.
                                int num2 = reader.ReadInt32();
                                value.fightValue = num2;
                            }
                        }
                        else
                        {
                            if (value == null)
                            {
                                UnionRvRTeamCharData unionRvRTeamCharData4 = new UnionRvRTeamCharData();
                                global::ProtoBuf.ProtoReader.NoteObject(unionRvRTeamCharData4, reader);
                                value = unionRvRTeamCharData4;
                            }
                            int num2 = reader.ReadInt32();
                            value.lv = num2;
                        }
                    }
                    else
                    {
                        if (value == null)
                        {
                            UnionRvRTeamCharData unionRvRTeamCharData5 = new UnionRvRTeamCharData();
                            global::ProtoBuf.ProtoReader.NoteObject(unionRvRTeamCharData5, reader);
                            value = unionRvRTeamCharData5;
                        }
                        int num2 = reader.ReadInt32();
                        value.playerId = num2;
                    }
                }
                else
                {
                    if (value == null)
                    {
                        UnionRvRTeamCharData unionRvRTeamCharData6 = new UnionRvRTeamCharData();
                        global::ProtoBuf.ProtoReader.NoteObject(unionRvRTeamCharData6, reader);
                        value = unionRvRTeamCharData6;
                    }
                    string text = reader.ReadString();
                    // A null result leaves the existing name untouched; only a non-null string
                    // replaces it.
                    if (text != null)
                    {
                        value.name = text;
                    }
                }
            }
            else
            {
                if (value == null)
                {
                    UnionRvRTeamCharData unionRvRTeamCharData7 = new UnionRvRTeamCharData();
                    global::ProtoBuf.ProtoReader.NoteObject(unionRvRTeamCharData7, reader);
                    value = unionRvRTeamCharData7;
                }
                int num2 = reader.ReadInt32();
                value.cid = num2;
            }
        }
        // Reached when the message had no fields at all, such as a zero-length sub-item. The
        // caller still gets a new, registered instance rather than null, so every call returns an
        // object.
        if (value == null)
        {
            UnionRvRTeamCharData unionRvRTeamCharData8 = new UnionRvRTeamCharData();
            global::ProtoBuf.ProtoReader.NoteObject(unionRvRTeamCharData8, reader);
            value = unionRvRTeamCharData8;
        }
        return value;
    }

    /// <summary>
    /// Encodes a UnionWarSceneData in this order: sceneId as field 1, settleTime as field 2, each
    /// cityList entry as its own field 3 sub-message, each roadTeams entry as its own field 4
    /// sub-message, and cityId as field 5, then extension data. The elements are encoded by the
    /// Write overloads for WarCityData and WarRoadTeamData.
    /// </summary>
    private static void Write(UnionWarSceneData value, ProtoWriter writer)
    {
        if ((object)((object)value).GetType() != (object)typeof(UnionWarSceneData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnionWarSceneData), ((object)value).GetType());
        }
        string text = value.sceneId;
        string text2;
        if (text != null && (text2 = text) != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(text2, writer);
        }
        int num = value.settleTime;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        // A null list writes nothing, and so does an empty one, so a reader sees both the same
        // way. The enumerator is disposed in the finally block even if a nested Write throws part
        // way through.
        List<WarCityData> list = value.cityList;
        if (list != null)
        {
            List<WarCityData>.Enumerator enumerator = list.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    WarCityData city = enumerator.Current;
                    // Each element gets its own header, tag 0x1A for field 3 with wire type 2,
                    // rather than one packed block, because message elements cannot be packed. A
                    // list of three cities therefore writes three headers.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    // StartSubItem and EndSubItem bracket the element's body so the writer can put
                    // its byte length in front of it. The token returned here must be passed to
                    // the matching EndSubItem, and pairs must close in reverse order of opening.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(city, writer);
                    Write(city, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                ((global::System.IDisposable)(object)enumerator).Dispose();
            }
        }
        List<WarRoadTeamData> list2 = value.roadTeams;
        if (list2 != null)
        {
            List<WarRoadTeamData>.Enumerator enumerator2 = list2.GetEnumerator();
            try
            {
                while (enumerator2.MoveNext())
                {
                    WarRoadTeamData roadTeam = enumerator2.Current;
                    // Field 4 elements use tag 0x22 and the same per-element framing as the cities
                    // above.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(roadTeam, writer);
                    Write(roadTeam, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
                }
            }
            finally
            {
                ((global::System.IDisposable)(object)enumerator2).Dispose();
            }
        }
        // cityId is field 5 and is written after both lists, which keeps the output in ascending
        // field-number order. The Read loop below accepts fields in any order, so it does not
        // depend on this ordering.
        int num2 = value.cityId;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, writer);
    }

    /// <summary>
    /// Counterpart of the Write above. Scalar fields overwrite, sceneId overwrites only when the
    /// string read is non-null, and repeated fields 3 and 4 are decoded one element at a time
    /// through the WarCityData and WarRoadTeamData Read overloads. As with the other Read
    /// overloads, the instance is created on first use and the result is non-null.
    /// </summary>
    private static UnionWarSceneData Read(UnionWarSceneData value, ProtoReader reader)
    {
        int num;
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
                                if (value == null)
                                {
                                    UnionWarSceneData unionWarSceneData2 = new UnionWarSceneData();
                                    global::ProtoBuf.ProtoReader.NoteObject(unionWarSceneData2, reader);
                                    value = unionWarSceneData2;
                                }
                                reader.AppendExtensionData(value);
                            }
                            else
                            {
                                if (value == null)
                                {
                                    UnionWarSceneData unionWarSceneData3 = new UnionWarSceneData();
                                    global::ProtoBuf.ProtoReader.NoteObject(unionWarSceneData3, reader);
                                    value = unionWarSceneData3;
                                }
                                int num2 = reader.ReadInt32();
                                value.cityId = num2;
                            }
                        }
                        else
                        {
                            if (value == null)
                            {
                                UnionWarSceneData unionWarSceneData4 = new UnionWarSceneData();
                                global::ProtoBuf.ProtoReader.NoteObject(unionWarSceneData4, reader);
                                value = unionWarSceneData4;
                            }
                            List<WarRoadTeamData> list2 = value.roadTeams;
                            if (list2 == null)
                            {
                                list2 = new List<WarRoadTeamData>();
                            }
                            // The field number is saved so the loop can keep taking entries that
                            // carry the same number. Each pass decodes one WarRoadTeamData from
                            // its own length-delimited sub-item and appends it to list2.
                            // TryReadFieldHeader moves on only when the next header is also field
                            // 4; any other header is left for the outer while loop.
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                // StartSubItem reads the length prefix and limits the reader to
                                // that many bytes, so the nested Read's ReadFieldHeader returns
                                // zero at the end of the element. EndSubItem then returns the
                                // reader to the enclosing message.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                // Passing null makes the element overload build a fresh
                                // WarRoadTeamData for every entry rather than filling a previous
                                // one.
                                WarRoadTeamData warRoadTeamData2 = Read((WarRoadTeamData)null, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                list2.Add(warRoadTeamData2);
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                    }
                    else
                    {
                        if (value == null)
                        {
                            UnionWarSceneData unionWarSceneData5 = new UnionWarSceneData();
                            global::ProtoBuf.ProtoReader.NoteObject(unionWarSceneData5, reader);
                            value = unionWarSceneData5;
                        }
                        List<WarCityData> list6 = value.cityList;
                        if (list6 == null)
                        {
                            list6 = new List<WarCityData>();
                        }
                        // Same run-reading scheme as the roadTeams branch, here for field 3 with
                        // WarCityData elements. If field 3 entries are separated by other fields,
                        // each group is a separate run and enters this branch again.
                        int fieldNumber2 = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            WarCityData warCityData2 = Read((WarCityData)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                            list6.Add(warCityData2);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber2));
                    }
                }
                else
                {
                    if (value == null)
                    {
                        UnionWarSceneData unionWarSceneData6 = new UnionWarSceneData();
                        global::ProtoBuf.ProtoReader.NoteObject(unionWarSceneData6, reader);
                        value = unionWarSceneData6;
                    }
                    int num2 = reader.ReadInt32();
                    value.settleTime = num2;
                }
            }
            else
            {
                if (value == null)
                {
                    UnionWarSceneData unionWarSceneData7 = new UnionWarSceneData();
                    global::ProtoBuf.ProtoReader.NoteObject(unionWarSceneData7, reader);
                    value = unionWarSceneData7;
                }
                // As with name in the type above, a null string leaves sceneId as it was.
                string text = reader.ReadString();
                if (text != null)
                {
                    value.sceneId = text;
                }
            }
        }
        if (value == null)
        {
            UnionWarSceneData unionWarSceneData8 = new UnionWarSceneData();
            global::ProtoBuf.ProtoReader.NoteObject(unionWarSceneData8, reader);
            value = unionWarSceneData8;
        }
        return value;
    }

    /// <summary>
    /// Encodes a VieData with ten known fields: six int32 fields (1, 2, 3, 7, 9, 10), three
    /// repeated sub-message lists (playerList, shopLogList and logList as fields 4, 5 and 6), and
    /// the optional kuafuTeam sub-message as field 8. A scalar equal to zero and a null reference
    /// are both left out of the output.
    /// </summary>
    private static void Write(VieData value, ProtoWriter writer)
    {
        if ((object)((object)value).GetType() != (object)typeof(VieData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(VieData), ((object)value).GetType());
        }
        // rank, vieCount and vieBuyCount are plain int32 fields 1 to 3. For rank 5 the output is
        // the two bytes 08 05, and for rank 0 nothing.
        int num = value.rank;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        int num2 = value.vieCount;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
        int num3 = value.vieBuyCount;
        if (num3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
        }
        // Each playerList element is encoded by the ViePlayerData overload further down, which in
        // turn writes its heros list through the VieHeroData overload. A VieData can therefore
        // hold sub-messages three levels deep, each with its own length prefix.
        List<VieData.ViePlayerData> list = value.playerList;
        if (list != null)
        {
            List<VieData.ViePlayerData>.Enumerator enumerator = list.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    VieData.ViePlayerData player = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(player, writer);
                    Write(player, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                ((global::System.IDisposable)(object)enumerator).Dispose();
            }
        }
        // Shop log entries are written through the ShopLogData overload, one field 5 sub-message
        // each.
        List<VieData.ShopLogData> list2 = value.shopLogList;
        if (list2 != null)
        {
            List<VieData.ShopLogData>.Enumerator enumerator2 = list2.GetEnumerator();
            try
            {
                while (enumerator2.MoveNext())
                {
                    VieData.ShopLogData shopLog = enumerator2.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(shopLog, writer);
                    Write(shopLog, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
                }
            }
            finally
            {
                ((global::System.IDisposable)(object)enumerator2).Dispose();
            }
        }
        // Fields 4, 5 and 6 are each written in full before the next one starts, so a reader sees
        // three separate runs, and each run is handled by one do-while loop in Read.
        List<VieLogData> list3 = value.logList;
        if (list3 != null)
        {
            List<VieLogData>.Enumerator enumerator3 = list3.GetEnumerator();
            try
            {
                while (enumerator3.MoveNext())
                {
                    VieLogData log = enumerator3.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(log, writer);
                    Write(log, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
                }
            }
            finally
            {
                ((global::System.IDisposable)(object)enumerator3).Dispose();
            }
        }
        int num4 = value.score;
        if (num4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
        }
        // kuafuTeam is a single optional sub-message. A null value writes nothing; otherwise the
        // output is tag 0x42 (field 8, wire type 2) and a length-prefixed TeamData body produced
        // by that type's Write overload.
        TeamData kuafuTeam = value.kuafuTeam;
        if (kuafuTeam != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem(kuafuTeam, writer);
            Write(kuafuTeam, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token4, writer);
        }
        int num5 = value.group;
        if (num5 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num5, writer);
        }
        // Field 10 uses tag 0x50, which still fits in one byte. Tags stay one byte long up to
        // field 15 and take two bytes from field 16 on.
        int num6 = value.centerPvpNum;
        if (num6 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num6, writer);
        }
        // Stored unknown fields are placed after field 10, so the known fields always come first
        // in this type's output.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, writer);
    }

    /// <summary>
    /// Decodes a VieData by testing each header's field number in a chain from 1 to 10; any other
    /// number is kept as extension data. Scalars overwrite, the list fields are read in runs of
    /// equal field numbers, and field 8 goes to the TeamData Read overload with the current
    /// kuafuTeam as its target.
    /// </summary>
    private static VieData Read(VieData value, ProtoReader reader)
    {
        int num;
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
                                    if (num != 7)
                                    {
                                        if (num != 8)
                                        {
                                            if (num != 9)
                                            {
                                                if (num != 10)
                                                {
                                                    // Any header number above 10 reaches this branch and
                                                    // is kept as extension data, which the VieData Write
                                                    // puts back after field 10.
                                                    if (value == null)
                                                    {
                                                        VieData vieData3 = new VieData();
                                                        global::ProtoBuf.ProtoReader.NoteObject(vieData3, reader);
                                                        value = vieData3;
                                                    }
                                                    reader.AppendExtensionData(value);
                                                }
                                                else
                                                {
                                                    if (value == null)
                                                    {
                                                        VieData vieData4 = new VieData();
                                                        global::ProtoBuf.ProtoReader.NoteObject(vieData4, reader);
                                                        value = vieData4;
                                                    }
                                                    int num2 = reader.ReadInt32();
                                                    value.centerPvpNum = num2;
                                                }
                                            }
                                            else
                                            {
                                                if (value == null)
                                                {
                                                    VieData vieData5 = new VieData();
                                                    global::ProtoBuf.ProtoReader.NoteObject(vieData5, reader);
                                                    value = vieData5;
                                                }
                                                int num2 = reader.ReadInt32();
                                                value.group = num2;
                                            }
                                        }
                                        else
                                        {
                                            if (value == null)
                                            {
                                                VieData vieData6 = new VieData();
                                                global::ProtoBuf.ProtoReader.NoteObject(vieData6, reader);
                                                value = vieData6;
                                            }
                                            // The current kuafuTeam, possibly null, is passed as
                                            // the target for the TeamData Read overload. The
                                            // returned reference is assigned only when non-null,
                                            // so a null return leaves the previous team in place.
                                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                            TeamData teamData2 = Read(value.kuafuTeam, reader);
                                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                            if (teamData2 != null)
                                            {
                                                value.kuafuTeam = teamData2;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (value == null)
                                        {
                                            VieData vieData7 = new VieData();
                                            global::ProtoBuf.ProtoReader.NoteObject(vieData7, reader);
                                            value = vieData7;
                                        }
                                        int num2 = reader.ReadInt32();
                                        value.score = num2;
                                    }
                                }
                                else
                                {
                                    if (value == null)
                                    {
                                        VieData vieData8 = new VieData();
                                        global::ProtoBuf.ProtoReader.NoteObject(vieData8, reader);
                                        value = vieData8;
                                    }
                                    List<VieLogData> list4 = value.logList;
                                    if (list4 == null)
                                    {
                                        list4 = new List<VieLogData>();
                                    }
                                    // Repeated field 6: consecutive VieLogData entries are decoded
                                    // one sub-item each and appended to list4, until the next
                                    // header carries a different number.
                                    int fieldNumber = reader.FieldNumber;
                                    do
                                    {
                                        global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                        VieLogData vieLogData2 = Read((VieLogData)null, reader);
                                        global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                                        list4.Add(vieLogData2);
                                    }
                                    while (reader.TryReadFieldHeader(fieldNumber));
                                }
                            }
                            else
                            {
                                if (value == null)
                                {
                                    VieData vieData9 = new VieData();
                                    global::ProtoBuf.ProtoReader.NoteObject(vieData9, reader);
                                    value = vieData9;
                                }
                                List<VieData.ShopLogData> list6 = value.shopLogList;
                                if (list6 == null)
                                {
                                    list6 = new List<VieData.ShopLogData>();
                                }
                                // Repeated field 5: ShopLogData entries are read the same way,
                                // each from a newly built instance.
                                int fieldNumber2 = reader.FieldNumber;
                                do
                                {
                                    global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                    VieData.ShopLogData shopLogData2 = Read((VieData.ShopLogData)null, reader);
                                    global::ProtoBuf.ProtoReader.EndSubItem(token3, reader);
                                    list6.Add(shopLogData2);
                                }
                                while (reader.TryReadFieldHeader(fieldNumber2));
                            }
                        }
                        else
                        {
                            if (value == null)
                            {
                                VieData vieData10 = new VieData();
                                global::ProtoBuf.ProtoReader.NoteObject(vieData10, reader);
                                value = vieData10;
                            }
                            List<VieData.ViePlayerData> list8 = value.playerList;
                            if (list8 == null)
                            {
                                list8 = new List<VieData.ViePlayerData>();
                            }
                            // Repeated field 4: ViePlayerData entries are read the same way
                            // through that type's Read overload.
                            int fieldNumber3 = reader.FieldNumber;
                            do
                            {
                                global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                VieData.ViePlayerData viePlayerData2 = Read((VieData.ViePlayerData)null, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token4, reader);
                                list8.Add(viePlayerData2);
                            }
                            while (reader.TryReadFieldHeader(fieldNumber3));
                        }
                    }
                    else
                    {
                        if (value == null)
                        {
                            VieData vieData11 = new VieData();
                            global::ProtoBuf.ProtoReader.NoteObject(vieData11, reader);
                            value = vieData11;
                        }
                        int num2 = reader.ReadInt32();
                        value.vieBuyCount = num2;
                    }
                }
                else
                {
                    if (value == null)
                    {
                        VieData vieData12 = new VieData();
                        global::ProtoBuf.ProtoReader.NoteObject(vieData12, reader);
                        value = vieData12;
                    }
                    int num2 = reader.ReadInt32();
                    value.vieCount = num2;
                }
            }
            else
            {
                if (value == null)
                {
                    VieData vieData13 = new VieData();
                    global::ProtoBuf.ProtoReader.NoteObject(vieData13, reader);
                    value = vieData13;
                }
                int num2 = reader.ReadInt32();
                value.rank = num2;
            }
        }
        // An empty VieData message still produces a registered, default-constructed instance, so
        // this method returns a non-null object.
        if (value == null)
        {
            VieData vieData14 = new VieData();
            global::ProtoBuf.ProtoReader.NoteObject(vieData14, reader);
            value = vieData14;
        }
        return value;
    }

    /// <summary>
    /// Encodes a VieData.ShopLogData as id (field 1) and count (field 2), each left out when zero.
    /// An entry with both values at zero and no extension data is therefore a sub-message of length
    /// 0. The VieData Write supplies the field 5 header and the framing around it.
    /// </summary>
    private static void Write(VieData.ShopLogData value, ProtoWriter writer)
    {
        if ((object)((object)value).GetType() != (object)typeof(VieData.ShopLogData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(VieData.ShopLogData), ((object)value).GetType());
        }
        int num = value.id;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        int num2 = value.count;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, writer);
    }

    /// <summary>
    /// Two-field counterpart of the Write above. A zero-length sub-item skips the loop and reaches
    /// the final null check, which returns a new ShopLogData with its constructed defaults, so list
    /// entries read this way are never null.
    /// </summary>
    private static VieData.ShopLogData Read(VieData.ShopLogData value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (value == null)
                    {
                        VieData.ShopLogData shopLogData2 = new VieData.ShopLogData();
                        global::ProtoBuf.ProtoReader.NoteObject(shopLogData2, reader);
                        value = shopLogData2;
                    }
                    // Field numbers other than 1 and 2 are kept rather than dropped, so a shop log
                    // entry with extra fields keeps them when it is written again.
                    reader.AppendExtensionData(value);
                }
                else
                {
                    if (value == null)
                    {
                        VieData.ShopLogData shopLogData3 = new VieData.ShopLogData();
                        global::ProtoBuf.ProtoReader.NoteObject(shopLogData3, reader);
                        value = shopLogData3;
                    }
                    int num2 = reader.ReadInt32();
                    value.count = num2;
                }
            }
            else
            {
                if (value == null)
                {
                    VieData.ShopLogData shopLogData4 = new VieData.ShopLogData();
                    global::ProtoBuf.ProtoReader.NoteObject(shopLogData4, reader);
                    value = shopLogData4;
                }
                int num2 = reader.ReadInt32();
                value.id = num2;
            }
        }
        if (value == null)
        {
            VieData.ShopLogData shopLogData5 = new VieData.ShopLogData();
            global::ProtoBuf.ProtoReader.NoteObject(shopLogData5, reader);
            value = shopLogData5;
        }
        return value;
    }

    /// <summary>
    /// Encodes one hero: heroId, star, pos, lv and awoke as fields 1 to 5, all int32 varints and
    /// each left out when zero. A hero at pos 0 therefore carries no position on the wire and reads
    /// back with whatever pos the target instance starts with.
    /// </summary>
    private static void Write(VieData.VieHeroData value, ProtoWriter writer)
    {
        if ((object)((object)value).GetType() != (object)typeof(VieData.VieHeroData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(VieData.VieHeroData), ((object)value).GetType());
        }
        int num = value.heroId;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        int num2 = value.star;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
        int num3 = value.pos;
        if (num3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
        }
        int num4 = value.lv;
        if (num4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
        }
        int num5 = value.awoke;
        if (num5 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num5, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, writer);
    }

    /// <summary>
    /// Reads fields 1 to 5 into a VieHeroData in whatever order the stream supplies them. A later
    /// duplicate overwrites the earlier value; for example, star arriving as 3 and then 5 leaves
    /// star at 5. Numbers above 5 go to extension data.
    /// </summary>
    private static VieData.VieHeroData Read(VieData.VieHeroData value, ProtoReader reader)
    {
        int num;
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
                                if (value == null)
                                {
                                    VieData.VieHeroData vieHeroData2 = new VieData.VieHeroData();
                                    global::ProtoBuf.ProtoReader.NoteObject(vieHeroData2, reader);
                                    value = vieHeroData2;
                                }
                                reader.AppendExtensionData(value);
                            }
                            else
                            {
                                if (value == null)
                                {
                                    VieData.VieHeroData vieHeroData3 = new VieData.VieHeroData();
                                    global::ProtoBuf.ProtoReader.NoteObject(vieHeroData3, reader);
                                    value = vieHeroData3;
                                }
                                int num2 = reader.ReadInt32();
                                value.awoke = num2;
                            }
                        }
                        else
                        {
                            if (value == null)
                            {
                                VieData.VieHeroData vieHeroData4 = new VieData.VieHeroData();
                                global::ProtoBuf.ProtoReader.NoteObject(vieHeroData4, reader);
                                value = vieHeroData4;
                            }
                            int num2 = reader.ReadInt32();
                            value.lv = num2;
                        }
                    }
                    else
                    {
                        if (value == null)
                        {
                            VieData.VieHeroData vieHeroData5 = new VieData.VieHeroData();
                            global::ProtoBuf.ProtoReader.NoteObject(vieHeroData5, reader);
                            value = vieHeroData5;
                        }
                        int num2 = reader.ReadInt32();
                        value.pos = num2;
                    }
                }
                else
                {
                    if (value == null)
                    {
                        VieData.VieHeroData vieHeroData6 = new VieData.VieHeroData();
                        global::ProtoBuf.ProtoReader.NoteObject(vieHeroData6, reader);
                        value = vieHeroData6;
                    }
                    int num2 = reader.ReadInt32();
                    value.star = num2;
                }
            }
            else
            {
                if (value == null)
                {
                    VieData.VieHeroData vieHeroData7 = new VieData.VieHeroData();
                    global::ProtoBuf.ProtoReader.NoteObject(vieHeroData7, reader);
                    value = vieHeroData7;
                }
                int num2 = reader.ReadInt32();
                value.heroId = num2;
            }
        }
        // A hero sub-message with no fields still yields a new, registered instance rather than
        // null.
        if (value == null)
        {
            VieData.VieHeroData vieHeroData8 = new VieData.VieHeroData();
            global::ProtoBuf.ProtoReader.NoteObject(vieHeroData8, reader);
            value = vieHeroData8;
        }
        return value;
    }

    /// <summary>
    /// Encodes one ViePlayerData entry with ten known fields, including the nested heros list as
    /// repeated field 5 and the canVie flag as field 6. It is reached from the VieData Write loop
    /// over playerList, which has already written the field 4 header and opened the sub-item.
    /// </summary>
    private static void Write(VieData.ViePlayerData value, ProtoWriter writer)
    {
        if ((object)((object)value).GetType() != (object)typeof(VieData.ViePlayerData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(VieData.ViePlayerData), ((object)value).GetType());
        }
        int num = value.ranking;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        string text = value.name;
        string text2;
        if (text != null && (text2 = text) != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(text2, writer);
        }
        int num2 = value.type;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
        int num3 = value.fightValue;
        if (num3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
        }
        // Each hero becomes its own field 5 sub-message (tag 0x2A) inside the player's
        // sub-message, so its length prefix sits inside the player's own length. A null or empty
        // heros list writes nothing.
        List<VieData.VieHeroData> list = value.heros;
        if (list != null)
        {
            List<VieData.VieHeroData>.Enumerator enumerator = list.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    VieData.VieHeroData hero = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(hero, writer);
                    Write(hero, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                ((global::System.IDisposable)(object)enumerator).Dispose();
            }
        }
        // Only true is written, because false is the default and is left out. true is encoded as
        // tag 0x30 (field 6, varint) followed by the single byte 0x01.
        bool num4 = value.canVie;
        if (num4)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(num4, writer);
        }
        int num5 = value.formationId;
        if (num5 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num5, writer);
        }
        int num6 = value.streakCnt;
        if (num6 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num6, writer);
        }
        int num7 = value.vip;
        if (num7 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num7, writer);
        }
        // Here cid is field 10, whereas in UnionRvRTeamCharData it is field 1. Field numbers
        // belong to each type, so the same member name can map to different tags.
        int num8 = value.cid;
        if (num8 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num8, writer);
        }
        // score is field 11, tag 0x58, the highest field number in this type; cid = 0 and score =
        // 0 are both left out like the other zero scalars.
        int num9 = value.score;
        if (num9 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num9, writer);
        }
        // Stored unknown fields for the player entry follow field 11, inside the sub-item that the
        // VieData Write opened, so they stay inside this player's length prefix.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, writer);
    }
}
