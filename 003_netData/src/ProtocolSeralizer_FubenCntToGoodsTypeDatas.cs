/*
 * Converts several netData message classes to and from the protobuf wire format by hand, as static
 * Read and Write overloads on the partial ProtocolSeralizer type model. Each Read loops over field
 * headers until the current message or sub-message ends. It creates its object on the first field,
 * stores known field numbers into members, and keeps unknown ones as extension data. Each Write
 * emits its fields in ascending number, skips zero ints and null or empty strings, and ends by
 * re-emitting that extension data. Nested messages and list elements are framed with StartSubItem
 * and EndSubItem, and each token must go back to EndSubItem on the same reader or writer.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using netData;
using System.Collections.Generic;

public sealed partial class ProtocolSeralizer : TypeModel {
    /// <summary>
    /// Reads a FubenCntData from the current message, merging into instance when one is given, and
    /// returns it. Fields 1 to 5, 10 and 11 are int counts, and fields 6 to 9 are flags read as
    /// booleans. Each case assigns directly, so a field that appears twice keeps its last value:
    /// field 1 sent with 2 and then with 5 leaves f1_cnt at 5.
    /// </summary>
    private static netData.FubenCntData Read(netData.FubenCntData instance, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or of the current sub-item, and that
        // ends the loop. Any positive result is the number of a field whose value has not been
        // read yet.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // The object is created only when the first field arrives, so an instance
                        // passed in by the caller is kept. A new object is registered with the
                        // reader through NoteObject right after it is built and before any member
                        // is set.
                        if (instance == null)
                        {
                            netData.FubenCntData fubenCntData = instance = new netData.FubenCntData();
                            ProtoReader.NoteObject(fubenCntData, reader);
                        }
                        instance.f1_cnt = reader.ReadInt32();
                        continue;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            netData.FubenCntData fubenCntData = instance = new netData.FubenCntData();
                            ProtoReader.NoteObject(fubenCntData, reader);
                        }
                        instance.f2_cnt = reader.ReadInt32();
                        continue;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            netData.FubenCntData fubenCntData = instance = new netData.FubenCntData();
                            ProtoReader.NoteObject(fubenCntData, reader);
                        }
                        instance.f3_cnt = reader.ReadInt32();
                        continue;
                    }
                case 4:
                    {
                        if (instance == null)
                        {
                            netData.FubenCntData fubenCntData = instance = new netData.FubenCntData();
                            ProtoReader.NoteObject(fubenCntData, reader);
                        }
                        instance.f2_helpCnt = reader.ReadInt32();
                        continue;
                    }
                case 5:
                    {
                        if (instance == null)
                        {
                            netData.FubenCntData fubenCntData = instance = new netData.FubenCntData();
                            ProtoReader.NoteObject(fubenCntData, reader);
                        }
                        instance.f3_helpCnt = reader.ReadInt32();
                        continue;
                    }
                case 6:
                    {
                        if (instance == null)
                        {
                            netData.FubenCntData fubenCntData = instance = new netData.FubenCntData();
                            ProtoReader.NoteObject(fubenCntData, reader);
                        }
                        // Fields 6 to 9 arrive as varints and are turned into booleans by
                        // ReadBoolean, unlike the counts around them, which stay ints.
                        instance.f2_battleing = reader.ReadBoolean();
                        continue;
                    }
                case 7:
                    {
                        if (instance == null)
                        {
                            netData.FubenCntData fubenCntData = instance = new netData.FubenCntData();
                            ProtoReader.NoteObject(fubenCntData, reader);
                        }
                        instance.f2_helpbattleing = reader.ReadBoolean();
                        continue;
                    }
                case 8:
                    {
                        if (instance == null)
                        {
                            netData.FubenCntData fubenCntData = instance = new netData.FubenCntData();
                            ProtoReader.NoteObject(fubenCntData, reader);
                        }
                        instance.f3_battleing = reader.ReadBoolean();
                        continue;
                    }
                case 9:
                    {
                        if (instance == null)
                        {
                            netData.FubenCntData fubenCntData = instance = new netData.FubenCntData();
                            ProtoReader.NoteObject(fubenCntData, reader);
                        }
                        instance.f3_helpbattleing = reader.ReadBoolean();
                        continue;
                    }
                case 10:
                    {
                        if (instance == null)
                        {
                            netData.FubenCntData fubenCntData = instance = new netData.FubenCntData();
                            ProtoReader.NoteObject(fubenCntData, reader);
                        }
                        // Fields 10 and 11 come after the boolean fields in numbering but are ints
                        // read the same way as fields 1 to 5.
                        instance.trial_cnt = reader.ReadInt32();
                        continue;
                    }
                case 11:
                    {
                        if (instance == null)
                        {
                            netData.FubenCntData fubenCntData = instance = new netData.FubenCntData();
                            ProtoReader.NoteObject(fubenCntData, reader);
                        }
                        instance.hero_trial_cnt = reader.ReadInt32();
                        continue;
                    }
                // Unknown field numbers are not dropped. They are kept on the instance as
                // extension data, so a later write of the same object can pass them on unchanged.
                default:
                    {
                        if (instance == null)
                        {
                            netData.FubenCntData fubenCntData = instance = new netData.FubenCntData();
                            ProtoReader.NoteObject(fubenCntData, reader);
                        }
                        reader.AppendExtensionData(instance);
                        continue;
                    }
            }
        }
        // An empty message has no field header at all, so the object is created here instead. As a
        // result, the method returns a non-null object even for zero-length input.
        if (instance == null)
        {
            netData.FubenCntData fubenCntData = instance = new netData.FubenCntData();
            ProtoReader.NoteObject(fubenCntData, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes a FubenData as fields 1 to 4: three optional nested messages, each length-prefixed,
    /// followed by the int fbType.
    /// </summary>
    private static void Write(netData.FubenData instance, ProtoWriter dest)
    {
        // Only the exact type is accepted. An instance of a class derived from FubenData makes
        // ThrowUnexpectedSubtype throw, so nothing is written for it.
        if (instance.GetType() != typeof(FubenData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(netData.FubenData), instance.GetType());
        }
        netData.HanShiBKData f1 = instance.f1;
        // A null nested object writes nothing, so a reader leaves that member as it was. A
        // non-null one writes header 1 with wire type String, which is tag byte 10, followed by a
        // length-delimited body.
        if (f1 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(f1, dest);
            // Overload resolution picks the HanShiBKData writer from the static type of f1.
            // Everything it writes becomes the body whose length EndSubItem records.
            Write(f1, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        netData.TaoFaDZData f2 = instance.f2;
        if (f2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(f2, dest);
            Write(f2, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        netData.SheZhanQRData f3 = instance.f3;
        if (f3 != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(f3, dest);
            Write(f3, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        int fbType = instance.fbType;
        // Zero is the wire default and is left out. For example, fbType 7 becomes tag byte 32
        // (field 4, Variant) followed by the varint 7, two bytes in all. Under the protobuf int32
        // encoding, a negative value takes ten bytes.
        if (fbType != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(fbType, dest);
        }
        // Fields that Read kept as extension data are written after the known fields, so unknown
        // fields survive a read-write round trip.
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a FubenData, merging into instance when one is given. Fields 1 to 3 are nested
    /// messages and field 4 is the int fbType.
    /// </summary>
    private static netData.FubenData Read(netData.FubenData instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                // Cases 1 to 3 differ only in field number, member and nested type. Each nested
                // body is read in place, inside the outer loop.
                case 1:
                    {
                        if (instance == null)
                        {
                            netData.FubenData fubenData = instance = new netData.FubenData();
                            ProtoReader.NoteObject(fubenData, reader);
                        }
                        // The nested body is opened as a sub-item, so the nested Read's
                        // ReadFieldHeader returns 0 at the end of that body instead of running on
                        // into the parent's next field.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Passing the current f1 lets a repeated field 1 merge into the object
                        // already read instead of replacing it. The result is stored only when it
                        // is non-null, so a null return never clears an existing member.
                        netData.HanShiBKData f1 = Read(instance.f1, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (f1 != null)
                        {
                            instance.f1 = f1;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            netData.FubenData fubenData = instance = new netData.FubenData();
                            ProtoReader.NoteObject(fubenData, reader);
                        }
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        netData.TaoFaDZData f2 = Read(instance.f2, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (f2 != null)
                        {
                            instance.f2 = f2;
                        }
                        continue;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            netData.FubenData fubenData = instance = new netData.FubenData();
                            ProtoReader.NoteObject(fubenData, reader);
                        }
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        netData.SheZhanQRData f3 = Read(instance.f3, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (f3 != null)
                        {
                            instance.f3 = f3;
                        }
                        continue;
                    }
                case 4:
                    {
                        if (instance == null)
                        {
                            netData.FubenData fubenData = instance = new netData.FubenData();
                            ProtoReader.NoteObject(fubenData, reader);
                        }
                        instance.fbType = reader.ReadInt32();
                        continue;
                    }
                default:
                    {
                        if (instance == null)
                        {
                            netData.FubenData fubenData = instance = new netData.FubenData();
                            ProtoReader.NoteObject(fubenData, reader);
                        }
                        // Unknown fields between or after the nested messages are kept here, so
                        // the Write above re-emits them after fbType.
                        reader.AppendExtensionData(instance);
                        continue;
                    }
            }
        }
        if (instance == null)
        {
            netData.FubenData fubenData = instance = new netData.FubenData();
            ProtoReader.NoteObject(fubenData, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes a FubenReqData as five int fields and the string name, leaving out each one that
    /// holds its default.
    /// </summary>
    private static void Write(netData.FubenReqData instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(FubenReqData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(netData.FubenReqData), instance.GetType());
        }
        int fuben = instance.fuben;
        if (fuben != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(fuben, dest);
        }
        string name = instance.name;
        // Both null and the empty string are skipped, so on reading, an empty name looks the same
        // as an absent one and the target's name keeps its earlier value. A non-empty name is
        // written as tag 18 (field 2, String), then its length, then its bytes.
        if (name != null && !(name == ""))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(name, dest);
        }
        int hasCnt = instance.hasCnt;
        if (hasCnt != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(hasCnt, dest);
        }
        // cid, fightValue and playerId follow the same rule as fuben. A zero is not written, so
        // the reader gets 0 back only if its target already held 0.
        int cid = instance.cid;
        if (cid != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(cid, dest);
        }
        int fightValue = instance.fightValue;
        if (fightValue != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(fightValue, dest);
        }
        int playerId = instance.playerId;
        if (playerId != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(playerId, dest);
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a FubenReqData. Fields 1 and 3 to 6 are ints and field 2 is the name string. A field
    /// missing from the input leaves its member untouched.
    /// </summary>
    private static netData.FubenReqData Read(netData.FubenReqData instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            netData.FubenReqData fubenReqData = instance = new netData.FubenReqData();
                            ProtoReader.NoteObject(fubenReqData, reader);
                        }
                        instance.fuben = reader.ReadInt32();
                        continue;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            netData.FubenReqData fubenReqData = instance = new netData.FubenReqData();
                            ProtoReader.NoteObject(fubenReqData, reader);
                        }
                        // The null check means name is replaced only by a non-null string, never
                        // cleared.
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            instance.name = text;
                        }
                        continue;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            netData.FubenReqData fubenReqData = instance = new netData.FubenReqData();
                            ProtoReader.NoteObject(fubenReqData, reader);
                        }
                        instance.hasCnt = reader.ReadInt32();
                        continue;
                    }
                case 4:
                    {
                        if (instance == null)
                        {
                            netData.FubenReqData fubenReqData = instance = new netData.FubenReqData();
                            ProtoReader.NoteObject(fubenReqData, reader);
                        }
                        instance.cid = reader.ReadInt32();
                        continue;
                    }
                case 5:
                    {
                        if (instance == null)
                        {
                            netData.FubenReqData fubenReqData = instance = new netData.FubenReqData();
                            ProtoReader.NoteObject(fubenReqData, reader);
                        }
                        instance.fightValue = reader.ReadInt32();
                        continue;
                    }
                case 6:
                    {
                        if (instance == null)
                        {
                            netData.FubenReqData fubenReqData = instance = new netData.FubenReqData();
                            ProtoReader.NoteObject(fubenReqData, reader);
                        }
                        instance.playerId = reader.ReadInt32();
                        continue;
                    }
                default:
                    {
                        if (instance == null)
                        {
                            netData.FubenReqData fubenReqData = instance = new netData.FubenReqData();
                            ProtoReader.NoteObject(fubenReqData, reader);
                        }
                        // The unknown field is stored on the instance here, so the Write above
                        // re-emits it after playerId.
                        reader.AppendExtensionData(instance);
                        continue;
                    }
            }
        }
        if (instance == null)
        {
            netData.FubenReqData fubenReqData = instance = new netData.FubenReqData();
            ProtoReader.NoteObject(fubenReqData, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes a FubenTeamChar as the ints cid and pos, followed by the optional nested CharInfoData
    /// in field 3.
    /// </summary>
    private static void Write(netData.FubenTeamChar instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(FubenTeamChar))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(netData.FubenTeamChar), instance.GetType());
        }
        int cid = instance.cid;
        if (cid != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(cid, dest);
        }
        int pos = instance.pos;
        if (pos != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(pos, dest);
        }
        // @char is the C# escape for a member named char. On the wire it is simply field 3,
        // written as a length-delimited sub-message.
        netData.CharInfoData @char = instance.@char;
        if (@char != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(@char, dest);
            Write(@char, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a FubenTeamChar. Fields 1 and 2 are ints and field 3 is a nested CharInfoData.
    /// </summary>
    private static netData.FubenTeamChar Read(netData.FubenTeamChar instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            netData.FubenTeamChar fubenTeamChar = instance = new netData.FubenTeamChar();
                            ProtoReader.NoteObject(fubenTeamChar, reader);
                        }
                        instance.cid = reader.ReadInt32();
                        continue;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            netData.FubenTeamChar fubenTeamChar = instance = new netData.FubenTeamChar();
                            ProtoReader.NoteObject(fubenTeamChar, reader);
                        }
                        instance.pos = reader.ReadInt32();
                        continue;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            netData.FubenTeamChar fubenTeamChar = instance = new netData.FubenTeamChar();
                            ProtoReader.NoteObject(fubenTeamChar, reader);
                        }
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Reads into the existing @char, if there is one, so a second field 3
                        // merges with the first. The member changes only when the nested Read
                        // returns a non-null object.
                        netData.CharInfoData @char = Read(instance.@char, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (@char != null)
                        {
                            instance.@char = @char;
                        }
                        continue;
                    }
                default:
                    {
                        if (instance == null)
                        {
                            netData.FubenTeamChar fubenTeamChar = instance = new netData.FubenTeamChar();
                            ProtoReader.NoteObject(fubenTeamChar, reader);
                        }
                        reader.AppendExtensionData(instance);
                        continue;
                    }
            }
        }
        if (instance == null)
        {
            netData.FubenTeamChar fubenTeamChar = instance = new netData.FubenTeamChar();
            ProtoReader.NoteObject(fubenTeamChar, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes the three int fields of a FuncData, type, readyTime and overTime, as fields 1 to 3,
    /// each only when it is non-zero.
    /// </summary>
    private static void Write(netData.FuncData instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(FuncData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(netData.FuncData), instance.GetType());
        }
        int type = instance.type;
        if (type != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(type, dest);
        }
        int readyTime = instance.readyTime;
        if (readyTime != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(readyTime, dest);
        }
        int overTime = instance.overTime;
        if (overTime != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(overTime, dest);
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads the three int fields of a FuncData. A field absent from the input is never assigned,
    /// so a newly built object keeps whatever its constructor set for that field.
    /// </summary>
    private static netData.FuncData Read(netData.FuncData instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            netData.FuncData funcData = instance = new netData.FuncData();
                            ProtoReader.NoteObject(funcData, reader);
                        }
                        instance.type = reader.ReadInt32();
                        continue;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            netData.FuncData funcData = instance = new netData.FuncData();
                            ProtoReader.NoteObject(funcData, reader);
                        }
                        instance.readyTime = reader.ReadInt32();
                        continue;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            netData.FuncData funcData = instance = new netData.FuncData();
                            ProtoReader.NoteObject(funcData, reader);
                        }
                        instance.overTime = reader.ReadInt32();
                        continue;
                    }
                default:
                    {
                        if (instance == null)
                        {
                            netData.FuncData funcData = instance = new netData.FuncData();
                            ProtoReader.NoteObject(funcData, reader);
                        }
                        reader.AppendExtensionData(instance);
                        continue;
                    }
            }
        }
        if (instance == null)
        {
            netData.FuncData funcData = instance = new netData.FuncData();
            ProtoReader.NoteObject(funcData, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes both int lists of a FunctionData as repeated fields 1 and 2 in unpacked form, with
    /// one header per element. For example, openList [3, 5] becomes the bytes 08 03 08 05.
    /// </summary>
    private static void Write(netData.FunctionData instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(FunctionData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(netData.FunctionData), instance.GetType());
        }
        List<int> openList = instance.openList;
        // A null list writes nothing, and so does an empty one, so a reader cannot tell the two
        // apart.
        if (openList != null)
        {
            foreach (int item in openList)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(item, dest);
            }
        }
        List<int> functionList = instance.functionList;
        if (functionList != null)
        {
            // All of functionList follows all of openList, so every field 2 header comes after
            // every field 1 header. The reader accepts either field at any point.
            foreach (int item2 in functionList)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(item2, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a FunctionData. Fields 1 and 2 are repeated ints, and each may arrive packed or
    /// unpacked.
    /// </summary>
    private static netData.FunctionData Read(netData.FunctionData instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            netData.FunctionData functionData = instance = new netData.FunctionData();
                            ProtoReader.NoteObject(functionData, reader);
                        }
                        List<int> list = instance.openList;
                        if (list == null)
                        {
                            list = new List<int>();
                        }
                        // Both encodings of a repeated int are accepted. With wire type String,
                        // the values are packed in one length-delimited block, and HasSubValue
                        // reads varints until that block ends. For example, 0A 02 03 05 yields 3
                        // and then 5.
                        if (reader.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                list.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            // Otherwise, the header just read belongs to a single unpacked
                            // element. The do-while takes that value first. TryReadFieldHeader
                            // then consumes the next header only when it has the same field
                            // number, so a run like 08 03 08 05 is read in one pass and a
                            // different field is left for the outer loop.
                            int field = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(field));
                        }
                        // continue resumes the outer while. Any header that TryReadFieldHeader
                        // declined is then returned by the next ReadFieldHeader call.
                        continue;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            netData.FunctionData functionData = instance = new netData.FunctionData();
                            ProtoReader.NoteObject(functionData, reader);
                        }
                        // Field 2 is handled the same way as field 1, with functionList as the
                        // source list and both packed and unpacked input accepted.
                        List<int> list = instance.functionList;
                        if (list == null)
                        {
                            list = new List<int>();
                        }
                        if (reader.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                list.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            int field = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(field));
                        }
                        continue;
                    }
                default:
                    {
                        if (instance == null)
                        {
                            netData.FunctionData functionData = instance = new netData.FunctionData();
                            ProtoReader.NoteObject(functionData, reader);
                        }
                        reader.AppendExtensionData(instance);
                        continue;
                    }
            }
        }
        if (instance == null)
        {
            netData.FunctionData functionData = instance = new netData.FunctionData();
            ProtoReader.NoteObject(functionData, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes dataList as repeated field 1 in unpacked form, with one Variant header per element,
    /// in list order. A null list writes no field 1 at all.
    /// </summary>
    private static void Write(netData.GemFusionData instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(GemFusionData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(netData.GemFusionData), instance.GetType());
        }
        List<int> dataList = instance.dataList;
        if (dataList != null)
        {
            foreach (int item in dataList)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(item, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a GemFusionData. With only one known field, an if/else takes the place of a switch,
    /// and any field number other than 1 goes to extension data.
    /// </summary>
    private static netData.GemFusionData Read(netData.GemFusionData instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null)
                {
                    netData.GemFusionData gemFusionData = instance = new netData.GemFusionData();
                    ProtoReader.NoteObject(gemFusionData, reader);
                }
                List<int> list = instance.dataList;
                if (list == null)
                {
                    list = new List<int>();
                }
                // Accepts either the packed form, with wire type String, or a run of unpacked
                // elements, as the FunctionData reader does for its lists.
                if (reader.WireType == WireType.String)
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    while (ProtoReader.HasSubValue(WireType.Variant, reader))
                    {
                        list.Add(reader.ReadInt32());
                    }
                    ProtoReader.EndSubItem(token, reader);
                }
                else
                {
                    int field = reader.FieldNumber;
                    do
                    {
                        list.Add(reader.ReadInt32());
                    }
                    while (reader.TryReadFieldHeader(field));
                }
            }
            else
            {
                if (instance == null)
                {
                    netData.GemFusionData gemFusionData = instance = new netData.GemFusionData();
                    ProtoReader.NoteObject(gemFusionData, reader);
                }
                reader.AppendExtensionData(instance);
            }
        }
        if (instance == null)
        {
            netData.GemFusionData gemFusionData = instance = new netData.GemFusionData();
            ProtoReader.NoteObject(gemFusionData, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes userid as field 1, then each AwardData in list as its own length-delimited field 2,
    /// followed by any extension data.
    /// </summary>
    private static void Write(netData.GiftAwardData instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(GiftAwardData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(netData.GiftAwardData), instance.GetType());
        }
        string userid = instance.userid;
        // Unlike name in FubenReqData, userid is written whenever it is non-null, so an empty
        // string still produces tag 10 and a zero length byte.
        if (userid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(userid, dest);
        }
        List<AwardData> list = instance.list;
        if (list != null)
        {
            // Elements are written in list order, each with its own header and sub-item, and the
            // reader handles them in the same order.
            foreach (AwardData item in list)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a GiftAwardData. Field 1 is the userid string and field 2 is a repeated nested
    /// AwardData.
    /// </summary>
    private static netData.GiftAwardData Read(netData.GiftAwardData instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            netData.GiftAwardData giftAwardData = instance = new netData.GiftAwardData();
                            ProtoReader.NoteObject(giftAwardData, reader);
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            instance.userid = text;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            netData.GiftAwardData giftAwardData = instance = new netData.GiftAwardData();
                            ProtoReader.NoteObject(giftAwardData, reader);
                        }
                        List<AwardData> list = instance.list;
                        if (list == null)
                        {
                            list = new List<AwardData>();
                        }
                        // Message elements have no packed form, so only runs of consecutive field
                        // 2 headers are read here, with one sub-item per element.
                        int field = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Each element is read starting from null, so every element becomes a
                            // new AwardData instead of merging into an earlier one.
                            AwardData instance2 = Read((AwardData)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list.Add(instance2);
                        }
                        while (reader.TryReadFieldHeader(field));
                        continue;
                    }
                default:
                    {
                        if (instance == null)
                        {
                            netData.GiftAwardData giftAwardData = instance = new netData.GiftAwardData();
                            ProtoReader.NoteObject(giftAwardData, reader);
                        }
                        reader.AppendExtensionData(instance);
                        continue;
                    }
            }
        }
        if (instance == null)
        {
            netData.GiftAwardData giftAwardData = instance = new netData.GiftAwardData();
            ProtoReader.NoteObject(giftAwardData, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes otype and typeId as int fields 1 and 2 and typeName as string field 3, leaving out
    /// zeros, null and the empty string.
    /// </summary>
    private static void Write(netData.GoodsTypeData instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(GoodsTypeData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(netData.GoodsTypeData), instance.GetType());
        }
        int otype = instance.otype;
        if (otype != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(otype, dest);
        }
        int typeId = instance.typeId;
        if (typeId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(typeId, dest);
        }
        string typeName = instance.typeName;
        if (typeName != null && !(typeName == ""))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(typeName, dest);
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a GoodsTypeData. Fields 1 and 2 are ints and field 3 is typeName, and an absent field
    /// leaves its member untouched.
    /// </summary>
    private static netData.GoodsTypeData Read(netData.GoodsTypeData instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            netData.GoodsTypeData goodsTypeData = instance = new netData.GoodsTypeData();
                            ProtoReader.NoteObject(goodsTypeData, reader);
                        }
                        instance.otype = reader.ReadInt32();
                        continue;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            netData.GoodsTypeData goodsTypeData = instance = new netData.GoodsTypeData();
                            ProtoReader.NoteObject(goodsTypeData, reader);
                        }
                        instance.typeId = reader.ReadInt32();
                        continue;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            netData.GoodsTypeData goodsTypeData = instance = new netData.GoodsTypeData();
                            ProtoReader.NoteObject(goodsTypeData, reader);
                        }
                        // As with name above, typeName changes only when a non-null string is
                        // read.
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            instance.typeName = text;
                        }
                        continue;
                    }
                default:
                    {
                        if (instance == null)
                        {
                            netData.GoodsTypeData goodsTypeData = instance = new netData.GoodsTypeData();
                            ProtoReader.NoteObject(goodsTypeData, reader);
                        }
                        reader.AppendExtensionData(instance);
                        continue;
                    }
            }
        }
        if (instance == null)
        {
            netData.GoodsTypeData goodsTypeData = instance = new netData.GoodsTypeData();
            ProtoReader.NoteObject(goodsTypeData, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes each GoodsTypeData in goodDataList as a length-delimited field 1, in list order,
    /// using the GoodsTypeData writer for each body.
    /// </summary>
    private static void Write(netData.GoodsTypeDatas instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(GoodsTypeDatas))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(netData.GoodsTypeDatas), instance.GetType());
        }
        List<GoodsTypeData> goodDataList = instance.goodDataList;
        if (goodDataList != null)
        {
            foreach (GoodsTypeData item in goodDataList)
            {
                // Each element is framed separately, so a list of two entries produces two field 1
                // headers, each followed by its own length and body. A null or empty list writes
                // no field 1.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }
}
