/*
 * Hand-written protobuf-net read and write routines for payment, player, PSP and PvE message
 * types, forming one part of the partial ProtocolSeralizer TypeModel. Each Write overload checks
 * the exact runtime type, emits every non-default field as a numbered protobuf field with a wire
 * type, wraps nested messages in length-delimited sub-items, and ends by emitting stored unknown
 * fields. Each Read overload loops over field headers until ReadFieldHeader returns 0, dispatches
 * on the field number, and creates and registers its target object on the first field. It keeps
 * unrecognised fields as extension data and returns a non-null object. Nested types go through the
 * matching Read or Write overload between a StartSubItem call and its paired EndSubItem call.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using netData; 

/// <summary>
/// 注释：协议数据解析
/// </summary>
sealed public partial class ProtocolSeralizer : TypeModel
{
    /// <summary>
    /// Fills a PayParamsData from the reader. When data is passed in, fields are merged into it;
    /// otherwise an instance is created. Fields 1 to 8 map to amount, cporderno, forderno, paytime,
    /// psp, cid, state and rechId in that order, and any other field number is kept as extension
    /// data on the object.
    /// </summary>
    private static PayParamsData Read(PayParamsData data, ProtoReader reader)
    {
        // Holds the current field number. ReadFieldHeader yields 0 at the end of the message or of
        // the enclosing sub-item, which ends the loop; a positive number means a field header was
        // consumed and its value must be read next.
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            // Field 1: amount, read as a double. The lazy-creation block repeats in every branch,
            // so the object exists before its first field is assigned even when the caller passed
            // null.
            if (num == 1)
            {
                double num2;
                if (data == null)
                {
                    PayParamsData created = new PayParamsData();
                    // NoteObject registers the new instance with the reader before any field is
                    // stored in it, so the reader's object tracking sees the same instance that is
                    // returned.
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                num2 = reader.ReadDouble();
                data.amount = num2;
                continue ;
            }
            if (num == 2)
            {
                string text;
                if (data == null)
                {
                    PayParamsData created = new PayParamsData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                text = reader.ReadString();
                // A null string leaves the previous cporderno in place. Both paths simply go on to
                // the next field header.
                if (text != null)
                {
                    data.cporderno = text;
                    continue ;
                }
                continue ;
            }
            else
            {
                // Each later field number is tested in its own nested else branch. A number is
                // matched at most once, so the nesting depth does not change the result.
                if (num == 3)
                {
                    string text;
                    if (data == null)
                    {
                        PayParamsData created = new PayParamsData();
                        ProtoReader.NoteObject(created, reader);
                        data = created;
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        data.forderno = text;
                        continue ;
                    }
                    continue ;
                }
                else
                { 
                    // Field 4: paytime, read as a 32-bit integer with ReadInt32.
                    if (num == 4)
                    {
                        int num3;
                        if (data == null)
                        {
                            PayParamsData created = new PayParamsData();
                            ProtoReader.NoteObject(created, reader);
                            data = created;
                        }
                        num3 = reader.ReadInt32();
                        data.paytime = num3;
                        continue ;
                    }
                    else
                    {
                        // Field 5: psp string, with the same rule that a null read keeps the old
                        // value.
                        if (num == 5)
                        {
                            string text;
                            if (data == null)
                            {
                                PayParamsData created = new PayParamsData();
                                ProtoReader.NoteObject(created, reader);
                                data = created;
                            }
                            text = reader.ReadString();
                            if (text != null)
                            {
                                data.psp = text;
                                continue ;
                            }
                            continue ;
                        }
                        else
                        {
                            // Fields 6, 7 and 8 (cid, state, rechId) are all plain 32-bit
                            // integers. A later occurrence of the same field overwrites an earlier
                            // one.
                            if (num == 6)
                            {
                                int num3;
                                if (data == null)
                                {
                                    PayParamsData created = new PayParamsData();
                                    ProtoReader.NoteObject(created, reader);
                                    data = created;
                                }
                                num3 = reader.ReadInt32();
                                data.cid = num3;
                                continue ;
                            }
                            else
                            {
                                if (num == 7)
                                {
                                    int num3;
                                    if (data == null)
                                    {
                                        PayParamsData created = new PayParamsData();
                                        ProtoReader.NoteObject(created, reader);
                                        data = created;
                                    }
                                    num3 = reader.ReadInt32();
                                    data.state = num3;
                                    continue ;
                                }
                                else
                                {
                                    if (num == 8)
                                    {
                                        int num3;
                                        if (data == null)
                                        {
                                            PayParamsData created = new PayParamsData();
                                            ProtoReader.NoteObject(created, reader);
                                            data = created;
                                        }
                                        num3 = reader.ReadInt32();
                                        data.rechId = num3;
                                        continue ;
                                    }
                                    else
                                    {
                                        // Any field number other than 1 to 8 is not discarded.
                                        // AppendExtensionData copies its raw bytes onto the
                                        // object, so ProtoWriter.AppendExtensionData can emit it
                                        // again later.
                                        if (data == null)
                                        {
                                            PayParamsData created = new PayParamsData();
                                            ProtoReader.NoteObject(created, reader);
                                            data = created;
                                        }
                                        reader.AppendExtensionData(data);
                                        continue ;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // data is still null here only when no object was passed in and the message held no fields
        // at all, for example an empty sub-item. The caller then gets an empty instance rather
        // than null.
        if (data == null)
        {
            PayParamsData created = new PayParamsData();
            ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }


    /// <summary>
    /// Writes a PayResultData as field 1 (productId) and field 2 (state), leaving out default
    /// values. A null or empty productId and a state of 0 produce no bytes, so an all-default
    /// object writes only its extension data.
    /// </summary>
    private static void Write(PayResultData data, ProtoWriter writer)
    {
        // Only the exact type is accepted. An instance of a subclass is rejected through
        // ThrowUnexpectedSubtype instead of being written as the base type.
        if (data.GetType() != typeof(PayResultData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PayResultData), data.GetType());
        }
        string productId = data.productId;
        // Both null and "" count as "not set". A reader therefore cannot tell an empty productId
        // from a missing one.
        if (productId != null)
        {
            if (productId != "")
            {
                // For field 1 with WireType.String the tag is (1 << 3) | 2 = 0x0A, followed by the
                // UTF-8 byte length and the bytes themselves.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(productId, writer);
            }
        }
        int num = data.state;
        if (num != 0)
        {
            // The tag is (2 << 3) | 0 = 0x10, followed by a varint. For example, state 3 writes
            // 0x10 0x03, while a negative state written by WriteInt32 takes ten varint bytes.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        // Unknown fields captured by an earlier Read are written after all known fields.
        ProtoWriter.AppendExtensionData(data, writer);
    }


    /// <summary>
    /// Fills a PayResultData from the reader: field 1 is productId, field 2 is state, and anything
    /// else becomes extension data. It returns a new empty instance when the message has no fields
    /// and no object was given.
    /// </summary>
    private static PayResultData Read(PayResultData data, ProtoReader reader)
    {
        int num; 
        // The loop runs until ReadFieldHeader reports the end of the current message or sub-item
        // by returning 0.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                string text;
                if (data == null)
                {
                    PayResultData created = new PayResultData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // A null string result skips the assignment and keeps any existing productId.
                text = reader.ReadString();
                if (text != null)
                {
                    data.productId = text;
                    continue ;
                }
                continue ;
            }  
            if (num == 2)
            {
                int num2;
                if (data == null)
                {
                    PayResultData created = new PayResultData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                num2 = reader.ReadInt32();
                data.state = num2;
                continue ;
            }  
            // Every other field number falls through to this point, so unknown fields are stored
            // on the object instead of being skipped.
            if (data == null)
            {
                PayResultData created = new PayResultData();
                ProtoReader.NoteObject(created, reader);
                data = created;
            }
            reader.AppendExtensionData(data);  
        }
        // This guarantees a non-null result even for an empty message.
        if (data == null)
        {
            PayResultData created = new PayResultData();
            ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }


    /// <summary>
    /// Writes a PlayerData as fields 1 to 11 in numeric order. Scalars equal to their skip value
    /// are omitted, nested MapPointData and CharFashionData values are written as length-delimited
    /// sub-items, and extension data goes last.
    /// </summary>
    private static void Write(PlayerData data, ProtoWriter writer)
    {
        if (data.GetType() != typeof(PlayerData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PlayerData), data.GetType());
        }
        // cid is omitted when 0. For example, cid = 5 writes the tag 0x08 followed by 0x05.
        int cid = data.cid;
        if (cid != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cid, writer);
        }
        string name = data.name;
        if (name != null)
        {
            // An empty name is treated like null and not written.
            if (name != "")
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(name, writer);
            }
        }
        // Level 1 is the skipped value here, not 0. lv = 1 writes nothing, while lv = 0 is written
        // as field 3, tag 0x18 followed by 0x00.
        int lv = data.lv;
        if (lv != 1)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(lv, writer);
        }
        MapPointData pos = data.pos;
        // A null pos writes nothing. A non-null pos is written as field 4 with tag (4 << 3) | 2 =
        // 0x22 and a length prefix.
        if (pos != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            // StartSubItem returns a token that EndSubItem needs to close the length-delimited
            // block. The nested Write must run between them so that the length covers exactly the
            // MapPointData bytes.
            SubItemToken token = ProtoWriter.StartSubItem(pos, writer);
            Write(pos, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        int playerId = data.playerId;
        if (playerId != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(playerId, writer);
        }
        // A boolean is written only when true, as field 6 with the value 1. false leaves the field
        // out.
        bool isAuto = data.isAuto;
        if (isAuto)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isAuto, writer);
        }
        int bossInspire = data.bossInspire;
        if (bossInspire != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(bossInspire, writer);
        }
        // Fields 7 to 10 (bossInspire, titleId1, titleId2, vip) follow the same rule: 0 is
        // skipped, any other value is written as a varint.
        int titleId = data.titleId1;
        if (titleId != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(titleId, writer);
        }
        int titleId2 = data.titleId2;
        if (titleId2 != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(titleId2, writer);
        }
        int vip = data.vip;
        if (vip != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(vip, writer);
        }
        // Each list element becomes its own field-11 entry, tag (11 << 3) | 2 = 0x5A, with its own
        // length prefix. For example, two fashions write two separate 0x5A blocks. A null list and
        // an empty list both write nothing.
        List<CharFashionData> fashionList = data.fashionList;
        if (fashionList != null)
        {
            List<CharFashionData>.Enumerator enumerator = fashionList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                CharFashionData fashion = enumerator.Current;
                ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(fashion, writer);
                Write(fashion, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Extension data kept from an earlier Read is emitted after field 11.
        ProtoWriter.AppendExtensionData(data, writer);
    }


    /// <summary>
    /// Fills a PlayerData from the reader, mapping fields 1 to 11 back to the members written by
    /// the matching Write overload. Fields 4 and 11 are nested messages, and any other field number
    /// is stored as extension data.
    /// </summary>
    private static PlayerData Read(PlayerData data, ProtoReader reader)
    {
        int num;
        // Every branch ends with continue, so each pass handles exactly one field header, or one
        // run of repeated field-11 headers.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                int num2;
                if (data == null)
                {
                    PlayerData created = new PlayerData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                num2 = reader.ReadInt32();
                data.cid = num2;
                continue ;
            }
            if (num == 2)
            {
                string text;
                if (data == null)
                {
                    PlayerData created = new PlayerData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                text = reader.ReadString();
                if (text != null)
                {
                    data.name = text;
                    continue ;
                }
                continue ;
            }
            else
            {
                if (num == 3)
                {
                    int num2;
                    if (data == null)
                    {
                        PlayerData created = new PlayerData();
                        ProtoReader.NoteObject(created, reader);
                        data = created;
                    }
                    // The value is read as-is. A level of 1 never appears on the wire from the
                    // Write above, so it arrives only from other writers.
                    num2 = reader.ReadInt32();
                    data.lv = num2;
                    continue ;
                }
                else
                {
                    if (num == 4)
                    {
                        if (data == null)
                        {
                            PlayerData created = new PlayerData();
                            ProtoReader.NoteObject(created, reader);
                            data = created;
                        }
                        // The current pos is handed to the nested Read together with the sub-item
                        // bounds. pos is replaced only when that Read returns a non-null object.
                        MapPointData oldPos = data.pos;
                        // StartSubItem reads the length prefix and limits the reader to this
                        // sub-item, so the nested Read stops at its end. EndSubItem must follow to
                        // restore the outer limit.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        MapPointData readPos = Read(oldPos, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (readPos != null)
                        {
                            data.pos = readPos;
                            continue ;
                        }
                        continue ;
                    }
                    else
                    {
                        if (num == 5)
                        {
                            int num2;
                            if (data == null)
                            {
                                PlayerData created = new PlayerData();
                                ProtoReader.NoteObject(created, reader);
                                data = created;
                            }
                            num2 = reader.ReadInt32();
                            data.playerId = num2;
                            continue ;
                        }
                        else
                        {
                            if (num == 6)
                            {
                                bool isAuto;
                                if (data == null)
                                {
                                    PlayerData created = new PlayerData();
                                    ProtoReader.NoteObject(created, reader);
                                    data = created;
                                }
                                // Field 6 is read as a boolean. Because Write omits false, a
                                // missing field 6 leaves isAuto at whatever value the object
                                // already holds.
                                isAuto = reader.ReadBoolean();
                                data.isAuto = isAuto;
                                continue ;
                            }
                            else
                            {
                                if (num == 7)
                                {
                                    int num2;
                                    if (data == null)
                                    {
                                        PlayerData created = new PlayerData();
                                        ProtoReader.NoteObject(created, reader);
                                        data = created;
                                    }
                                    num2 = reader.ReadInt32();
                                    data.bossInspire = num2;
                                    continue ;
                                }
                                else
                                {
                                    if (num == 8)
                                    {
                                        int num2;
                                        if (data == null)
                                        {
                                            PlayerData created = new PlayerData();
                                            ProtoReader.NoteObject(created, reader);
                                            data = created;
                                        }
                                        num2 = reader.ReadInt32();
                                        data.titleId1 = num2;
                                        continue ;
                                    }
                                    else
                                    {
                                        if (num == 9)
                                        {
                                            int num2;
                                            if (data == null)
                                            {
                                                PlayerData created = new PlayerData();
                                                ProtoReader.NoteObject(created, reader);
                                                data = created;
                                            }
                                            num2 = reader.ReadInt32();
                                            data.titleId2 = num2;
                                            continue ;
                                        }
                                        else
                                        {
                                            if (num == 10)
                                            {
                                                int num2;
                                                if (data == null)
                                                {
                                                    PlayerData created = new PlayerData();
                                                    ProtoReader.NoteObject(created, reader);
                                                    data = created;
                                                }
                                                num2 = reader.ReadInt32();
                                                data.vip = num2;
                                                continue ;
                                            }
                                            else
                                            {
                                                if (num == 11)
                                                {
                                                    // Field 11 is the repeated CharFashionData entry.
                                                    // Each element is read as its own length-delimited
                                                    // sub-item.
                                                    int num2;
                                                    if (data == null)
                                                    {
                                                        PlayerData created = new PlayerData();
                                                        ProtoReader.NoteObject(created, reader);
                                                        data = created;
                                                    }
                                                    List<CharFashionData> fashionList = data.fashionList;
                                                    if (fashionList == null)
                                                    {
                                                        fashionList = new List<CharFashionData>();
                                                    }
                                                    // The field number is kept so that
                                                    // TryReadFieldHeader consumes the next header only
                                                    // when it is another field 11. For example, three
                                                    // back-to-back fashions are read in one run of the
                                                    // do loop, which stops at the first different field
                                                    // without consuming that header.
                                                    num2 = reader.FieldNumber;
                                                    do
                                                    {
                                                        SubItemToken token = ProtoReader.StartSubItem(reader);
                                                        // Each element starts from a null object, so every
                                                        // entry comes from a fresh Read(CharFashionData)
                                                        // call rather than being merged into an existing
                                                        // element.
                                                        CharFashionData fashion = Read((CharFashionData)null, reader);
                                                        ProtoReader.EndSubItem(token, reader);
                                                        
                                                        fashionList.Add(fashion);
                                                    }
                                                    while (reader.TryReadFieldHeader(num2));
                                                    continue ;
                                                }
                                                else
                                                {
                                                    // Field numbers other than 1 to 11 are stored as
                                                    // extension data on the object.
                                                    if (data == null)
                                                    {
                                                        PlayerData created = new PlayerData();
                                                        ProtoReader.NoteObject(created, reader);
                                                        data = created;
                                                    }
                                                    reader.AppendExtensionData(data);
                                                    continue ;
                                                }
                                            }
                                        }
                                    }
                                }
                            }     
                        }
                    }
                }
            }
        }
        // This ensures that an empty PlayerData message still yields an object and not null.
        if (data == null)
        {
            PlayerData created = new PlayerData();
            ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }


    /// <summary>
    /// Writes a PlayerFashionData as field 1 (cid, skipped when 0) and field 2 (a nested
    /// CharFashionData sub-item, skipped when null), then the extension data.
    /// </summary>
    private static void Write(PlayerFashionData data, ProtoWriter writer)
    {
        if (data.GetType() != typeof(PlayerFashionData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PlayerFashionData), data.GetType());
        }
        int cid = data.cid;
        if (cid != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cid, writer);
        }
        CharFashionData fashion = data.fashion;
        if (fashion != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            // The token from StartSubItem must be closed by EndSubItem after the nested Write, so
            // that the length prefix of field 2 matches the bytes written.
            SubItemToken token = ProtoWriter.StartSubItem(fashion, writer);
            Write(fashion, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }


    /// <summary>
    /// Fills a PlayerFashionData: field 1 is cid, field 2 is the nested fashion, and other fields
    /// become extension data. The result is never null.
    /// </summary>
    private static PlayerFashionData Read(PlayerFashionData data, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                int num2;
                if (data == null)
                {
                    PlayerFashionData created = new PlayerFashionData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                num2 = reader.ReadInt32();
                data.cid = num2;
                continue ;
            }
            if (num == 2)
            {
                if (data == null)
                {
                    PlayerFashionData created = new PlayerFashionData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // The existing fashion is passed to the nested Read. It is replaced only when the
                // returned value is non-null.
                CharFashionData oldFashion = data.fashion;
                SubItemToken token = ProtoReader.StartSubItem(reader);
                CharFashionData readFashion = Read(oldFashion, reader);
                ProtoReader.EndSubItem(token, reader);
                if (readFashion != null)
                {
                    data.fashion = readFashion;
                    continue ;
                }
                continue ;
            }
            else
            {
                if (data == null)
                {
                    PlayerFashionData created = new PlayerFashionData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                reader.AppendExtensionData(data);
                continue ;
            }
        }
        // An empty message with no object passed in still produces an instance here.
        if (data == null)
        {
            PlayerFashionData created = new PlayerFashionData();
            ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }


    /// <summary>
    /// Writes a PlayersData as field 1 (sceneId, skipped when 0) and one field-2 sub-item for each
    /// PlayerData in playerList, then the extension data. Each player goes through the PlayerData
    /// Write overload above, including its own nested lists.
    /// </summary>
    private static void Write(PlayersData data, ProtoWriter writer)
    {
        if (data.GetType() != typeof(PlayersData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PlayersData), data.GetType());
        }
        int sceneId = data.sceneId;
        if (sceneId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(sceneId, writer);
        }
        List<PlayerData> playerList = data.playerList;
        if (playerList != null)
        {
            // The list is walked in order, so players are written in list order and read back in
            // that order.
            List<PlayerData>.Enumerator enumerator = playerList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerData player = enumerator.Current;
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(player, writer);
                Write(player, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }


    /// <summary>
    /// Fills a PlayersData: field 1 is sceneId, runs of field 2 are PlayerData sub-items read one
    /// by one, and any other field becomes extension data.
    /// </summary>
    private static PlayersData Read(PlayersData data, ProtoReader reader)
    {
        int num; 
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                int num2;
                if (data == null)
                {
                    PlayersData created = new PlayersData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                num2 = reader.ReadInt32();
                data.sceneId = num2;
                continue ;
            }
            if (num == 2)
            {
                if (data == null)
                {
                    PlayersData created = new PlayersData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                List<PlayerData> playerList = data.playerList;
                if (playerList == null)
                {
                    playerList = new List<PlayerData>();
                }
                // The outer num variable is reused to hold the field number for
                // TryReadFieldHeader. The while condition assigns it again before the next
                // dispatch.
                num = reader.FieldNumber;
                do
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Each player is read from null through the PlayerData Read overload above,
                    // which itself recurses into pos and fashionList.
                    PlayerData player = Read((PlayerData)null, reader); 
                    ProtoReader.EndSubItem(token, reader);
                    
                    playerList.Add(player);
                }
                while (reader.TryReadFieldHeader(num));
                continue ;
            }
            else
            {
                if (data == null)
                {
                    PlayersData created = new PlayersData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                reader.AppendExtensionData(data);
                continue ;
            }
        }
        // This gives an empty PlayersData when nothing was read.
        if (data == null)
        {
            PlayersData created = new PlayersData();
            ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }


    /// <summary>
    /// Writes a PspGold as field 1 (psp string, skipped when null or empty) and field 2 (num,
    /// skipped when 0), followed by the extension data.
    /// </summary>
    private static void Write(PspGold data, ProtoWriter writer)
    {
        if (data.GetType() != typeof(PspGold))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PspGold), data.GetType());
        }
        string psp = data.psp;
        if (psp != null)
        {
            if (psp != "")
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(psp, writer);
            }
        }
        int num = data.num;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }


    /// <summary>
    /// Fills a PspGold from field 1 (psp) and field 2 (num), keeping other fields as extension
    /// data. It returns an empty instance for an empty message.
    /// </summary>
    private static PspGold Read(PspGold data, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                string text;
                if (data == null)
                {
                    PspGold created = new PspGold();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // A null string does not overwrite the current psp.
                text = reader.ReadString();
                if (text != null)
                {
                    data.psp = text;
                    continue ;
                }
                continue ;
            }
            if (num == 2)
            {
                int num2;
                if (data == null)
                {
                    PspGold created = new PspGold();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // Field 2 is read as a 32-bit integer into num. An absent field 2 leaves the
                // member as it was.
                num2 = reader.ReadInt32();
                data.num = num2;
                continue ;
            }
            else
            {
                if (data == null)
                {
                    PspGold created = new PspGold();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                reader.AppendExtensionData(data);
                continue ;
            }
        }
        if (data == null)
        {
            PspGold created = new PspGold();
            ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }


    /// <summary>
    /// Writes a PspParamsData as four string fields (1 to 4), two byte-array fields (5 and 6) and a
    /// 64-bit timestamp (7), then the extension data. Strings are skipped when null or empty,
    /// arrays only when null, and the timestamp when 0.
    /// </summary>
    private static void Write(PspParamsData data, ProtoWriter writer)
    {
        if (data.GetType() != typeof(PspParamsData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PspParamsData), data.GetType());
        }
        string pspUserName = data.pspUserName;
        if (pspUserName != null)
        {
            if (pspUserName != "")
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(pspUserName, writer);
            }
        }
        string psp = data.psp;
        if (psp != null)
        {
            if (psp != "")
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(psp, writer);
            }
        }
        string token = data.token;
        if (token != null)
        {
            if (token != "")
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(token, writer);
            }
        }
        string publicKeyUrl = data.publicKeyUrl;
        if (publicKeyUrl != null)
        {
            if (publicKeyUrl != "")
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(publicKeyUrl, writer);
            }
        }
        // Unlike the strings, a byte array is written whenever it is non-null. An empty array
        // still produces a field-5 header, tag 0x2A, followed by a zero length.
        byte[] signature = data.signature;
        if (signature != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteBytes(signature, writer);
        }
        // salt follows the same rule as signature, with the field-6 tag (6 << 3) | 2 = 0x32.
        byte[] salt = data.salt;
        if (salt != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoWriter.WriteBytes(salt, writer);
        }
        // timestamp is written with WriteInt64 as a varint under the tag 0x38. A value of 0 is the
        // omitted default.
        long timestamp = data.timestamp;
        if (timestamp != 0L)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt64(timestamp, writer);
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }


    /// <summary>
    /// Fills a PspParamsData: fields 1 to 4 are strings, fields 5 and 6 are byte arrays, field 7 is
    /// a 64-bit timestamp, and any other field is stored as extension data.
    /// </summary>
    private static PspParamsData Read(PspParamsData data, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                string text;
                if (data == null)
                {
                    PspParamsData created = new PspParamsData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                text = reader.ReadString();
                if (text != null)
                {
                    data.pspUserName = text;
                    continue ;
                }
                continue ;
            }
            if (num == 2)
            {
                string text;
                if (data == null)
                {
                    PspParamsData created = new PspParamsData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                text = reader.ReadString();
                if (text != null)
                {
                    data.psp = text;
                    continue ;
                }
                continue ;
            }
            else
            {
                if (num == 3)
                {
                    string text;
                    if (data == null)
                    {
                        PspParamsData created = new PspParamsData();
                        ProtoReader.NoteObject(created, reader);
                        data = created;
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        data.token = text;
                        continue ;
                    }
                    continue ;
                }
                else
                {
                    if (num == 4)
                    {
                        string text;
                        if (data == null)
                        {
                            PspParamsData created = new PspParamsData();
                            ProtoReader.NoteObject(created, reader);
                            data = created;
                        }
                        text = reader.ReadString();
                        if (text != null)
                        {
                            data.publicKeyUrl = text;
                            continue ;
                        }
                        continue ;
                    }
                    else
                    {
                        if (num == 5)
                        {
                            byte[] signature;
                            if (data == null)
                            {
                                PspParamsData created = new PspParamsData();
                                ProtoReader.NoteObject(created, reader);
                                data = created;
                            }
                            // AppendBytes is given the current signature array and appends the new
                            // bytes to it. A repeated field 5, or data passed in that already
                            // holds a signature, therefore grows the array rather than replacing
                            // it.
                            signature = ProtoReader.AppendBytes(data.signature, reader);
                            if (signature != null)
                            {
                                data.signature = signature;
                                continue ;
                            }
                            continue ;
                        }
                        else
                        {
                            if (num == 6)
                            {
                                byte[] salt;
                                if (data == null)
                                {
                                    PspParamsData created = new PspParamsData();
                                    ProtoReader.NoteObject(created, reader);
                                    data = created;
                                }
                                // salt is read the same way as signature. Existing bytes are
                                // extended, not overwritten.
                                salt = ProtoReader.AppendBytes(data.salt, reader);
                                if (salt != null)
                                {
                                    data.salt = salt;
                                    continue ;
                                }
                                continue ;
                            }
                            else
                            {
                                if (num == 7)
                                {
                                    long timestamp;
                                    if (data == null)
                                    {
                                        PspParamsData created = new PspParamsData();
                                        ProtoReader.NoteObject(created, reader);
                                        data = created;
                                    }
                                    // Field 7 is read as a signed 64-bit value to match WriteInt64
                                    // on the write side.
                                    timestamp = reader.ReadInt64();
                                    data.timestamp = timestamp;
                                    continue ;
                                }  
                                // This is reached for any field number above 7, which is then
                                // stored as extension data.
                                if (data == null)
                                {
                                    PspParamsData created = new PspParamsData();
                                    ProtoReader.NoteObject(created, reader);
                                    data = created;
                                }
                                reader.AppendExtensionData(data);
                                continue ;
                            }
                        }
                    }
                }
            }    
        }
        // This ensures a non-null PspParamsData even when the message carried no fields.
        if (data == null)
        {
            PspParamsData created = new PspParamsData();
            ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }


    /// <summary>
    /// Writes a PveData as fields 1 to 9 in numeric order. Scalar ids and sweep values are skipped
    /// when 0, the log and star-award lists are written as one sub-item per element, and
    /// chapAwardList as one varint field per element. Extension data is written last.
    /// </summary>
    private static void Write(PveData data, ProtoWriter writer)
    {
        if (data.GetType() != typeof(PveData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PveData), data.GetType());
        }
        int pveId = data.pveId;
        if (pveId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(pveId, writer);
        }
        List<PveData.pveLogData> pveLog = data.pveLog;
        if (pveLog != null)
        {
            // Each pveLogData element gets its own field-2 header and length prefix, written by
            // the pveLogData Write overload.
            List<PveData.pveLogData>.Enumerator enumerator = pveLog.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PveData.pveLogData log = enumerator.Current;
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(log, writer);
                Write(log, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        int sweepId = data.sweepId;
        if (sweepId != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(sweepId, writer);
        }
        // sweepTime and sweepCount are both plain 32-bit varints, under field 4 (tag 0x20) and
        // field 5 (tag 0x28) respectively.
        int sweepTime = data.sweepTime;
        if (sweepTime != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(sweepTime, writer);
        }
        int sweepCount = data.sweepCount;
        if (sweepCount != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(sweepCount, writer);
        }
        List<int> chapAwardList = data.chapAwardList;
        if (chapAwardList != null)
        {
            // Each int in chapAwardList gets its own field-6 header, so the list is unpacked on
            // the wire. For example, [3, 5] becomes 0x30 0x03 0x30 0x05, and a 0 element is still
            // written.
            List<int>.Enumerator enumerator = chapAwardList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                int chapAward = enumerator.Current;
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt32(chapAward, writer);
            }
        }
        List<PveData.starAwardData> starAwardList = data.starAwardList;
        if (starAwardList != null)
        {
            List<PveData.starAwardData>.Enumerator enumerator = starAwardList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Star awards are nested messages under field 7, each wrapped by its own
                // StartSubItem and EndSubItem pair.
                PveData.starAwardData starAward = enumerator.Current;
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(starAward, writer);
                Write(starAward, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        int eliteId = data.eliteId;
        if (eliteId != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(eliteId, writer);
        }
        // pveEliteLog has the same element type as pveLog but uses field 9, so the two lists are
        // distinguished on the wire only by field number.
        List<PveData.pveLogData> pveEliteLog = data.pveEliteLog;
        if (pveEliteLog != null)
        {
            List<PveData.pveLogData>.Enumerator enumerator = pveEliteLog.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PveData.pveLogData eliteLog = enumerator.Current;
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(eliteLog, writer);
                Write(eliteLog, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Extension data kept from an earlier read is appended after field 9.
        ProtoWriter.AppendExtensionData(data, writer);
    }
}
