/*
 * Serializes and deserializes the wave, wifi and wifi-player message types with protobuf-net, as
 * members of a partial TypeModel. Each Read loops over field headers until the reader reports 0.
 * It creates the target object on the first field it sees and registers it with the reader, and it
 * stores any field number it does not handle as extension data. Each Write emits its fields by
 * number in ascending order and recurses into the Write overload for the element type, so a player
 * list carries hero data inside length-delimited sub-items. Nested reads and writes must pair
 * StartSubItem and EndSubItem tokens strictly, and GetKeyImpl maps a type to its key in the shared
 * knownTypes table.
 */
using netData;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
public sealed partial class ProtocolSeralizer : TypeModel
{
    /// <summary>
    /// Fills obj, or a new WaveData when obj is null, from the current message or sub-item,
    /// handling field numbers 1 to 7. The result is never null, even for an empty message, because
    /// a default instance is created after the loop.
    /// </summary>
    private static WaveData Read(WaveData obj, ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; any positive value is the number of the next encoded field.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    // The object is created only once a field is seen, and NoteObject registers
                    // the new instance with the reader straight after construction, before any of
                    // its fields are set.
                    if (obj == null)
                    {
                        WaveData created = new WaveData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    List<BattleHeroData> team = obj.team;
                    if (team == null)
                    {
                        team = new List<BattleHeroData>();
                    }
                    // Repeated message fields arrive as one length-delimited entry per element.
                    // Keeping the field number lets TryReadFieldHeader consume the next header
                    // only when it is field 1 again, so consecutive team entries are read in one
                    // pass and any other header is left for the outer loop.
                    int fieldNumber2 = reader.FieldNumber;
                    do
                    {
                        // StartSubItem limits the reader to this element's bytes. EndSubItem must
                        // get the same token before reading goes on, or the position in the
                        // enclosing message is lost.
                        SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                        // Passing null makes the nested Read build a new BattleHeroData for each
                        // element.
                        BattleHeroData sub = Read((BattleHeroData)null, reader);
                        ProtoReader.EndSubItem(subItemToken, reader);
                        team.Add(sub);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber2));
                    continue;
                }
                case 2:
                {
                    if (obj == null)
                    {
                        WaveData created = new WaveData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    int delayTime = reader.ReadInt32();
                    obj.delayTime = delayTime;
                    continue;
                }
                case 3:
                {
                    if (obj == null)
                    {
                        WaveData created = new WaveData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    int refreshType = reader.ReadInt32();
                    obj.refreshType = refreshType;
                    continue;
                }
                case 4:
                {
                    if (obj == null)
                    {
                        WaveData created = new WaveData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    string refreshValue = reader.ReadString();
                    // Only a non-null string replaces the current value, so an existing
                    // refreshValue is kept if the reader yields null.
                    if (refreshValue != null)
                    {
                        obj.refreshValue = refreshValue;
                    }
                    continue;
                }
                case 5:
                {
                    if (obj == null)
                    {
                        WaveData created = new WaveData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    List<int> startWaveIndexList = obj.startWaveIndexList;
                    if (startWaveIndexList == null)
                    {
                        startWaveIndexList = new List<int>();
                    }
                    // Repeated ints may arrive unpacked, as one varint per header (tag 40 =
                    // 5<<3|0), or packed, as one length-delimited block (tag 42 = 5<<3|2). The
                    // wire type picks which form to decode, and both forms append to the same
                    // list.
                    if (reader.WireType != WireType.String)
                    {
                        int fieldNumber2 = reader.FieldNumber;
                        do
                        {
                            startWaveIndexList.Add(reader.ReadInt32());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber2));
                    }
                    else
                    {
                        SubItemToken packedToken = ProtoReader.StartSubItem(reader);
                        // HasSubValue stays true while bytes remain in the packed block, so a
                        // block holding the varints 3, 7 and 9 adds three entries.
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            startWaveIndexList.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(packedToken, reader);
                    }
                    continue;
                }
                case 6:
                {
                    if (obj == null)
                    {
                        WaveData created = new WaveData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    int nextWaveIndex = reader.ReadInt32();
                    obj.nextWaveIndex = nextWaveIndex;
                    continue;
                }
                case 7:
                {
                    if (obj == null)
                    {
                        WaveData created = new WaveData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    int index = reader.ReadInt32();
                    obj.index = index;
                    continue;
                }
            }
            // Reached only for field numbers the switch does not handle, since every case ends
            // with continue. The unknown field is kept as extension data on obj rather than
            // dropped.
            if (obj == null)
            {
                WaveData created = new WaveData();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            WaveData created = new WaveData();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Emits the player list as field 1, one length-delimited sub-item per element, followed by any
    /// stored extension data; a null or empty list writes no field 1 at all.
    /// </summary>
    private static void Write(WifiData obj, ProtoWriter writer)
    {
        // Only the exact WifiData type is accepted; a derived type throws instead of being written
        // with this type's field layout.
        if (obj.GetType() != typeof(WifiData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WifiData), obj.GetType());
        }
        List<WifiPlayerData> playerList = obj.playerList;
        if (playerList != null)
        {
            foreach (WifiPlayerData current in playerList)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem is given the element being written, and the token it returns must
                // be passed to EndSubItem so the sub-item is closed after the nested Write.
                SubItemToken subItemToken = ProtoWriter.StartSubItem(current, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
        }
        // Writes back the unknown fields that Read stored, so a read followed by a write keeps
        // fields this code does not model.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads field 1 as the repeated player list and sends every other field number to extension
    /// data. Like the other readers, it returns a default instance when the message has no fields.
    /// </summary>
    private static WifiData Read(WifiData obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (fieldNumber == 1)
            {
                if (obj == null)
                {
                    WifiData created = new WifiData();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                List<WifiPlayerData> playerList = obj.playerList;
                if (playerList == null)
                {
                    playerList = new List<WifiPlayerData>();
                }
                // Uses the same repeated-message pattern as the team list: consecutive field-1
                // headers are consumed here, one WifiPlayerData per sub-item.
                int fieldNumber2 = reader.FieldNumber;
                do
                {
                    SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                    WifiPlayerData sub = Read((WifiPlayerData)null, reader);
                    ProtoReader.EndSubItem(subItemToken, reader);
                    playerList.Add(sub);
                }
                while (reader.TryReadFieldHeader(fieldNumber2));
            }
            else
            {
                if (obj == null)
                {
                    WifiData created = new WifiData();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            WifiData created = new WifiData();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes fields 1 to 6 in order. The four int fields are always written, even when zero. Name
    /// is written only when non-null, and heros only when the list exists, so a null name or list
    /// is absent from the output.
    /// </summary>
    private static void Write(WifiPlayerData obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(WifiPlayerData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WifiPlayerData), obj.GetType());
        }
        int cid = obj.cid;
        // The Variant wire type encodes the int as a varint; under the protobuf encoding, a
        // negative int32 is sign-extended and takes ten bytes.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(cid, writer);
        string name = obj.name;
        if (name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        int lv = obj.lv;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(lv, writer);
        int fightValue = obj.fightValue;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(fightValue, writer);
        int playerId = obj.playerId;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(playerId, writer);
        List<HeroData> heros = obj.heros;
        if (heros != null)
        {
            foreach (HeroData current in heros)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                SubItemToken subItemToken = ProtoWriter.StartSubItem(current, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Mirrors the WifiPlayerData writer: fields 1 and 3 to 5 set int members, field 2 sets name,
    /// field 6 appends HeroData sub-items, and any other field goes to extension data.
    /// </summary>
    private static WifiPlayerData Read(WifiPlayerData obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (obj == null)
                    {
                        WifiPlayerData created = new WifiPlayerData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    int cid = reader.ReadInt32();
                    obj.cid = cid;
                    continue;
                }
                case 2:
                {
                    if (obj == null)
                    {
                        WifiPlayerData created = new WifiPlayerData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    string name = reader.ReadString();
                    // As with refreshValue, a null read leaves the existing name in place.
                    if (name != null)
                    {
                        obj.name = name;
                    }
                    continue;
                }
                case 3:
                {
                    if (obj == null)
                    {
                        WifiPlayerData created = new WifiPlayerData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    int lv = reader.ReadInt32();
                    obj.lv = lv;
                    continue;
                }
                case 4:
                {
                    if (obj == null)
                    {
                        WifiPlayerData created = new WifiPlayerData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    int fightValue = reader.ReadInt32();
                    obj.fightValue = fightValue;
                    continue;
                }
                case 5:
                {
                    if (obj == null)
                    {
                        WifiPlayerData created = new WifiPlayerData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    int playerId = reader.ReadInt32();
                    obj.playerId = playerId;
                    continue;
                }
                case 6:
                {
                    if (obj == null)
                    {
                        WifiPlayerData created = new WifiPlayerData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    List<HeroData> heros = obj.heros;
                    if (heros == null)
                    {
                        heros = new List<HeroData>();
                    }
                    // Consecutive field-6 headers are consumed in this loop, and each HeroData is
                    // read from its own sub-item, bracketed by a start and end token.
                    int fieldNumber2 = reader.FieldNumber;
                    do
                    {
                        SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                        HeroData sub = Read((HeroData)null, reader);
                        ProtoReader.EndSubItem(subItemToken, reader);
                        heros.Add(sub);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber2));
                    continue;
                }
            }
            // Only unhandled field numbers reach here; they are kept as extension data so the
            // writer can emit them again.
            if (obj == null)
            {
                WifiPlayerData created = new WifiPlayerData();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            WifiPlayerData created = new WifiPlayerData();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Looks up the type in knownTypes and returns its key, or -1 when the type is not in the
    /// table; an unregistered type gives -1 instead of an exception because TryGetValue is used.
    /// </summary>
    protected override int GetKeyImpl(Type type)
    {
        int key;
        if (knownTypes.TryGetValue(type, out key))
        {
            return key;
        }
        return -1;
    }
}
