/*
 * Encodes and decodes eight netData message types to and from the protobuf wire format, with one
 * static Write and one static Read overload per type, driven by ProtoWriter and ProtoReader. Each
 * Write first insists on the exact runtime type. It then emits fields in ascending field-number
 * order, skipping default values, and finishes by appending any unknown fields kept from an
 * earlier read. Each Read loops over field headers until the reader reports zero, creating the
 * target on the first field and registering it with NoteObject; if no field arrives it creates one
 * at the end, so the result is never null. ItemsData nests ItemData messages and hands each
 * element to the ItemData overloads inside a StartSubItem/EndSubItem bracket, while the other
 * types hold only scalars, strings and scalar lists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtocolSeralizer : TypeModel
{
    /// <summary>
    /// Serializes ItemsData as three repeated fields: fields 1 and 2 carry nested ItemData messages
    /// and field 3 carries int64 values. A null list writes nothing and so does an empty one, so a
    /// reader cannot tell the two apart.
    /// </summary>
    private static void Write(global::netData.ItemsData obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Only an exact type match passes. A subclass instance throws here before any byte is
        // written, because the layout below covers only the members declared on ItemsData.
        if (obj.GetType() != typeof(global::netData.ItemsData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ItemsData), obj.GetType());
        if (obj.addList != null)
        {
            {
                List<global::netData.ItemData> listValue = obj.addList;
                // Each element gets its own field-1 header rather than one shared block, so a list
                // of three items becomes three consecutive length-delimited field-1 entries.
                foreach (global::netData.ItemData item in listValue)
                {
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    // StartSubItem and EndSubItem must pair up around the nested write. The token
                    // lets the writer settle the length prefix of the ItemData body. Write(item,
                    // writer) resolves to the ItemData overload by its argument type.
                    global::ProtoBuf.SubItemToken token_item = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token_item, writer);
                }
            }

        }
        if (obj.updateList != null)
        {
            {
                List<global::netData.ItemData> listValue = obj.updateList;
                foreach (global::netData.ItemData item in listValue)
                {
                    // Uses the same framing as field 1 under field number 2, which is the only
                    // thing that keeps the two ItemData lists apart on the wire.
                    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token_item = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token_item, writer);
                }
            }

        }
        if (obj.delList != null)
        {
            {
                List<long> listValue = obj.delList;
                foreach (long item in listValue)
                {
                    // Values go out unpacked, one varint per element. Example: delList [7, 9]
                    // becomes header 3 + varint 7, then header 3 + varint 9. No zigzag is applied,
                    // so a negative long takes the full ten-byte varint.
                    ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt64(item, writer);
                }
            }

        }
        // Runs after all known fields, so fields captured by an earlier Read's default branch are
        // emitted again behind them.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads ItemsData into obj, or into a new instance when obj is null. An existing instance is
    /// merged into, so fields absent from the stream keep their current values.
    /// </summary>
    private static global::netData.ItemsData Read(global::netData.ItemsData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Any positive field number selects a case below.
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    // The object is created lazily on the first field seen and passed to
                    // NoteObject, registering the new instance with the reader before its members
                    // are filled.
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.ItemsData(), reader);
                    {
                        // Decoded elements are added to the list already held by obj, so when
                        // merging into an existing instance the earlier entries stay and the
                        // incoming ones follow them.
                        List<global::netData.ItemData> listValue = obj.addList ?? new List<global::netData.ItemData>();
                        // The field number is saved so the do/while keeps consuming further
                        // headers with that same number. A different number makes
                        // TryReadFieldHeader return false, and the outer loop then handles that
                        // header.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token_item = ProtoReader.StartSubItem(reader);
                            // Passing null makes the ItemData Read build a fresh element for every
                            // entry instead of merging several entries into one object.
                            global::netData.ItemData readItem = Read((global::netData.ItemData)null, reader);
                            // Must follow the nested Read so the reader leaves the element's
                            // length-delimited block and resumes at the ItemsData level. Skipping
                            // it would leave the reader positioned inside the element.
                            ProtoReader.EndSubItem(token_item, reader);
                            listValue.Add(readItem);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    break;
                case 2:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.ItemsData(), reader);
                    {
                        // Same sequence as field 1, appending decoded ItemData elements to
                        // updateList instead.
                        List<global::netData.ItemData> listValue = obj.updateList ?? new List<global::netData.ItemData>();
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token_item = ProtoReader.StartSubItem(reader);
                            global::netData.ItemData readItem = Read((global::netData.ItemData)null, reader);
                            ProtoReader.EndSubItem(token_item, reader);
                            listValue.Add(readItem);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    break;
                case 3:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.ItemsData(), reader);
                    {
                        List<long> listValue = obj.delList ?? new List<long>();
                        // Both encodings of a repeated int64 are accepted: plain varints with one
                        // header each, or one length-delimited packed block. Write above only
                        // produces the plain form, but packed input is still decoded.
                        if (reader.WireType != global::ProtoBuf.WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            // Example: headers 3,3,5 with values 7, 9 and then another field. The
                            // loop adds 7 and 9, and TryReadFieldHeader(3) fails on field 5, which
                            // the outer while then reads.
                            do
                            {
                                listValue.Add(reader.ReadInt64());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            // Packed block: HasSubValue stays true while bytes remain inside the
                            // block, and each ReadInt64 consumes one varint. Example: a two-byte
                            // block 07 09 yields 7 and then 9.
                            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) listValue.Add(reader.ReadInt64());
                            // Closes the packed block so the outer loop continues with the header
                            // that follows it.
                            ProtoReader.EndSubItem(token_item, reader);
                        }
                    }
                    break;
                // Any field number not listed above lands here, including numbers a newer schema
                // might add.
                default:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.ItemsData(), reader);
                    // Unknown fields are kept on obj instead of being dropped, so the
                    // AppendExtensionData call in Write can send them back out unchanged.
                    reader.AppendExtensionData(obj);
                    break;
            }
        // Reached only when the stream held no fields at all, that is, an empty message. Creating
        // the object here means callers always get a non-null ItemsData.
        if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.ItemsData(), reader);
        return obj;
    }
    /// <summary>
    /// Writes four scalar fields: key and num as int32 (1, 2) and heroId and itemKey as int64 (3,
    /// 4). Example: key 0 with num 3 puts only field 2 on the wire.
    /// </summary>
    private static void Write(global::netData.ItemUseData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::netData.ItemUseData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ItemUseData), obj.GetType());
        {
            int valueField = obj.key;
            // Because zero is skipped, zero and absent look the same on the wire. When Read merges
            // into an existing object, a stored non-zero key therefore survives an incoming zero.
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(valueField, writer);
            }
        }
        {
            int valueField = obj.num;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(valueField, writer);
            }
        }
        {
            // Fields 3 and 4 follow the same rule with long values; default(long) is 0.
            long valueField = obj.heroId;
            if (valueField != default(long))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt64(valueField, writer);
            }
        }
        {
            long valueField = obj.itemKey;
            if (valueField != default(long))
            {
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt64(valueField, writer);
            }
        }
        // Appends stored unknown fields after field 4, matching the order used by every other
        // Write here.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Merges into obj when it is given. Fields missing from the stream keep their old values instead
    /// of being reset.
    /// </summary>
    private static global::netData.ItemUseData Read(global::netData.ItemUseData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // Scalar fields are assigned directly, so if the same field number appears twice in the
        // stream, the later value replaces the earlier one.
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.ItemUseData(), reader);
                    {
                        // ReadInt32 reads a varint. A negative int that WriteInt32 emitted as a
                        // ten-byte varint reads back to the same value.
                        int valueField = reader.ReadInt32();
                        obj.key = valueField;
                    }
                    break;
                case 2:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.ItemUseData(), reader);
                    {
                        int valueField = reader.ReadInt32();
                        obj.num = valueField;
                    }
                    break;
                case 3:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.ItemUseData(), reader);
                    {
                        // heroId and itemKey use ReadInt64, matching the WriteInt64 calls for
                        // fields 3 and 4.
                        long valueField = reader.ReadInt64();
                        obj.heroId = valueField;
                    }
                    break;
                case 4:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.ItemUseData(), reader);
                    {
                        long valueField = reader.ReadInt64();
                        obj.itemKey = valueField;
                    }
                    break;
                default:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.ItemUseData(), reader);
                    // Unknown fields are stored on obj, just as in the ItemsData reader.
                    reader.AppendExtensionData(obj);
                    break;
            }
        // Covers an empty stream, so even a zero-length input yields an ItemUseData with every
        // field at its default.
        if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.ItemUseData(), reader);
        return obj;
    }
    /// <summary>
    /// Writes a repeated string in field 1 and two int counters in fields 2 and 3. The counters are
    /// skipped when zero.
    /// </summary>
    private static void Write(global::netData.KakaoFriendsData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::netData.KakaoFriendsData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.KakaoFriendsData), obj.GetType());
        if (obj.flist != null)
        {
            {
                List<string> listValue = obj.flist;
                // Each string is written as its own length-delimited field-1 entry, in list order.
                foreach (string item in listValue)
                {
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(item, writer);
                }
            }

        }
        {
            // todayCnt and monthCnt follow the usual zero-skip rule, so an all-zero object with a
            // null list encodes to nothing beyond any extension data.
            int valueField = obj.todayCnt;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(valueField, writer);
            }
        }
        {
            int valueField = obj.monthCnt;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(valueField, writer);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads this type the same way as the others: strings go into the list in field 1 and ints are
    /// assigned for fields 2 and 3.
    /// </summary>
    private static global::netData.KakaoFriendsData Read(global::netData.KakaoFriendsData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.KakaoFriendsData(), reader);
                    {
                        // Strings are appended to any list already on obj, so merging twice
                        // repeats entries rather than replacing them.
                        List<string> listValue = obj.flist ?? new List<string>();
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            // Strings have no packed form, so only the repeated-header loop is
                            // needed. Each pass reads one length-delimited string.
                            listValue.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    break;
                case 2:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.KakaoFriendsData(), reader);
                    {
                        // Direct assignment; a later field 2 in the same stream overwrites an
                        // earlier one.
                        int valueField = reader.ReadInt32();
                        obj.todayCnt = valueField;
                    }
                    break;
                case 3:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.KakaoFriendsData(), reader);
                    {
                        int valueField = reader.ReadInt32();
                        obj.monthCnt = valueField;
                    }
                    break;
                default:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.KakaoFriendsData(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.KakaoFriendsData(), reader);
        return obj;
    }
    /// <summary>
    /// Writes seven fields in number order. The only repeated one, awardDays, sits at field 2
    /// between the scalars, and the rest are ints apart from the bool canSignIn at field 4.
    /// </summary>
    private static void Write(global::netData.LoginAwardData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::netData.LoginAwardData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.LoginAwardData), obj.GetType());
        {
            int valueField = obj.loginDay;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(valueField, writer);
            }
        }
        // A null awardDays writes nothing, but a non-null list writes every element.
        if (obj.awardDays != null)
        {
            {
                List<int> listValue = obj.awardDays;
                // Unlike the scalar fields, list entries skip no defaults: [0, 3] writes two
                // headers, the first carrying varint 0, because the zero check applies only to
                // single values.
                foreach (int item in listValue)
                {
                    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(item, writer);
                }
            }

        }
        {
            int valueField = obj.signInCnt;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(valueField, writer);
            }
        }
        {
            // false is the default and is omitted. true goes out as a varint through WriteBoolean
            // under field 4.
            bool valueField = obj.canSignIn;
            if (valueField != default(bool))
            {
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteBoolean(valueField, writer);
            }
        }
        {
            // signInTCnt, signRound and serverOpenDay are int32 fields 5 to 7, each omitted when
            // zero.
            int valueField = obj.signInTCnt;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(valueField, writer);
            }
        }
        {
            int valueField = obj.signRound;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(valueField, writer);
            }
        }
        {
            int valueField = obj.serverOpenDay;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(valueField, writer);
            }
        }
        // Unknown fields go last, after field 7.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads each scalar into its member and appends awardDays entries, accepting either list
    /// encoding.
    /// </summary>
    private static global::netData.LoginAwardData Read(global::netData.LoginAwardData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginAwardData(), reader);
                    {
                        int valueField = reader.ReadInt32();
                        obj.loginDay = valueField;
                    }
                    break;
                case 2:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginAwardData(), reader);
                    {
                        // Entries are appended to the existing awardDays list, so an earlier
                        // merge's values stay in front.
                        List<int> listValue = obj.awardDays ?? new List<int>();
                        // Plain or packed, as in the int64 lists above, here read with ReadInt32.
                        if (reader.WireType != global::ProtoBuf.WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                listValue.Add(reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            // Packed block: each varint inside the length-delimited range becomes
                            // one int, until HasSubValue reports the block is used up.
                            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) listValue.Add(reader.ReadInt32());
                            ProtoReader.EndSubItem(token_item, reader);
                        }
                    }
                    break;
                case 3:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginAwardData(), reader);
                    {
                        int valueField = reader.ReadInt32();
                        obj.signInCnt = valueField;
                    }
                    break;
                case 4:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginAwardData(), reader);
                    {
                        // ReadBoolean turns the varint back into a bool for canSignIn.
                        bool valueField = reader.ReadBoolean();
                        obj.canSignIn = valueField;
                    }
                    break;
                case 5:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginAwardData(), reader);
                    {
                        int valueField = reader.ReadInt32();
                        obj.signInTCnt = valueField;
                    }
                    break;
                case 6:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginAwardData(), reader);
                    {
                        // signRound and the neighbouring fields 5 and 7 are plain int assignments,
                        // so the last occurrence in the stream wins.
                        int valueField = reader.ReadInt32();
                        obj.signRound = valueField;
                    }
                    break;
                case 7:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginAwardData(), reader);
                    {
                        int valueField = reader.ReadInt32();
                        obj.serverOpenDay = valueField;
                    }
                    break;
                default:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginAwardData(), reader);
                    // Unrecognized fields are kept on obj for a later Write.
                    reader.AppendExtensionData(obj);
                    break;
            }
        // An empty message still returns a new LoginAwardData.
        if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginAwardData(), reader);
        return obj;
    }
    /// <summary>
    /// Writes seven string fields and two int fields (reLogin at 6, pspType at 9) in field-number
    /// order.
    /// </summary>
    private static void Write(global::netData.LoginParamsData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::netData.LoginParamsData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.LoginParamsData), obj.GetType());
        {
            string valueField = obj.userName;
            // A string is written only when it is neither null nor "". Example: password "" puts
            // nothing on the wire, so the receiver sees the same thing as an unset password.
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(valueField, writer);
                }
            }
        }
        {
            string valueField = obj.password;
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(valueField, writer);
                }
            }
        }
        {
            string valueField = obj.psp;
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(valueField, writer);
                }
            }
        }
        {
            string valueField = obj.token;
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(valueField, writer);
                }
            }
        }
        {
            string valueField = obj.session;
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(valueField, writer);
                }
            }
        }
        {
            // reLogin, an int between the string fields, is skipped when zero like other scalars.
            int valueField = obj.reLogin;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(valueField, writer);
            }
        }
        {
            string valueField = obj.version;
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(valueField, writer);
                }
            }
        }
        {
            string valueField = obj.deviceId;
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(valueField, writer);
                }
            }
        }
        {
            // pspType is the last known field, number 9; zero is omitted.
            int valueField = obj.pspType;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(valueField, writer);
            }
        }
        // Unknown fields follow field 9.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Strings are assigned only when the read value is non-null. Fields absent from the stream
    /// leave the current member values as they are.
    /// </summary>
    private static global::netData.LoginParamsData Read(global::netData.LoginParamsData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginParamsData(), reader);
                    {
                        string valueField = reader.ReadString();
                        // The null check guards the assignment, so obj.userName is changed only by
                        // a non-null result from ReadString. The same check repeats for each
                        // string field below.
                        if (valueField != null)
                            obj.userName = valueField;
                    }
                    break;
                case 2:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginParamsData(), reader);
                    {
                        string valueField = reader.ReadString();
                        if (valueField != null)
                            obj.password = valueField;
                    }
                    break;
                case 3:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginParamsData(), reader);
                    {
                        string valueField = reader.ReadString();
                        if (valueField != null)
                            obj.psp = valueField;
                    }
                    break;
                case 4:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginParamsData(), reader);
                    {
                        string valueField = reader.ReadString();
                        if (valueField != null)
                            obj.token = valueField;
                    }
                    break;
                case 5:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginParamsData(), reader);
                    {
                        string valueField = reader.ReadString();
                        if (valueField != null)
                            obj.session = valueField;
                    }
                    break;
                case 6:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginParamsData(), reader);
                    {
                        // reLogin is a plain int read with no check, so a field-6 entry always
                        // overwrites the member.
                        int valueField = reader.ReadInt32();
                        obj.reLogin = valueField;
                    }
                    break;
                case 7:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginParamsData(), reader);
                    {
                        string valueField = reader.ReadString();
                        if (valueField != null)
                            obj.version = valueField;
                    }
                    break;
                case 8:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginParamsData(), reader);
                    {
                        string valueField = reader.ReadString();
                        if (valueField != null)
                            obj.deviceId = valueField;
                    }
                    break;
                case 9:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginParamsData(), reader);
                    {
                        // pspType, field 9, is handled the same way as reLogin.
                        int valueField = reader.ReadInt32();
                        obj.pspType = valueField;
                    }
                    break;
                default:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginParamsData(), reader);
                    // Other field numbers are stored on obj as extension data.
                    reader.AppendExtensionData(obj);
                    break;
            }
        // An empty stream still returns a new LoginParamsData.
        if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LoginParamsData(), reader);
        return obj;
    }
    /// <summary>
    /// Holds a single int64 in field 1. When data is 0, the encoded message contains no known field
    /// at all.
    /// </summary>
    private static void Write(global::netData.LongData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::netData.LongData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.LongData), obj.GetType());
        {
            long valueField = obj.data;
            if (valueField != default(long))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                // WriteInt64 emits a plain varint, so small positive values take few bytes and
                // negatives take ten.
                ProtoWriter.WriteInt64(valueField, writer);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads field 1 into data and stores anything else as extension data.
    /// </summary>
    private static global::netData.LongData Read(global::netData.LongData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LongData(), reader);
                    {
                        long valueField = reader.ReadInt64();
                        // Direct assignment; with repeated field-1 entries the last one is kept.
                        obj.data = valueField;
                    }
                    break;
                default:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LongData(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        // Covers the zero-length encoding that Write produces for data == 0, so the result is a
        // LongData whose data is 0.
        if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LongData(), reader);
        return obj;
    }
    /// <summary>
    /// Writes datas as repeated field 1, one varint per element with no packing. A null or empty
    /// list writes nothing.
    /// </summary>
    private static void Write(global::netData.LongDatas obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::netData.LongDatas))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.LongDatas), obj.GetType());
        if (obj.datas != null)
        {
            {
                List<long> listValue = obj.datas;
                foreach (long item in listValue)
                {
                    // Each element gets its own header, including zero values. Example: [0, 5]
                    // emits two field-1 entries.
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt64(item, writer);
                }
            }

        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads field 1 in either list encoding and appends the values to datas.
    /// </summary>
    private static global::netData.LongDatas Read(global::netData.LongDatas obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LongDatas(), reader);
                    {
                        // Values are appended after any entries already on obj.datas.
                        List<long> listValue = obj.datas ?? new List<long>();
                        // A wire type other than String means plain varints, read one per header
                        // until a different field number appears.
                        if (reader.WireType != global::ProtoBuf.WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                listValue.Add(reader.ReadInt64());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            // A String wire type means a packed block. It is read varint by varint
                            // until HasSubValue returns false, then closed with EndSubItem.
                            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) listValue.Add(reader.ReadInt64());
                            ProtoReader.EndSubItem(token_item, reader);
                        }
                    }
                    break;
                default:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LongDatas(), reader);
                    // Unknown fields are kept on obj.
                    reader.AppendExtensionData(obj);
                    break;
            }
        if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LongDatas(), reader);
        return obj;
    }
    /// <summary>
    /// Writes a long key in field 1 and an int value in field 2, each omitted when zero. Example:
    /// key 42 with value 0 writes only field 1.
    /// </summary>
    private static void Write(global::netData.LongIntData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::netData.LongIntData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.LongIntData), obj.GetType());
        {
            long valueField = obj.key;
            if (valueField != default(long))
            {
                // The key uses WriteInt64 and the value uses WriteInt32. Read must use the
                // matching widths, ReadInt64 and ReadInt32.
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt64(valueField, writer);
            }
        }
        {
            int valueField = obj.value;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(valueField, writer);
            }
        }
        // Extension data goes after both known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads key and value by field number, keeping anything else as extension data. An empty
    /// stream yields a LongIntData with both at zero.
    /// </summary>
    private static global::netData.LongIntData Read(global::netData.LongIntData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LongIntData(), reader);
                    {
                        long valueField = reader.ReadInt64();
                        // Direct assignment; a repeated field 1 keeps its last value.
                        obj.key = valueField;
                    }
                    break;
                case 2:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LongIntData(), reader);
                    {
                        int valueField = reader.ReadInt32();
                        // The value is read with ReadInt32 to match WriteInt32 in the Write above.
                        obj.value = valueField;
                    }
                    break;
                default:
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LongIntData(), reader);
                    // Unrecognized fields are stored on obj so a later Write can emit them again.
                    reader.AppendExtensionData(obj);
                    break;
            }
        // Ensures a non-null result when the stream held no fields.
        if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::netData.LongIntData(), reader);
        return obj;
    }
}
