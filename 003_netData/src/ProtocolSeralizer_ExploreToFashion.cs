/*
 * Converts the explore-related and fashion records of netData to and from the Protocol Buffers
 * wire format, using protobuf-net's ProtoReader and ProtoWriter, as private static Read and Write
 * overloads on one partial ProtocolSeralizer model. Each Write emits an object's non-default
 * fields in ascending field-number order, recurses into the matching Write overload for nested and
 * repeated messages, and then appends any unknown fields kept from an earlier read. Each Read
 * walks field headers until its message or sub-item ends, dispatches on the field number, and
 * creates the target object lazily. Nested objects are read through the matching Read overload
 * inside a StartSubItem/EndSubItem pair. Data nests from ExploreData through ExploreTeamData and
 * ExploreEventData down to AwardData and ExploreSpEventData, so a Read and its Write must agree on
 * every field number.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
    public sealed partial class ProtocolSeralizer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Decodes an ExploreData, merging into value when one is passed and otherwise building a
        /// new one. Field 1 carries MapDistSelectData elements and field 2 carries ExploreTeamData
        /// elements. Every other field number is kept as extension data. The result is never null,
        /// because the final check creates an empty ExploreData when no field arrived.
        /// </summary>
        private static global::netData.ExploreData Read(global::netData.ExploreData value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns 0 at the end of the stream or at the boundary set by the
            // enclosing StartSubItem, which ends the loop. A positive result is the field number
            // of the next field, and the switch dispatches on it.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                // The cases test only the field number. How the payload is decoded for its wire
                // type is left to the reader calls inside each case.
                switch (num)
                {
                    case 1:
                        {
                            // The object is created only once a field actually arrives. NoteObject
                            // registers the new instance with the reader before its contents are
                            // read, so the reader's object tracking knows which object is being
                            // built.
                            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreData(), source);
                            // Decoded elements are appended to the list already held by value, so
                            // merging into an existing object extends its list instead of
                            // replacing it.
                            var tmp = value.distList ?? new global::System.Collections.Generic.List<global::netData.MapDistSelectData>();
                            // Keeps the current field number so the do/while below can keep taking
                            // elements while the next header repeats it.
                            var stage = source.FieldNumber;
                            // Every repeated element is its own length-delimited entry with its
                            // own header. For example, three adjacent field-1 entries are all read
                            // in this one pass, and TryReadFieldHeader(1) returns false at the
                            // first header with another number, leaving that header for the outer
                            // loop. A later, non-adjacent field-1 entry re-enters this case and
                            // appends again.
                            do
                            {
                                // StartSubItem limits the reader to this element's length prefix,
                                // so the nested Read sees the end of its own message at the
                                // element's end. The returned token must be passed to EndSubItem,
                                // which checks the boundary and moves the reader past the element.
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Passing null makes the nested Read create a fresh
                                // MapDistSelectData for each entry, so consecutive entries never
                                // merge into one element.
                                tmp.Add(Read((global::netData.MapDistSelectData)null, source));
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            } while (source.TryReadFieldHeader(stage));
                            break;
                        }
                    // Same repeated-element pattern as field 1, with ExploreTeamData elements
                    // going into discoveryList.
                    case 2:
                        {
                            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreData(), source);
                            var tmp = value.discoveryList ?? new global::System.Collections.Generic.List<global::netData.ExploreTeamData>();
                            var stage = source.FieldNumber;
                            do
                            {
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Uses the ExploreTeamData Read overload defined further down,
                                // which can itself recurse into nested teams and event lists.
                                tmp.Add(Read((global::netData.ExploreTeamData)null, source));
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            } while (source.TryReadFieldHeader(stage));
                            break;
                        }
                    // Unknown field numbers are stored on value rather than thrown away, so a
                    // later Write can emit them again through AppendExtensionData and they survive
                    // a read-write round trip.
                    default:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreData(), source);
                        source.AppendExtensionData(value);
                        break;
                }
            }
            // Covers a message with no fields at all, such as a zero-length sub-item. In that case
            // no case ran and value is still null.
            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreData(), source);
            return value;
        }
        /// <summary>
        /// Encodes an ExploreEventBoxData as three optional int32 varint fields, numbered 1 to 3,
        /// followed by any kept unknown fields.
        /// </summary>
        private static void Write(global::netData.ExploreEventBoxData value, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the exact type is accepted. A subclass instance throws through
            // ThrowUnexpectedSubtype instead of being written with only the fields listed here.
            if (value.GetType() != typeof(global::netData.ExploreEventBoxData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ExploreEventBoxData), value.GetType());
            {
                var tmp = value.distId;
                // Zero is skipped, so it costs no bytes and a reader leaves distId at its default
                // of zero. For example, distId 5 is written as the tag byte 0x08 (field 1 shifted
                // left by 3, with varint wire type 0) followed by 0x05.
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                var tmp = value.eventId;
                // Same zero-skip as distId. Here eventId 3 would be written as tag byte 0x10 (2 <<
                // 3 | 0) and then 0x03.
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                var tmp = value.consumeType;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            // Extension data captured by Read is written after all known fields. Because Read
            // matches fields by number and not by position, this order does not matter when the
            // data is read back.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
        }
        /// <summary>
        /// Decodes an ExploreEventBoxData. Each known field simply assigns its member, and fields
        /// absent from the stream leave the member unchanged.
        /// </summary>
        private static global::netData.ExploreEventBoxData Read(global::netData.ExploreEventBoxData value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventBoxData(), source);
                        // A field that occurs twice is read twice, and each occurrence overwrites
                        // the last, so the final value in the stream wins.
                        value.distId = source.ReadInt32();
                        break;
                    case 2:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventBoxData(), source);
                        value.eventId = source.ReadInt32();
                        break;
                    case 3:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventBoxData(), source);
                        value.consumeType = source.ReadInt32();
                        break;
                    default:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventBoxData(), source);
                        source.AppendExtensionData(value);
                        break;
                }
            }
            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventBoxData(), source);
            return value;
        }
        /// <summary>
        /// Encodes an ExploreEventData: int32 and bool scalars in fields 1 to 9 and 12, a repeated
        /// AwardData list in field 10, and a single nested ExploreSpEventData in field 11. Fields
        /// are written strictly in number order, then extension data.
        /// </summary>
        private static void Write(global::netData.ExploreEventData value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::netData.ExploreEventData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ExploreEventData), value.GetType());
            {
                var tmp = value.id;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                var tmp = value.distId;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                var tmp = value.isFinish;
                // A false flag is omitted, just as zero is for the ints, and true is written as
                // the varint 1. A reader that sees no field 3 therefore leaves isFinish false on a
                // new object.
                if (tmp != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
                }
            }
            {
                var tmp = value.isCancel;
                if (tmp != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
                }
            }
            {
                var tmp = value.data;
                // The member named data is a plain int32 here and follows the same zero-skip rule
                // as the other ints.
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                var tmp = value.levelId;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                var tmp = value.needTimes;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                var tmp = value.atTime;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                var tmp = value.isSpecial;
                if (tmp != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
                }
            }
            {
                var tmp = value.list;
                // A null list and an empty list both produce no bytes, so a reader cannot tell
                // them apart.
                if (tmp != null)
                {
                    foreach (var child in tmp)
                    {
                        // The list is not packed. Every element gets its own field-10 header with
                        // the length-delimited wire type, which gives the tag byte 0x52 (10 << 3 |
                        // 2) before each element's length and body.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                        // StartSubItem opens a length-delimited frame for child, and EndSubItem
                        // completes the length once Write(child) has produced the body. The two
                        // calls must stay paired around the recursion, or the output framing
                        // breaks.
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(child, dest);
                        Write(child, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                    }
                }
            }
            {
                var tmp = value.spEventData;
                // The nested ExploreSpEventData is written only when present. On read, a missing
                // field 11 leaves spEventData as it already was.
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                    Write(tmp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
            {
                var tmp = value.finishTime;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
        }
        /// <summary>
        /// Decodes an ExploreEventData. Scalar fields overwrite, field 10 appends AwardData
        /// elements, and field 11 merges into the existing spEventData. Unknown numbers go to
        /// extension data.
        /// </summary>
        private static global::netData.ExploreEventData Read(global::netData.ExploreEventData value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
                        value.id = source.ReadInt32();
                        break;
                    case 2:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
                        value.distId = source.ReadInt32();
                        break;
                    case 3:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
                        // ReadBoolean pairs with WriteBoolean in the Write overload above. Field 3
                        // must keep the same number and wire type on both sides.
                        value.isFinish = source.ReadBoolean();
                        break;
                    case 4:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
                        value.isCancel = source.ReadBoolean();
                        break;
                    case 5:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
                        value.data = source.ReadInt32();
                        break;
                    case 6:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
                        value.levelId = source.ReadInt32();
                        break;
                    case 7:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
                        value.needTimes = source.ReadInt32();
                        break;
                    case 8:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
                        value.atTime = source.ReadInt32();
                        break;
                    case 9:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
                        value.isSpecial = source.ReadBoolean();
                        break;
                    case 10:
                        {
                            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
                            // As with the other lists, new awards are appended to the list that
                            // value already holds.
                            var tmp = value.list ?? new global::System.Collections.Generic.List<global::netData.AwardData>();
                            var stage = source.FieldNumber;
                            do
                            {
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each AwardData entry is decoded into a fresh object by passing
                                // null, using the AwardData Read overload.
                                tmp.Add(Read((global::netData.AwardData)null, source));
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            } while (source.TryReadFieldHeader(stage));
                            break;
                        }
                    case 11:
                        {
                            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
                            // The current spEventData is passed to Read, so the incoming field
                            // merges into the existing object. Only fields present in the stream
                            // overwrite its members, and a second field-11 entry merges into the
                            // same object again.
                            var tmp = value.spEventData;
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            var newVal = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            // The nested Read never returns null, so this guard normally just
                            // stores the merged or newly created object back onto value.
                            if ((object)newVal != null) value.spEventData = newVal;
                            break;
                        }
                    case 12:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
                        value.finishTime = source.ReadInt32();
                        break;
                    default:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
                        source.AppendExtensionData(value);
                        break;
                }
            }
            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventData(), source);
            return value;
        }
        /// <summary>
        /// Encodes an ExploreEventListData, whose only field is a repeated ExploreEventData list
        /// under field 1. Each element goes through the same Write(ExploreEventData) that
        /// ExploreTeamData uses.
        /// </summary>
        private static void Write(global::netData.ExploreEventListData value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::netData.ExploreEventListData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ExploreEventListData), value.GetType());
            {
                var tmp = value.eventList;
                if (tmp != null)
                {
                    foreach (var child in tmp)
                    {
                        // Tag byte 0x0A (1 << 3 | 2) is written before each event, one header per
                        // element.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(child, dest);
                        Write(child, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
        }
        /// <summary>
        /// Decodes an ExploreEventListData by collecting every field-1 entry as a new
        /// ExploreEventData. It still returns an empty object when the input has no fields.
        /// </summary>
        private static global::netData.ExploreEventListData Read(global::netData.ExploreEventListData value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventListData(), source);
                            var tmp = value.eventList ?? new global::System.Collections.Generic.List<global::netData.ExploreEventData>();
                            var stage = source.FieldNumber;
                            do
                            {
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                tmp.Add(Read((global::netData.ExploreEventData)null, source));
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            } while (source.TryReadFieldHeader(stage));
                            break;
                        }
                    default:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventListData(), source);
                        source.AppendExtensionData(value);
                        break;
                }
            }
            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreEventListData(), source);
            return value;
        }
        /// <summary>
        /// Encodes an ExploreMapData: distId in field 1, and the team object in field 2 as a
        /// length-delimited sub-message written by the Write overload matching team's type.
        /// </summary>
        private static void Write(global::netData.ExploreMapData value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::netData.ExploreMapData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ExploreMapData), value.GetType());
            {
                var tmp = value.distId;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                var tmp = value.team;
                // A null team writes nothing, and on read it then stays at whatever the target
                // object already held.
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                    Write(tmp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
        }
        /// <summary>
        /// Decodes an ExploreMapData. Field 1 overwrites distId, field 2 merges into the current
        /// team, and anything else is kept as extension data.
        /// </summary>
        private static global::netData.ExploreMapData Read(global::netData.ExploreMapData value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreMapData(), source);
                        value.distId = source.ReadInt32();
                        break;
                    case 2:
                        {
                            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreMapData(), source);
                            // The existing team object is handed to Read so incoming fields merge
                            // into it. When it is null, the nested Read creates a new one.
                            var tmp = value.team;
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            var newVal = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            if ((object)newVal != null) value.team = newVal;
                            break;
                        }
                    default:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreMapData(), source);
                        source.AppendExtensionData(value);
                        break;
                }
            }
            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreMapData(), source);
            return value;
        }
        /// <summary>
        /// Encodes an ExploreSpEventData: a 64-bit heroId in field 1 and two int32 fields, 2 and 3,
        /// each skipped when zero.
        /// </summary>
        private static void Write(global::netData.ExploreSpEventData value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::netData.ExploreSpEventData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ExploreSpEventData), value.GetType());
            {
                var tmp = value.heroId;
                // heroId is a long and is compared with the long default. Its varint can therefore
                // carry values beyond the int32 range that the other two fields allow.
                if (tmp != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
                }
            }
            {
                var tmp = value.skillId;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                var tmp = value.getHeroId;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
        }
        /// <summary>
        /// Decodes an ExploreSpEventData with the usual lazy creation, last-value-wins fields and
        /// extension-data fallback.
        /// </summary>
        private static global::netData.ExploreSpEventData Read(global::netData.ExploreSpEventData value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreSpEventData(), source);
                        // ReadInt64 matches the WriteInt64 used for field 1. The two sides must
                        // use the same width for this field.
                        value.heroId = source.ReadInt64();
                        break;
                    case 2:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreSpEventData(), source);
                        value.skillId = source.ReadInt32();
                        break;
                    case 3:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreSpEventData(), source);
                        // getHeroId is read as an int32, unlike heroId in field 1, matching
                        // WriteInt32 in the Write overload above.
                        value.getHeroId = source.ReadInt32();
                        break;
                    default:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreSpEventData(), source);
                        source.AppendExtensionData(value);
                        break;
                }
            }
            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreSpEventData(), source);
            return value;
        }
        /// <summary>
        /// Encodes an ExploreTeamData: distId, then the nested team, then time, then a repeated
        /// ExploreEventData list in field 4, then exploreTime. This type is the element type of
        /// ExploreData's field 2.
        /// </summary>
        private static void Write(global::netData.ExploreTeamData value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::netData.ExploreTeamData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ExploreTeamData), value.GetType());
            {
                var tmp = value.distId;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                var tmp = value.team;
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                    Write(tmp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
            {
                // time and exploreTime are separate int32 fields, 3 and 5. Each is omitted when
                // zero.
                var tmp = value.time;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                var tmp = value.eventList;
                if (tmp != null)
                {
                    foreach (var child in tmp)
                    {
                        // Each event is framed separately under field 4, with tag byte 0x22 (4 <<
                        // 3 | 2), and written by the same Write(ExploreEventData) that
                        // ExploreEventListData uses.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(child, dest);
                        Write(child, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                    }
                }
            }
            {
                var tmp = value.exploreTime;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
        }
        /// <summary>
        /// Decodes an ExploreTeamData. Field 2 merges into the current team, field 4 appends new
        /// events, and the scalar fields overwrite.
        /// </summary>
        private static global::netData.ExploreTeamData Read(global::netData.ExploreTeamData value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreTeamData(), source);
                        value.distId = source.ReadInt32();
                        break;
                    case 2:
                        {
                            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreTeamData(), source);
                            var tmp = value.team;
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Merges into the existing team through the Read overload for team's
                            // type, as ExploreMapData does for its own field 2.
                            var newVal = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            if ((object)newVal != null) value.team = newVal;
                            break;
                        }
                    case 3:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreTeamData(), source);
                        value.time = source.ReadInt32();
                        break;
                    case 4:
                        {
                            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreTeamData(), source);
                            // Events are appended to the list value already holds, and each entry
                            // is decoded into a fresh ExploreEventData.
                            var tmp = value.eventList ?? new global::System.Collections.Generic.List<global::netData.ExploreEventData>();
                            var stage = source.FieldNumber;
                            do
                            {
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                tmp.Add(Read((global::netData.ExploreEventData)null, source));
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            } while (source.TryReadFieldHeader(stage));
                            break;
                        }
                    case 5:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreTeamData(), source);
                        value.exploreTime = source.ReadInt32();
                        break;
                    default:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreTeamData(), source);
                        source.AppendExtensionData(value);
                        break;
                }
            }
            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.ExploreTeamData(), source);
            return value;
        }
        /// <summary>
        /// Encodes a FashionData: a 64-bit id in field 1, and tempId and addTime as int32 fields 2
        /// and 3. Any field equal to zero is left out.
        /// </summary>
        private static void Write(global::netData.FashionData value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::netData.FashionData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.FashionData), value.GetType());
            {
                var tmp = value.id;
                // Because id is compared against the long default, an id of 0 writes no field 1 at
                // all, and a reader then leaves id at 0.
                if (tmp != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
                }
            }
            {
                var tmp = value.tempId;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                var tmp = value.addTime;
                if (tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
        }
        /// <summary>
        /// Decodes a FashionData. Fields 1 to 3 overwrite the members, other numbers become
        /// extension data, and an empty input yields a new FashionData with every member at zero.
        /// </summary>
        private static global::netData.FashionData Read(global::netData.FashionData value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.FashionData(), source);
                        // The 64-bit read matches WriteInt64 in the Write overload. Reading field
                        // 1 as int32 would not fit ids outside the int range.
                        value.id = source.ReadInt64();
                        break;
                    case 2:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.FashionData(), source);
                        value.tempId = source.ReadInt32();
                        break;
                    case 3:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.FashionData(), source);
                        value.addTime = source.ReadInt32();
                        break;
                    default:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.FashionData(), source);
                        source.AppendExtensionData(value);
                        break;
                }
            }
            // Guarantees a non-null result, even for an empty or zero-length FashionData message.
            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::netData.FashionData(), source);
            return value;
        }
    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
