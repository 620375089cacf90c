/*
 * Decodes a protobuf message into a CharInfoData, either filling the instance passed in or
 * creating one the first time a field needs it. The outer loop reads each field header and picks a
 * branch by its number. Scalar fields 1–6 and 8–16 are read straight into the matching members.
 * Fields 7 and 15 are repeated messages, and each entry is decoded by the sibling Read overload
 * for HeroData or CharFashionData inside a StartSubItem/EndSubItem pair. Field numbers not listed
 * go to AppendExtensionData, and the method always returns a non-null instance, even for an empty
 * message.
 */
using System.Collections.Generic;

public sealed partial class ProtocolSeralizer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Passing a non-null instance merges the stream into it. Each scalar field overwrites the
    /// existing member, so if a field number appears twice in the stream the last value wins.
    /// </summary>
    private static netData.CharInfoData Read(netData.CharInfoData instance, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. A positive result is the field number of the next wire entry.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            int intValue;
            if (fieldNumber == 1) {
                // Each branch creates the instance lazily before writing to it and registers it
                // with NoteObject so the reader can track the object it is building. The same
                // block recurs in every branch, including the fallback for unlisted fields.
                if (instance == null) {
                    netData.CharInfoData created = new netData.CharInfoData();
                    ProtoBuf.ProtoReader.NoteObject(created, source);
                    instance = created;
                }
                intValue = source.ReadInt32();
                instance.cid = intValue;
            } else {
                string text;
                if (fieldNumber == 2) {
                    if (instance == null) {
                        netData.CharInfoData created = new netData.CharInfoData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    text = source.ReadString();
                    // A null string leaves the previous name in place rather than clearing it.
                    if (text != null) {
                        instance.name = text;
                    }
                } else {
                    long longValue;
                    if (fieldNumber == 3) {
                        if (instance == null) {
                            netData.CharInfoData created = new netData.CharInfoData();
                            ProtoBuf.ProtoReader.NoteObject(created, source);
                            instance = created;
                        }
                        intValue = source.ReadInt32();
                        instance.fightValue = intValue;
                    } else {
                        if (fieldNumber == 4) {
                            if (instance == null) {
                                netData.CharInfoData created = new netData.CharInfoData();
                                ProtoBuf.ProtoReader.NoteObject(created, source);
                                instance = created;
                            }
                            // Fields 4 and 5 are read as 64-bit integers. Every other numeric
                            // field here uses ReadInt32.
                            longValue = source.ReadInt64();
                            instance.money = longValue;
                            continue;
                        }
                        if (fieldNumber == 5) {
                            if (instance == null) {
                                netData.CharInfoData created = new netData.CharInfoData();
                                ProtoBuf.ProtoReader.NoteObject(created, source);
                                instance = created;
                            }
                            longValue = source.ReadInt64();
                            instance.gold = longValue;
                        } else {
                            if (fieldNumber == 6) {
                                if (instance == null) {
                                    netData.CharInfoData created = new netData.CharInfoData();
                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                    instance = created;
                                }
                                intValue = source.ReadInt32();
                                instance.playerId = intValue;
                                continue;
                            }
                            if (fieldNumber == 7) {
                                if (instance == null) {
                                    netData.CharInfoData created = new netData.CharInfoData();
                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                    instance = created;
                                }
                                // When the instance already holds a list, heroes are added to it,
                                // so a second run of field 7 later in the stream adds to the
                                // heroes already read.
                                List<netData.HeroData> heros = instance.heros;
                                if (heros == null) {
                                    heros = new List<netData.HeroData>();
                                }
                                // The current field number is kept so the do/while can keep
                                // consuming consecutive entries of that same field.
                                intValue = source.FieldNumber;
                                // TryReadFieldHeader consumes the next header only if it carries
                                // the same number. For example, entries 7, 7, 7 and then 2 give
                                // three heroes, and header 2 is left for the outer ReadFieldHeader
                                // to dispatch.
                                do {
                                    // Each hero is a length-delimited sub-message. StartSubItem
                                    // bounds the reader to it, and the HeroData overload reads it
                                    // into a fresh object because it is passed a null instance.
                                    // EndSubItem then restores the outer bounds, so it needs the
                                    // token returned here, and the calls must stay paired in this
                                    // order.
                                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                    netData.HeroData item = Read((netData.HeroData) null, source);
                                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                                    heros.Add(item);
                                }
                                while (source.TryReadFieldHeader(intValue));
                            } else if (fieldNumber == 8) {
                                if (instance == null) {
                                    netData.CharInfoData created = new netData.CharInfoData();
                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                    instance = created;
                                }
                                intValue = source.ReadInt32();
                                instance.pveStar = intValue;
                            } else if (fieldNumber == 9) {
                                if (instance == null) {
                                    netData.CharInfoData created = new netData.CharInfoData();
                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                    instance = created;
                                }
                                intValue = source.ReadInt32();
                                instance.titleId1 = intValue;
                            } else if (fieldNumber == 10) {
                                if (instance == null) {
                                    netData.CharInfoData created = new netData.CharInfoData();
                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                    instance = created;
                                }
                                intValue = source.ReadInt32();
                                instance.titleId2 = intValue;
                            } else if (fieldNumber == 11) {
                                if (instance == null) {
                                    netData.CharInfoData created = new netData.CharInfoData();
                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                    instance = created;
                                }
                                intValue = source.ReadInt32();
                                instance.vip = intValue;
                            } else if (fieldNumber == 12) {
                                if (instance == null) {
                                    netData.CharInfoData created = new netData.CharInfoData();
                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                    instance = created;
                                }
                                intValue = source.ReadInt32();
                                instance.ranking = intValue;
                            } else if (fieldNumber == 13) {
                                if (instance == null) {
                                    netData.CharInfoData created = new netData.CharInfoData();
                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                    instance = created;
                                }
                                intValue = source.ReadInt32();
                                instance.lv = intValue;
                            } else if (fieldNumber == 14) {
                                if (instance == null) {
                                    netData.CharInfoData created = new netData.CharInfoData();
                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                    instance = created;
                                }
                                // Field 14 is handled like field 2: a null read keeps the existing
                                // union name.
                                text = source.ReadString();
                                if (text != null) {
                                    instance.unionName = text;
                                }
                            } else if (fieldNumber == 15) {
                                if (instance == null) {
                                    netData.CharInfoData created = new netData.CharInfoData();
                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                    instance = created;
                                }
                                // Field 15 follows the same pattern as field 7. Its items are read
                                // through the CharFashionData overload, and they are added to the
                                // list the instance already holds when there is one.
                                List<netData.CharFashionData> fashionList = instance.fashionList;
                                if (fashionList == null) {
                                    fashionList = new List<netData.CharFashionData>();
                                }
                                intValue = source.FieldNumber;
                                do {
                                    // The start/read/end order matters for the same reason as with
                                    // heroes: reading the fashion entry outside its sub-item
                                    // bounds would run into the next field of the outer message.
                                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                    netData.CharFashionData fashion = Read((netData.CharFashionData) null, source);
                                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                                    fashionList.Add(fashion);
                                }
                                while (source.TryReadFieldHeader(intValue));
                            } else if (fieldNumber == 16) {
                                if (instance == null) {
                                    netData.CharInfoData created = new netData.CharInfoData();
                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                    instance = created;
                                }
                                intValue = source.ReadInt32();
                                instance.serverId = intValue;
                            } else {
                                if (instance == null) {
                                    netData.CharInfoData created = new netData.CharInfoData();
                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                    instance = created;
                                }
                                // Any field number not matched above is passed to the reader's
                                // extension handling rather than rejected, so extra fields in the
                                // stream do not stop decoding of the known ones.
                                source.AppendExtensionData(instance);
                            }
                        }
                    }
                }
            }
        }
        // Reached with a null instance only when the stream held no fields at all. An empty,
        // registered instance is created here, so callers, including the list loops in other
        // overloads that call this one with null, never receive null.
        if (instance == null) {
            netData.CharInfoData result = new netData.CharInfoData();
            ProtoBuf.ProtoReader.NoteObject(result, source);
            instance = result;
        }
        return instance;
    }
}
