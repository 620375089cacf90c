/*
 * Converts three netData message types, BattleData, BattleEnterData and BattleHeroData, to and
 * from the protocol buffers wire format through protobuf-net's ProtoReader and ProtoWriter, as
 * part of a TypeModel subclass. Each Read loops over field headers and branches on the field
 * number. It creates the target object the first time it needs one and hands unrecognised fields
 * to the object's extension data. Each Write emits members as numbered fields, skipping most
 * scalars that equal their default, and finishes with any extension data. Nested messages and
 * repeated entries are wrapped in StartSubItem/EndSubItem and passed to the matching Read or Write
 * overload, so writing a BattleEnterData goes through the BattleHeroData writer and from there
 * into the MapPointData and HeroSkillData overloads. Both sides must agree on every field number
 * and wire type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using netData;


public sealed partial class ProtocolSeralizer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Rebuilds a BattleData from the reader's current message. The incoming instance may be null;
    /// an object is created only when the first field arrives, or at the end if no field did, so
    /// the method never returns null. Each field number from 1 to 20 has its own branch ending in
    /// continue, and any other number falls through to the extension-data step at the bottom of the
    /// loop.
    /// </summary>
    private static netData.BattleData Read(netData.BattleData data, ProtoBuf.ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. A positive value is the field number just consumed, and the reader keeps its wire
        // type for the following Read call.
        while((field = reader.ReadFieldHeader()) > 0) {
            long longValue;
            if(field != 1) {
            }
            else {
                // The lazy creation is repeated in every branch so that the object exists before
                // its first assignment, whichever field comes first on the wire. NoteObject
                // registers the new instance with the reader for protobuf-net's object tracking.
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // Field 1 is the only 64-bit integer in this message: battleId receives a full
                // long, while the other integer fields go through ReadInt32.
                longValue = reader.ReadInt64();
                data.battleId = longValue;
                continue;
            }
            int intValue;
            if(field != 2) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue = reader.ReadInt32();
                data.battleType = intValue;
                continue;
            }
            if(field != 3) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue = reader.ReadInt32();
                data.passId = intValue;
                continue;
            }
            System.Collections.Generic.List<netData.WaveData> waves;
            ProtoBuf.SubItemToken token;
            if(field != 4) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // Repeated WaveData entries are appended to the list already held in attTeam, so
                // reading into an existing instance adds waves to it rather than replacing them.
                waves = data.attTeam;
                if(((object)waves == (object)null)) {
                    waves = new System.Collections.Generic.List<netData.WaveData>();
                }
                // FieldNumber is the number of the header just consumed, 4 here. It is saved so
                // that the loop below can recognise further entries of the same repeated field.
                intValue = reader.FieldNumber;
                // Each wave is a length-delimited sub-message. StartSubItem limits the reader to
                // that wave's bytes, the WaveData overload of Read fills a new object, and
                // EndSubItem checks the end and restores the outer limit. These three calls must
                // stay in this order.
                do {
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.WaveData wave = Read((netData.WaveData)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    waves.Add(wave);
                } while(reader.TryReadFieldHeader(intValue));
                continue;
            }
            if(field != 5) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // Same repeated sub-message pattern as field 4, this time for the waveTeam list.
                waves = data.waveTeam;
                if(((object)waves == (object)null)) {
                    waves = new System.Collections.Generic.List<netData.WaveData>();
                }
                intValue = reader.FieldNumber;
                do {
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.WaveData wave = Read((netData.WaveData)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    waves.Add(wave);
                } while(reader.TryReadFieldHeader(intValue));
                continue;
            }
            if(field != 6) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue = reader.ReadInt32();
                data.timeMode = intValue;
                continue;
            }
            if(field != 7) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue = reader.ReadInt32();
                // isResurrect and isAuto are decoded as Int32 values; field 19 is the only field
                // read with ReadBoolean.
                data.isResurrect = intValue;
                continue;
            }
            if(field != 8) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue = reader.ReadInt32();
                data.isAuto = intValue;
                continue;
            }
            string text;
            if(field != 9) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                text = reader.ReadString();
                // The string fields 9 to 12 assign only when ReadString yields a non-null value.
                // An empty string is non-null and is still assigned.
                if((object)text != null) {
                    data.winReq = text;
                }
                continue;
            }
            if(field != 10) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                text = reader.ReadString();
                if((object)text != null) {
                    data.starReq1 = text;
                }
                continue;
            }
            if(field != 11) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                text = reader.ReadString();
                if((object)text != null) {
                    data.starReq2 = text;
                }
                continue;
            }
            if(field != 12) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                text = reader.ReadString();
                if((object)text != null) {
                    data.starReq3 = text;
                }
                continue;
            }
            if(field != 13) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue = reader.ReadInt32();
                data.playMode = intValue;
                continue;
            }
            float floatValue;
            if(field != 14) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // Fields 14 through 17 hold floats and go through ReadSingle instead of the
                // integer readers.
                floatValue = reader.ReadSingle();
                data.spRecover = floatValue;
                continue;
            }
            if(field != 15) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                floatValue = reader.ReadSingle();
                data.movePer = floatValue;
                continue;
            }
            if(field != 16) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                floatValue = reader.ReadSingle();
                data.attSpeedPer = floatValue;
                continue;
            }
            if(field != 17) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                floatValue = reader.ReadSingle();
                data.multipleAttr = floatValue;
                continue;
            }
            if(field != 18) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // Field 18 follows the same repeated WaveData pattern as fields 4 and 5, this time
                // for waveEvent.
                waves = data.waveEvent;
                if(((object)waves == (object)null)) {
                    waves = new System.Collections.Generic.List<netData.WaveData>();
                }
                intValue = reader.FieldNumber;
                do {
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.WaveData wave = Read((netData.WaveData)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    waves.Add(wave);
                } while(reader.TryReadFieldHeader(intValue));
                continue;
            }
            if(field != 19) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                bool boolValue = reader.ReadBoolean();
                data.openEvent = boolValue;
                continue;
            }
            if(field != 20) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleData created = new netData.BattleData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue = reader.ReadInt32();
                data.randomNum = intValue;
                continue;
            }
            // Any field number outside 1 to 20 reaches this point. The object is created first
            // because the extension data needs an instance to attach to.
            if(((object)data == (object)null)) {
                netData.BattleData created = new netData.BattleData();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                data = created;
            }
            // AppendExtensionData stores the unknown field with the object, so the read carries on
            // instead of failing. The Write side later emits it again through
            // ProtoWriter.AppendExtensionData.
            reader.AppendExtensionData(data);
        }
        // An empty message never enters a branch, so the instance is created here and callers
        // always receive a non-null result.
        if(((object)data == (object)null)) {
            netData.BattleData result = new netData.BattleData();
            ProtoBuf.ProtoReader.NoteObject(result, reader);
            data = result;
        }
        return data;
    }

    /// <summary>
    /// Writes a BattleEnterData as field 1 (passId), then one field-2 sub-message for each defTeam
    /// entry, then any extension data captured on an earlier read.
    /// </summary>
    private static void Write(netData.BattleEnterData data, ProtoBuf.ProtoWriter writer) {
        // Only the exact BattleEnterData type is accepted, and ThrowUnexpectedSubtype raises an
        // exception for a derived instance. A null argument fails at the GetType call.
        if(((object)((object)data).GetType() != typeof(netData.BattleEnterData))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.BattleEnterData), ((object)data).GetType());
        }
        int passId;
        passId = data.passId;
        // A passId of 0 writes nothing. For a passId of 7 the bytes are 8, which is the tag (1 <<
        // 3) | 0 for a varint, followed by 7.
        if(passId != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(passId, writer);
        }
        {
            System.Collections.Generic.List<netData.BattleHeroData> defTeam;
            defTeam = data.defTeam;
            // A null defTeam and an empty defTeam both emit no field 2, so the two cases give
            // identical bytes.
            if((((object)defTeam) != null)) {
                System.Collections.Generic.List<netData.BattleHeroData>.Enumerator enumerator;
                enumerator = defTeam.GetEnumerator();
                try {
                    while(enumerator.MoveNext()) {
                        netData.BattleHeroData hero;
                        hero = enumerator.Current;
                        // Each hero becomes its own field-2 entry with the length-delimited wire
                        // type, tag (2 << 3) | 2 = 18. This is the unpacked repeated form that the
                        // Read side's TryReadFieldHeader loop consumes.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token;
                        // EndSubItem completes the length prefix for the bytes written since
                        // StartSubItem, so the pair must bracket the nested Write call exactly.
                        token = ProtoBuf.ProtoWriter.StartSubItem(hero, writer);
                        Write(hero, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
                finally {
                    ((System.IDisposable)enumerator).Dispose();
                }
            }
        }
        // Extension data kept by a reader is re-emitted after the known fields, so a
        // decode-then-encode round trip carries it along.
        ProtoBuf.ProtoWriter.AppendExtensionData(data, writer);
    }

    /// <summary>
    /// Mirrors the Write above: field 1 fills passId, each field-2 entry is decoded as a
    /// BattleHeroData sub-message, and other fields go to extension data. A missing object is
    /// created, so the result is never null.
    /// </summary>
    private static netData.BattleEnterData Read(netData.BattleEnterData data, ProtoBuf.ProtoReader reader) {
        int field;
        // Same header loop as the BattleData reader: a return value of 0 marks the end of this
        // message or sub-item.
        while((field = reader.ReadFieldHeader()) > 0) {
            int intValue;
            if(field != 1) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleEnterData created = new netData.BattleEnterData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue = reader.ReadInt32();
                data.passId = intValue;
                continue;
            }
            if(field != 2) {
            }
            else {
                if(((object)data == (object)null)) {
                    netData.BattleEnterData created = new netData.BattleEnterData();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // Heroes are appended to the defTeam list the object already holds, when it holds
                // one.
                System.Collections.Generic.List<netData.BattleHeroData> heroes = data.defTeam;
                if(((object)heroes == (object)null)) {
                    heroes = new System.Collections.Generic.List<netData.BattleHeroData>();
                }
                // Saving the field number lets consecutive field-2 headers be read as one batch.
                // If another field comes between them, the batch ends, and a later field-2 run
                // enters this branch again.
                intValue = reader.FieldNumber;
                do {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.BattleHeroData hero = Read((netData.BattleHeroData)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    heroes.Add(hero);
                } while(reader.TryReadFieldHeader(intValue));
                continue;
            }
            // Any field other than 1 or 2 is kept as extension data on the object.
            if(((object)data == (object)null)) {
                netData.BattleEnterData created = new netData.BattleEnterData();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                data = created;
            }
            reader.AppendExtensionData(data);
        }
        // Only an input with no fields at all reaches this point with data still null.
        if(((object)data == (object)null)) {
            netData.BattleEnterData result = new netData.BattleEnterData();
            ProtoBuf.ProtoReader.NoteObject(result, reader);
            data = result;
        }
        return data;
    }

    /// <summary>
    /// Writes the BattleHeroData members in ascending field order from 1 to 39, using the
    /// MapPointData and HeroSkillData overloads for nested messages. Scalars are skipped when they
    /// equal their default, except for fields 1 and 2.
    /// </summary>
    private static void Write(netData.BattleHeroData data, ProtoBuf.ProtoWriter writer) {
        // Exact-type check as in the BattleEnterData writer: a subtype throws, and a null hero
        // fails at GetType.
        if(((object)((object)data).GetType() != typeof(netData.BattleHeroData))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.BattleHeroData), ((object)data).GetType());
        }
        long id;
        id = data.id;
        // id and tempID have no default check, so every encoded hero carries fields 1 and 2 even
        // when they are zero. An id of 0 is written as the bytes 8 and 0.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(id, writer);
        int tempId;
        tempId = data.tempID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tempId, writer);
        int lv;
        lv = data.lv;
        // lv, star and heroType treat 1 as their default: a value of 1 is omitted, while 0 is
        // written. A hero with lv 1 and star 3 therefore emits field 4 but not field 3.
        if(lv != 1) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(lv, writer);
        }
        int star;
        star = data.star;
        if(star != 1) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(star, writer);
        }
        int heroType;
        heroType = data.heroType;
        if(heroType != 1) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(heroType, writer);
        }
        int maxHp;
        maxHp = data.maxHp;
        // From here on the integer stats use 0 as their default and are omitted when zero. Under
        // the protobuf int32 varint encoding a negative value takes ten bytes.
        if(maxHp != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(maxHp, writer);
        }
        int phyAttack;
        phyAttack = data.phyAttack;
        if(phyAttack != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(phyAttack, writer);
        }
        int phyDef;
        phyDef = data.phyDef;
        if(phyDef != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(phyDef, writer);
        }
        int magicAttack;
        magicAttack = data.magicAttack;
        if(magicAttack != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(magicAttack, writer);
        }
        int magicDef;
        magicDef = data.magicDef;
        if(magicDef != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(magicDef, writer);
        }
        float moveSpeed;
        moveSpeed = data.moveSpeed;
        // Float fields use the Fixed32 wire type, which is four bytes after a tag such as (11 <<
        // 3) | 5 = 93. The != 0 test also skips negative zero, because -0f equals 0, but a NaN is
        // written because it compares unequal to 0.
        if(moveSpeed != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(moveSpeed, writer);
        }
        float attSpeed;
        attSpeed = data.attSpeed;
        if(attSpeed != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(attSpeed, writer);
        }
        float attAffect;
        attAffect = data.attAffect;
        if(attAffect != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(attAffect, writer);
        }
        float attRange;
        attRange = data.attRange;
        if(attRange != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(attRange, writer);
        }
        float bulletSpeed;
        bulletSpeed = data.bulletSpeed;
        if(bulletSpeed != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(bulletSpeed, writer);
        }
        int hit;
        hit = data.hit;
        if(hit != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(hit, writer);
        }
        int dodge;
        dodge = data.dodge;
        if(dodge != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(dodge, writer);
        }
        int crit;
        crit = data.crit;
        if(crit != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(crit, writer);
        }
        int tough;
        tough = data.tough;
        if(tough != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tough, writer);
        }
        {
            netData.MapPointData pos;
            pos = data.pos;
            // pos and dir are optional nested messages. Null writes nothing; otherwise the
            // MapPointData is written as a length-delimited field 20 (tag 162) or 21.
            if(((object)pos != (object)null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token;
                token = ProtoBuf.ProtoWriter.StartSubItem(pos, writer);
                Write(pos, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            netData.MapPointData dir;
            dir = data.dir;
            if(((object)dir != (object)null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token;
                token = ProtoBuf.ProtoWriter.StartSubItem(dir, writer);
                Write(dir, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // The skill lists (22 skillList, 23 passiveList, 24 attackList and 34 haloList) share
            // this element-by-element sub-message loop. A null or empty list emits nothing for its
            // field.
            System.Collections.Generic.List<netData.HeroSkillData> skillList;
            skillList = data.skillList;
            if((((object)skillList) != null)) {
                System.Collections.Generic.List<netData.HeroSkillData>.Enumerator enumerator;
                // List<T>.Enumerator is a struct, and the try/finally disposes it even when a
                // nested Write throws.
                enumerator = skillList.GetEnumerator();
                try {
                    while(enumerator.MoveNext()) {
                        netData.HeroSkillData skill;
                        skill = enumerator.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token;
                        token = ProtoBuf.ProtoWriter.StartSubItem(skill, writer);
                        Write(skill, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
                finally {
                    ((System.IDisposable)enumerator).Dispose();
                }
            }
        }
        {
            System.Collections.Generic.List<netData.HeroSkillData> passiveList;
            passiveList = data.passiveList;
            if((((object)passiveList) != null)) {
                System.Collections.Generic.List<netData.HeroSkillData>.Enumerator enumerator;
                enumerator = passiveList.GetEnumerator();
                try {
                    while(enumerator.MoveNext()) {
                        netData.HeroSkillData skill;
                        skill = enumerator.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token;
                        token = ProtoBuf.ProtoWriter.StartSubItem(skill, writer);
                        Write(skill, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
                finally {
                    ((System.IDisposable)enumerator).Dispose();
                }
            }
        }
        {
            System.Collections.Generic.List<netData.HeroSkillData> attackList;
            attackList = data.attackList;
            if((((object)attackList) != null)) {
                System.Collections.Generic.List<netData.HeroSkillData>.Enumerator enumerator;
                enumerator = attackList.GetEnumerator();
                try {
                    while(enumerator.MoveNext()) {
                        netData.HeroSkillData skill;
                        skill = enumerator.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token;
                        token = ProtoBuf.ProtoWriter.StartSubItem(skill, writer);
                        Write(skill, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
                finally {
                    ((System.IDisposable)enumerator).Dispose();
                }
            }
        }
        int mili;
        mili = data.mili;
        if(mili != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(mili, writer);
        }
        {
            string name;
            name = data.name;
            // name is skipped when it is null and when it is empty, so both cases give the same
            // bytes. Only a non-empty string is written, as length-delimited field 26.
            if((((object)name) == null)) {
            }
            else if(!(name == "")) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(name, writer);
            }
        }
        int spawnTime;
        spawnTime = data.spawnTime;
        if(spawnTime != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(spawnTime, writer);
        }
        int own;
        own = data.own;
        if(own != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(own, writer);
        }
        int resurrectTime;
        resurrectTime = data.resurrectTime;
        if(resurrectTime != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(resurrectTime, writer);
        }
        int sp;
        sp = data.sp;
        if(sp != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(sp, writer);
        }
        int hp;
        hp = data.hp;
        if(hp != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(hp, writer);
        }
        int cid;
        cid = data.cid;
        if(cid != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(32, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(cid, writer);
        }
        int netWorkType;
        netWorkType = data.netWorkType;
        if(netWorkType != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(33, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(netWorkType, writer);
        }
        {
            // haloList is written after field 33 instead of next to the other skill lists, which
            // keeps the emitted fields in ascending order.
            System.Collections.Generic.List<netData.HeroSkillData> haloList;
            haloList = data.haloList;
            if((((object)haloList) != null)) {
                System.Collections.Generic.List<netData.HeroSkillData>.Enumerator enumerator;
                enumerator = haloList.GetEnumerator();
                try {
                    while(enumerator.MoveNext()) {
                        netData.HeroSkillData skill;
                        skill = enumerator.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(34, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token;
                        token = ProtoBuf.ProtoWriter.StartSubItem(skill, writer);
                        Write(skill, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
                finally {
                    ((System.IDisposable)enumerator).Dispose();
                }
            }
        }
        int hurt;
        hurt = data.hurt;
        if(hurt != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(35, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(hurt, writer);
        }
        int hurtPer;
        hurtPer = data.hurtPer;
        if(hurtPer != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(36, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(hurtPer, writer);
        }
        int reduceHurt;
        reduceHurt = data.reduceHurt;
        if(reduceHurt != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(37, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(reduceHurt, writer);
        }
        int reduceHurtPer;
        reduceHurtPer = data.reduceHurtPer;
        if(reduceHurtPer != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(38, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(reduceHurtPer, writer);
        }
        int awoke;
        awoke = data.awoke;
        if(awoke != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(39, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(awoke, writer);
        }
        // Extension data from an earlier read goes last, after field 39.
        ProtoBuf.ProtoWriter.AppendExtensionData(data, writer);
    }
}
