public sealed partial class ProtocolSeralizer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Serialises one BossHurtRankData as fields 1 to 4 in ascending field-number order, then any
    /// stored unknown fields. Because GetType is called on data first, data must be non-null. Each
    /// scalar equal to zero is left out of the output entirely.
    /// </summary>
    private static void Write(netData.BossHurtRankData data, ProtoBuf.ProtoWriter writer) {
        // Compares the exact runtime type rather than using an is-check. A derived instance is
        // rejected through ThrowUnexpectedSubtype, because this method only knows the base fields
        // and would otherwise silently drop whatever the subclass adds.
        if ((object)(data.GetType()) != (object)(typeof(netData.BossHurtRankData))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.BossHurtRankData), data.GetType());
        }
        {
            System.Collections.Generic.List<netData.BBRankGroupData> groupList = data.groupList;
            // A null list and an empty list both produce no bytes at all, so a reader of the
            // output cannot tell the two apart.
            if (groupList != null) {
                {
                    // Uses the List struct enumerator directly instead of foreach over an
                    // interface. The finally block still disposes it if a nested Write throws
                    // partway through the list.
                    System.Collections.Generic.List<netData.BBRankGroupData>.Enumerator enumerator = groupList.GetEnumerator();
                    try {
                        while (enumerator.MoveNext()) {
                            netData.BBRankGroupData item = enumerator.Current;
                            // Each element gets its own header rather than one packed block,
                            // because packing only applies to scalars. For field 1 with wire type
                            // String the tag is (1 << 3) | 2 = 10, written as the single byte 0x0A
                            // before every element.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                            // StartSubItem and EndSubItem bracket the nested message so the writer
                            // can emit its length prefix. The token from this call must go to the
                            // matching EndSubItem, in strict nesting order, or the writer's
                            // position bookkeeping breaks.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(((object)(item)), writer);
                            // Overload resolution sends this to the BBRankGroupData Write, which
                            // writes the element's own fields inside the open sub-item.
                            Write(item, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                        }
                    }
                    finally {
                        enumerator.Dispose();
                    }
                }
            }
        }
        {
            long myHurt = data.myHurt;
            // Zero is the skipped default, so a reader keeps whatever myHurt already held. Worked
            // example: myHurt 300 is written as tag 0x10 for field 2 Variant, then the varint
            // bytes 0xAC 0x02.
            if (myHurt != default(long)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(myHurt, writer);
            }
        }
        {
            int worshipCnt = data.worshipCnt;
            // As with myHurt, a zero worshipCnt is not sent. A negative value goes out as a plain
            // varint with no zig-zag, sign-extended to ten bytes.
            if (worshipCnt != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(worshipCnt, writer);
            }
        }
        {
            int group = data.group;
            if (group != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(group, writer);
            }
        }
        // Runs after all known fields, so any unknown fields captured by an earlier Read are
        // re-emitted at the end of the message. This is what lets them survive a read-then-write
        // round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData(data, writer);
    }
    /// <summary>
    /// Fills data from the reader's current message, or from the current sub-item when called from
    /// a parent's StartSubItem. Each header is dispatched by field number. A caller may pass null
    /// to get a fresh instance, or an existing object to merge into.
    /// </summary>
    private static netData.BossHurtRankData Read(netData.BossHurtRankData data, ProtoBuf.ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the loop.
        // Fields may arrive in any order, and each switch case handles one number.
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
            case 1:
                // The instance is created lazily on the first field seen. NoteObject registers it
                // with the reader before any of its fields are filled.
                if ((object)(data) == null) {
                    netData.BossHurtRankData created = new netData.BossHurtRankData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    System.Collections.Generic.List<netData.BBRankGroupData> list = data.groupList;
                    if (list == null) {
                        list = new System.Collections.Generic.List<netData.BBRankGroupData>();
                    }
                    // Remembers the number of the header just read, so the do-while below can keep
                    // consuming a run of elements that share it.
                    int fieldNumber = reader.FieldNumber;
                    // TryReadFieldHeader only advances when the next header carries the same
                    // number. A different number ends the run, and the outer loop then handles
                    // that header. If field 1 reappears later, this case is entered again.
                    do {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Null is passed so every element is built as a new BBRankGroupData rather
                        // than merged into an older one.
                        netData.BBRankGroupData item = Read((netData.BBRankGroupData)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    }             while (reader.TryReadFieldHeader(fieldNumber));
                }
                break;
            case 2:
                if ((object)(data) == null) {
                    netData.BossHurtRankData created = new netData.BossHurtRankData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    // If field 2 appears more than once, each read overwrites the last, so the
                    // final occurrence wins.
                    long myHurt = reader.ReadInt64();
                    data.myHurt = myHurt;
                }
                break;
            case 3:
                if ((object)(data) == null) {
                    netData.BossHurtRankData created = new netData.BossHurtRankData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    // As with myHurt, repeated occurrences overwrite, and the last value read is
                    // kept.
                    int worshipCnt = reader.ReadInt32();
                    data.worshipCnt = worshipCnt;
                }
                break;
            case 4:
                if ((object)(data) == null) {
                    netData.BossHurtRankData created = new netData.BossHurtRankData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    int group = reader.ReadInt32();
                    data.group = group;
                }
                break;
            // Any field number not listed above, including ones added to the message after this
            // model, lands here.
            default:
                if ((object)(data) == null) {
                    netData.BossHurtRankData created = new netData.BossHurtRankData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // AppendExtensionData consumes the unknown field's payload and stores it on data.
                // Without this the reader would not move past it, and the later Write could not
                // echo it.
                reader.AppendExtensionData(data);
                break;
            }
        }
        // A message with no fields at all, such as a zero-length sub-item, still yields a new
        // instance, so this method never returns null.
        if ((object)(data) == null) {
            netData.BossHurtRankData created = new netData.BossHurtRankData();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }
    /// <summary>
    /// Writes BossListData as one sub-message per list element under field 1, followed by bossIndex
    /// under field 2 and then the extension data.
    /// </summary>
    private static void Write(netData.BossListData data, ProtoBuf.ProtoWriter writer) {
        if ((object)(data.GetType()) != (object)(typeof(netData.BossListData))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.BossListData), data.GetType());
        }
        {
            System.Collections.Generic.List<netData.BossData> bossList = data.bossList;
            // Null or empty bossList writes nothing, which the reader sees the same way as a list
            // that was never sent.
            if (bossList != null) {
                {
                    System.Collections.Generic.List<netData.BossData>.Enumerator enumerator = bossList.GetEnumerator();
                    try {
                        while (enumerator.MoveNext()) {
                            netData.BossData item = enumerator.Current;
                            // Each BossData entry is written as its own field-1 record, starting
                            // with tag byte 0x0A.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(((object)(item)), writer);
                            Write(item, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                        }
                    }
                    finally {
                        enumerator.Dispose();
                    }
                }
            }
        }
        {
            int bossIndex = data.bossIndex;
            // A bossIndex of 0 is omitted. Reading such a message leaves bossIndex at whatever the
            // target object already had.
            if (bossIndex != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(bossIndex, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(data, writer);
    }
    /// <summary>
    /// Mirrors the BossListData Write: repeated field 1 is read into BossData elements, and field 2
    /// becomes bossIndex.
    /// </summary>
    private static netData.BossListData Read(netData.BossListData data, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
            case 1:
                if ((object)(data) == null) {
                    netData.BossListData created = new netData.BossListData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    System.Collections.Generic.List<netData.BossData> list = data.bossList;
                    if (list == null) {
                        list = new System.Collections.Generic.List<netData.BossData>();
                    }
                    // Captures field 1 so that consecutive BossData records are read in one tight
                    // loop.
                    int fieldNumber = reader.FieldNumber;
                    do {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each BossData is read fresh, with a null target, between its own
                        // StartSubItem and EndSubItem.
                        netData.BossData item = Read((netData.BossData)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    }             while (reader.TryReadFieldHeader(fieldNumber));
                }
                break;
            case 2:
                if ((object)(data) == null) {
                    netData.BossListData created = new netData.BossListData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    int bossIndex = reader.ReadInt32();
                    data.bossIndex = bossIndex;
                }
                break;
            default:
                if ((object)(data) == null) {
                    netData.BossListData created = new netData.BossListData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                reader.AppendExtensionData(data);
                break;
            }
        }
        if ((object)(data) == null) {
            netData.BossListData created = new netData.BossListData();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }
    /// <summary>
    /// Writes one BossRankData: a nested CharInfoData under field 1, then hurt and rank as varints.
    /// </summary>
    private static void Write(netData.BossRankData data, ProtoBuf.ProtoWriter writer) {
        if ((object)(data.GetType()) != (object)(typeof(netData.BossRankData))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.BossRankData), data.GetType());
        }
        {
            netData.CharInfoData charData = data.charData;
            // A null charData produces no field 1 at all. It is not written as an empty
            // sub-message.
            if (charData != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(((object)(charData)), writer);
                // Delegates to the CharInfoData Write further down, inside a length-prefixed
                // sub-item.
                Write(charData, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            long hurt = data.hurt;
            // hurt is a long, so WriteInt64 is used. Zero is skipped like the other defaults.
            if (hurt != default(long)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(hurt, writer);
            }
        }
        {
            int rank = data.rank;
            // A rank of 0 is not written, so rank 0 and a missing rank look the same on the wire.
            if (rank != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(rank, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(data, writer);
    }
    /// <summary>
    /// Reads BossRankData. Field 1 merges into the existing charData, while fields 2 and 3 are
    /// plain varints.
    /// </summary>
    private static netData.BossRankData Read(netData.BossRankData data, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
            case 1:
                if ((object)(data) == null) {
                    netData.BossRankData created = new netData.BossRankData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    // Passing the existing charData makes a second field-1 occurrence merge into
                    // the same object instead of replacing it. Fields present in the later
                    // occurrence overwrite, and the others stay.
                    netData.CharInfoData existing = data.charData;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.CharInfoData readValue = Read(existing, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // Only a non-null result replaces charData, so a read that yields nothing
                    // cannot wipe an object already there.
                    if ((object)(readValue) != null) {
                        data.charData = readValue;
                    }
                }
                break;
            case 2:
                if ((object)(data) == null) {
                    netData.BossRankData created = new netData.BossRankData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    long hurt = reader.ReadInt64();
                    data.hurt = hurt;
                }
                break;
            case 3:
                if ((object)(data) == null) {
                    netData.BossRankData created = new netData.BossRankData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    int rank = reader.ReadInt32();
                    data.rank = rank;
                }
                break;
            default:
                if ((object)(data) == null) {
                    netData.BossRankData created = new netData.BossRankData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                reader.AppendExtensionData(data);
                break;
            }
        }
        if ((object)(data) == null) {
            netData.BossRankData created = new netData.BossRankData();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }
    /// <summary>
    /// Writes BossRankGroupData. Unlike BossHurtRankData, the scalar group comes first as field 1
    /// and the list follows as field 2.
    /// </summary>
    private static void Write(netData.BossRankGroupData data, ProtoBuf.ProtoWriter writer) {
        if ((object)(data.GetType()) != (object)(typeof(netData.BossRankGroupData))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.BossRankGroupData), data.GetType());
        }
        {
            int group = data.group;
            if (group != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(group, writer);
            }
        }
        {
            System.Collections.Generic.List<netData.BossRankData> rankList = data.rankList;
            if (rankList != null) {
                {
                    System.Collections.Generic.List<netData.BossRankData>.Enumerator enumerator = rankList.GetEnumerator();
                    try {
                        while (enumerator.MoveNext()) {
                            netData.BossRankData item = enumerator.Current;
                            // Tag for field 2 with wire type String is (2 << 3) | 2 = 18, byte
                            // 0x12, repeated before every BossRankData.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(((object)(item)), writer);
                            Write(item, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                        }
                    }
                    finally {
                        enumerator.Dispose();
                    }
                }
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(data, writer);
    }
    /// <summary>
    /// Reads BossRankGroupData. group and the rankList entries can arrive interleaved, since the
    /// switch handles whichever number comes next.
    /// </summary>
    private static netData.BossRankGroupData Read(netData.BossRankGroupData data, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
            case 1:
                if ((object)(data) == null) {
                    netData.BossRankGroupData created = new netData.BossRankGroupData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    // A later field 1 overwrites group, so the last one wins.
                    int group = reader.ReadInt32();
                    data.group = group;
                }
                break;
            case 2:
                if ((object)(data) == null) {
                    netData.BossRankGroupData created = new netData.BossRankGroupData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    System.Collections.Generic.List<netData.BossRankData> list = data.rankList;
                    if (list == null) {
                        list = new System.Collections.Generic.List<netData.BossRankData>();
                    }
                    // Stores 2 so the do-while keeps reading BossRankData records until a header
                    // with another number appears.
                    int fieldNumber = reader.FieldNumber;
                    do {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        netData.BossRankData item = Read((netData.BossRankData)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    }             while (reader.TryReadFieldHeader(fieldNumber));
                }
                break;
            default:
                if ((object)(data) == null) {
                    netData.BossRankGroupData created = new netData.BossRankGroupData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                reader.AppendExtensionData(data);
                break;
            }
        }
        if ((object)(data) == null) {
            netData.BossRankGroupData created = new netData.BossRankGroupData();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }
    /// <summary>
    /// Writes BuyMoneyData's four int32 fields. shakeCnt, buyCnt and money are skipped at 0, but
    /// crit is skipped at 1 instead.
    /// </summary>
    private static void Write(netData.BuyMoneyData data, ProtoBuf.ProtoWriter writer) {
        if ((object)(data.GetType()) != (object)(typeof(netData.BuyMoneyData))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.BuyMoneyData), data.GetType());
        }
        {
            int shakeCnt = data.shakeCnt;
            if (shakeCnt != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(shakeCnt, writer);
            }
        }
        {
            int buyCnt = data.buyCnt;
            if (buyCnt != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(buyCnt, writer);
            }
        }
        {
            int money = data.money;
            if (money != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(money, writer);
            }
        }
        {
            int crit = data.crit;
            // crit treats 1 as its default, unlike every other field here. A crit of 1 is not
            // sent, and a crit of 0 is sent explicitly as tag 0x20 then 0x00. The reader only gets
            // 1 back for an omitted crit if the target object's crit already starts at 1.
            if (crit != 1) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(crit, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(data, writer);
    }
    /// <summary>
    /// Reads BuyMoneyData. Each of fields 1 to 4 is one int32 varint copied straight onto the
    /// matching member.
    /// </summary>
    private static netData.BuyMoneyData Read(netData.BuyMoneyData data, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
            case 1:
                if ((object)(data) == null) {
                    netData.BuyMoneyData created = new netData.BuyMoneyData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    int shakeCnt = reader.ReadInt32();
                    data.shakeCnt = shakeCnt;
                }
                break;
            case 2:
                if ((object)(data) == null) {
                    netData.BuyMoneyData created = new netData.BuyMoneyData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    int buyCnt = reader.ReadInt32();
                    data.buyCnt = buyCnt;
                }
                break;
            case 3:
                if ((object)(data) == null) {
                    netData.BuyMoneyData created = new netData.BuyMoneyData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    int money = reader.ReadInt32();
                    data.money = money;
                }
                break;
            case 4:
                if ((object)(data) == null) {
                    netData.BuyMoneyData created = new netData.BuyMoneyData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    // An explicit crit on the wire, including 0, replaces the object's current
                    // value. Absence leaves the current value alone.
                    int crit = reader.ReadInt32();
                    data.crit = crit;
                }
                break;
            default:
                if ((object)(data) == null) {
                    netData.BuyMoneyData created = new netData.BuyMoneyData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                reader.AppendExtensionData(data);
                break;
            }
        }
        if ((object)(data) == null) {
            netData.BuyMoneyData created = new netData.BuyMoneyData();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }
    /// <summary>
    /// Writes ChangeSceneData: sceneId as a varint under field 1, then an optional nested
    /// MapPointData under field 2.
    /// </summary>
    private static void Write(netData.ChangeSceneData data, ProtoBuf.ProtoWriter writer) {
        if ((object)(data.GetType()) != (object)(typeof(netData.ChangeSceneData))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.ChangeSceneData), data.GetType());
        }
        {
            int sceneId = data.sceneId;
            if (sceneId != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(sceneId, writer);
            }
        }
        {
            netData.MapPointData pos = data.pos;
            // A null pos writes no field 2, so the reader keeps any pos it already has.
            if (pos != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(((object)(pos)), writer);
                // Overload resolution picks the MapPointData Write, which fills the sub-item
                // opened just above.
                Write(pos, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(data, writer);
    }
    /// <summary>
    /// Reads ChangeSceneData. sceneId is a plain varint, and pos is a length-delimited sub-message
    /// merged into any existing instance.
    /// </summary>
    private static netData.ChangeSceneData Read(netData.ChangeSceneData data, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
            case 1:
                if ((object)(data) == null) {
                    netData.ChangeSceneData created = new netData.ChangeSceneData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    int sceneId = reader.ReadInt32();
                    data.sceneId = sceneId;
                }
                break;
            case 2:
                if ((object)(data) == null) {
                    netData.ChangeSceneData created = new netData.ChangeSceneData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    // Passing the current pos makes repeated field-2 records merge into one
                    // MapPointData, following the same pattern as charData in BossRankData.
                    netData.MapPointData existing = data.pos;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.MapPointData readValue = Read(existing, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // pos is reassigned only when a non-null object comes back.
                    if ((object)(readValue) != null) {
                        data.pos = readValue;
                    }
                }
                break;
            default:
                if ((object)(data) == null) {
                    netData.ChangeSceneData created = new netData.ChangeSceneData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                reader.AppendExtensionData(data);
                break;
            }
        }
        if ((object)(data) == null) {
            netData.ChangeSceneData created = new netData.ChangeSceneData();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }
    /// <summary>
    /// Writes CharFashionData. pos is written unconditionally, while id and tempId follow the
    /// skip-on-zero rule.
    /// </summary>
    private static void Write(netData.CharFashionData data, ProtoBuf.ProtoWriter writer) {
        if ((object)(data.GetType()) != (object)(typeof(netData.CharFashionData))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.CharFashionData), data.GetType());
        }
        {
            int pos = data.pos;
            // With no default check, pos 0 still costs two bytes, tag 0x08 then 0x00. That makes
            // an explicit 0 distinguishable from a missing field on the wire.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(pos, writer);
        }
        {
            long id = data.id;
            // id is a 64-bit value and uses WriteInt64. Zero is left out.
            if (id != default(long)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(id, writer);
            }
        }
        {
            int tempId = data.tempId;
            if (tempId != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(tempId, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(data, writer);
    }
    /// <summary>
    /// Reads CharFashionData: pos and tempId as int32, id as int64, and anything else kept as
    /// extension data.
    /// </summary>
    private static netData.CharFashionData Read(netData.CharFashionData data, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
            case 1:
                if ((object)(data) == null) {
                    netData.CharFashionData created = new netData.CharFashionData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    // Because Write always sends pos, every message produced by that Write reaches
                    // this case at least once.
                    int pos = reader.ReadInt32();
                    data.pos = pos;
                }
                break;
            case 2:
                if ((object)(data) == null) {
                    netData.CharFashionData created = new netData.CharFashionData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    long id = reader.ReadInt64();
                    data.id = id;
                }
                break;
            case 3:
                if ((object)(data) == null) {
                    netData.CharFashionData created = new netData.CharFashionData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                {
                    int tempId = reader.ReadInt32();
                    data.tempId = tempId;
                }
                break;
            default:
                if ((object)(data) == null) {
                    netData.CharFashionData created = new netData.CharFashionData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                reader.AppendExtensionData(data);
                break;
            }
        }
        if ((object)(data) == null) {
            netData.CharFashionData created = new netData.CharFashionData();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }
    /// <summary>
    /// Writes CharInfoData's sixteen fields in order. Strings are skipped when null or empty,
    /// numbers when zero, and the heros and fashionList lists are written as repeated sub-messages
    /// under fields 7 and 15.
    /// </summary>
    private static void Write(netData.CharInfoData data, ProtoBuf.ProtoWriter writer) {
        if ((object)(data.GetType()) != (object)(typeof(netData.CharInfoData))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.CharInfoData), data.GetType());
        }
        {
            int cid = data.cid;
            if (cid != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(cid, writer);
            }
        }
        {
            string name = data.name;
            // Both null and "" are left out, so a reader cannot tell an empty name from a missing
            // one.
            if (name != null) {
                if (!(name == "")) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    // WriteString writes the UTF-8 byte length followed by the bytes, after the
                    // field 2 String tag 0x12.
                    ProtoBuf.ProtoWriter.WriteString(name, writer);
                }
            }
        }
        {
            int fightValue = data.fightValue;
            if (fightValue != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(fightValue, writer);
            }
        }
        {
            long money = data.money;
            if (money != default(long)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(money, writer);
            }
        }
        {
            long gold = data.gold;
            // gold is a long, like money, and goes out through WriteInt64 under field 5.
            if (gold != default(long)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(gold, writer);
            }
        }
        {
            int playerId = data.playerId;
            if (playerId != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(playerId, writer);
            }
        }
        {
            System.Collections.Generic.List<netData.HeroData> heros = data.heros;
            // A null or empty heros list contributes nothing to the message.
            if (heros != null) {
                {
                    System.Collections.Generic.List<netData.HeroData>.Enumerator enumerator = heros.GetEnumerator();
                    try {
                        while (enumerator.MoveNext()) {
                            netData.HeroData hero = enumerator.Current;
                            // Field 7 with wire type String gives tag (7 << 3) | 2 = 58, byte
                            // 0x3A, once per hero.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(((object)(hero)), writer);
                            // Dispatches to the HeroData Write inside this hero's sub-item.
                            Write(hero, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                        }
                    }
                    finally {
                        enumerator.Dispose();
                    }
                }
            }
        }
        {
            int pveStar = data.pveStar;
            if (pveStar != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(pveStar, writer);
            }
        }
        {
            int titleId1 = data.titleId1;
            if (titleId1 != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(titleId1, writer);
            }
        }
        {
            int titleId2 = data.titleId2;
            if (titleId2 != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(titleId2, writer);
            }
        }
        {
            int vip = data.vip;
            if (vip != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(vip, writer);
            }
        }
        {
            int ranking = data.ranking;
            if (ranking != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(ranking, writer);
            }
        }
        {
            int lv = data.lv;
            if (lv != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(lv, writer);
            }
        }
        {
            string unionName = data.unionName;
            if (unionName != null) {
                // unionName follows the same rule as name: it is written under field 14 only when
                // non-null and non-empty.
                if (!(unionName == "")) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(unionName, writer);
                }
            }
        }
        {
            System.Collections.Generic.List<netData.CharFashionData> fashionList = data.fashionList;
            if (fashionList != null) {
                {
                    System.Collections.Generic.List<netData.CharFashionData>.Enumerator enumerator = fashionList.GetEnumerator();
                    try {
                        while (enumerator.MoveNext()) {
                            netData.CharFashionData fashion = enumerator.Current;
                            // Field 15 with wire type String gives tag (15 << 3) | 2 = 122, still
                            // a single byte 0x7A.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(((object)(fashion)), writer);
                            Write(fashion, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                        }
                    }
                    finally {
                        enumerator.Dispose();
                    }
                }
            }
        }
        {
            int serverId = data.serverId;
            // serverId is the only field numbered above 15. Its tag (16 << 3) | 0 = 128 no longer
            // fits in seven bits, so it takes two varint bytes, 0x80 0x01.
            if (serverId != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(serverId, writer);
            }
        }
        // Re-emits any unknown fields stored on this CharInfoData after serverId, keeping them
        // through a read-then-write round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData(data, writer);
    }
}
