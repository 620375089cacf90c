/*
 * Encodes and decodes several message types in protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter, as part of the partial ProtocolSeralizer TypeModel. Each Read loops
 * over field headers and creates its target only when the first field arrives, registering it with
 * NoteObject. It then dispatches on the field number, sends field numbers it has no case for into
 * the object's extension data, and returns a new instance if no field arrives at all. Each Write
 * first checks the exact runtime type, then emits only fields that differ from their defaults in
 * ascending field-number order, and appends extension data last. Nested messages are bracketed by
 * StartSubItem and EndSubItem, and the overloads call one another for nested types, so each
 * Write's field numbers and wire types must agree with the cases of the matching Read.
 */
using netData;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ProtocolSeralizer : TypeModel
{
    /// <summary>
    /// Decodes an OperateData, filling the passed value when there is one; OperatesData uses it for
    /// each list element. The loop ends once ReadFieldHeader returns zero or less, at the end of
    /// the current sub-message or stream. Every case ends with continue, so only field numbers
    /// without a case fall through to the extension-data code below the switch.
    /// </summary>
    private static OperateData Read(OperateData value, ProtoReader reader)
    {
        // num is the field number of the header just read. token is shared by all nested-message
        // cases, and each case opens and closes its own sub-item before the next case can reuse
        // it.
        int num;
        SubItemToken token;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The target is created lazily because any field may be the first to arrive,
                    // so every case repeats this guard. NoteObject registers the new instance with
                    // the reader before its fields are filled.
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // A varint field; a header for field 1 with wire type 0 is the single tag byte
                    // (1 << 3) | 0 = 8.
                    value.id = reader.ReadInt32();
                    continue;

                case 2:
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.operateType = reader.ReadInt32();
                    continue;

                case 3:
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // These times are read with ReadInt64, so varints beyond the Int32 range are
                    // accepted here, whereas OperateTimeCycleData reads its time fields with
                    // ReadInt32.
                    value.startTime = reader.ReadInt64();
                    continue;

                case 4:
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.endTime = reader.ReadInt64();
                    continue;

                case 5:
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.noticeTime = reader.ReadInt64();
                    continue;

                case 6:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Repeated message field: each occurrence is a separate length-delimited
                    // sub-message carrying the same field number, and each decoded element is
                    // appended to dayList.
                    List<OperateTimeCycleData> dayList = value.dayList;
                    if (dayList == null)
                    {
                        dayList = new List<OperateTimeCycleData>();
                    }
                    // The current field number is captured so that TryReadFieldHeader consumes the
                    // next header only when it repeats this number. A different number ends the do
                    // loop and is left for the outer while to read.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        token = ProtoReader.StartSubItem(reader);
                        // Passing null makes each element a fresh OperateTimeCycleData. Because
                        // that Read returns a new instance even for an empty sub-message, one
                        // element is added per occurrence, including empty ones.
                        OperateTimeCycleData item = Read((OperateTimeCycleData)null, reader);
                        // EndSubItem must pair with the StartSubItem above it; it returns the
                        // reader to the enclosing message's bounds so the next header is read at
                        // the outer level.
                        ProtoReader.EndSubItem(token, reader);
                        dayList.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                case 7:
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.timeStyle = reader.ReadInt32();
                    continue;

                case 8:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // The string is assigned only when ReadString yields non-null, so a value
                    // already set on the object is never replaced with null. The same rule applies
                    // to every string case.
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        value.tab = text;
                    }
                    continue;
                }
                case 9:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    string text2 = reader.ReadString();
                    if (text2 != null)
                    {
                        value.tabImg = text2;
                    }
                    continue;
                }
                case 10:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    string text3 = reader.ReadString();
                    if (text3 != null)
                    {
                        value.title = text3;
                    }
                    continue;
                }
                case 11:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    string text4 = reader.ReadString();
                    if (text4 != null)
                    {
                        value.titleImg = text4;
                    }
                    continue;
                }
                case 12:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    string text5 = reader.ReadString();
                    if (text5 != null)
                    {
                        value.desc = text5;
                    }
                    continue;
                }
                case 13:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    string text6 = reader.ReadString();
                    if (text6 != null)
                    {
                        value.descImg = text6;
                    }
                    continue;
                }
                case 14:
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.awardType = reader.ReadInt32();
                    continue;

                case 15:
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.awardSelectNum = reader.ReadInt32();
                    continue;

                case 16:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Same repeated-message pattern as dayList: each field-16 occurrence is
                    // decoded from null into a new OperateAwardData and appended.
                    List<OperateAwardData> awardList = value.awardList;
                    if (awardList == null)
                    {
                        awardList = new List<OperateAwardData>();
                    }
                    int awardFieldNumber = reader.FieldNumber;
                    do
                    {
                        token = ProtoReader.StartSubItem(reader);
                        OperateAwardData item = Read((OperateAwardData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        awardList.Add(item);
                    }
                    while (reader.TryReadFieldHeader(awardFieldNumber));
                    continue;
                }
                case 17:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    List<OperateAttrData> attrAwardList = value.attrAwardList;
                    if (attrAwardList == null)
                    {
                        attrAwardList = new List<OperateAttrData>();
                    }
                    int attrFieldNumber = reader.FieldNumber;
                    do
                    {
                        token = ProtoReader.StartSubItem(reader);
                        // The attribute awards use their own element type, OperateAttrData, but
                        // follow the same one-sub-message-per-occurrence layout.
                        OperateAttrData item = Read((OperateAttrData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        attrAwardList.Add(item);
                    }
                    while (reader.TryReadFieldHeader(attrFieldNumber));
                    continue;
                }
                case 18:
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // A varint decoded as a boolean; the writers in this file emit booleans only
                    // when they are true.
                    value.hot = reader.ReadBoolean();
                    continue;

                case 19:
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.order = reader.ReadInt32();
                    continue;

                case 20:
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.delayTime = reader.ReadInt64();
                    continue;

                case 21:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Repeated int32 field. It accepts both protobuf encodings whatever form the
                    // sender used.
                    List<int> cycleList = value.cycleList;
                    if (cycleList == null)
                    {
                        cycleList = new List<int>();
                    }
                    // The packed form arrives as one length-delimited field (wire type 2). For
                    // field 21 its tag is (21 << 3) | 2 = 170, followed by a byte length and then
                    // back-to-back varints. Any other wire type means the unpacked form, with one
                    // header per value, read by the do loop.
                    if (reader.WireType != WireType.String)
                    {
                        int fieldNumber2 = reader.FieldNumber;
                        do
                        {
                            cycleList.Add(reader.ReadInt32());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber2));
                    }
                    else
                    {
                        SubItemToken token2 = ProtoReader.StartSubItem(reader);
                        // HasSubValue reports whether another varint remains before the packed
                        // block ends, so a zero-length block adds nothing.
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            cycleList.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(token2, reader);
                    }
                    continue;
                }
                case 22:
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.tempId = reader.ReadInt32();
                    continue;

                case 23:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    List<int> reqTypeList = value.reqTypeList;
                    if (reqTypeList == null)
                    {
                        reqTypeList = new List<int>();
                    }
                    // Same dual handling as cycleList. For field 23 the packed tag is (23 << 3) |
                    // 2 = 186; otherwise each value carries its own header.
                    if (reader.WireType != WireType.String)
                    {
                        int fieldNumber3 = reader.FieldNumber;
                        do
                        {
                            reqTypeList.Add(reader.ReadInt32());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber3));
                    }
                    else
                    {
                        SubItemToken token3 = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            reqTypeList.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(token3, reader);
                    }
                    continue;
                }
                case 24:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Singular nested message: the current charData is handed to Read so the
                    // sub-message can be decoded into it. The result replaces the field only when
                    // it is non-null.
                    OperateCharData existing = value.charData;
                    token = ProtoReader.StartSubItem(reader);
                    OperateCharData operateCharData = Read(existing, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (operateCharData != null)
                    {
                        value.charData = operateCharData;
                    }
                    continue;
                }
                case 25:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    string text8 = reader.ReadString();
                    if (text8 != null)
                    {
                        value.name = text8;
                    }
                    continue;
                }
                case 26:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    List<OperateReqData> openReqList = value.openReqList;
                    if (openReqList == null)
                    {
                        openReqList = new List<OperateReqData>();
                    }
                    // Requirement entries for field 26 are each decoded from null into a new
                    // OperateReqData by the Read below and appended in arrival order.
                    int reqFieldNumber = reader.FieldNumber;
                    do
                    {
                        token = ProtoReader.StartSubItem(reader);
                        OperateReqData item = Read((OperateReqData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        openReqList.Add(item);
                    }
                    while (reader.TryReadFieldHeader(reqFieldNumber));
                    continue;
                }
                case 27:
                {
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // invitedAwardList reuses the OperateAwardData decoder from field 16 under
                    // field number 27, so the two lists differ only in their field number on the
                    // wire.
                    List<OperateAwardData> invitedAwardList = value.invitedAwardList;
                    if (invitedAwardList == null)
                    {
                        invitedAwardList = new List<OperateAwardData>();
                    }
                    int invitedFieldNumber = reader.FieldNumber;
                    do
                    {
                        token = ProtoReader.StartSubItem(reader);
                        OperateAwardData item = Read((OperateAwardData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        invitedAwardList.Add(item);
                    }
                    while (reader.TryReadFieldHeader(invitedFieldNumber));
                    continue;
                }
                case 28:
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.sign = reader.ReadInt32();
                    continue;

                case 29:
                    if (value == null)
                    {
                        OperateData created = new OperateData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.rechId = reader.ReadInt32();
                    continue;
            }
            // Reached only for positive field numbers without a case. AppendExtensionData stores
            // the raw field in the object's extension storage so that
            // ProtoWriter.AppendExtensionData can write it back later rather than dropping it. The
            // object must exist first, hence the guard.
            if (value == null)
            {
                OperateData created = new OperateData();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.AppendExtensionData(value);
        }
        // Input with no fields, such as an empty sub-message, still produces a new registered
        // instance, so callers never receive null from this method.
        if (value == null)
        {
            value = new OperateData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Encodes OperateDData as field 1, id as a varint when nonzero, and field 2, charData as a
    /// length-delimited sub-message when non-null. This is the reverse of Read(OperateDData) below.
    /// value must be non-null, since GetType is called on it.
    /// </summary>
    private static void Write(OperateDData value, ProtoWriter dest)
    { //OperateDData
        // Exact type match is required: a subclass could carry fields this method does not know
        // about, so ThrowUnexpectedSubtype rejects it instead of writing a partial message.
        if (value.GetType() != typeof(OperateDData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(OperateDData), value.GetType());
        }
        int id = value.id;
        // Zero is the default and is omitted. For example, id 0 writes no bytes, while id 5 writes
        // the tag byte 8 followed by 5. A reader that never sees field 1 leaves id at whatever the
        // object already holds.
        if (id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(id, dest);
        }
        OperateCharData text = value.charData;
        if (text != null)
        {
            // A nested message is written with WireType.String, meaning length-delimited.
            // StartSubItem reserves the length prefix and EndSubItem fills it in once the nested
            // Write has emitted its bytes, so that Write must run between the two calls.
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(text, dest);
            ProtocolSeralizer.Write(text, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        // Extension data captured during Read is appended after all known fields.
        ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Decodes OperateDData with the same loop shape as OperateData, with two known fields; every
    /// other field number goes to extension data.
    /// </summary>
    private static OperateDData Read(OperateDData value, ProtoReader reader)
    {
        int num;
        SubItemToken token;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        OperateDData created = new OperateDData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.id = reader.ReadInt32();
                    continue;

                case 2:
                {
                    if (value == null)
                    {
                        OperateDData created = new OperateDData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // As in OperateData's field 24, the existing charData is passed so decoding
                    // fills it, and it is replaced only by a non-null result.
                    OperateCharData existing = value.charData;
                    token = ProtoReader.StartSubItem(reader);
                    OperateCharData operateCharData = Read(existing, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (operateCharData != null)
                    {
                        value.charData = operateCharData;
                    }
                    continue;
                }
            }
            if (value == null)
            {
                OperateDData created = new OperateDData();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.AppendExtensionData(value);
        }
        if (value == null)
        {
            value = new OperateDData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Encodes OperateReqData, the element type of openReqList, as up to four fields. value must be
    /// non-null.
    /// </summary>
    private static void Write(OperateReqData value, ProtoWriter dest)
    { //OperateReqData
        if (value.GetType() != typeof(OperateReqData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(OperateReqData), value.GetType());
        }
        int reqType = value.reqType;
        if (reqType != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(reqType, dest);
        }
        int reqValue = value.value;
        if (reqValue != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(reqValue, dest);
        }
        // @operator escapes the C# keyword. Both null and the empty string skip field 3, so an
        // empty operator is not transmitted, and the reader keeps the field's existing value.
        string text = value.@operator;
        if (text != null && text != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(text, dest);
        }
        int reqValue2 = value.value2;
        if (reqValue2 != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(reqValue2, dest);
        }
        ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Decodes one OperateReqData sub-message. The OperateData field-26 case calls it with null for
    /// each element, so it normally builds a new instance.
    /// </summary>
    private static OperateReqData Read(OperateReqData value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        OperateReqData created = new OperateReqData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.reqType = reader.ReadInt32();
                    continue;

                case 2:
                    if (value == null)
                    {
                        OperateReqData created = new OperateReqData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.value = reader.ReadInt32();
                    continue;

                case 3:
                {
                    if (value == null)
                    {
                        OperateReqData created = new OperateReqData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        value.@operator = text;
                    }
                    continue;
                }
                case 4:
                    if (value == null)
                    {
                        OperateReqData created = new OperateReqData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.value2 = reader.ReadInt32();
                    continue;
            }
            if (value == null)
            {
                OperateReqData created = new OperateReqData();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.AppendExtensionData(value);
        }
        if (value == null)
        {
            value = new OperateReqData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Encodes OperatesData as one field-1 sub-message per list element, in list order. A null or
    /// empty list writes no list bytes, and message-typed elements are never packed.
    /// </summary>
    private static void Write(OperatesData value, ProtoWriter dest)
    { //OperatesData
        if (value.GetType() != typeof(OperatesData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(OperatesData), value.GetType());
        }
        List<OperateData> list = value.list;
        if (list != null)
        {
            using (List<OperateData>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    // Each element is written through Write(OperateData) between its own
                    // StartSubItem and EndSubItem, giving each one its own length prefix.
                    OperateData current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(current, dest);
                    ProtocolSeralizer.Write(current, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Decodes OperatesData. Field 1 is its only known field; every other number goes to extension
    /// data.
    /// </summary>
    private static OperatesData Read(OperatesData value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (value == null)
                {
                    OperatesData created = new OperatesData();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                List<OperateData> list = value.list;
                if (list == null)
                {
                    list = new List<OperateData>();
                }
                // A run of consecutive field-1 entries is consumed in one pass. If they are
                // interleaved with other fields, the outer loop reaches field 1 again and
                // appending continues.
                int fieldNumber = reader.FieldNumber;
                SubItemToken token;
                do
                {
                    token = ProtoReader.StartSubItem(reader);
                    // Each element starts from null, so every entry becomes a new OperateData,
                    // never a merge into an earlier one.
                    OperateData item = Read((OperateData)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                if (value == null)
                {
                    OperatesData created = new OperatesData();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                reader.AppendExtensionData(value);
            }
        }
        if (value == null)
        {
            value = new OperatesData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Encodes OperateTimeCycleData, the element type of OperateData.dayList. Its time fields are
    /// 32-bit here, and the bool is written only when true. value must be non-null.
    /// </summary>
    private static void Write(OperateTimeCycleData value, ProtoWriter dest)
    { //OperateTimeCycleData
        if (value.GetType() != typeof(OperateTimeCycleData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(OperateTimeCycleData), value.GetType());
        }
        int startTime = value.startTime;
        if (startTime != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(startTime, dest);
        }
        int endTime = value.endTime;
        if (endTime != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(endTime, dest);
        }
        int noticeTime = value.noticeTime;
        if (noticeTime != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(noticeTime, dest);
        }
        bool endIsHide = value.endIsHide;
        // false is the default and is omitted. true writes header (4 << 3) | 0 = 32 followed by
        // the varint 1.
        if (endIsHide)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(endIsHide, dest);
        }
        ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Decodes one OperateTimeCycleData. The four cases mirror the writer's field numbers, and
    /// extension data collects anything else.
    /// </summary>
    private static OperateTimeCycleData Read(OperateTimeCycleData value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        OperateTimeCycleData created = new OperateTimeCycleData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.startTime = reader.ReadInt32();
                    continue;

                case 2:
                    if (value == null)
                    {
                        OperateTimeCycleData created = new OperateTimeCycleData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.endTime = reader.ReadInt32();
                    continue;

                case 3:
                    if (value == null)
                    {
                        OperateTimeCycleData created = new OperateTimeCycleData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.noticeTime = reader.ReadInt32();
                    continue;

                case 4:
                    if (value == null)
                    {
                        OperateTimeCycleData created = new OperateTimeCycleData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.endIsHide = reader.ReadBoolean();
                    continue;
            }
            if (value == null)
            {
                OperateTimeCycleData created = new OperateTimeCycleData();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.AppendExtensionData(value);
        }
        if (value == null)
        {
            value = new OperateTimeCycleData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Encodes PayOrderData as a nonzero id at field 1 and a non-empty order string at field 2.
    /// value must be non-null.
    /// </summary>
    private static void Write(PayOrderData value, ProtoWriter dest)
    { //PayOrderData
        if (value.GetType() != typeof(PayOrderData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PayOrderData), value.GetType());
        }
        int id = value.id;
        if (id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(id, dest);
        }
        string text = value.order;
        if (text != null && text != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(text, dest);
        }
        ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Decodes PayOrderData. A null string from ReadString leaves order unchanged.
    /// </summary>
    private static PayOrderData Read(PayOrderData value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        PayOrderData created = new PayOrderData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.id = reader.ReadInt32();
                    continue;

                case 2:
                {
                    if (value == null)
                    {
                        PayOrderData created = new PayOrderData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        value.order = text;
                    }
                    continue;
                }
            }
            if (value == null)
            {
                PayOrderData created = new PayOrderData();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.AppendExtensionData(value);
        }
        if (value == null)
        {
            value = new PayOrderData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Encodes PayParamsData as up to eight fields. Each is skipped when it holds its default: zero
    /// for numbers, null or empty for strings. value must be non-null.
    /// </summary>
    private static void Write(PayParamsData value, ProtoWriter dest)
    { //PayParamsData
        if (value.GetType() != typeof(PayParamsData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PayParamsData), value.GetType());
        }
        double amount = value.amount;
        // Negative zero compares equal to 0.0 and is also omitted. NaN compares unequal to zero,
        // so it is written.
        if (amount != 0.0)
        {
            // A double goes on the wire as Fixed64, eight bytes in IEEE 754 little-endian order,
            // so this header is (1 << 3) | 1 = 9.
            ProtoWriter.WriteFieldHeader(1, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(amount, dest);
        }
        string text = value.cporderno;
        if (text != null && text != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(text, dest);
        }
        string text2 = value.forderno;
        if (text2 != null && text2 != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(text2, dest);
        }
        // paytime is a 32-bit varint; values above Int32.MaxValue cannot be held in this field.
        int paytime = value.paytime;
        if (paytime != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(paytime, dest);
        }
        string text3 = value.psp;
        if (text3 != null && text3 != "")
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(text3, dest);
        }
        int cid = value.cid;
        if (cid != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(cid, dest);
        }
        int state = value.state;
        if (state != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(state, dest);
        }
        int rechId = value.rechId;
        if (rechId != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(rechId, dest);
        }
        // Unknown fields kept on the object are written after field 8, so they go out after all
        // known fields.
        ProtoWriter.AppendExtensionData(value, dest);
    }
}
