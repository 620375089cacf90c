/*
 * Serializes a set of team, hero and join messages to and from the protobuf wire format, as part
 * of a partial `TypeModel`. Each message type has a `Write`/`Read` pair. `Write` emits only
 * non-default scalars, then each list element under its own field header, then any stored
 * extension data. `Read` loops over field headers and creates the target object lazily on the
 * first field it sees. Nested messages go through `StartSubItem`/`EndSubItem` and the matching
 * `Write`/`Read` overload, so container types such as `UnionRvRCharTeamsData` recurse down through
 * `UnionRvRCharTeamData` to `UnionRvRHeroInfo`. Fields this code does not recognise are kept as
 * extension data so they survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using netData;

public sealed partial class ProtocolSeralizer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes the body of a `UnionPveTeamData` without any outer length prefix; when it is nested,
    /// the caller opens and closes the sub-item around this call. Fields go out in number order: 1
    /// then 2, then the extension bytes.
    /// </summary>
    private static void Write(UnionPveTeamData value, ProtoWriter writer) {
        // Only the exact type is accepted, because a subclass could carry fields this method would
        // silently drop; any derived instance throws before a byte is written.
        if (value.GetType() != typeof(UnionPveTeamData)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UnionPveTeamData), value.GetType());
        }
        {
            int headCid = value.headCid;
            // Zero is the protobuf default, so it is left off the wire and reads back as 0 anyway.
            // For example, `headCid` = 5 writes the tag byte 0x08 (field 1 << 3 | varint) followed
            // by 0x05. A negative value is sign-extended into a ten-byte varint.
            if (headCid != 0) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(headCid, writer);
            }
        }
        {
            List<CharInfoData> team = value.team;
            // A null list and an empty list both write nothing, so a reader cannot tell them
            // apart.
            if (team != null) {
                // The repeated field is not packed: each `CharInfoData` gets its own field-2
                // header, so three members produce three 0x12 tags in list order.
                for (int i = 0; i < team.Count; ++i) {
                    CharInfoData item = team[i];
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        // `StartSubItem` reserves space for the length prefix, and `EndSubItem`
                        // fills it in once the nested `Write` has finished. The token must be
                        // passed back to the writer in this order.
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        // Extension data is appended after the known fields, so unknown fields captured by an
        // earlier `Read` are written out again unchanged.
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }
    /// <summary>
    /// Reads fields until the current message or sub-item ends. A non-null `value` is filled in
    /// place, while null makes the method create the object. Fields may come in any order, and a
    /// repeated scalar field ends up holding the last value seen.
    /// </summary>
    static private UnionPveTeamData Read(UnionPveTeamData value, ProtoReader reader) {
        int field;
        // `ReadFieldHeader` returns 0 at the end of the stream or at the end of the enclosing
        // sub-item, which is what stops a nested read at its length boundary.
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    // The object is built only once a field arrives. `NoteObject` registers the
                    // new instance with the reader, which protobuf-net uses for reference
                    // tracking, so this call has to happen right after construction.
                    if (value == null) {
                        value = new UnionPveTeamData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    value.headCid = reader.ReadInt32();
                    continue;
                }
                case 2: {
                    if (value == null) {
                        value = new UnionPveTeamData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    List<CharInfoData> list = value.team;
                    if (list == null) {
                        list = new List<CharInfoData>();
                    }
                    // The field number is saved so the do/while can keep consuming elements while
                    // the next header repeats it. `TryReadFieldHeader` leaves any other header in
                    // place for the outer loop to pick up.
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each element is read with a null target, so every entry is a fresh
                        // `CharInfoData` instead of a merge into an earlier one.
                        CharInfoData item = Read((CharInfoData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Any field number other than 1 or 2 is stored as extension data instead of being
                // skipped, which is what lets `Write` emit it again.
                default: {
                    if (value == null) {
                        value = new UnionPveTeamData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    continue;
                }
            }
        }
        // An empty message still yields an object with default values, so this method and every
        // other `Read` here never return null.
        if (value == null) {
            value = new UnionPveTeamData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes a `UnionRvRCharTeamData` in field order: header id, member list, self flag, then hero
    /// list. The two list fields hold different element types, each written through its own `Write`
    /// overload.
    /// </summary>
    private static void Write(UnionRvRCharTeamData value, ProtoWriter writer) {
        if (value.GetType() != typeof(UnionRvRCharTeamData)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UnionRvRCharTeamData), value.GetType());
        }
        {
            int headerCid = value.headerCid;
            // Uses the same skip-if-zero rule as `headCid`: 0 is omitted, while 12 writes 0x08
            // 0x0C.
            if (headerCid != 0) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(headerCid, writer);
            }
        }
        {
            List<UnionRvRTeamCharData> charList = value.charList;
            if (charList != null) {
                for (int i = 0; i < charList.Count; ++i) {
                    UnionRvRTeamCharData item = charList[i];
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        {
            bool isSelf = value.isSelf;
            // Only `true` is written (tag 0x18, then 0x01). `false` is the default and is omitted.
            if (isSelf) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(isSelf, writer);
            }
        }
        {
            List<UnionRvRHeroInfo> heros = value.heros;
            if (heros != null) {
                for (int i = 0; i < heros.Count; ++i) {
                    UnionRvRHeroInfo item = heros[i];
                    {
                        // Field 4 carries `UnionRvRHeroInfo` entries as separate length-delimited
                        // sub-messages, one header per hero.
                        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }
    /// <summary>
    /// Mirrors the `Write` above. Fields 2 and 4 each read runs of consecutive same-numbered
    /// elements, and fields 1 and 3 overwrite the scalars if they repeat.
    /// </summary>
    static private UnionRvRCharTeamData Read(UnionRvRCharTeamData value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (value == null) {
                        value = new UnionRvRCharTeamData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    value.headerCid = reader.ReadInt32();
                    continue;
                }
                case 2: {
                    if (value == null) {
                        value = new UnionRvRCharTeamData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    List<UnionRvRTeamCharData> list = value.charList;
                    if (list == null) {
                        list = new List<UnionRvRTeamCharData>();
                    }
                    // A run of consecutive field-2 entries is consumed here in one go. If another
                    // field interrupts the run, a later field-2 header re-enters this case.
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        UnionRvRTeamCharData item = Read((UnionRvRTeamCharData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                case 3: {
                    if (value == null) {
                        value = new UnionRvRCharTeamData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    // `ReadBoolean` treats any non-zero varint as `true`.
                    value.isSelf = reader.ReadBoolean();
                    continue;
                }
                case 4: {
                    if (value == null) {
                        value = new UnionRvRCharTeamData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    List<UnionRvRHeroInfo> list = value.heros;
                    if (list == null) {
                        list = new List<UnionRvRHeroInfo>();
                    }
                    // This run loop works the same way as field 2's, applied to the field-4 hero
                    // entries.
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        UnionRvRHeroInfo item = Read((UnionRvRHeroInfo)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field numbers above 4 or otherwise unrecognised end up in the extension data.
                default: {
                    if (value == null) {
                        value = new UnionRvRCharTeamData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    continue;
                }
            }
        }
        if (value == null) {
            value = new UnionRvRCharTeamData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes a `UnionRvRCharTeamsData`: its team entries under field 1, then the type under field
    /// 2. Each team is a nested `UnionRvRCharTeamData`, so the whole tree is written depth-first.
    /// </summary>
    private static void Write(UnionRvRCharTeamsData value, ProtoWriter writer) {
        if (value.GetType() != typeof(UnionRvRCharTeamsData)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UnionRvRCharTeamsData), value.GetType());
        }
        {
            List<UnionRvRCharTeamData> team = value.team;
            if (team != null) {
                // Two teams produce two field-1 sub-messages (tag 0x0A each), each with its own
                // length prefix.
                for (int i = 0; i < team.Count; ++i) {
                    UnionRvRCharTeamData item = team[i];
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        {
            int type = value.type;
            // A type of 0 is omitted. For example, 3 writes 0x10 0x03.
            if (type != 0) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(type, writer);
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }
    /// <summary>
    /// Reads team entries and the type value in whatever order they arrive. Each team is decoded by
    /// the `UnionRvRCharTeamData` reader above, which in turn decodes its members and heroes.
    /// </summary>
    static private UnionRvRCharTeamsData Read(UnionRvRCharTeamsData value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (value == null) {
                        value = new UnionRvRCharTeamsData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    List<UnionRvRCharTeamData> list = value.team;
                    if (list == null) {
                        list = new List<UnionRvRCharTeamData>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The null target makes each team a new object, even when the same field
                        // number appears in several separate runs.
                        UnionRvRCharTeamData item = Read((UnionRvRCharTeamData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                case 2: {
                    if (value == null) {
                        value = new UnionRvRCharTeamsData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    value.type = reader.ReadInt32();
                    continue;
                }
                default: {
                    if (value == null) {
                        value = new UnionRvRCharTeamsData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    continue;
                }
            }
        }
        if (value == null) {
            value = new UnionRvRCharTeamsData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes one `UnionRvRHeroInfo`: id, name, nested hero data and position. Each is skipped when
    /// it holds its default value.
    /// </summary>
    private static void Write(UnionRvRHeroInfo value, ProtoWriter writer) {
        if (value.GetType() != typeof(UnionRvRHeroInfo)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UnionRvRHeroInfo), value.GetType());
        }
        {
            int cid = value.cid;
            if (cid != 0) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(cid, writer);
            }
        }
        {
            string charName = value.charName;
            // Both null and empty names are omitted, so after a round trip either one comes back
            // as whatever the fresh object's default is.
            if (charName != null && charName != "") {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(charName, writer);
            }
        }
        {
            HeroSimpleData heroInfo = value.heroInfo;
            if (heroInfo != null) {
                // A null `heroInfo` writes nothing. Otherwise the `HeroSimpleData` is written as a
                // length-delimited sub-message under field 3 (tag 0x1A).
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(heroInfo, writer);
                Write(heroInfo, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            int pos = value.pos;
            // A position of 0 is omitted. For example, 2 writes 0x20 0x02.
            if (pos != 0) {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(pos, writer);
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }
    /// <summary>
    /// Reads a `UnionRvRHeroInfo`. Field 3 merges into any `heroInfo` already present instead of
    /// replacing it outright.
    /// </summary>
    static private UnionRvRHeroInfo Read(UnionRvRHeroInfo value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (value == null) {
                        value = new UnionRvRHeroInfo();
                        ProtoReader.NoteObject(value, reader);
                    }
                    value.cid = reader.ReadInt32();
                    continue;
                }
                case 2: {
                    if (value == null) {
                        value = new UnionRvRHeroInfo();
                        ProtoReader.NoteObject(value, reader);
                    }
                    string charName = reader.ReadString();
                    // A null result leaves the existing name in place. An empty string on the wire
                    // is still assigned.
                    if (charName != null) {
                        value.charName = charName;
                    }
                    continue;
                }
                case 3: {
                    if (value == null) {
                        value = new UnionRvRHeroInfo();
                        ProtoReader.NoteObject(value, reader);
                    }
                    // The current `heroInfo` is handed to `Read`, so a second field-3 occurrence
                    // merges into the same object. This follows protobuf's merge rule for repeated
                    // embedded messages.
                    HeroSimpleData existing = value.heroInfo;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    HeroSimpleData heroInfo = Read(existing, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // The property is assigned only when the nested read produced an object, so a
                    // previously set value is not cleared.
                    if (heroInfo != null) {
                        value.heroInfo = heroInfo;
                    }
                    continue;
                }
                case 4: {
                    if (value == null) {
                        value = new UnionRvRHeroInfo();
                        ProtoReader.NoteObject(value, reader);
                    }
                    value.pos = reader.ReadInt32();
                    continue;
                }
                default: {
                    if (value == null) {
                        value = new UnionRvRHeroInfo();
                        ProtoReader.NoteObject(value, reader);
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    continue;
                }
            }
        }
        if (value == null) {
            value = new UnionRvRHeroInfo();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes a bare list of `UnionRvRHeroInfo` under field 1. It uses the same per-hero `Write` as
    /// the field-4 heroes of `UnionRvRCharTeamData`.
    /// </summary>
    private static void Write(UnionRvRHerosInfo value, ProtoWriter writer) {
        if (value.GetType() != typeof(UnionRvRHerosInfo)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UnionRvRHerosInfo), value.GetType());
        }
        {
            List<UnionRvRHeroInfo> heros = value.heros;
            if (heros != null) {
                for (int i = 0; i < heros.Count; ++i) {
                    UnionRvRHeroInfo item = heros[i];
                    {
                        // Each hero is its own field-1 sub-message (tag 0x0A), and a null or empty
                        // list writes no bytes at all.
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }
    /// <summary>
    /// Reads field-1 hero entries. Everything else becomes extension data.
    /// </summary>
    static private UnionRvRHerosInfo Read(UnionRvRHerosInfo value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (value == null) {
                        value = new UnionRvRHerosInfo();
                        ProtoReader.NoteObject(value, reader);
                    }
                    List<UnionRvRHeroInfo> list = value.heros;
                    if (list == null) {
                        list = new List<UnionRvRHeroInfo>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each hero is decoded into a new instance, using the same
                        // `UnionRvRHeroInfo` reader as the field-4 list above.
                        UnionRvRHeroInfo item = Read((UnionRvRHeroInfo)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                default: {
                    if (value == null) {
                        value = new UnionRvRHerosInfo();
                        ProtoReader.NoteObject(value, reader);
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    continue;
                }
            }
        }
        if (value == null) {
            value = new UnionRvRHerosInfo();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes a `UnionRvRJoinData`: the join type as a varint, then each `UnionRvRJoinTeamData` as
    /// a field-2 sub-message.
    /// </summary>
    private static void Write(UnionRvRJoinData value, ProtoWriter writer) {
        if (value.GetType() != typeof(UnionRvRJoinData)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UnionRvRJoinData), value.GetType());
        }
        {
            int type = value.type;
            // A type of 0 is omitted. For example, 1 writes 0x08 0x01.
            if (type != 0) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(type, writer);
            }
        }
        {
            List<UnionRvRJoinTeamData> team = value.team;
            if (team != null) {
                for (int i = 0; i < team.Count; ++i) {
                    UnionRvRJoinTeamData item = team[i];
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }
    /// <summary>
    /// Reads a `UnionRvRJoinData`. Team entries are decoded by the `UnionRvRJoinTeamData` reader,
    /// which accepts both packed and unpacked member ids.
    /// </summary>
    static private UnionRvRJoinData Read(UnionRvRJoinData value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (value == null) {
                        value = new UnionRvRJoinData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    value.type = reader.ReadInt32();
                    continue;
                }
                case 2: {
                    if (value == null) {
                        value = new UnionRvRJoinData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    List<UnionRvRJoinTeamData> list = value.team;
                    if (list == null) {
                        list = new List<UnionRvRJoinTeamData>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each join team is read into a fresh object, and the sub-item token keeps
                        // that reader inside the team's length.
                        UnionRvRJoinTeamData item = Read((UnionRvRJoinTeamData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                default: {
                    if (value == null) {
                        value = new UnionRvRJoinData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    continue;
                }
            }
        }
        if (value == null) {
            value = new UnionRvRJoinData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes one `UnionRvRJoinHeroData`: id, 64-bit hero id and position, all as varints. Any
    /// field equal to 0 is omitted.
    /// </summary>
    private static void Write(UnionRvRJoinHeroData value, ProtoWriter writer) {
        if (value.GetType() != typeof(UnionRvRJoinHeroData)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UnionRvRJoinHeroData), value.GetType());
        }
        {
            int cid = value.cid;
            if (cid != 0) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(cid, writer);
            }
        }
        {
            long heroId = value.heroId;
            // The 64-bit id is compared against `0L` and written with `WriteInt64`. For example,
            // 300 becomes 0x10 0xAC 0x02, since the varint uses two 7-bit groups.
            if (heroId != 0L) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt64(heroId, writer);
            }
        }
        {
            int pos = value.pos;
            if (pos != 0) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(pos, writer);
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }
    /// <summary>
    /// Reads the three varint fields. A later duplicate of any field overwrites the earlier value.
    /// </summary>
    static private UnionRvRJoinHeroData Read(UnionRvRJoinHeroData value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (value == null) {
                        value = new UnionRvRJoinHeroData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    value.cid = reader.ReadInt32();
                    continue;
                }
                case 2: {
                    if (value == null) {
                        value = new UnionRvRJoinHeroData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    // `ReadInt64` matches the `WriteInt64` above. Reading this field as Int32
                    // would not handle ids beyond the 32-bit range.
                    value.heroId = reader.ReadInt64();
                    continue;
                }
                case 3: {
                    if (value == null) {
                        value = new UnionRvRJoinHeroData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    value.pos = reader.ReadInt32();
                    continue;
                }
                default: {
                    if (value == null) {
                        value = new UnionRvRJoinHeroData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    continue;
                }
            }
        }
        if (value == null) {
            value = new UnionRvRJoinHeroData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes a `UnionRvRJoinHerosData`: an id, then each `UnionRvRJoinHeroData` as a separate
    /// field-2 sub-message.
    /// </summary>
    private static void Write(UnionRvRJoinHerosData value, ProtoWriter writer) {
        if (value.GetType() != typeof(UnionRvRJoinHerosData)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UnionRvRJoinHerosData), value.GetType());
        }
        {
            int cid = value.cid;
            if (cid != 0) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(cid, writer);
            }
        }
        {
            List<UnionRvRJoinHeroData> heros = value.heros;
            if (heros != null) {
                for (int i = 0; i < heros.Count; ++i) {
                    UnionRvRJoinHeroData item = heros[i];
                    {
                        // Each hero entry carries its own 0x12 tag and length prefix, and list
                        // order is preserved on the wire.
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }
    /// <summary>
    /// Reads the id and runs of field-2 hero entries. Unrecognised fields go to extension data.
    /// </summary>
    static private UnionRvRJoinHerosData Read(UnionRvRJoinHerosData value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (value == null) {
                        value = new UnionRvRJoinHerosData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    value.cid = reader.ReadInt32();
                    continue;
                }
                case 2: {
                    if (value == null) {
                        value = new UnionRvRJoinHerosData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    List<UnionRvRJoinHeroData> list = value.heros;
                    if (list == null) {
                        list = new List<UnionRvRJoinHeroData>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each entry is decoded by the `UnionRvRJoinHeroData` reader into a new
                        // object.
                        UnionRvRJoinHeroData item = Read((UnionRvRJoinHeroData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                default: {
                    if (value == null) {
                        value = new UnionRvRJoinHerosData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    continue;
                }
            }
        }
        if (value == null) {
            value = new UnionRvRJoinHerosData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes a `UnionRvRJoinTeamData`: a header id, then the member ids as plain int32 values
    /// rather than sub-messages.
    /// </summary>
    private static void Write(UnionRvRJoinTeamData value, ProtoWriter writer) {
        if (value.GetType() != typeof(UnionRvRJoinTeamData)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UnionRvRJoinTeamData), value.GetType());
        }
        {
            int headerCid = value.headerCid;
            if (headerCid != 0) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(headerCid, writer);
            }
        }
        {
            List<int> charList = value.charList;
            if (charList != null) {
                for (int i = 0; i < charList.Count; ++i) {
                    // Ids are written unpacked, one field-2 varint header per value. For example,
                    // [3, 7] becomes 0x10 0x03 0x10 0x07.
                    int item = charList[i];
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(item, writer);
                    }
                }
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }
    /// <summary>
    /// Reads a `UnionRvRJoinTeamData`. Member ids are accepted in either packed or unpacked
    /// encoding, so data from writers of either style decodes the same way.
    /// </summary>
    static private UnionRvRJoinTeamData Read(UnionRvRJoinTeamData value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (value == null) {
                        value = new UnionRvRJoinTeamData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    value.headerCid = reader.ReadInt32();
                    continue;
                }
                case 2: {
                    if (value == null) {
                        value = new UnionRvRJoinTeamData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    List<int> list = value.charList;
                    if (list == null) {
                        list = new List<int>();
                    }
                    // A varint wire type means unpacked: one value per header, repeated while the
                    // same field number follows. A String wire type means packed: one
                    // length-delimited block holding all the values.
                    if (reader.WireType != WireType.String) {
                        int fieldNumber = reader.FieldNumber;
                        do {
                            list.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    } else {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // `HasSubValue` keeps reading varints until the packed block's length runs
                        // out. For example, 0x12 0x02 0x03 0x07 yields 3 and then 7.
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            list.Add(reader.ReadInt32());
                        }
                        // Closing the sub-item checks that the reader ended exactly at the packed
                        // block's boundary before the outer header loop continues.
                        ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                }
                default: {
                    if (value == null) {
                        value = new UnionRvRJoinTeamData();
                        ProtoReader.NoteObject(value, reader);
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    continue;
                }
            }
        }
        // Input with no fields still produces a `UnionRvRJoinTeamData` with its default values,
        // registered through `NoteObject` like the others.
        if (value == null) {
            value = new UnionRvRJoinTeamData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
}
