/*
 * Converts eight netData message types to and from protobuf wire data, with one Write and one Read
 * method per type, all members of the ProtocolSeralizer type model. Each Write first rejects any
 * subclass of its type. It then emits the fields in ascending field-number order, leaving out
 * zero, false, null and empty values, and ends with any unknown fields kept from an earlier read.
 * Nested messages are framed with StartSubItem/EndSubItem and written by recursive calls to the
 * matching Write overload. Each Read loops over field headers until ReadFieldHeader returns 0 and
 * creates its target object on the first field it sees. It sends each field number to the matching
 * member, and nested records go back through the matching Read overload. TrialData and
 * TrialHeroData nest other types, and UnionExamineListData holds a list of member records, so
 * reading and writing recurse through all of these methods.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
public sealed partial class ProtocolSeralizer : TypeModel {
    /// <summary>
    /// Writes buffId as field 1 and lv as field 2, both as varints. For example, buffId 5 with lv 0
    /// produces just the two bytes 0x08 0x05, and lv does not appear at all.
    /// </summary>
    static void Write(netData.TrialBuffData data, ProtoWriter writer) {
        // The runtime type must match exactly. A derived instance throws here instead of being
        // written with only this type's fields.
        if (data.GetType() != typeof(netData.TrialBuffData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.TrialBuffData), data.GetType());
        int buffId = data.buffId;
        // A zero value is not written, so the reader never assigns buffId and the value stays
        // whatever a new or passed-in instance already holds.
        if (buffId != 0) {
            // The header packs the field number and wire type into one varint, (1 << 3) | 0 =
            // 0x08.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(buffId, writer);
        }
        int lv = data.lv;
        if (lv != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(lv, writer);
        }
        // Unknown fields that Read stored through its default branch are written after the known
        // ones, so a read-then-write round trip keeps them.
        ProtoWriter.AppendExtensionData(data, writer);
    }
    /// <summary>
    /// Fills the passed object if there is one, otherwise creates a new one. Repeated scalar fields
    /// overwrite earlier values, so a value that appears twice keeps the later one.
    /// </summary>
    static netData.TrialBuffData Read(netData.TrialBuffData data, ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, and that ends
        // the loop.
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                // The object is created only when the first field arrives. NoteObject registers it
                // with the reader before any nested reads run.
                if (data == null) {
                    data = new netData.TrialBuffData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.buffId = value;
                break;
            }
            case 2: {
                if (data == null) {
                    data = new netData.TrialBuffData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.lv = value;
                break;
            }
            // A field number not handled above is stored as extension data on the object instead
            // of being thrown away, and Write emits it again later.
            default:
                if (data == null) {
                    data = new netData.TrialBuffData();
                    ProtoReader.NoteObject(data, reader);
                }
                reader.AppendExtensionData(data);
                break;
        }
        // A message with no fields still yields a new instance, so Read never returns null.
        if (data == null) {
            data = new netData.TrialBuffData();
            ProtoReader.NoteObject(data, reader);
        }
        return data;
    }
    /// <summary>
    /// Writes eleven fields in number order. Fields 4, 5 and 6 are repeated nested messages, and
    /// field 10 is a boolean written only when true.
    /// </summary>
    static void Write(netData.TrialData data, ProtoWriter writer) {
        if (data.GetType() != typeof(netData.TrialData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.TrialData), data.GetType());
        int score = data.score;
        if (score != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(score, writer);
        }
        int phase = data.phase;
        if (phase != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(phase, writer);
        }
        int wave = data.wave;
        if (wave != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(wave, writer);
        }
        // A null list and an empty list both put nothing on the wire, so on reading the two cases
        // look the same.
        List<netData.TrialHeroData> heros = data.heros;
        if (heros != null) {
            foreach (netData.TrialHeroData hero in heros) {
                // Each hero becomes its own field-4 record with a length prefix, so two heroes
                // give two separate field-4 records.
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                // StartSubItem reserves room for the length, and EndSubItem fills it in once the
                // nested Write has finished. The nested write must therefore stay between these
                // two calls.
                SubItemToken token = ProtoWriter.StartSubItem(hero, writer);
                Write(hero, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<netData.TrialBuffData> buffs = data.buffs;
        if (buffs != null) {
            foreach (netData.TrialBuffData buff in buffs) {
                // Buff entries are framed the same way as heroes, as one length-delimited field-5
                // record per element.
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(buff, writer);
                Write(buff, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<netData.RankCharData> rankList = data.rankList;
        if (rankList != null) {
            foreach (netData.RankCharData rank in rankList) {
                // Rank entries are written through the Write overload for their own type, one
                // field-6 record per element.
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(rank, writer);
                Write(rank, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        int killNum = data.killNum;
        if (killNum != 0) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(killNum, writer);
        }
        int chapId = data.chapId;
        if (chapId != 0) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(chapId, writer);
        }
        int cnt = data.cnt;
        if (cnt != 0) {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cnt, writer);
        }
        bool battleing = data.battleing;
        // False is never put on the wire, so an absent field 10 is the only way this code sends
        // false.
        if (battleing) {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(battleing, writer);
        }
        int passPhase = data.passPhase;
        if (passPhase != 0) {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(passPhase, writer);
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }
    /// <summary>
    /// Reads TrialData field by field. Nested list fields recurse into the Read overload for each
    /// element type.
    /// </summary>
    static netData.TrialData Read(netData.TrialData data, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if (data == null) {
                    data = new netData.TrialData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                // ReadInt32 takes a varint. A negative int32 is sent sign-extended over ten bytes
                // and comes back as the same negative value.
                data.score = value;
                break;
            }
            case 2: {
                if (data == null) {
                    data = new netData.TrialData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.phase = value;
                break;
            }
            case 3: {
                if (data == null) {
                    data = new netData.TrialData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.wave = value;
                break;
            }
            case 4: {
                if (data == null) {
                    data = new netData.TrialData();
                    ProtoReader.NoteObject(data, reader);
                }
                List<netData.TrialHeroData> list = data.heros;
                if (list == null) list = new List<netData.TrialHeroData>();
                // The current field number is saved so that TryReadFieldHeader reads the next
                // header only when it repeats field 4. Any other header is left for the outer
                // loop.
                int fieldNumber = reader.FieldNumber;
                do {
                    // StartSubItem reads the length prefix and limits the reader to this element.
                    // Inside that limit the nested Read sees ReadFieldHeader return 0 at the
                    // element's end. EndSubItem checks the position and removes the limit.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Passing null makes the nested Read create a new object for each element
                    // instead of merging every element into one object.
                    netData.TrialHeroData item = Read((netData.TrialHeroData)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                break;
            }
            case 5: {
                if (data == null) {
                    data = new netData.TrialData();
                    ProtoReader.NoteObject(data, reader);
                }
                List<netData.TrialBuffData> list = data.buffs;
                if (list == null) list = new List<netData.TrialBuffData>();
                int fieldNumber = reader.FieldNumber;
                do {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Each buff record is read into a new TrialBuffData by the Read method above.
                    // The reader limit set by StartSubItem ends its field loop.
                    netData.TrialBuffData item = Read((netData.TrialBuffData)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                break;
            }
            case 6: {
                if (data == null) {
                    data = new netData.TrialData();
                    ProtoReader.NoteObject(data, reader);
                }
                List<netData.RankCharData> list = data.rankList;
                if (list == null) list = new List<netData.RankCharData>();
                int fieldNumber = reader.FieldNumber;
                do {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Rank elements use the same framing and one-record-per-element loop as heroes
                    // and buffs.
                    netData.RankCharData item = Read((netData.RankCharData)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                break;
            }
            case 7: {
                if (data == null) {
                    data = new netData.TrialData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.killNum = value;
                break;
            }
            case 8: {
                if (data == null) {
                    data = new netData.TrialData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.chapId = value;
                break;
            }
            case 9: {
                if (data == null) {
                    data = new netData.TrialData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.cnt = value;
                break;
            }
            case 10: {
                if (data == null) {
                    data = new netData.TrialData();
                    ProtoReader.NoteObject(data, reader);
                }
                // ReadBoolean takes a varint, so a field-10 value is decoded from a varint.
                bool value = reader.ReadBoolean();
                data.battleing = value;
                break;
            }
            case 11: {
                if (data == null) {
                    data = new netData.TrialData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                // Field 11 follows field 10 on the wire when written, but Read accepts fields in
                // any order.
                data.passPhase = value;
                break;
            }
            default:
                if (data == null) {
                    data = new netData.TrialData();
                    ProtoReader.NoteObject(data, reader);
                }
                reader.AppendExtensionData(data);
                break;
        }
        if (data == null) {
            data = new netData.TrialData();
            ProtoReader.NoteObject(data, reader);
        }
        return data;
    }
    /// <summary>
    /// Writes heroId as a 64-bit varint in field 1, hp as field 2, and each skill as its own nested
    /// field-3 record.
    /// </summary>
    static void Write(netData.TrialHeroData data, ProtoWriter writer) {
        if (data.GetType() != typeof(netData.TrialHeroData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.TrialHeroData), data.GetType());
        long heroId = data.heroId;
        // The 0L comparison matches the long type. A hero id of zero is left off the wire like any
        // other default.
        if (heroId != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            // WriteInt64 writes the value as a plain varint. Large or negative ids take up to ten
            // bytes.
            ProtoWriter.WriteInt64(heroId, writer);
        }
        int hp = data.hp;
        if (hp != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(hp, writer);
        }
        List<netData.HeroSkillData> skill = data.skill;
        if (skill != null) {
            foreach (netData.HeroSkillData item in skill) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                // Each skill is written by the Write overload for its own type, inside the length
                // frame opened just above.
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }
    static netData.TrialHeroData Read(netData.TrialHeroData data, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if (data == null) {
                    data = new netData.TrialHeroData();
                    ProtoReader.NoteObject(data, reader);
                }
                // Field 1 is read as a 64-bit value to match WriteInt64 on the write side.
                long value = reader.ReadInt64();
                data.heroId = value;
                break;
            }
            case 2: {
                if (data == null) {
                    data = new netData.TrialHeroData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.hp = value;
                break;
            }
            case 3: {
                if (data == null) {
                    data = new netData.TrialHeroData();
                    ProtoReader.NoteObject(data, reader);
                }
                List<netData.HeroSkillData> list = data.skill;
                if (list == null) list = new List<netData.HeroSkillData>();
                // Repeated field 3 is read in runs. The loop continues only while the next header
                // is field 3 again.
                int fieldNumber = reader.FieldNumber;
                do {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Each skill record gets a new object from the Read overload for its type,
                    // bounded by the surrounding sub-item.
                    netData.HeroSkillData item = Read((netData.HeroSkillData)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                break;
            }
            default:
                if (data == null) {
                    data = new netData.TrialHeroData();
                    ProtoReader.NoteObject(data, reader);
                }
                reader.AppendExtensionData(data);
                break;
        }
        if (data == null) {
            data = new netData.TrialHeroData();
            ProtoReader.NoteObject(data, reader);
        }
        return data;
    }
    /// <summary>
    /// Writes the chapter fields, the two 64-bit boss hit-point values, a true-only isOver flag, a
    /// repeated string log and resetCnt. None of these fields nests another message.
    /// </summary>
    static void Write(netData.UnionChapterData data, ProtoWriter writer) {
        if (data.GetType() != typeof(netData.UnionChapterData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.UnionChapterData), data.GetType());
        int chapter = data.chapter;
        if (chapter != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(chapter, writer);
        }
        int pveId = data.pveId;
        if (pveId != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(pveId, writer);
        }
        int bossId = data.bossId;
        if (bossId != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(bossId, writer);
        }
        // bossHp and bossMaxHp are longs, so values above the int32 range pass through unchanged.
        long bossHp = data.bossHp;
        if (bossHp != 0L) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt64(bossHp, writer);
        }
        long bossMaxHp = data.bossMaxHp;
        if (bossMaxHp != 0L) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt64(bossMaxHp, writer);
        }
        bool isOver = data.isOver;
        // isOver goes out only when true. On reading, an absent field 6 leaves the member as it
        // was.
        if (isOver) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isOver, writer);
        }
        List<string> log = data.log;
        if (log != null) {
            // Each log string gets its own field-7 header and length prefix, so ["a", "b"] becomes
            // two field-7 records.
            foreach (string entry in log) {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                ProtoWriter.WriteString(entry, writer);
            }
        }
        int resetCnt = data.resetCnt;
        if (resetCnt != 0) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            // resetCnt comes after the log on the wire because fields are written in number order.
            ProtoWriter.WriteInt32(resetCnt, writer);
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }
    static netData.UnionChapterData Read(netData.UnionChapterData data, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if (data == null) {
                    data = new netData.UnionChapterData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.chapter = value;
                break;
            }
            case 2: {
                if (data == null) {
                    data = new netData.UnionChapterData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.pveId = value;
                break;
            }
            case 3: {
                if (data == null) {
                    data = new netData.UnionChapterData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.bossId = value;
                break;
            }
            case 4: {
                if (data == null) {
                    data = new netData.UnionChapterData();
                    ProtoReader.NoteObject(data, reader);
                }
                // Fields 4 and 5 are read with ReadInt64 to match how the writer produced them.
                long value = reader.ReadInt64();
                data.bossHp = value;
                break;
            }
            case 5: {
                if (data == null) {
                    data = new netData.UnionChapterData();
                    ProtoReader.NoteObject(data, reader);
                }
                long value = reader.ReadInt64();
                data.bossMaxHp = value;
                break;
            }
            case 6: {
                if (data == null) {
                    data = new netData.UnionChapterData();
                    ProtoReader.NoteObject(data, reader);
                }
                bool value = reader.ReadBoolean();
                data.isOver = value;
                break;
            }
            case 7: {
                if (data == null) {
                    data = new netData.UnionChapterData();
                    ProtoReader.NoteObject(data, reader);
                }
                List<string> list = data.log;
                if (list == null) list = new List<string>();
                // Adjacent field-7 strings are read in one loop, one string per record. A field-7
                // record that comes after another field is read through a new pass of the outer
                // loop.
                int fieldNumber = reader.FieldNumber;
                do {
                    list.Add(reader.ReadString());
                } while (reader.TryReadFieldHeader(fieldNumber));
                break;
            }
            case 8: {
                if (data == null) {
                    data = new netData.UnionChapterData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.resetCnt = value;
                break;
            }
            default:
                if (data == null) {
                    data = new netData.UnionChapterData();
                    ProtoReader.NoteObject(data, reader);
                }
                reader.AppendExtensionData(data);
                break;
        }
        if (data == null) {
            data = new netData.UnionChapterData();
            ProtoReader.NoteObject(data, reader);
        }
        return data;
    }
    /// <summary>
    /// Writes type as field 1, then name and shortName as strings in fields 2 and 3.
    /// </summary>
    static void Write(netData.UnionCreateNetData data, ProtoWriter writer) {
        if (data.GetType() != typeof(netData.UnionCreateNetData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.UnionCreateNetData), data.GetType());
        int type = data.type;
        if (type != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(type, writer);
        }
        string name = data.name;
        // Both null and string.Empty are left out, so neither can be told apart from an absent
        // field when read back.
        if (name != null) {
            if (name != string.Empty) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(name, writer);
            }
        }
        string shortName = data.shortName;
        if (shortName != null) {
            if (shortName != string.Empty) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(shortName, writer);
            }
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }
    static netData.UnionCreateNetData Read(netData.UnionCreateNetData data, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if (data == null) {
                    data = new netData.UnionCreateNetData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.type = value;
                break;
            }
            case 2: {
                if (data == null) {
                    data = new netData.UnionCreateNetData();
                    ProtoReader.NoteObject(data, reader);
                }
                string value = reader.ReadString();
                // A null result leaves the current name unchanged instead of overwriting it.
                if (value != null) data.name = value;
                break;
            }
            case 3: {
                if (data == null) {
                    data = new netData.UnionCreateNetData();
                    ProtoReader.NoteObject(data, reader);
                }
                string value = reader.ReadString();
                // shortName follows the same rule as name: it is set only when ReadString returns
                // a non-null value.
                if (value != null) data.shortName = value;
                break;
            }
            default:
                if (data == null) {
                    data = new netData.UnionCreateNetData();
                    ProtoReader.NoteObject(data, reader);
                }
                reader.AppendExtensionData(data);
                break;
        }
        if (data == null) {
            data = new netData.UnionCreateNetData();
            ProtoReader.NoteObject(data, reader);
        }
        return data;
    }
    /// <summary>
    /// Writes one repeated string field. Each entry gets its own field-1 header.
    /// </summary>
    static void Write(netData.UnionEventListData data, ProtoWriter writer) {
        if (data.GetType() != typeof(netData.UnionEventListData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.UnionEventListData), data.GetType());
        List<string> list = data.list;
        if (list != null) {
            foreach (string entry in list) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(entry, writer);
            }
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }
    static netData.UnionEventListData Read(netData.UnionEventListData data, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if (data == null) {
                    data = new netData.UnionEventListData();
                    ProtoReader.NoteObject(data, reader);
                }
                List<string> list = data.list;
                if (list == null) list = new List<string>();
                // Field-1 strings are collected while the following headers repeat field 1.
                int fieldNumber = reader.FieldNumber;
                do {
                    list.Add(reader.ReadString());
                } while (reader.TryReadFieldHeader(fieldNumber));
                break;
            }
            default:
                if (data == null) {
                    data = new netData.UnionEventListData();
                    ProtoReader.NoteObject(data, reader);
                }
                reader.AppendExtensionData(data);
                break;
        }
        if (data == null) {
            data = new netData.UnionEventListData();
            ProtoReader.NoteObject(data, reader);
        }
        return data;
    }
    /// <summary>
    /// Writes type as field 1 and each list value as its own unpacked field-2 varint. For example,
    /// [3, 7] becomes 0x10 0x03 0x10 0x07.
    /// </summary>
    static void Write(netData.UnionExamineData data, ProtoWriter writer) {
        if (data.GetType() != typeof(netData.UnionExamineData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.UnionExamineData), data.GetType());
        int type = data.type;
        if (type != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(type, writer);
        }
        List<int> list = data.list;
        if (list != null) {
            // One header per value means a list of n ints costs n headers. The reader below also
            // accepts the packed form.
            foreach (int value in list) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(value, writer);
            }
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }
    static netData.UnionExamineData Read(netData.UnionExamineData data, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if (data == null) {
                    data = new netData.UnionExamineData();
                    ProtoReader.NoteObject(data, reader);
                }
                int value = reader.ReadInt32();
                data.type = value;
                break;
            }
            case 2: {
                if (data == null) {
                    data = new netData.UnionExamineData();
                    ProtoReader.NoteObject(data, reader);
                }
                List<int> list = data.list;
                if (list == null) list = new List<int>();
                // A non-string wire type means the values were sent unpacked, each with its own
                // header. The string wire type means they arrive packed, as one length-delimited
                // block.
                if (reader.WireType != WireType.String) {
                    int fieldNumber = reader.FieldNumber;
                    // In unpacked form, adjacent field-2 headers are read in one loop, one int per
                    // header.
                    do {
                        list.Add(reader.ReadInt32());
                    } while (reader.TryReadFieldHeader(fieldNumber));
                } else {
                    // In packed form, [3, 7] arrives as 0x12 0x02 0x03 0x07. StartSubItem reads
                    // the length 2 and limits the reader to those two bytes.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    while (ProtoReader.HasSubValue(WireType.Variant, reader)) list.Add(reader.ReadInt32());
                    ProtoReader.EndSubItem(token, reader);
                }
                break;
            }
            default:
                if (data == null) {
                    data = new netData.UnionExamineData();
                    ProtoReader.NoteObject(data, reader);
                }
                reader.AppendExtensionData(data);
                break;
        }
        if (data == null) {
            data = new netData.UnionExamineData();
            ProtoReader.NoteObject(data, reader);
        }
        return data;
    }
    /// <summary>
    /// Writes each list member as a separate length-delimited field-1 record, using the Write
    /// overload for the member type.
    /// </summary>
    static void Write(netData.UnionExamineListData data, ProtoWriter writer) {
        if (data.GetType() != typeof(netData.UnionExamineListData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.UnionExamineListData), data.GetType());
        List<netData.UnionMemberData> list = data.list;
        if (list != null) {
            foreach (netData.UnionMemberData member in list) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(member, writer);
                Write(member, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(data, writer);
    }
    static netData.UnionExamineListData Read(netData.UnionExamineListData data, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if (data == null) {
                    data = new netData.UnionExamineListData();
                    ProtoReader.NoteObject(data, reader);
                }
                List<netData.UnionMemberData> list = data.list;
                if (list == null) list = new List<netData.UnionMemberData>();
                // Adjacent field-1 records are read in a single pass, and each one is framed by
                // StartSubItem and EndSubItem.
                int fieldNumber = reader.FieldNumber;
                do {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The member Read gets null so that it creates one new object per record.
                    netData.UnionMemberData item = Read((netData.UnionMemberData)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                break;
            }
            default:
                if (data == null) {
                    data = new netData.UnionExamineListData();
                    ProtoReader.NoteObject(data, reader);
                }
                reader.AppendExtensionData(data);
                break;
        }
        if (data == null) {
            data = new netData.UnionExamineListData();
            ProtoReader.NoteObject(data, reader);
        }
        return data;
    }
}
