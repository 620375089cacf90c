/*
 * Serializes and deserializes several netData message types in the protobuf wire format, as part
 * of a TypeModel subclass. Each Read method loops over field headers until the reader reports the
 * end of the current message. It switches on the field number, creates the target object on first
 * need and fills the matching member. Each Write method rejects subclasses, emits every member
 * that differs from its default in ascending field-number order, then replays any unknown fields
 * kept from an earlier read. Nested messages are framed with StartSubItem/EndSubItem and handled
 * by the Read or Write overload that matches the element type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

using netData;

public sealed partial class ProtocolSeralizer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills an OperateAwardData from the reader, or creates one when instance is null, as it is
    /// for nested reads. It consumes fields until the reader signals the end of this message or
    /// sub-item, and returns the filled object.
    /// </summary>
    private static netData.OperateAwardData Read(netData.OperateAwardData instance, global::ProtoBuf.ProtoReader reader)
    {
        // Holds the current field number so that the repeated-field cases can pass it to
        // TryReadFieldHeader and stay on the same field.
        int fieldNumber;
        // ReadFieldHeader yields 0 at the end of the message or of the enclosing sub-item, which
        // stops the loop; fields may arrive in any order and are dispatched one at a time.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            case 1:
                // The object is created lazily in every branch and registered with the reader
                // through NoteObject right after construction, so an input with no fields still
                // reaches the fallback below instead of touching a null instance.
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                // A field that appears twice overwrites the earlier value, so the last occurrence
                // on the wire wins.
                instance.id = reader.ReadInt32();
                break;
            case 2:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                // Times are read as 64-bit varints, matching WriteInt64 on the writing side; the
                // other scalar members here are 32-bit.
                instance.startTime = reader.ReadInt64();
                break;
            case 3:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                instance.endTime = reader.ReadInt64();
                break;
            case 4:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                instance.idreceiveTimes = reader.ReadInt32();
                break;
            case 5:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                instance.hasIdreceiveTimes = reader.ReadInt32();
                break;
            case 6:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                instance.serverTimes = reader.ReadInt32();
                break;
            case 7:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                {
                    // When the instance already holds a list, the values read below are appended
                    // to it rather than replacing it, so values arriving in several separate runs
                    // accumulate.
                    var list = instance.reqValueList;
                    if (list == null) list = new List<int>();
                    // Accepts both encodings of a repeated int: packed (wire type String, one
                    // length-prefixed block of varints) or unpacked (one header per value). For
                    // example, the values 3 and 5 can arrive as a single field-7 block or as two
                    // separate field-7 entries.
                    if (reader.WireType == WireType.String)
                    {
                        // StartSubItem limits reading to the packed block's length, so HasSubValue
                        // turns false exactly at the block end; the returned token must be handed
                        // back to EndSubItem.
                        var oldToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each packed element is a plain varint with no header of its own; a
                        // zero-length block adds no items.
                        while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            list.Add(reader.ReadInt32());
                        }
                        global::ProtoBuf.ProtoReader.EndSubItem(oldToken, reader);
                    }
                    else
                    {
                        // The unpacked path has already consumed the first header, so it reads one
                        // value before checking for more.
                        do
                        {
                            list.Add(reader.ReadInt32());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                }
                break;
            case 8:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                {
                    // The repeated nested messages follow the same appending rule as the int list
                    // above: a non-null existing list grows instead of being replaced.
                    var list = instance.receiveNeedList;
                    if (list == null) list = new List<netData.OperateReqData>();
                    {
                        // TryReadFieldHeader consumes the next header only when it carries this
                        // same field number, so a run of consecutive field-8 entries is read here.
                        // Any other header is left for the outer loop, and a later, non-adjacent
                        // field-8 entry re-enters this case.
                        do
                        {
                            // Each element is a length-prefixed sub-message; StartSubItem bounds
                            // the nested Read to that length so the nested loop ends at the
                            // element's end rather than at the parent's.
                            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Passing a typed null picks the OperateReqData overload and makes it
                            // build a fresh element.
                            var item = Read((netData.OperateReqData)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                }
                break;
            case 9:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                {
                    // The award entries are decoded the same way as the requirement list above,
                    // through the AwardData overload.
                    var list = instance.awardList;
                    if (list == null) list = new List<netData.AwardData>();
                    {
                        do
                        {
                            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var item = Read((netData.AwardData)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                }
                break;
            case 10:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                instance.state = reader.ReadInt32();
                break;
            case 11:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                // Field 11 is the only boolean in this message; any non-zero varint reads as true.
                instance.endIsHide = reader.ReadBoolean();
                break;
            case 12:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                instance.resetCntTime = reader.ReadInt32();
                break;
            case 13:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                instance.resetReqTime = reader.ReadInt32();
                break;
            case 14:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                {
                    // Field 14 carries the same element type as field 8 but fills a separate list.
                    var list = instance.reqList;
                    if (list == null) list = new List<netData.OperateReqData>();
                    {
                        do
                        {
                            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var item = Read((netData.OperateReqData)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                }
                break;
            // Unknown field numbers are not dropped: they are stored on the instance as extension
            // data, so a later Write of the same object can emit them again.
            default:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
                reader.AppendExtensionData(instance);
                break;
        }
        // Covers input with no fields at all, for example an empty sub-message, so the caller
        // always gets a non-null object back.
        if (instance == null)
            global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardData(), reader);
        return instance;
    }
    /// <summary>
    /// Emits an OperateAwardSucData as five optional varint fields, numbered 1 to 5 in declaration
    /// order.
    /// </summary>
    private static void Write(netData.OperateAwardSucData instance, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted; a subclass instance throws, because this writer knows
        // only the base members and would silently drop the rest.
        if (instance.GetType() != typeof(netData.OperateAwardSucData))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.OperateAwardSucData), instance.GetType());
        {
            // Zero is the default and is skipped entirely, so a reader never sees field 1 for oid
            // == 0 and keeps its own default. For example, oid 0 and aid 7 produce only the
            // field-2 entry.
            int val = instance.oid;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = instance.aid;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // Field numbers here differ from those in OperateAwardData: hasIdreceiveTimes is field
            // 3 in this message but field 5 there.
            int val = instance.hasIdreceiveTimes;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = instance.serverTimes;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = instance.state;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        // Unknown fields captured by Read are written after all known fields, so a read-then-write
        // keeps data this code does not model.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }
    /// <summary>
    /// Reads OperateAwardSucData with the same lazy-creation and end-of-message rules as the other
    /// Read methods; every known field is a 32-bit varint.
    /// </summary>
    private static netData.OperateAwardSucData Read(netData.OperateAwardSucData instance, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // Fields 1 to 5 map one-to-one onto the members written by the matching Write method.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            case 1:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardSucData(), reader);
                instance.oid = reader.ReadInt32();
                break;
            case 2:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardSucData(), reader);
                instance.aid = reader.ReadInt32();
                break;
            case 3:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardSucData(), reader);
                instance.hasIdreceiveTimes = reader.ReadInt32();
                break;
            case 4:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardSucData(), reader);
                instance.serverTimes = reader.ReadInt32();
                break;
            case 5:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardSucData(), reader);
                instance.state = reader.ReadInt32();
                break;
            // Any other field number goes to the instance's extension data rather than being
            // skipped.
            default:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardSucData(), reader);
                reader.AppendExtensionData(instance);
                break;
        }
        // Guarantees a non-null result even when the sub-message is empty.
        if (instance == null)
            global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateAwardSucData(), reader);
        return instance;
    }
    /// <summary>
    /// Emits an OperateCharData: varint counters, one string, one boolean and a repeated nested
    /// message, each omitted when it holds its default.
    /// </summary>
    private static void Write(netData.OperateCharData instance, global::ProtoBuf.ProtoWriter writer)
    {
        // The exact-type check applies here as well: only OperateCharData itself passes.
        if (instance.GetType() != typeof(netData.OperateCharData))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.OperateCharData), instance.GetType());
        {
            int val = instance.suggest;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = instance.suggestTotal;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = instance.consume;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = instance.consumeTotal;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = instance.onlineTime;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = instance.reloginCnt;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = instance.fightValue;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // Both null and the empty string are skipped, so a reader cannot tell an empty name
            // from a missing one.
            string val = instance.reqName;
            if (val != default(string) && val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            int val = instance.reqNum;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // The boolean is written only when true; false is the default and produces no bytes.
            bool val = instance.hasInvite;
            if (val != default(bool))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
            }
        }
        {
            // A null list writes nothing, and so does an empty one; each element is emitted as its
            // own field-11 entry rather than packed.
            var list = instance.cultivateList;
            if (list != null)
            {
                foreach (var item in list)
                {
                    // The header must precede StartSubItem, which opens a length-prefixed block;
                    // EndSubItem then closes it and settles the length, so the token from each
                    // Start must go to the matching End.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    // Overload resolution on the element's type selects the CultivateData writer.
                    Write(item, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        {
            int val = instance.cnt;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        // Extension data is appended last, after field 12.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }
    /// <summary>
    /// Reads OperateCharData; field numbers match the order used by its Write method, and unknown
    /// fields are kept on the instance.
    /// </summary>
    private static netData.OperateCharData Read(netData.OperateCharData instance, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            case 1:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
                instance.suggest = reader.ReadInt32();
                break;
            case 2:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
                instance.suggestTotal = reader.ReadInt32();
                break;
            case 3:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
                instance.consume = reader.ReadInt32();
                break;
            case 4:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
                instance.consumeTotal = reader.ReadInt32();
                break;
            case 5:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
                instance.onlineTime = reader.ReadInt32();
                break;
            case 6:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
                instance.reloginCnt = reader.ReadInt32();
                break;
            case 7:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
                instance.fightValue = reader.ReadInt32();
                break;
            case 8:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
                {
                    // A null result leaves any earlier value of reqName in place instead of
                    // overwriting it with null.
                    string val = reader.ReadString();
                    if (val != null) instance.reqName = val;
                }
                break;
            case 9:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
                instance.reqNum = reader.ReadInt32();
                break;
            case 10:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
                instance.hasInvite = reader.ReadBoolean();
                break;
            case 11:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
                {
                    // An existing cultivateList is appended to rather than replaced, following the
                    // same rule as the other repeated fields.
                    var list = instance.cultivateList;
                    if (list == null) list = new List<netData.CultivateData>();
                    {
                        // Consecutive field-11 entries are read in one pass; each one is framed as
                        // its own sub-item.
                        do
                        {
                            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var item = Read((netData.CultivateData)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                }
                break;
            case 12:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
                instance.cnt = reader.ReadInt32();
                break;
            default:
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
                reader.AppendExtensionData(instance);
                break;
        }
        if (instance == null)
            global::ProtoBuf.ProtoReader.NoteObject(instance = new netData.OperateCharData(), reader);
        return instance;
    }
    /// <summary>
    /// Emits an OperateData, the largest message here, with 29 numbered fields mixing varints,
    /// 64-bit times, strings, packed-free int lists and nested messages.
    /// </summary>
    private static void Write(netData.OperateData instance, global::ProtoBuf.ProtoWriter writer)
    {
        // Subclasses of OperateData are rejected up front, before any bytes are written.
        if (instance.GetType() != typeof(netData.OperateData))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.OperateData), instance.GetType());
        {
            int val = instance.id;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // operateType uses 1, not 0, as its default: the value 1 is omitted, while 0 is
            // written like any other value. For example, operateType 0 emits field 2 with value 0,
            // and operateType 1 emits nothing for field 2.
            int val = instance.operateType;
            if (val != 1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // The three time fields (3, 4, 5) are 64-bit and skipped when zero.
            long val = instance.startTime;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            long val = instance.endTime;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            long val = instance.noticeTime;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            // Each day entry is written as its own length-prefixed field-6 sub-message; a null or
            // empty list adds nothing.
            var list = instance.dayList;
            if (list != null)
            {
                foreach (var item in list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        {
            // timeStyle shares operateType's rule: 1 is the omitted default, so only values other
            // than 1 reach the wire.
            int val = instance.timeStyle;
            if (val != 1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // The six text fields, 8 to 13, each skip null and empty values independently, so any
            // subset may appear.
            string val = instance.tab;
            if (val != default(string) && val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            string val = instance.tabImg;
            if (val != default(string) && val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            string val = instance.title;
            if (val != default(string) && val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            string val = instance.titleImg;
            if (val != default(string) && val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            string val = instance.desc;
            if (val != default(string) && val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            string val = instance.descImg;
            if (val != default(string) && val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            int val = instance.awardType;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = instance.awardSelectNum;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // Fields 16 and 17 are separate repeated nested lists; each element gets its own
            // header and length block.
            var list = instance.awardList;
            if (list != null)
            {
                foreach (var item in list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        {
            var list = instance.attrAwardList;
            if (list != null)
            {
                foreach (var item in list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        {
            bool val = instance.hot;
            if (val != default(bool))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
            }
        }
        {
            int val = instance.order;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            long val = instance.delayTime;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            // Ints in cycleList are written unpacked, one header per value; the int-list reader
            // shown earlier accepts this form as well as the packed one.
            var list = instance.cycleList;
            if (list != null)
            {
                foreach (var item in list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
                }
            }
        }
        {
            int val = instance.tempId;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // reqTypeList uses the same unpacked encoding as cycleList, under field 23.
            var list = instance.reqTypeList;
            if (list != null)
            {
                foreach (var item in list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
                }
            }
        }
        {
            // A single optional nested message: it is written only when non-null, as one
            // length-prefixed field-24 block.
            var val = instance.charData;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
                // The same Start/End pairing rule applies to this nested message as to the list
                // elements, and Write(val, writer) resolves to the OperateCharData writer above.
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(val, writer);
                Write(val, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // Field 25 follows the same null-or-empty skip rule as the other strings.
            string val = instance.name;
            if (val != default(string) && val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            // The requirement entries for field 26 are written one sub-message per element, in
            // list order.
            var list = instance.openReqList;
            if (list != null)
            {
                foreach (var item in list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        {
            // Field 27 entries are emitted one per element, in list order, like the other nested
            // lists.
            var list = instance.invitedAwardList;
            if (list != null)
            {
                foreach (var item in list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        {
            // The last two known fields, 28 and 29, are plain varints skipped at zero.
            int val = instance.sign;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = instance.rechId;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        // Extension data captured on read follows field 29, so unknown fields come out after all
        // known ones regardless of their field numbers.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }
}
