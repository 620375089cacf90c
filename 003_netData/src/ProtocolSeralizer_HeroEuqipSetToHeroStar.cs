/*
 * Converts several hero-related netData message types to and from the protobuf wire format, using
 * protobuf-net's ProtoWriter and ProtoReader. There is one static Write and Read overload per type
 * inside the partial ProtocolSeralizer model. Each Write checks the exact runtime type, emits
 * known fields in ascending field-number order, recurses into nested messages as length-prefixed
 * sub-items, and appends the object's stored unknown fields last. Each Read loops over field
 * headers until ReadFieldHeader returns zero, creates the target lazily, and keeps unrecognised
 * fields as extension data. Nested and repeated messages go through the matching overload between
 * StartSubItem and EndSubItem, which must be paired around every inner call.
 */
using System;
using ProtoBuf.Meta;
public sealed partial class ProtocolSeralizer : TypeModel
{
    /// <summary>
    /// Reads a HeroEuqipSetData into obj, or into a new instance when obj is null. Field 1 carries
    /// repeated ChangeData sub-messages, and every other field number is kept as extension data on
    /// the instance. An empty payload still yields a fresh, registered instance rather than null.
    /// </summary>
    private static netData.HeroEuqipSetData Read(netData.HeroEuqipSetData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the enclosing sub-item or the stream, which ends
        // the loop. A field-1 entry arrives with wire type String, so its raw header byte is
        // 1<<3|2 = 10.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                // The instance is only created when a field actually arrives, so an obj handed in
                // by the caller is reused rather than replaced; NoteObject registers a freshly
                // created instance with the reader before anything is read into it.
                if (obj == null)
                {
                    netData.HeroEuqipSetData local = new netData.HeroEuqipSetData();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                System.Collections.Generic.List<netData.HeroEuqipSetData.ChangeData> values = obj.changeList;
                // A null changeList gets a new List here so the loop below has something to add
                // the decoded entries to.
                if (values == null)
                {
                    values = new System.Collections.Generic.List<netData.HeroEuqipSetData.ChangeData>();
                }
                // The field number is captured so TryReadFieldHeader can keep consuming
                // consecutive field-1 headers. It advances only when the next header matches, so
                // three ChangeData entries in a row take three passes of the do-loop, while an
                // entry that follows some other field comes back through the outer while and this
                // case.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    // StartSubItem reads the length prefix and bounds the nested read to it;
                    // EndSubItem with the same token must follow to return to the outer message.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The null cast picks the ChangeData overload of Read and makes every element
                    // a new object, not a merge into an existing one.
                    netData.HeroEuqipSetData.ChangeData item = Read((netData.HeroEuqipSetData.ChangeData)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    values.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            // Any field number other than 1 ends up here; the instance is created first so
            // AppendExtensionData has a target to keep the unknown field's bytes on.
            if (obj == null)
            {
                netData.HeroEuqipSetData local3 = new netData.HeroEuqipSetData();
                ProtoBuf.ProtoReader.NoteObject(local3, reader);
                obj = local3;
            }
            reader.AppendExtensionData(obj);
        }
        // Reached with obj still null only when the payload had no fields at all; the caller then
        // gets a new, registered instance.
        if (obj == null)
        {
            netData.HeroEuqipSetData local4 = new netData.HeroEuqipSetData();
            ProtoBuf.ProtoReader.NoteObject(local4, reader);
            obj = local4;
        }
        return obj;
    }

    /// <summary>
    /// Writes a ChangeData as field 1 id, followed by one length-prefixed field-2 entry per
    /// equipList element, then any stored unknown fields.
    /// </summary>
    private static void Write(netData.HeroEuqipSetData.ChangeData obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact ChangeData type passes; an instance of any subclass is passed to
        // ThrowUnexpectedSubtype before any bytes are written.
        if (obj.GetType() != typeof(netData.HeroEuqipSetData.ChangeData))
        {
            ThrowUnexpectedSubtype(typeof(netData.HeroEuqipSetData.ChangeData), obj.GetType());
        }
        long id = obj.id;
        // id is written unconditionally. With id = 0 the output still holds header byte 8 (1<<3|0)
        // and value byte 0, unlike the zero-skipping fields of other types in this file.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(id, writer);
        System.Collections.Generic.List<netData.HeroEquipData> equipList = obj.equipList;
        // A null equipList writes nothing for field 2, and an empty one writes nothing either,
        // because the loop body never runs.
        if (equipList != null)
        {
            // The List<T> struct enumerator is disposed in finally; changing equipList while it is
            // being written makes MoveNext throw InvalidOperationException.
            System.Collections.Generic.List<netData.HeroEquipData>.Enumerator enumerator = equipList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    netData.HeroEquipData current = enumerator.Current;
                    // Each element gets its own header, field 2 with wire type String (byte 18 =
                    // 2<<3|2), so the list is written unpacked and element order is kept on the
                    // wire.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    // StartSubItem and EndSubItem bracket the nested Write for HeroEquipData so
                    // the element is emitted as one length-prefixed block.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                    Write(current, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        // Unknown fields kept on this object by an earlier Read are written back after all known
        // fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads id from field 1 as Int64 and repeated HeroEquipData entries from field 2. When field 1
    /// appears more than once, each occurrence overwrites the last, so the final id on the wire
    /// wins.
    /// </summary>
    private static netData.HeroEuqipSetData.ChangeData Read(netData.HeroEuqipSetData.ChangeData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        netData.HeroEuqipSetData.ChangeData local = new netData.HeroEuqipSetData.ChangeData();
                        ProtoBuf.ProtoReader.NoteObject(local, reader);
                        obj = local;
                    }
                    obj.id = reader.ReadInt64();
                    continue;

                // A field-2 header creates the instance if needed, then collects one or more
                // HeroEquipData entries in the block below.
                case 2:
                    if (obj == null)
                    {
                        netData.HeroEuqipSetData.ChangeData local4 = new netData.HeroEuqipSetData.ChangeData();
                        ProtoBuf.ProtoReader.NoteObject(local4, reader);
                        obj = local4;
                    }
                {
                    System.Collections.Generic.List<netData.HeroEquipData> equipList = obj.equipList;
                    // A null equipList gets a new List so the do-loop has a list to add each
                    // decoded entry to.
                    if (equipList == null)
                    {
                        equipList = new System.Collections.Generic.List<netData.HeroEquipData>();
                    }
                    // Captured so TryReadFieldHeader keeps reading only while the following
                    // headers are also field 2; a different header is left for the outer while
                    // loop.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The null cast selects the HeroEquipData overload of Read, giving each
                        // element its own new object.
                        netData.HeroEquipData item = Read((netData.HeroEquipData)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        equipList.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
            }
            // Field numbers other than 1 and 2 fall out of the switch and are stored as extension
            // data on the instance.
            if (obj == null)
            {
                netData.HeroEuqipSetData.ChangeData local3 = new netData.HeroEuqipSetData.ChangeData();
                ProtoBuf.ProtoReader.NoteObject(local3, reader);
                obj = local3;
            }
            reader.AppendExtensionData(obj);
        }
        // An empty ChangeData payload still returns a new, registered instance, never null.
        if (obj == null)
        {
            netData.HeroEuqipSetData.ChangeData local2 = new netData.HeroEuqipSetData.ChangeData();
            ProtoBuf.ProtoReader.NoteObject(local2, reader);
            obj = local2;
        }
        return obj;
    }

    /// <summary>
    /// Writes heroId as field 1, then innId and obInnId as fields 2 and 3 only when they are
    /// non-zero, then any stored unknown fields.
    /// </summary>
    private static void Write(netData.HeroInnOpData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.HeroInnOpData))
        {
            ThrowUnexpectedSubtype(typeof(netData.HeroInnOpData), obj.GetType());
        }
        long heroId = obj.heroId;
        // Field 1 is written even for heroId 0, so every encoded HeroInnOpData carries at least
        // the two bytes 8 and 0.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(heroId, writer);
        int innId = obj.innId;
        // innId = 0 writes nothing. innId = 300 writes header 16 (2<<3|0) and then the varint
        // bytes 0xAC 0x02 (low seven bits 44 with the continuation bit, then 2).
        if (innId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(innId, writer);
        }
        int obInnId = obj.obInnId;
        // Same zero-skipping rule as innId, under header byte 24 (3<<3|0); a negative int32 is
        // written as a ten-byte varint.
        if (obInnId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obInnId, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fields 1 to 3 map to heroId, innId and obInnId, and each value read replaces what obj held.
    /// A field that is absent leaves the matching member as the new or passed-in object had it.
    /// </summary>
    private static netData.HeroInnOpData Read(netData.HeroInnOpData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        netData.HeroInnOpData local = new netData.HeroInnOpData();
                        ProtoBuf.ProtoReader.NoteObject(local, reader);
                        obj = local;
                    }
                    // ReadInt64 decodes the varint written by WriteInt64, so a negative heroId
                    // comes back unchanged.
                    obj.heroId = reader.ReadInt64();
                    continue;

                case 2:
                    if (obj == null)
                    {
                        netData.HeroInnOpData local4 = new netData.HeroInnOpData();
                        ProtoBuf.ProtoReader.NoteObject(local4, reader);
                        obj = local4;
                    }
                    obj.innId = reader.ReadInt32();
                    continue;

                case 3:
                    if (obj == null)
                    {
                        netData.HeroInnOpData local5 = new netData.HeroInnOpData();
                        ProtoBuf.ProtoReader.NoteObject(local5, reader);
                        obj = local5;
                    }
                    obj.obInnId = reader.ReadInt32();
                    continue;
            }
            // Field numbers outside 1 to 3 are kept as extension data so a later Write can emit
            // them again.
            if (obj == null)
            {
                netData.HeroInnOpData local3 = new netData.HeroInnOpData();
                ProtoBuf.ProtoReader.NoteObject(local3, reader);
                obj = local3;
            }
            reader.AppendExtensionData(obj);
        }
        // An empty payload returns a new, registered HeroInnOpData, not null.
        if (obj == null)
        {
            netData.HeroInnOpData local2 = new netData.HeroInnOpData();
            ProtoBuf.ProtoReader.NoteObject(local2, reader);
            obj = local2;
        }
        return obj;
    }

    /// <summary>
    /// Writes id, lv and exp as fields 1 to 3, skipping each one that equals the value checked
    /// against it, then appends stored unknown fields.
    /// </summary>
    private static void Write(netData.HeroLvData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.HeroLvData))
        {
            ThrowUnexpectedSubtype(typeof(netData.HeroLvData), obj.GetType());
        }
        long id = obj.id;
        // id is skipped at 0 here, whereas ChangeData, HeroInnOpData, HeroSkillOpData and
        // HeroStarData write their field 1 unconditionally.
        if (id != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(id, writer);
        }
        int lv = obj.lv;
        // lv is skipped when it equals 1, not 0. So lv = 0 is written as header 16 and value 0,
        // while lv = 1 produces no field 2 at all.
        if (lv != 1)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(lv, writer);
        }
        long exp = obj.exp;
        // exp is a 64-bit varint; exp = 1000 becomes header 24 followed by 0xE8 0x07.
        if (exp != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(exp, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads id, lv and exp from fields 1 to 3. Because the writer omits lv when it is 1, a message
    /// without field 2 leaves lv at whatever the new or passed-in HeroLvData holds. The value 1
    /// comes back only if that object starts with lv at 1.
    /// </summary>
    private static netData.HeroLvData Read(netData.HeroLvData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        netData.HeroLvData local = new netData.HeroLvData();
                        ProtoBuf.ProtoReader.NoteObject(local, reader);
                        obj = local;
                    }
                    obj.id = reader.ReadInt64();
                    continue;

                case 2:
                    if (obj == null)
                    {
                        netData.HeroLvData local5 = new netData.HeroLvData();
                        ProtoBuf.ProtoReader.NoteObject(local5, reader);
                        obj = local5;
                    }
                    obj.lv = reader.ReadInt32();
                    continue;

                case 3:
                    if (obj == null)
                    {
                        netData.HeroLvData local6 = new netData.HeroLvData();
                        ProtoBuf.ProtoReader.NoteObject(local6, reader);
                        obj = local6;
                    }
                    obj.exp = reader.ReadInt64();
                    continue;
            }
            if (obj == null)
            {
                netData.HeroLvData local3 = new netData.HeroLvData();
                ProtoBuf.ProtoReader.NoteObject(local3, reader);
                obj = local3;
            }
            // Unrecognised field numbers are kept as extension data on the instance.
            reader.AppendExtensionData(obj);
        }
        // No fields at all still returns a new, registered HeroLvData.
        if (obj == null)
        {
            netData.HeroLvData local2 = new netData.HeroLvData();
            ProtoBuf.ProtoReader.NoteObject(local2, reader);
            obj = local2;
        }
        return obj;
    }

    /// <summary>
    /// Writes rank as field 1 (skipped at 0), then charInfo and heroInfo as length-prefixed
    /// sub-messages in fields 2 and 3; either one is omitted when null.
    /// </summary>
    private static void Write(netData.HeroRankData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.HeroRankData))
        {
            ThrowUnexpectedSubtype(typeof(netData.HeroRankData), obj.GetType());
        }
        int rank = obj.rank;
        if (rank != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(rank, writer);
        }
        netData.CharInfoData charInfo = obj.charInfo;
        if (charInfo != null)
        {
            // Header byte 18 (2<<3|2) marks a length-delimited field; the nested CharInfoData
            // Write runs between StartSubItem and EndSubItem so its bytes get the length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(charInfo, writer);
            Write(charInfo, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        netData.HeroSimpleData heroInfo = obj.heroInfo;
        if (heroInfo != null)
        {
            // heroInfo uses the same framing under header byte 26 (3<<3|2) and the HeroSimpleData
            // Write further down.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(heroInfo, writer);
            Write(heroInfo, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads rank from field 1 and the two nested messages from fields 2 and 3. Nested messages
    /// merge into existing values instead of replacing them outright.
    /// </summary>
    private static netData.HeroRankData Read(netData.HeroRankData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        netData.HeroRankData local = new netData.HeroRankData();
                        ProtoBuf.ProtoReader.NoteObject(local, reader);
                        obj = local;
                    }
                    obj.rank = reader.ReadInt32();
                    continue;

                case 2:
                {
                    if (obj == null)
                    {
                        netData.HeroRankData local4 = new netData.HeroRankData();
                        ProtoBuf.ProtoReader.NoteObject(local4, reader);
                        obj = local4;
                    }
                    // The current charInfo is handed to the nested Read, so a second field-2 block
                    // merges into the first rather than starting over; when charInfo is null the
                    // nested Read receives null and its result is what gets stored.
                    netData.CharInfoData charInfo = obj.charInfo;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.CharInfoData data2 = Read(charInfo, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // A null result leaves charInfo as it was; otherwise the returned object is
                    // stored.
                    if (data2 != null)
                    {
                        obj.charInfo = data2;
                    }
                    continue;
                }
                case 3:
                {
                    if (obj == null)
                    {
                        netData.HeroRankData local6 = new netData.HeroRankData();
                        ProtoBuf.ProtoReader.NoteObject(local6, reader);
                        obj = local6;
                    }
                    // The same merge is applied to heroInfo. The HeroSimpleData overload below
                    // never returns null, so the assignment that follows always happens.
                    netData.HeroSimpleData heroInfo = obj.heroInfo;
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.HeroSimpleData data5 = Read(heroInfo, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                    if (data5 != null)
                    {
                        obj.heroInfo = data5;
                    }
                    continue;
                }
            }
            // Field numbers other than 1 to 3 are kept as extension data.
            if (obj == null)
            {
                netData.HeroRankData local3 = new netData.HeroRankData();
                ProtoBuf.ProtoReader.NoteObject(local3, reader);
                obj = local3;
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            netData.HeroRankData local2 = new netData.HeroRankData();
            ProtoBuf.ProtoReader.NoteObject(local2, reader);
            obj = local2;
        }
        return obj;
    }

    /// <summary>
    /// Writes every addList element as field 1 and then every updateList element as field 2, each
    /// as its own length-prefixed HeroData block. All add entries therefore precede all update
    /// entries on the wire.
    /// </summary>
    private static void Write(netData.HerosData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.HerosData))
        {
            ThrowUnexpectedSubtype(typeof(netData.HerosData), obj.GetType());
        }
        System.Collections.Generic.List<netData.HeroData> addList = obj.addList;
        // A null or empty addList contributes no bytes; the same holds for updateList below.
        if (addList != null)
        {
            System.Collections.Generic.List<netData.HeroData>.Enumerator enumerator = addList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    netData.HeroData current = enumerator.Current;
                    // One header per element (byte 10 = 1<<3|2) means the list is written
                    // unpacked, in list order.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                    Write(current, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        System.Collections.Generic.List<netData.HeroData> updateList = obj.updateList;
        if (updateList != null)
        {
            System.Collections.Generic.List<netData.HeroData>.Enumerator enumerator2 = updateList.GetEnumerator();
            try
            {
                while (enumerator2.MoveNext())
                {
                    netData.HeroData current = enumerator2.Current;
                    // updateList elements use header byte 18 (2<<3|2) and the same HeroData Write
                    // as addList.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                    Write(current, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
                }
            }
            finally
            {
                enumerator2.Dispose();
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads field-1 HeroData entries for addList and field-2 HeroData entries for updateList;
    /// field numbers other than 1 and 2 are kept as extension data.
    /// </summary>
    private static netData.HerosData Read(netData.HerosData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        netData.HerosData local = new netData.HerosData();
                        ProtoBuf.ProtoReader.NoteObject(local, reader);
                        obj = local;
                    }
                {
                    System.Collections.Generic.List<netData.HeroData> addList = obj.addList;
                    // A null addList gets a new List to collect the decoded field-1 entries.
                    if (addList == null)
                    {
                        addList = new System.Collections.Generic.List<netData.HeroData>();
                    }
                    // TryReadFieldHeader consumes further headers only while they are field 1, so
                    // a run of add entries is read in one do-loop; a field-2 header ends the run
                    // and is handled by the next pass of the switch.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The null cast selects the HeroData overload, so each entry is a new
                        // object.
                        netData.HeroData item = Read((netData.HeroData)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        addList.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                        case 2:
                    if (obj == null)
                    {
                        netData.HerosData local4 = new netData.HerosData();
                        ProtoBuf.ProtoReader.NoteObject(local4, reader);
                        obj = local4;
                    }
                {
                    System.Collections.Generic.List<netData.HeroData> updateList = obj.updateList;
                    // A null updateList gets a new List to collect the decoded field-2 entries.
                    if (updateList == null)
                    {
                        updateList = new System.Collections.Generic.List<netData.HeroData>();
                    }
                    // Same run-reading rule as for field 1: the loop continues only while the next
                    // header is also field 2.
                    int updateFieldNumber = reader.FieldNumber;
                    do
                    {
                        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        netData.HeroData item = Read((netData.HeroData)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                        updateList.Add(item);
                    }
                    while (reader.TryReadFieldHeader(updateFieldNumber));
                    continue;
                }
            }
            if (obj == null)
            {
                netData.HerosData local3 = new netData.HerosData();
                ProtoBuf.ProtoReader.NoteObject(local3, reader);
                obj = local3;
            }
            reader.AppendExtensionData(obj);
        }
        // An empty HerosData payload still returns a new, registered instance.
        if (obj == null)
        {
            netData.HerosData local2 = new netData.HerosData();
            ProtoBuf.ProtoReader.NoteObject(local2, reader);
            obj = local2;
        }
        return obj;
    }

    /// <summary>
    /// Writes up to seven fields in order: id, tempId, star, lv, fightValue, the nested hero, and
    /// awoke. Each scalar is omitted when it is 0, and hero is omitted when null.
    /// </summary>
    private static void Write(netData.HeroSimpleData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.HeroSimpleData))
        {
            ThrowUnexpectedSubtype(typeof(netData.HeroSimpleData), obj.GetType());
        }
        long id = obj.id;
        // Zero-valued scalars cost no bytes. A HeroSimpleData whose fields are all zero and whose
        // hero is null encodes to nothing but its extension data.
        if (id != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(id, writer);
        }
        int tempId = obj.tempId;
        if (tempId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tempId, writer);
        }
        int star = obj.star;
        if (star != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(star, writer);
        }
        int lv = obj.lv;
        if (lv != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(lv, writer);
        }
        int fightValue = obj.fightValue;
        if (fightValue != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(fightValue, writer);
        }
        netData.HeroData hero = obj.hero;
        // hero is a full HeroData nested under field 6 (header byte 50 = 6<<3|2), written by the
        // same overload that HerosData uses for its list entries.
        if (hero != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(hero, writer);
            Write(hero, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        int awoke = obj.awoke;
        // awoke comes after the nested hero because fields are emitted in ascending field-number
        // order, 7 after 6.
        if (awoke != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(awoke, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Maps fields 1 to 7 onto id, tempId, star, lv, fightValue, hero and awoke. Unknown numbers
    /// become extension data, and the method never returns null, which HeroRankData's Read relies
    /// on when storing heroInfo.
    /// </summary>
    private static netData.HeroSimpleData Read(netData.HeroSimpleData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        netData.HeroSimpleData local = new netData.HeroSimpleData();
                        ProtoBuf.ProtoReader.NoteObject(local, reader);
                        obj = local;
                    }
                    obj.id = reader.ReadInt64();
                    continue;

                case 2:
                    if (obj == null)
                    {
                        netData.HeroSimpleData local6 = new netData.HeroSimpleData();
                        ProtoBuf.ProtoReader.NoteObject(local6, reader);
                        obj = local6;
                    }
                    obj.tempId = reader.ReadInt32();
                    continue;

                case 3:
                    if (obj == null)
                    {
                        netData.HeroSimpleData local7 = new netData.HeroSimpleData();
                        ProtoBuf.ProtoReader.NoteObject(local7, reader);
                        obj = local7;
                    }
                    obj.star = reader.ReadInt32();
                    continue;

                case 4:
                    if (obj == null)
                    {
                        netData.HeroSimpleData local8 = new netData.HeroSimpleData();
                        ProtoBuf.ProtoReader.NoteObject(local8, reader);
                        obj = local8;
                    }
                    obj.lv = reader.ReadInt32();
                    continue;

                case 5:
                    if (obj == null)
                    {
                        netData.HeroSimpleData local9 = new netData.HeroSimpleData();
                        ProtoBuf.ProtoReader.NoteObject(local9, reader);
                        obj = local9;
                    }
                    obj.fightValue = reader.ReadInt32();
                    continue;

                case 6:
                    if (obj == null)
                    {
                        netData.HeroSimpleData local11 = new netData.HeroSimpleData();
                        ProtoBuf.ProtoReader.NoteObject(local11, reader);
                        obj = local11;
                    }
                {
                    // The existing hero is passed to the nested Read so repeated field-6 blocks
                    // merge; a null return leaves hero unchanged.
                    netData.HeroData hero = obj.hero;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.HeroData data2 = Read(hero, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if (data2 != null)
                    {
                        obj.hero = data2;
                    }
                }
                    continue;

                case 7:
                    if (obj == null)
                    {
                        netData.HeroSimpleData local12 = new netData.HeroSimpleData();
                        ProtoBuf.ProtoReader.NoteObject(local12, reader);
                        obj = local12;
                    }
                    // awoke is read as a plain Int32 and replaces any earlier value.
                    obj.awoke = reader.ReadInt32();
                    continue;
            }
            // Field numbers outside 1 to 7 are kept as extension data.
            if (obj == null)
            {
                netData.HeroSimpleData local3 = new netData.HeroSimpleData();
                ProtoBuf.ProtoReader.NoteObject(local3, reader);
                obj = local3;
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            netData.HeroSimpleData local2 = new netData.HeroSimpleData();
            ProtoBuf.ProtoReader.NoteObject(local2, reader);
            obj = local2;
        }
        return obj;
    }

    /// <summary>
    /// Writes skillId as field 1 even when 0, then lv and cd only when non-zero, then every
    /// upLogList entry as its own field-4 bool, then stored unknown fields.
    /// </summary>
    private static void Write(netData.HeroSkillData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.HeroSkillData))
        {
            ThrowUnexpectedSubtype(typeof(netData.HeroSkillData), obj.GetType());
        }
        int skillId = obj.skillId;
        // skillId = 0 still produces the bytes 8 and 0, so field 1 is present in every encoding.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(skillId, writer);
        int lv = obj.lv;
        if (lv != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(lv, writer);
        }
        int cd = obj.cd;
        if (cd != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(cd, writer);
        }
        System.Collections.Generic.List<bool> upLogList = obj.upLogList;
        // A null or empty upLogList writes no field-4 entries.
        if (upLogList != null)
        {
            System.Collections.Generic.List<bool>.Enumerator enumerator = upLogList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    bool current = enumerator.Current;
                    // Each bool gets its own header (byte 32 = 4<<3|0) and one value byte, 1 or 0,
                    // so [true, false] becomes 32 1 32 0; the list is written unpacked.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteBoolean(current, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads skillId, lv and cd from fields 1 to 3 and upLogList bools from field 4, accepting both
    /// the unpacked and the packed wire encoding for field 4.
    /// </summary>
    private static netData.HeroSkillData Read(netData.HeroSkillData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        netData.HeroSkillData local = new netData.HeroSkillData();
                        ProtoBuf.ProtoReader.NoteObject(local, reader);
                        obj = local;
                    }
                    obj.skillId = reader.ReadInt32();
                    continue;

                case 2:
                    if (obj == null)
                    {
                        netData.HeroSkillData local6 = new netData.HeroSkillData();
                        ProtoBuf.ProtoReader.NoteObject(local6, reader);
                        obj = local6;
                    }
                    obj.lv = reader.ReadInt32();
                    continue;

                case 3:
                    if (obj == null)
                    {
                        netData.HeroSkillData local7 = new netData.HeroSkillData();
                        ProtoBuf.ProtoReader.NoteObject(local7, reader);
                        obj = local7;
                    }
                    obj.cd = reader.ReadInt32();
                    continue;

                case 4:
                    if (obj == null)
                    {
                        netData.HeroSkillData local4 = new netData.HeroSkillData();
                        ProtoBuf.ProtoReader.NoteObject(local4, reader);
                        obj = local4;
                    }
                {
                    System.Collections.Generic.List<bool> upLogList = obj.upLogList;
                    // A null upLogList gets a new List so the reads below have somewhere to add
                    // the decoded bools.
                    if (upLogList == null)
                    {
                        upLogList = new System.Collections.Generic.List<bool>();
                    }
                    // Unpacked entries arrive as Variant headers and are read one value per
                    // header, using the same TryReadFieldHeader run as the other repeated fields.
                    if (reader.WireType != ProtoBuf.WireType.String)
                    {
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            upLogList.Add(reader.ReadBoolean());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        // A packed block arrives as wire type String (header 34 = 4<<3|2) holding
                        // back-to-back varints. For example, 34 2 1 0 decodes to [true, false],
                        // read until HasSubValue reports the block's length is used up.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                        {
                            upLogList.Add(reader.ReadBoolean());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                }
                    continue;
            }
            // Field numbers outside 1 to 4 are kept as extension data on the instance.
            if (obj == null)
            {
                netData.HeroSkillData local3 = new netData.HeroSkillData();
                ProtoBuf.ProtoReader.NoteObject(local3, reader);
                obj = local3;
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            netData.HeroSkillData local2 = new netData.HeroSkillData();
            ProtoBuf.ProtoReader.NoteObject(local2, reader);
            obj = local2;
        }
        return obj;
    }

    /// <summary>
    /// Writes heroId as field 1 even when 0, then skillId and succRate as fields 2 and 3 only when
    /// non-zero, then stored unknown fields.
    /// </summary>
    private static void Write(netData.HeroSkillOpData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.HeroSkillOpData))
        {
            ThrowUnexpectedSubtype(typeof(netData.HeroSkillOpData), obj.GetType());
        }
        long heroId = obj.heroId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(heroId, writer);
        int skillId = obj.skillId;
        // A zero skillId or succRate is left off the wire, so a reader gets 0 back only if a new
        // HeroSkillOpData starts with 0 there.
        if (skillId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(skillId, writer);
        }
        int succRate = obj.succRate;
        if (succRate != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(succRate, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads heroId, skillId and succRate from fields 1 to 3; later occurrences of a field
    /// overwrite earlier ones, and other field numbers go to extension data.
    /// </summary>
    private static netData.HeroSkillOpData Read(netData.HeroSkillOpData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        netData.HeroSkillOpData local = new netData.HeroSkillOpData();
                        ProtoBuf.ProtoReader.NoteObject(local, reader);
                        obj = local;
                    }
                    obj.heroId = reader.ReadInt64();
                    continue;

                case 2:
                    if (obj == null)
                    {
                        netData.HeroSkillOpData local3 = new netData.HeroSkillOpData();
                        ProtoBuf.ProtoReader.NoteObject(local3, reader);
                        obj = local3;
                    }
                    obj.skillId = reader.ReadInt32();
                    continue;

                case 3:
                    if (obj == null)
                    {
                        netData.HeroSkillOpData local4 = new netData.HeroSkillOpData();
                        ProtoBuf.ProtoReader.NoteObject(local4, reader);
                        obj = local4;
                    }
                    obj.succRate = reader.ReadInt32();
                    continue;
            }
            if (obj == null)
            {
                netData.HeroSkillOpData local2 = new netData.HeroSkillOpData();
                ProtoBuf.ProtoReader.NoteObject(local2, reader);
                obj = local2;
            }
            reader.AppendExtensionData(obj);
        }
        // An empty payload returns a new, registered HeroSkillOpData, not null.
        if (obj == null)
        {
            netData.HeroSkillOpData local = new netData.HeroSkillOpData();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            obj = local;
        }
        return obj;
    }

    /// <summary>
    /// Writes heroId as field 1 even when 0, then star as field 2 (header byte 16) only when
    /// non-zero, then any stored unknown fields.
    /// </summary>
    private static void Write(netData.HeroStarData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.HeroStarData))
        {
            ThrowUnexpectedSubtype(typeof(netData.HeroStarData), obj.GetType());
        }
        long heroId = obj.heroId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(heroId, writer);
        int star = obj.star;
        if (star != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(star, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
