/*
 * Converts several netData admin records to and from the protobuf wire format inside a TypeModel
 * subclass. Each Write rejects any subclass instance, emits its fields in ascending field-number
 * order with varint or length-delimited wire types, and ends by re-emitting stored extension data.
 * Each Read assigns known field numbers to members and routes any other field into the object's
 * extension data, so unknown fields survive the round trip. The union list record nests union
 * records as length-delimited sub-items, so its Write and Read call the union record's own Write
 * and Read between StartSubItem and EndSubItem on the same writer or reader. The hero and item
 * writers emit every field even when zero. The request writer emits its first two fields
 * unconditionally and the rest only when non-default, and the condition and union writers skip
 * every zero number and every null or empty string.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtocolSeralizer : TypeModel
{
    /// <summary>
    /// ProtocolSeralizer pairs a static Write and Read per netData message type. Each Read loops
    /// until ReadFieldHeader returns 0, which marks the end of the message or of the enclosing
    /// sub-item. A non-null obj is filled in place: only fields present on the wire are overwritten,
    /// and the rest keep the values they already had.
    /// </summary>
    private static netData.AdminEquipData Read(netData.AdminEquipData obj, ProtoReader reader)
    {
        // Fields may arrive in any order and may repeat. For a repeated scalar field the later
        // value overwrites the earlier one, because each arm simply assigns.
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                // Creation waits until the first field is seen, so an empty message with a null
                // obj still reaches the fallback after the loop. Every arm repeats this null check
                // because any field can be the first one on the wire.
                if (obj == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    // NoteObject registers the new instance with the reader before its fields are
                    // filled, so the reader knows about the object while the rest of this message
                    // is still being read.
                    ProtoReader.NoteObject(adminEquipData, reader);
                    obj = adminEquipData;
                }

                // Field 1 is decoded as a 64-bit varint to match the long id. Fields 2 to 7 use
                // ReadInt32, so the writer must use the same widths for these numbers.
                long value = reader.ReadInt64();
                obj.id = value;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, reader);
                    obj = adminEquipData;
                }

                int value = reader.ReadInt32();
                obj.tempId = value;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, reader);
                    obj = adminEquipData;
                }

                int value = reader.ReadInt32();
                obj.fightVal = value;
            }
            else if (field == 4)
            {
                if (obj == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, reader);
                    obj = adminEquipData;
                }

                int value = reader.ReadInt32();
                obj.intenLv = value;
            }
            else if (field == 5)
            {
                if (obj == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, reader);
                    obj = adminEquipData;
                }

                int value = reader.ReadInt32();
                obj.refineLv = value;
            }
            else if (field == 6)
            {
                if (obj == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, reader);
                    obj = adminEquipData;
                }

                int value = reader.ReadInt32();
                obj.washNum = value;
            }
            else if (field == 7)
            {
                if (obj == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, reader);
                    obj = adminEquipData;
                }

                int value = reader.ReadInt32();
                obj.ctTime = value;
            }
            else
            {
                // Any field number other than 1 to 7 ends up here. AppendExtensionData keeps the
                // field's raw bytes on obj, so a writer that calls ProtoWriter.AppendExtensionData
                // on the same object can emit them again.
                if (obj == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, reader);
                    obj = adminEquipData;
                }

                reader.AppendExtensionData(obj);
            }

        // This branch runs only when obj came in null and no field header was read, as with a
        // zero-length sub-item. A default instance is built here, so this method never returns
        // null.
        if (obj == null)
        {
            netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
            ProtoReader.NoteObject(adminEquipData, reader);
            obj = adminEquipData;
        }

        // When the caller passed a non-null obj, this is that same reference, updated in place.
        return obj;
    }

    private static void Write(netData.AdminHeroData obj, ProtoWriter writer)
    {
        // Only the exact type is accepted. An instance of a subclass throws through
        // ThrowUnexpectedSubtype instead of being written with only the base members.
        if (obj.GetType() != typeof(netData.AdminHeroData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.AdminHeroData), obj.GetType());
        // All seven fields are written unconditionally, even at zero. A hero whose members are all
        // 0 still costs seven one-byte headers plus seven one-byte varints, which is 14 bytes
        // before any extension data.
        long id = obj.id;
        // WireType.Variant is protobuf wire type 0, the varint that ReadInt64 and ReadInt32 expect
        // on the read side. Fields 1 to 15 take a one-byte header, for example (1 << 3) | 0 =
        // 0x08.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(id, writer);
        int tempId = obj.tempId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        // Under the varint encoding a negative Int32 is sign-extended to 64 bits. So tempId = -1
        // takes ten bytes, while small positive values such as 5 take one.
        ProtoWriter.WriteInt32(tempId, writer);
        int lv = obj.lv;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(lv, writer);
        int fightVal = obj.fightVal;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(fightVal, writer);
        int star = obj.star;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(star, writer);
        int isBt = obj.isBt;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(isBt, writer);
        int ctTime = obj.ctTime;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(ctTime, writer);
        // Stored extension fields go after the known ones. Protobuf readers accept fields in any
        // order, so this position does not change how the message decodes.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static netData.AdminHeroData Read(netData.AdminHeroData obj, ProtoReader reader)
    {
        int field;
        // The numbers below mirror Write: 1 id, 2 tempId, 3 lv, 4 fightVal, 5 star, 6 isBt, 7
        // ctTime. If a number changes on one side only, its value lands in the wrong member or in
        // extension data.
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                if (obj == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, reader);
                    obj = adminHeroData;
                }

                // The id is the only 64-bit member of this record. Reading it with ReadInt32 would
                // not match the 64-bit width used by WriteInt64 for the same field.
                long value = reader.ReadInt64();
                obj.id = value;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, reader);
                    obj = adminHeroData;
                }

                int value = reader.ReadInt32();
                obj.tempId = value;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, reader);
                    obj = adminHeroData;
                }

                int value = reader.ReadInt32();
                obj.lv = value;
            }
            else if (field == 4)
            {
                if (obj == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, reader);
                    obj = adminHeroData;
                }

                int value = reader.ReadInt32();
                obj.fightVal = value;
            }
            else if (field == 5)
            {
                if (obj == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, reader);
                    obj = adminHeroData;
                }

                int value = reader.ReadInt32();
                obj.star = value;
            }
            else if (field == 6)
            {
                if (obj == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, reader);
                    obj = adminHeroData;
                }

                int value = reader.ReadInt32();
                obj.isBt = value;
            }
            else if (field == 7)
            {
                if (obj == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, reader);
                    obj = adminHeroData;
                }

                int value = reader.ReadInt32();
                obj.ctTime = value;
            }
            else
            {
                // Field numbers outside 1 to 7 are preserved as extension data on obj instead of
                // being discarded.
                if (obj == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, reader);
                    obj = adminHeroData;
                }

                reader.AppendExtensionData(obj);
            }

        // Same empty-input fallback as in the other readers: a null obj with no fields on the wire
        // still yields a fresh instance.
        if (obj == null)
        {
            netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
            ProtoReader.NoteObject(adminHeroData, reader);
            obj = adminHeroData;
        }

        return obj;
    }

    private static void Write(netData.AdminItemData obj, ProtoWriter writer)
    {
        // Writing a subclass instance fails fast here, before any bytes are emitted for this
        // record.
        if (obj.GetType() != typeof(netData.AdminItemData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.AdminItemData), obj.GetType());
        // All four fields are always written. For example id = 300 becomes header 0x08 plus the
        // two-byte varint 0xAC 0x02, so three bytes, and each zero field costs two bytes.
        long id = obj.id;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(id, writer);
        int tempId = obj.tempId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(tempId, writer);
        int itemNum = obj.itemNum;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(itemNum, writer);
        int ctTime = obj.ctTime;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(ctTime, writer);
        // Any unknown fields captured by an earlier Read on this object are written back after
        // field 4.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static netData.AdminItemData Read(netData.AdminItemData obj, ProtoReader reader)
    {
        int field;
        // Expected numbers are 1 id (Int64), 2 tempId, 3 itemNum and 4 ctTime (Int32), the same
        // layout the Write above produces.
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                if (obj == null)
                {
                    netData.AdminItemData adminItemData = new netData.AdminItemData();
                    ProtoReader.NoteObject(adminItemData, reader);
                    obj = adminItemData;
                }

                // Width must stay in step with WriteInt64 in the matching Write, or the id is
                // decoded with the wrong width.
                long value = reader.ReadInt64();
                obj.id = value;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    netData.AdminItemData adminItemData = new netData.AdminItemData();
                    ProtoReader.NoteObject(adminItemData, reader);
                    obj = adminItemData;
                }

                int value = reader.ReadInt32();
                obj.tempId = value;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    netData.AdminItemData adminItemData = new netData.AdminItemData();
                    ProtoReader.NoteObject(adminItemData, reader);
                    obj = adminItemData;
                }

                int value = reader.ReadInt32();
                obj.itemNum = value;
            }
            else if (field == 4)
            {
                if (obj == null)
                {
                    netData.AdminItemData adminItemData = new netData.AdminItemData();
                    ProtoReader.NoteObject(adminItemData, reader);
                    obj = adminItemData;
                }

                int value = reader.ReadInt32();
                obj.ctTime = value;
            }
            else
            {
                // Unrecognised field numbers are kept on obj as extension data, so a later Write
                // of the same object can still emit them.
                if (obj == null)
                {
                    netData.AdminItemData adminItemData = new netData.AdminItemData();
                    ProtoReader.NoteObject(adminItemData, reader);
                    obj = adminItemData;
                }

                reader.AppendExtensionData(obj);
            }

        // An empty payload with a null obj still produces a default AdminItemData instead of null.
        if (obj == null)
        {
            netData.AdminItemData adminItemData = new netData.AdminItemData();
            ProtoReader.NoteObject(adminItemData, reader);
            obj = adminItemData;
        }

        return obj;
    }

    private static void Write(netData.AdminReqInfo obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.AdminReqInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.AdminReqInfo), obj.GetType());
        // Fields 1 and 2 are written even when zero, so cid and reqType are present in every
        // encoded request. Fields 3 to 7 are written only when non-zero or non-empty.
        int cid = obj.cid;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(cid, writer);
        int reqType = obj.reqType;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(reqType, writer);
        int dataType = obj.dataType;
        // Because zero is skipped, a receiver cannot tell 0 from absent. Read then leaves dataType
        // at whatever the target object already held, which for a new instance is its constructed
        // value.
        if (dataType != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(dataType, writer);
        }

        string name = obj.name;
        // Null and the empty string are both left out, so either one produces no field 4 on the
        // wire.
        if (name != null && name != "")
        {
            // WireType.String is protobuf wire type 2, length-delimited. WriteString emits the
            // byte length followed by the encoded text.
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }

        int slv = obj.slv;
        if (slv != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(slv, writer);
        }

        int elv = obj.elv;
        if (elv != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(elv, writer);
        }

        // Field 7 is the only 64-bit member here. When equipId is 0 no bytes are written for it,
        // and Read leaves the target's value untouched.
        long equipId = obj.equipId;
        if (equipId != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt64(equipId, writer);
        }

        // Stored extension fields are appended after whichever optional fields were written.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static netData.AdminReqInfo Read(netData.AdminReqInfo obj, ProtoReader reader)
    {
        int field;
        // The field numbers match the Write above: 1 cid, 2 reqType, 3 dataType, 4 name, 5 slv, 6
        // elv, 7 equipId.
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                if (obj == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, reader);
                    obj = adminReqInfo;
                }

                int value = reader.ReadInt32();
                obj.cid = value;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, reader);
                    obj = adminReqInfo;
                }

                int value = reader.ReadInt32();
                obj.reqType = value;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, reader);
                    obj = adminReqInfo;
                }

                int value = reader.ReadInt32();
                obj.dataType = value;
            }
            else if (field == 4)
            {
                if (obj == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, reader);
                    obj = adminReqInfo;
                }

                // The guard only stops a null result from clearing an existing name. Any non-null
                // string, including an empty one, replaces the current value.
                string value = reader.ReadString();
                if (value != null) obj.name = value;
            }
            else if (field == 5)
            {
                if (obj == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, reader);
                    obj = adminReqInfo;
                }

                int value = reader.ReadInt32();
                obj.slv = value;
            }
            else if (field == 6)
            {
                if (obj == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, reader);
                    obj = adminReqInfo;
                }

                int value = reader.ReadInt32();
                obj.elv = value;
            }
            else if (field == 7)
            {
                if (obj == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, reader);
                    obj = adminReqInfo;
                }

                // This must be read as Int64 to match WriteInt64 for field 7. A mismatched width
                // would decode equipId wrongly.
                long value = reader.ReadInt64();
                obj.equipId = value;
            }
            else
            {
                // Field numbers other than 1 to 7 go into extension data on obj.
                if (obj == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, reader);
                    obj = adminReqInfo;
                }

                reader.AppendExtensionData(obj);
            }

        // When no header was read and obj was null, a fresh AdminReqInfo is created and returned.
        if (obj == null)
        {
            netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
            ProtoReader.NoteObject(adminReqInfo, reader);
            obj = adminReqInfo;
        }

        return obj;
    }

    private static void Write(netData.AdminUnionCond obj, ProtoWriter writer)
    {
        // An exact type match is required before any field is written.
        if (obj.GetType() != typeof(netData.AdminUnionCond)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.AdminUnionCond), obj.GetType());
        // All five fields of this record are optional on the wire. A condition whose strings are
        // null or empty and whose numbers are 0 encodes as nothing except its extension data.
        string name = obj.name;
        if (name != null && name != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }

        // A zero level is omitted. With lv = 3 the bytes are header 0x10, which is (2 << 3) | 0,
        // followed by 0x03.
        int lv = obj.lv;
        if (lv != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(lv, writer);
        }

        // stime and etime follow the same skip-on-zero rule. A zero value leaves the matching
        // member of the reading object unchanged.
        int stime = obj.stime;
        if (stime != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(stime, writer);
        }

        int etime = obj.etime;
        if (etime != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(etime, writer);
        }

        int sort = obj.sort;
        if (sort != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(sort, writer);
        }

        // Extension fields captured by an earlier Read are written last.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static netData.AdminUnionCond Read(netData.AdminUnionCond obj, ProtoReader reader)
    {
        int field;
        // Expected numbers are 1 name, 2 lv, 3 stime, 4 etime and 5 sort, matching the Write
        // above.
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                if (obj == null)
                {
                    netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
                    ProtoReader.NoteObject(adminUnionCond, reader);
                    obj = adminUnionCond;
                }

                // A non-null string, even an empty one, overwrites name. Only a null result leaves
                // the existing value in place.
                string value = reader.ReadString();
                if (value != null) obj.name = value;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
                    ProtoReader.NoteObject(adminUnionCond, reader);
                    obj = adminUnionCond;
                }

                int value = reader.ReadInt32();
                obj.lv = value;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
                    ProtoReader.NoteObject(adminUnionCond, reader);
                    obj = adminUnionCond;
                }

                // Each numeric field is read as Int32, the same width WriteInt32 used.
                int value = reader.ReadInt32();
                obj.stime = value;
            }
            else if (field == 4)
            {
                if (obj == null)
                {
                    netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
                    ProtoReader.NoteObject(adminUnionCond, reader);
                    obj = adminUnionCond;
                }

                int value = reader.ReadInt32();
                obj.etime = value;
            }
            else if (field == 5)
            {
                if (obj == null)
                {
                    netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
                    ProtoReader.NoteObject(adminUnionCond, reader);
                    obj = adminUnionCond;
                }

                int value = reader.ReadInt32();
                obj.sort = value;
            }
            else
            {
                // Unknown field numbers are saved as extension data on obj.
                if (obj == null)
                {
                    netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
                    ProtoReader.NoteObject(adminUnionCond, reader);
                    obj = adminUnionCond;
                }

                reader.AppendExtensionData(obj);
            }

        // An empty message with a null obj yields a new default AdminUnionCond.
        if (obj == null)
        {
            netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
            ProtoReader.NoteObject(adminUnionCond, reader);
            obj = adminUnionCond;
        }

        return obj;
    }

    private static void Write(netData.AdminUnionListData obj, ProtoWriter writer)
    {
        // Subclass instances are rejected before any list element is written.
        if (obj.GetType() != typeof(netData.AdminUnionListData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.AdminUnionListData), obj.GetType());
        // Each element becomes its own field-1 entry, a repeated message that is not packed. A
        // null or empty list writes nothing for field 1.
        List<netData.AdminUnionNetData> list = obj.list;
        // The null-conditional comparison is false both for a null list and for an empty one,
        // because a lifted comparison against null yields false.
        if (list?.Count > 0)
        {
            // The first element is written before the while loop and the rest inside it, with
            // identical steps for each. The list must not be changed during the loop, or the
            // enumerator throws.
            List<netData.AdminUnionNetData>.Enumerator enumerator = list.GetEnumerator();
            if (enumerator.MoveNext())
            {
                netData.AdminUnionNetData current = enumerator.Current;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem opens a length-delimited frame and EndSubItem closes it and
                // supplies the length. So the nested Write must run between them, and the same
                // token must be passed back.
                SubItemToken token = ProtoWriter.StartSubItem(current, writer);
                // The element is handed straight to the nested Write, which calls GetType on it,
                // so each entry in the list must be non-null.
                Write(current, writer);
                ProtoWriter.EndSubItem(token, writer);
                while (enumerator.MoveNext())
                {
                    current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    token = ProtoWriter.StartSubItem(current, writer);
                    Write(current, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        // Extension data follows all the element frames.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static netData.AdminUnionListData Read(netData.AdminUnionListData obj, ProtoReader reader)
    {
        int field;
        // Field 1 is the only known field. Anything else is kept as extension data.
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                if (obj == null)
                {
                    netData.AdminUnionListData adminUnionListData = new netData.AdminUnionListData();
                    ProtoReader.NoteObject(adminUnionListData, reader);
                    obj = adminUnionListData;
                }

                // When obj.list is already populated, the decoded elements are appended to it, so
                // reading into an existing object keeps its earlier entries.
                List<netData.AdminUnionNetData> list = obj.list ?? new List<netData.AdminUnionNetData>();

                // fieldNumber holds 1, so the do-while can consume a run of consecutive field-1
                // headers in one pass. TryReadFieldHeader advances only when the next header has
                // that number. If another field comes between entries, the outer loop re-enters
                // this branch for the rest.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    // Each element is its own length-delimited frame. The token ties EndSubItem to
                    // this frame, so the nested Read stops at the frame boundary.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Passing null makes the nested Read build a fresh AdminUnionNetData for each
                    // frame, even a zero-length one. That Read never returns null, so no null
                    // entry is added.
                    netData.AdminUnionNetData item = Read((netData.AdminUnionNetData)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                // Field numbers other than 1 are stored as extension data on obj.
                if (obj == null)
                {
                    netData.AdminUnionListData adminUnionListData = new netData.AdminUnionListData();
                    ProtoReader.NoteObject(adminUnionListData, reader);
                    obj = adminUnionListData;
                }

                reader.AppendExtensionData(obj);
            }

        // A list message with no fields and a null obj still returns a new AdminUnionListData.
        if (obj == null)
        {
            netData.AdminUnionListData adminUnionListData = new netData.AdminUnionListData();
            ProtoReader.NoteObject(adminUnionListData, reader);
            obj = adminUnionListData;
        }

        return obj;
    }

    private static void Write(netData.AdminUnionNetData obj, ProtoWriter writer)
    {
        // The exact type check runs first, so a subclass throws before any field is written.
        if (obj.GetType() != typeof(netData.AdminUnionNetData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.AdminUnionNetData), obj.GetType());
        // All fifteen fields are skipped at 0, null or empty. A union with only lv = 5 set encodes
        // as two bytes: header 0x20, which is (4 << 3) | 0, then 0x05.
        long id = obj.id;
        if (id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(id, writer);
        }

        string name = obj.name;
        // name, shortName and headName each drop both null and the empty string, so neither one
        // appears on the wire.
        if (name != null && name != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }

        string shortName = obj.shortName;
        if (shortName != null && shortName != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(shortName, writer);
        }

        int lv = obj.lv;
        if (lv != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(lv, writer);
        }

        int memeberNum = obj.memeberNum;
        if (memeberNum != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(memeberNum, writer);
        }

        int fightValue = obj.fightValue;
        if (fightValue != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(fightValue, writer);
        }

        int headId = obj.headId;
        if (headId != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(headId, writer);
        }

        string headName = obj.headName;
        if (headName != null && headName != "")
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            ProtoWriter.WriteString(headName, writer);
        }

        // money and tMoney are the 64-bit members of this record and use WriteInt64. The reader
        // must use ReadInt64 for fields 9 and 10.
        long money = obj.money;
        if (money != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt64(money, writer);
        }

        long tMoney = obj.tMoney;
        if (tMoney != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt64(tMoney, writer);
        }

        int buildValue = obj.buildValue;
        if (buildValue != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(buildValue, writer);
        }

        int tBuildValue = obj.tBuildValue;
        if (tBuildValue != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tBuildValue, writer);
        }

        int examineNum = obj.examineNum;
        if (examineNum != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt32(examineNum, writer);
        }

        int eventNum = obj.eventNum;
        if (eventNum != 0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt32(eventNum, writer);
        }

        int createTime = obj.createTime;
        if (createTime != 0)
        {
            // Field 15 is the last number whose header fits in one byte, since 15 << 3 = 120,
            // which is below 128. Numbers from 16 up need a two-byte header.
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt32(createTime, writer);
        }

        // Stored unknown fields are appended after field 15.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static netData.AdminUnionNetData Read(netData.AdminUnionNetData obj, ProtoReader reader)
    {
        int field;
        // The numbering mirrors the Write above. Each arm assigns one member, and an omitted zero
        // or empty field leaves the member at its prior or constructed value.
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field == 1)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                // id is read as a 64-bit varint to match WriteInt64 in field 1.
                long value = reader.ReadInt64();
                obj.id = value;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                // Only a null result is ignored. An empty string read from the wire still replaces
                // name.
                string value = reader.ReadString();
                if (value != null) obj.name = value;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                string value = reader.ReadString();
                if (value != null) obj.shortName = value;
            }
            else if (field == 4)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                int value = reader.ReadInt32();
                obj.lv = value;
            }
            else if (field == 5)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                int value = reader.ReadInt32();
                obj.memeberNum = value;
            }
            else if (field == 6)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                int value = reader.ReadInt32();
                obj.fightValue = value;
            }
            else if (field == 7)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                int value = reader.ReadInt32();
                obj.headId = value;
            }
            else if (field == 8)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                // headName follows the same rule as name and shortName: any non-null value
                // overwrites the member.
                string value = reader.ReadString();
                if (value != null) obj.headName = value;
            }
            else if (field == 9)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                // Fields 9 and 10 are 64-bit and must stay paired with WriteInt64 in the matching
                // Write.
                long value = reader.ReadInt64();
                obj.money = value;
            }
            else if (field == 10)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                long value = reader.ReadInt64();
                obj.tMoney = value;
            }
            else if (field == 11)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                int value = reader.ReadInt32();
                obj.buildValue = value;
            }
            else if (field == 12)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                int value = reader.ReadInt32();
                obj.tBuildValue = value;
            }
            else if (field == 13)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                int value = reader.ReadInt32();
                obj.examineNum = value;
            }
            else if (field == 14)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                int value = reader.ReadInt32();
                obj.eventNum = value;
            }
            else if (field == 15)
            {
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                int value = reader.ReadInt32();
                obj.createTime = value;
            }
            else
            {
                // Any field number outside 1 to 15 is kept as extension data on obj.
                if (obj == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, reader);
                    obj = adminUnionNetData;
                }

                reader.AppendExtensionData(obj);
            }

        // This fallback supplies a new instance when the frame held no fields. The list reader
        // depends on it for zero-length element frames.
        if (obj == null)
        {
            netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
            ProtoReader.NoteObject(adminUnionNetData, reader);
            obj = adminUnionNetData;
        }

        // The result is never null: it is either the caller's obj or a newly created and
        // registered instance.
        return obj;
    }
}
