/*
 * Converts a set of network data classes to and from the protobuf wire format using protobuf-net's
 * low-level ProtoReader and ProtoWriter, inside a TypeModel subclass. Each Write first checks that
 * the object is exactly the declared type. It then emits each field with its number and wire type,
 * leaving most zero, false, null or empty values off the wire, and ends by re-emitting any unknown
 * fields stored as extension data. Each Read loops over field headers until the current message
 * ends, creating its object only when the first field arrives and registering it with the reader,
 * and keeps unknown field numbers as extension data. Nested messages and message lists sit between
 * StartSubItem and EndSubItem tokens and call the matching overload, so the field numbers and wire
 * types in each Write and Read pair must agree for a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using netData;

public sealed partial class ProtocolSeralizer : TypeModel
{
    /// <summary>
    /// Reads a SweepResultData message: field 1 into money, field 2 merged into the nested award,
    /// field 3 into exp, and any other number into extension data. A caller-supplied instance has
    /// its fields overwritten in place. With a null argument an instance is created on the first
    /// field or, for an empty message, after the loop, so the result is never null.
    /// </summary>
    private static SweepResultData Read(SweepResultData data, ProtoReader reader)
    {
        // ReadFieldHeader returns 0 once the current message or sub-item span is used up, which
        // ends the loop; any positive value is a field number and picks the case below.
        for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
        {
            int value;
            switch (field)
            {
                case 1:
                    // The object is created only when a field actually arrives. NoteObject
                    // registers it with the reader right after creation, before any of its fields
                    // are set.
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new SweepResultData(), reader);
                    }
                    // Field 1 arrives as a varint with tag 8, that is (1 << 3) | 0. It is read as
                    // a 32-bit int to match the writer's int encoding.
                    value = reader.ReadInt32();
                    data.money = value;
                    break;
                case 2:
                    {
                        if (data == null)
                        {
                            ProtoReader.NoteObject(data = new SweepResultData(), reader);
                        }
                        // The current award is handed to the nested Read, so an existing award
                        // object is filled in place rather than replaced by a new one.
                        AwardData award = data.award;
                        // StartSubItem reads the length prefix and limits the reader to that many
                        // bytes. EndSubItem must get the same token back to close the span and
                        // restore the outer limit before the next outer header is read.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        AwardData awardData = ProtocolSeralizer.Read(award, reader);
                        ProtoReader.EndSubItem(token, reader);
                        AwardData awardData2;
                        // award is assigned only when the nested read gives back an instance, so a
                        // null result leaves the previous value untouched.
                        if ((awardData2 = awardData) != null)
                        {
                            data.award = awardData2;
                        }
                        break;
                    }
                case 3:
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new SweepResultData(), reader);
                    }
                    value = reader.ReadInt32();
                    data.exp = value;
                    break;
                default:
                    {
                        if (data == null)
                        {
                            ProtoReader.NoteObject(data = new SweepResultData(), reader);
                        }
                        // Unknown field numbers are stored on the object so that its Write can
                        // emit them again through ProtoWriter.AppendExtensionData. This carries
                        // fields this code does not declare through a read and write round trip.
                        reader.AppendExtensionData(data);
                        break;
                    }
            }
        }
        // An empty message, whose first header is already 0, gets here with data still null. A
        // default instance is created, so zero input bytes yield money 0 and exp 0.
        if (data == null)
        {
            ProtoReader.NoteObject(data = new SweepResultData(), reader);
        }
        return data;
    }

    /// <summary>
    /// Writes TalentAttrData as field 1 id and field 2 lv, both varints, then any stored extension
    /// fields.
    /// </summary>
    private static void Write(TalentAttrData data, ProtoWriter writer)
    {
        // Only the exact type passes. A subclass makes ThrowUnexpectedSubtype throw, because only
        // TalentAttrData's own fields are written here.
        if (data.GetType() != typeof(TalentAttrData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(TalentAttrData), data.GetType());
        }
        int id = data.id;
        // Zero is the protobuf default, so it is left off the wire and a reader that never sees
        // field 1 keeps id at 0. For example, id 0 and lv 5 with no extension data encode as just
        // 0x10 0x05.
        if (id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(id, writer);
        }
        int lv = data.lv;
        if (lv != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(lv, writer);
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }

    /// <summary>
    /// Mirrors the Write above: field 1 sets id, field 2 sets lv, and other numbers become
    /// extension data. An empty message returns a new instance with both values 0.
    /// </summary>
    private static TalentAttrData Read(TalentAttrData data, ProtoReader reader)
    {
        for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
        {
            int value;
            switch (field)
            {
                case 1:
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TalentAttrData(), reader);
                    }
                    value = reader.ReadInt32();
                    data.id = value;
                    break;
                case 2:
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TalentAttrData(), reader);
                    }
                    value = reader.ReadInt32();
                    data.lv = value;
                    break;
                default:
                    {
                        if (data == null)
                        {
                            ProtoReader.NoteObject(data = new TalentAttrData(), reader);
                        }
                        reader.AppendExtensionData(data);
                        break;
                    }
            }
        }
        if (data == null)
        {
            ProtoReader.NoteObject(data = new TalentAttrData(), reader);
        }
        return data;
    }

    /// <summary>
    /// Writes TalentData: id as field 1, every attrList entry as its own length-delimited field 2,
    /// and skill as field 3, each nested through its own overload.
    /// </summary>
    private static void Write(TalentData data, ProtoWriter writer)
    {
        if (data.GetType() != typeof(TalentData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(TalentData), data.GetType());
        }
        int id = data.id;
        if (id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(id, writer);
        }
        List<TalentAttrData> attrList = data.attrList;
        if (attrList != null)
        {
            // Each element gets its own header (unpacked repeated form). A null list and an empty
            // list both write nothing, so a reader cannot tell them apart.
            using (List<TalentAttrData>.Enumerator enumerator = attrList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    TalentAttrData item = enumerator.Current;
                    // WireType.String means length-delimited. StartSubItem opens a length prefix
                    // that EndSubItem settles once the nested bytes are written, so each token
                    // pair must enclose exactly one element.
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    // Elements must be non-null, because the TalentAttrData overload begins by
                    // calling GetType on its argument.
                    ProtocolSeralizer.Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // skill is optional: a null skill writes no field 3 at all.
        HeroSkillData skill = data.skill;
        if (skill != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token2 = ProtoWriter.StartSubItem(skill, writer);
            ProtocolSeralizer.Write(skill, writer);
            ProtoWriter.EndSubItem(token2, writer);
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }

    /// <summary>
    /// Reads TalentData. Known cases end with continue, which skips straight to the next header.
    /// Only field numbers that match no case reach the code after the switch, which therefore acts
    /// as the default branch.
    /// </summary>
    private static TalentData Read(TalentData data, ProtoReader reader)
    {
        for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
        {
            switch (field)
            {
                case 1:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TalentData(), reader);
                    }
                    int value = reader.ReadInt32();
                    data.id = value;
                    continue;
                }
                case 2:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TalentData(), reader);
                    }
                    List<TalentAttrData> list = data.attrList;
                    if (list == null)
                    {
                        list = new List<TalentAttrData>();
                    }
                    // The field number is kept so the loop below can take consecutive entries with
                    // the same number without going back to the outer loop.
                    int fieldNumber = reader.FieldNumber;
                    // Each pass reads one length-prefixed TalentAttrData from a null seed, so
                    // every element is a fresh object. TryReadFieldHeader consumes the next header
                    // only if it has the same field number. Three back-to-back field-2 entries are
                    // therefore read in one visit here, while a different number is left for the
                    // for loop's ReadFieldHeader.
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        TalentAttrData talentAttrData = ProtocolSeralizer.Read((TalentAttrData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(talentAttrData);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                case 3:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TalentData(), reader);
                    }
                    // As with award above, the existing skill is merged into and replaced only by
                    // a non-null result.
                    HeroSkillData skill = data.skill;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    HeroSkillData heroSkillData = ProtocolSeralizer.Read(skill, reader);
                    ProtoReader.EndSubItem(token, reader);
                    HeroSkillData heroSkillData2;
                    if ((heroSkillData2 = heroSkillData) != null)
                    {
                        data.skill = heroSkillData2;
                    }
                    continue;
                }
            }
            // Reached only for field numbers with no case, since every known case continues; such
            // fields are kept as extension data.
            if (data == null)
            {
                ProtoReader.NoteObject(data = new TalentData(), reader);
            }
            reader.AppendExtensionData(data);
        }
        if (data == null)
        {
            ProtoReader.NoteObject(data = new TalentData(), reader);
        }
        return data;
    }

    /// <summary>
    /// Writes TalentOpData: heroId as a 64-bit varint in field 1, then talentId, opType and
    /// targetId as int varints in fields 2 to 4.
    /// </summary>
    private static void Write(TalentOpData data, ProtoWriter writer)
    {
        if (data.GetType() != typeof(TalentOpData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(TalentOpData), data.GetType());
        }
        long heroId = data.heroId;
        // Unlike the other fields, heroId has no zero check, so field 1 is always on the wire;
        // heroId 0 encodes as 0x08 0x00.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(heroId, writer);
        int talentId = data.talentId;
        if (talentId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(talentId, writer);
        }
        int opType = data.opType;
        if (opType != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(opType, writer);
        }
        int targetID = data.targetId;
        if (targetID != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(targetID, writer);
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }

    /// <summary>
    /// Reads TalentOpData. These cases use break rather than continue, which has the same effect
    /// here because the switch is the last statement in the loop.
    /// </summary>
    private static TalentOpData Read(TalentOpData data, ProtoReader reader)
    {
        for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
        {
            switch (field)
            {
                case 1:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TalentOpData(), reader);
                    }
                    // ReadInt64 matches the WriteInt64 used for field 1, so ids beyond the 32-bit
                    // range survive the round trip.
                    long longValue = reader.ReadInt64();
                    data.heroId = longValue;
                    break;
                }
                case 2:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TalentOpData(), reader);
                    }
                    int value = reader.ReadInt32();
                    data.talentId = value;
                    break;
                }
                case 3:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TalentOpData(), reader);
                    }
                    int value = reader.ReadInt32();
                    data.opType = value;
                    break;
                }
                case 4:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TalentOpData(), reader);
                    }
                    int value = reader.ReadInt32();
                    data.targetId = value;
                    break;
                }
                default:
                    {
                        if (data == null)
                        {
                            ProtoReader.NoteObject(data = new TalentOpData(), reader);
                        }
                        reader.AppendExtensionData(data);
                        break;
                    }
            }
        }
        if (data == null)
        {
            ProtoReader.NoteObject(data = new TalentOpData(), reader);
        }
        return data;
    }

    /// <summary>
    /// TaoFaBattleData declares no fields in this mapping. Write only checks the type and re-emits
    /// stored extension data, so its content reaches the wire only through that storage.
    /// </summary>
    private static void Write(TaoFaBattleData data, ProtoWriter writer)
    {
        if (data.GetType() != typeof(TaoFaBattleData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(TaoFaBattleData), data.GetType());
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }

    /// <summary>
    /// With no known field numbers, every field read is stored as extension data. An empty message
    /// still yields a new instance.
    /// </summary>
    private static TaoFaBattleData Read(TaoFaBattleData data, ProtoReader reader)
    {
        for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
        {
            if (data == null)
            {
                ProtoReader.NoteObject(data = new TaoFaBattleData(), reader);
            }
            reader.AppendExtensionData(data);
        }
        if (data == null)
        {
            ProtoReader.NoteObject(data = new TaoFaBattleData(), reader);
        }
        return data;
    }

    /// <summary>
    /// Writes TaoFaDZData: cnt, battleing, each team member, helpCnt, teamCid and fbId as fields 1
    /// to 6, in that numeric order.
    /// </summary>
    private static void Write(TaoFaDZData data, ProtoWriter writer)
    {
        if (data.GetType() != typeof(TaoFaDZData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(TaoFaDZData), data.GetType());
        }
        int cnt = data.cnt;
        if (cnt != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cnt, writer);
        }
        bool battleing = data.battleing;
        // A bool is written only when true, since false is the default a reader assumes when field
        // 2 is absent; true encodes as 0x10 0x01.
        if (battleing)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(battleing, writer);
        }
        List<FubenTeamChar> team = data.team;
        if (team != null)
        {
            // Each team member goes out as a separate length-delimited field 3 through the
            // FubenTeamChar overload, so members must be non-null.
            using (List<FubenTeamChar>.Enumerator enumerator = team.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    FubenTeamChar item = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    ProtocolSeralizer.Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        int helpCnt = data.helpCnt;
        if (helpCnt != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(helpCnt, writer);
        }
        int teamCid = data.teamCid;
        if (teamCid != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(teamCid, writer);
        }
        int fbId = data.fbId;
        if (fbId != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(fbId, writer);
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }

    /// <summary>
    /// Reads TaoFaDZData using the same continue pattern as TalentData: known cases skip to the
    /// next header, and unmatched numbers fall through to extension data.
    /// </summary>
    private static TaoFaDZData Read(TaoFaDZData data, ProtoReader reader)
    {
        for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
        {
            switch (field)
            {
                case 1:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TaoFaDZData(), reader);
                    }
                    int value = reader.ReadInt32();
                    data.cnt = value;
                    continue;
                }
                case 2:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TaoFaDZData(), reader);
                    }
                    // ReadBoolean treats the varint as true when it is non-zero, matching the 0x01
                    // the writer emits.
                    bool battleing = reader.ReadBoolean();
                    data.battleing = battleing;
                    continue;
                }
                case 3:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TaoFaDZData(), reader);
                    }
                    List<FubenTeamChar> list = data.team;
                    if (list == null)
                    {
                        list = new List<FubenTeamChar>();
                    }
                    // Consecutive field-3 entries are read together, each FubenTeamChar starting
                    // from a null seed, until TryReadFieldHeader sees a different number.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        FubenTeamChar fubenTeamChar = ProtocolSeralizer.Read((FubenTeamChar)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(fubenTeamChar);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                case 4:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TaoFaDZData(), reader);
                    }
                    int value = reader.ReadInt32();
                    data.helpCnt = value;
                    continue;
                }
                case 5:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TaoFaDZData(), reader);
                    }
                    int value = reader.ReadInt32();
                    data.teamCid = value;
                    continue;
                }
                case 6:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TaoFaDZData(), reader);
                    }
                    int value = reader.ReadInt32();
                    data.fbId = value;
                    continue;
                }
            }
            if (data == null)
            {
                ProtoReader.NoteObject(data = new TaoFaDZData(), reader);
            }
            reader.AppendExtensionData(data);
        }
        if (data == null)
        {
            ProtoReader.NoteObject(data = new TaoFaDZData(), reader);
        }
        return data;
    }

    /// <summary>
    /// Writes TaskData: id in field 1, state in field 2, every progressNum value as a 64-bit varint
    /// in field 3, and finishNum in field 4.
    /// </summary>
    private static void Write(TaskData data, ProtoWriter writer)
    {
        if (data.GetType() != typeof(TaskData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(TaskData), data.GetType());
        }
        int id = data.id;
        // id has no zero check, so it is always present: a task with id 0 and state 0 still
        // encodes as 0x08 0x00.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(id, writer);
        int state = data.state;
        if (state != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(state, writer);
        }
        List<long> progressNum = data.progressNum;
        if (progressNum != null)
        {
            // progressNum is written unpacked, with tag 24 ((3 << 3) | 0) before every value. For
            // example, [3, 300] becomes 0x18 0x03 0x18 0xAC 0x02.
            using (List<long>.Enumerator enumerator = progressNum.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    long progress = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(progress, writer);
                }
            }
        }
        int finishNum = data.finishNum;
        if (finishNum != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(finishNum, writer);
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }

    /// <summary>
    /// Reads TaskData. The repeated field 3 accepts both the packed and the unpacked encodings, so
    /// data from writers using either form decodes the same way.
    /// </summary>
    private static TaskData Read(TaskData data, ProtoReader reader)
    {
        for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
        {
            switch (field)
            {
                case 1:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TaskData(), reader);
                    }
                    int value = reader.ReadInt32();
                    data.id = value;
                    continue;
                }
                case 2:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TaskData(), reader);
                    }
                    int value = reader.ReadInt32();
                    data.state = value;
                    continue;
                }
                case 3:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TaskData(), reader);
                    }
                    List<long> list = data.progressNum;
                    if (list == null)
                    {
                        list = new List<long>();
                    }
                    // A packed block arrives with wire type String (tag 0x1A), one length prefix
                    // and the values back to back. For example, [3, 300] packed is 0x1A 0x03 0x03
                    // 0xAC 0x02.
                    if (reader.WireType == WireType.String)
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // HasSubValue stays true while bytes remain inside the packed span; each
                        // ReadInt64 consumes one varint, so the 3-byte example yields 3 and then
                        // 300.
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            list.Add(reader.ReadInt64());
                        }
                        ProtoReader.EndSubItem(token, reader);
                        continue;
                    }
                    // Unpacked form: one value per header, with further consecutive field-3
                    // headers consumed by TryReadFieldHeader as in the message lists.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        list.Add(reader.ReadInt64());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                case 4:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TaskData(), reader);
                    }
                    int value = reader.ReadInt32();
                    data.finishNum = value;
                    continue;
                }
            }
            if (data == null)
            {
                ProtoReader.NoteObject(data = new TaskData(), reader);
            }
            reader.AppendExtensionData(data);
        }
        if (data == null)
        {
            ProtoReader.NoteObject(data = new TaskData(), reader);
        }
        return data;
    }

    /// <summary>
    /// Writes TasksData: addList entries as field 1 and updateList entries as field 2, both nested
    /// TaskData messages, then delList ids as field 3 int varints.
    /// </summary>
    private static void Write(TasksData data, ProtoWriter writer)
    {
        if (data.GetType() != typeof(TasksData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(TasksData), data.GetType());
        }
        List<TaskData> addList = data.addList;
        if (addList != null)
        {
            using (List<TaskData>.Enumerator enumerator = addList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    TaskData item = enumerator.Current;
                    // addList and updateList use the same TaskData encoding and differ only in
                    // field number, which is all the reader uses to tell them apart.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    ProtocolSeralizer.Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        List<TaskData> updateList = data.updateList;
        if (updateList != null)
        {
            using (List<TaskData>.Enumerator enumerator2 = updateList.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    TaskData item2 = enumerator2.Current;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token2 = ProtoWriter.StartSubItem(item2, writer);
                    ProtocolSeralizer.Write(item2, writer);
                    ProtoWriter.EndSubItem(token2, writer);
                }
            }
        }
        List<int> delList = data.delList;
        if (delList != null)
        {
            using (List<int>.Enumerator enumerator3 = delList.GetEnumerator())
            {
                while (enumerator3.MoveNext())
                {
                    int id = enumerator3.Current;
                    // delList is written unpacked, one tag 24 per id. A negative id takes the
                    // ten-byte sign-extended varint form that protobuf uses for int32.
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(id, writer);
                }
            }
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }

    /// <summary>
    /// Reads TasksData. Fields 1 and 2 read TaskData elements the same way but into separate lists,
    /// and field 3 accepts packed or unpacked ints.
    /// </summary>
    private static TasksData Read(TasksData data, ProtoReader reader)
    {
        for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
        {
            switch (field)
            {
                case 1:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TasksData(), reader);
                    }
                    List<TaskData> list = data.addList;
                    if (list == null)
                    {
                        list = new List<TaskData>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each TaskData starts from a null seed, so every element is a new object
                        // even when the same id appears twice.
                        TaskData taskData = ProtocolSeralizer.Read((TaskData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(taskData);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                case 2:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TasksData(), reader);
                    }
                    List<TaskData> list3 = data.updateList;
                    if (list3 == null)
                    {
                        list3 = new List<TaskData>();
                    }
                    int fieldNumber2 = reader.FieldNumber;
                    do
                    {
                        SubItemToken token2 = ProtoReader.StartSubItem(reader);
                        TaskData taskData2 = ProtocolSeralizer.Read((TaskData)null, reader);
                        ProtoReader.EndSubItem(token2, reader);
                        list3.Add(taskData2);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber2));
                    continue;
                }
                case 3:
                {
                    if (data == null)
                    {
                        ProtoReader.NoteObject(data = new TasksData(), reader);
                    }
                    List<int> list5 = data.delList;
                    if (list5 == null)
                    {
                        list5 = new List<int>();
                    }
                    // Same packed-or-unpacked choice as TaskData.progressNum, here reading 32-bit
                    // values to match WriteInt32.
                    if (reader.WireType == WireType.String)
                    {
                        SubItemToken token3 = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            list5.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(token3, reader);
                        continue;
                    }
                    int fieldNumber3 = reader.FieldNumber;
                    do
                    {
                        list5.Add(reader.ReadInt32());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber3));
                    continue;
                }
            }
            if (data == null)
            {
                ProtoReader.NoteObject(data = new TasksData(), reader);
            }
            reader.AppendExtensionData(data);
        }
        if (data == null)
        {
            ProtoReader.NoteObject(data = new TasksData(), reader);
        }
        return data;
    }

    /// <summary>
    /// Writes TeamCharInfoData: cid, name, fightValue and playerId as fields 1 to 4, each hero as a
    /// nested field 5, lv as field 6, then extension data.
    /// </summary>
    private static void Write(TeamCharInfoData data, ProtoWriter writer)
    {
        if (data.GetType() != typeof(TeamCharInfoData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(TeamCharInfoData), data.GetType());
        }
        int cid = data.cid;
        if (cid != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cid, writer);
        }
        string name = data.name;
        // Both null and "" are skipped, so a reader sees no field 2 in either case. A non-empty
        // name is written as length-prefixed UTF-8.
        if (name != null && !(name == ""))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        int fightValue = data.fightValue;
        if (fightValue != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(fightValue, writer);
        }
        int playerId = data.playerId;
        if (playerId != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(playerId, writer);
        }
        List<TeamHeroInfoData> heros = data.heros;
        if (heros != null)
        {
            // Each hero is its own length-delimited field 5 written by the TeamHeroInfoData
            // overload, so the list must not hold null entries.
            using (List<TeamHeroInfoData>.Enumerator enumerator = heros.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    TeamHeroInfoData item = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    ProtocolSeralizer.Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        int lv = data.lv;
        if (lv != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(lv, writer);
        }
        // Extension data goes out after every declared field, so unknown fields read earlier
        // reappear at the end of the message.
        ProtoWriter.AppendExtensionData(data, writer);
    }
}
