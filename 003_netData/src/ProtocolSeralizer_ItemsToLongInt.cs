using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtocolSeralizer : TypeModel
{
    /// <summary>
    /// Writes ItemsData with field 1 addList and field 2 updateList as length-delimited ItemData
    /// sub-messages, and field 3 delList as varints. A null list writes nothing, exactly like an
    /// empty list, so a reader cannot tell the two apart.
    /// </summary>
    private static void Write(global::netData.ItemsData a, global::ProtoBuf.ProtoWriter b)
    {
        // Only the exact type is accepted. A subclass could carry members this writer never emits,
        // so it throws rather than silently dropping them.
        if (a.GetType() != typeof(global::netData.ItemsData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ItemsData), a.GetType());
        if (a.addList != null)
        {
            {
                List<global::netData.ItemData> listValue = a.addList;
                foreach (global::netData.ItemData item in listValue)
                {
                    // Each element gets its own field header (unpacked form). Three items cost
                    // three field-1 headers, each followed by its own length-prefixed body.
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                    // StartSubItem opens the length-prefixed body and EndSubItem closes it. The
                    // two calls must stay paired around the nested Write, with nothing else
                    // written in between.
                    global::ProtoBuf.SubItemToken token_item = ProtoWriter.StartSubItem(item, b);
                    Write(item, b);
                    ProtoWriter.EndSubItem(token_item, b);
                }
            }

        }
        if (a.updateList != null)
        {
            {
                List<global::netData.ItemData> listValue = a.updateList;
                foreach (global::netData.ItemData item in listValue)
                {
                    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
                    global::ProtoBuf.SubItemToken token_item = ProtoWriter.StartSubItem(item, b);
                    Write(item, b);
                    ProtoWriter.EndSubItem(token_item, b);
                }
            }

        }
        if (a.delList != null)
        {
            {
                List<long> listValue = a.delList;
                foreach (long item in listValue)
                {
                    // delList is also written unpacked. Three ids become three field-3 headers,
                    // each followed by one varint.
                    ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
                    // A negative long uses the full 10 varint bytes, so -1 is written as ten
                    // bytes.
                    ProtoWriter.WriteInt64(item, b);
                }
            }

        }
        // Unknown fields captured when this object was read are written back after the known ones.
        // A message that passes through this code keeps the fields it does not understand.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Reads ItemsData into a, or into a new instance when a is null. An existing instance is
    /// merged into, so fields absent from the stream keep their current values.
    /// </summary>
    private static global::netData.ItemsData Read(global::netData.ItemsData a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
        // ends the loop.
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    // The instance is created on the first field and registered with the reader
                    // through NoteObject. The same check repeats in every case because any field
                    // may arrive first.
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.ItemsData(), b);
                    {
                        List<global::netData.ItemData> listValue = a.addList ?? new List<global::netData.ItemData>();
                        // Consecutive elements of the same field are consumed here in one pass.
                        // TryReadFieldHeader only advances when the next header has this field
                        // number; otherwise the outer switch takes it. Elements separated by other
                        // fields re-enter this case later.
                        int fieldNumber = b.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token_item = ProtoReader.StartSubItem(b);
                            // Each element is read into a fresh ItemData, because null is passed
                            // in.
                            global::netData.ItemData readItem = Read((global::netData.ItemData)null, b);
                            ProtoReader.EndSubItem(token_item, b);
                            listValue.Add(readItem);
                        } while (b.TryReadFieldHeader(fieldNumber));
                    }
                    break;
                case 2:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.ItemsData(), b);
                    {
                        List<global::netData.ItemData> listValue = a.updateList ?? new List<global::netData.ItemData>();
                        int fieldNumber = b.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token_item = ProtoReader.StartSubItem(b);
                            global::netData.ItemData readItem = Read((global::netData.ItemData)null, b);
                            ProtoReader.EndSubItem(token_item, b);
                            listValue.Add(readItem);
                        } while (b.TryReadFieldHeader(fieldNumber));
                    }
                    break;
                case 3:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.ItemsData(), b);
                    {
                        List<long> listValue = a.delList ?? new List<long>();
                        // Field 3 accepts both encodings. It can be unpacked varints with one
                        // header each, or a packed block (wire type String) that holds several
                        // varints behind a single length prefix. The writer above only produces
                        // the unpacked form.
                        if (b.WireType != global::ProtoBuf.WireType.String)
                        {
                            int fieldNumber = b.FieldNumber;
                            do
                            {
                                listValue.Add(b.ReadInt64());
                            } while (b.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoReader.StartSubItem(b);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, b)) listValue.Add(b.ReadInt64());
                            ProtoReader.EndSubItem(token_item, b);
                        }
                    }
                    break;
                default:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.ItemsData(), b);
                    // Fields this type does not know are stored on the object instead of being
                    // skipped, so the writer can emit them again.
                    b.AppendExtensionData(a);
                    break;
            }
        // An empty message of zero bytes still yields an instance. This method never returns null.
        if (a == null)
            global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.ItemsData(), b);
        return a;
    }
    private static void Write(global::netData.ItemUseData a, global::ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(global::netData.ItemUseData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.ItemUseData), a.GetType());
        {
            int valueField = a.key;
            // Zero is never written. A reader then leaves the field at its initial value, so 0
            // only round-trips if that initial value is also 0.
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
                // A negative int32 is sign-extended to 64 bits on the wire, so -1 costs 10 bytes
                // rather than 5.
                ProtoWriter.WriteInt32(valueField, b);
            }
        }
        {
            int valueField = a.num;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt32(valueField, b);
            }
        }
        {
            // heroId and itemKey are 64-bit and follow the same rule: 0 is omitted.
            long valueField = a.heroId;
            if (valueField != default(long))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt64(valueField, b);
            }
        }
        {
            long valueField = a.itemKey;
            if (valueField != default(long))
            {
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt64(valueField, b);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Merges into a when it is given. Fields missing from the stream keep their old values instead
    /// of being reset.
    /// </summary>
    private static global::netData.ItemUseData Read(global::netData.ItemUseData a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.ItemUseData(), b);
                    {
                        int valueField = b.ReadInt32();
                        a.key = valueField;
                    }
                    break;
                case 2:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.ItemUseData(), b);
                    {
                        int valueField = b.ReadInt32();
                        a.num = valueField;
                    }
                    break;
                case 3:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.ItemUseData(), b);
                    {
                        long valueField = b.ReadInt64();
                        a.heroId = valueField;
                    }
                    break;
                case 4:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.ItemUseData(), b);
                    {
                        long valueField = b.ReadInt64();
                        a.itemKey = valueField;
                    }
                    break;
                default:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.ItemUseData(), b);
                    b.AppendExtensionData(a);
                    break;
            }
        if (a == null)
            global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.ItemUseData(), b);
        return a;
    }
    private static void Write(global::netData.KakaoFriendsData a, global::ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(global::netData.KakaoFriendsData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.KakaoFriendsData), a.GetType());
        if (a.flist != null)
        {
            {
                List<string> listValue = a.flist;
                // Each string becomes its own field-1 entry. Order and duplicates are kept as they
                // are in the list.
                foreach (string item in listValue)
                {
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                    ProtoWriter.WriteString(item, b);
                }
            }

        }
        {
            int valueField = a.todayCnt;
            // todayCnt and monthCnt are only written when non-zero.
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt32(valueField, b);
            }
        }
        {
            int valueField = a.monthCnt;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt32(valueField, b);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static global::netData.KakaoFriendsData Read(global::netData.KakaoFriendsData a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.KakaoFriendsData(), b);
                    {
                        // Strings have no packed protobuf form, so only the one-header-per-element
                        // form is read here.
                        List<string> listValue = a.flist ?? new List<string>();
                        int fieldNumber = b.FieldNumber;
                        do
                        {
                            // The strings read here are appended after any strings the existing
                            // list already holds.
                            listValue.Add(b.ReadString());
                        } while (b.TryReadFieldHeader(fieldNumber));
                    }
                    break;
                case 2:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.KakaoFriendsData(), b);
                    {
                        int valueField = b.ReadInt32();
                        a.todayCnt = valueField;
                    }
                    break;
                case 3:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.KakaoFriendsData(), b);
                    {
                        int valueField = b.ReadInt32();
                        a.monthCnt = valueField;
                    }
                    break;
                default:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.KakaoFriendsData(), b);
                    b.AppendExtensionData(a);
                    break;
            }
        if (a == null)
            global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.KakaoFriendsData(), b);
        return a;
    }
    /// <summary>
    /// Field numbers 1 to 7 are the wire contract with the other side. Renumbering or reusing one
    /// breaks compatibility with peers that are already deployed.
    /// </summary>
    private static void Write(global::netData.LoginAwardData a, global::ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(global::netData.LoginAwardData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.LoginAwardData), a.GetType());
        {
            int valueField = a.loginDay;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt32(valueField, b);
            }
        }
        if (a.awardDays != null)
        {
            {
                List<int> listValue = a.awardDays;
                // awardDays is written unpacked, one header per int, with duplicates and order
                // kept.
                foreach (int item in listValue)
                {
                    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
                    ProtoWriter.WriteInt32(item, b);
                }
            }

        }
        {
            int valueField = a.signInCnt;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt32(valueField, b);
            }
        }
        {
            bool valueField = a.canSignIn;
            // canSignIn is written only when true, so false and absent read back the same.
            if (valueField != default(bool))
            {
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteBoolean(valueField, b);
            }
        }
        {
            int valueField = a.signInTCnt;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt32(valueField, b);
            }
        }
        {
            int valueField = a.signRound;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt32(valueField, b);
            }
        }
        {
            int valueField = a.serverOpenDay;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt32(valueField, b);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static global::netData.LoginAwardData Read(global::netData.LoginAwardData a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginAwardData(), b);
                    {
                        int valueField = b.ReadInt32();
                        a.loginDay = valueField;
                    }
                    break;
                case 2:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginAwardData(), b);
                    {
                        // Accepts packed or unpacked input. When the list already exists, the
                        // elements are appended to it rather than replacing it.
                        List<int> listValue = a.awardDays ?? new List<int>();
                        if (b.WireType != global::ProtoBuf.WireType.String)
                        {
                            int fieldNumber = b.FieldNumber;
                            do
                            {
                                listValue.Add(b.ReadInt32());
                            } while (b.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoReader.StartSubItem(b);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, b)) listValue.Add(b.ReadInt32());
                            ProtoReader.EndSubItem(token_item, b);
                        }
                    }
                    break;
                case 3:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginAwardData(), b);
                    {
                        int valueField = b.ReadInt32();
                        a.signInCnt = valueField;
                    }
                    break;
                case 4:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginAwardData(), b);
                    {
                        // Any non-zero varint reads as true.
                        bool valueField = b.ReadBoolean();
                        a.canSignIn = valueField;
                    }
                    break;
                case 5:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginAwardData(), b);
                    {
                        int valueField = b.ReadInt32();
                        a.signInTCnt = valueField;
                    }
                    break;
                case 6:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginAwardData(), b);
                    {
                        int valueField = b.ReadInt32();
                        a.signRound = valueField;
                    }
                    break;
                case 7:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginAwardData(), b);
                    {
                        int valueField = b.ReadInt32();
                        a.serverOpenDay = valueField;
                    }
                    break;
                default:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginAwardData(), b);
                    b.AppendExtensionData(a);
                    break;
            }
        if (a == null)
            global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginAwardData(), b);
        return a;
    }
    /// <summary>
    /// String fields skip both null and "" on write, and int fields skip 0.
    /// </summary>
    private static void Write(global::netData.LoginParamsData a, global::ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(global::netData.LoginParamsData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.LoginParamsData), a.GetType());
        {
            string valueField = a.userName;
            // Null and empty strings are both omitted, so a reader cannot tell "" from null. The
            // receiving field keeps whatever value it already held.
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                    ProtoWriter.WriteString(valueField, b);
                }
            }
        }
        {
            string valueField = a.password;
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
                    ProtoWriter.WriteString(valueField, b);
                }
            }
        }
        {
            string valueField = a.psp;
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
                    ProtoWriter.WriteString(valueField, b);
                }
            }
        }
        {
            string valueField = a.token;
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, b);
                    ProtoWriter.WriteString(valueField, b);
                }
            }
        }
        {
            string valueField = a.session;
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, b);
                    ProtoWriter.WriteString(valueField, b);
                }
            }
        }
        {
            int valueField = a.reLogin;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt32(valueField, b);
            }
        }
        {
            string valueField = a.version;
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, b);
                    ProtoWriter.WriteString(valueField, b);
                }
            }
        }
        {
            string valueField = a.deviceId;
            if (valueField != null)
            {
                if (valueField != "")
                {
                    ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, b);
                    ProtoWriter.WriteString(valueField, b);
                }
            }
        }
        {
            int valueField = a.pspType;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt32(valueField, b);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static global::netData.LoginParamsData Read(global::netData.LoginParamsData a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginParamsData(), b);
                    {
                        string valueField = b.ReadString();
                        // The null check keeps a null result from overwriting the field. A present
                        // but empty string does overwrite it.
                        if (valueField != null)
                            a.userName = valueField;
                    }
                    break;
                case 2:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginParamsData(), b);
                    {
                        string valueField = b.ReadString();
                        if (valueField != null)
                            a.password = valueField;
                    }
                    break;
                case 3:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginParamsData(), b);
                    {
                        string valueField = b.ReadString();
                        if (valueField != null)
                            a.psp = valueField;
                    }
                    break;
                case 4:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginParamsData(), b);
                    {
                        string valueField = b.ReadString();
                        if (valueField != null)
                            a.token = valueField;
                    }
                    break;
                case 5:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginParamsData(), b);
                    {
                        string valueField = b.ReadString();
                        if (valueField != null)
                            a.session = valueField;
                    }
                    break;
                case 6:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginParamsData(), b);
                    {
                        int valueField = b.ReadInt32();
                        a.reLogin = valueField;
                    }
                    break;
                case 7:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginParamsData(), b);
                    {
                        string valueField = b.ReadString();
                        if (valueField != null)
                            a.version = valueField;
                    }
                    break;
                case 8:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginParamsData(), b);
                    {
                        string valueField = b.ReadString();
                        if (valueField != null)
                            a.deviceId = valueField;
                    }
                    break;
                case 9:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginParamsData(), b);
                    {
                        int valueField = b.ReadInt32();
                        a.pspType = valueField;
                    }
                    break;
                default:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginParamsData(), b);
                    b.AppendExtensionData(a);
                    break;
            }
        if (a == null)
            global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LoginParamsData(), b);
        return a;
    }
    /// <summary>
    /// LongData wraps one long in field 1. A value of 0 produces an empty message.
    /// </summary>
    private static void Write(global::netData.LongData a, global::ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(global::netData.LongData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.LongData), a.GetType());
        {
            long valueField = a.data;
            if (valueField != default(long))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt64(valueField, b);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static global::netData.LongData Read(global::netData.LongData a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LongData(), b);
                    {
                        long valueField = b.ReadInt64();
                        a.data = valueField;
                    }
                    break;
                default:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LongData(), b);
                    b.AppendExtensionData(a);
                    break;
            }
        if (a == null)
            global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LongData(), b);
        return a;
    }
    private static void Write(global::netData.LongDatas a, global::ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(global::netData.LongDatas))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.LongDatas), a.GetType());
        if (a.datas != null)
        {
            {
                List<long> listValue = a.datas;
                foreach (long item in listValue)
                {
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
                    ProtoWriter.WriteInt64(item, b);
                }
            }

        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static global::netData.LongDatas Read(global::netData.LongDatas a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LongDatas(), b);
                    {
                        // Same dual-encoding read as delList. A peer that sends packed longs is
                        // accepted even though this writer sends them unpacked.
                        List<long> listValue = a.datas ?? new List<long>();
                        if (b.WireType != global::ProtoBuf.WireType.String)
                        {
                            int fieldNumber = b.FieldNumber;
                            do
                            {
                                listValue.Add(b.ReadInt64());
                            } while (b.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoReader.StartSubItem(b);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, b)) listValue.Add(b.ReadInt64());
                            ProtoReader.EndSubItem(token_item, b);
                        }
                    }
                    break;
                default:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LongDatas(), b);
                    b.AppendExtensionData(a);
                    break;
            }
        if (a == null)
            global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LongDatas(), b);
        return a;
    }
    /// <summary>
    /// Field 1 is a 64-bit key and field 2 a 32-bit value. The wire types match, but the sizes
    /// differ, so the two must not be swapped.
    /// </summary>
    private static void Write(global::netData.LongIntData a, global::ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(global::netData.LongIntData))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.LongIntData), a.GetType());
        {
            long valueField = a.key;
            if (valueField != default(long))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt64(valueField, b);
            }
        }
        {
            int valueField = a.value;
            if (valueField != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
                ProtoWriter.WriteInt32(valueField, b);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static global::netData.LongIntData Read(global::netData.LongIntData a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LongIntData(), b);
                    {
                        // Every case overwrites the existing value, so a field repeated in the
                        // stream keeps its last occurrence.
                        long valueField = b.ReadInt64();
                        a.key = valueField;
                    }
                    break;
                case 2:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LongIntData(), b);
                    {
                        int valueField = b.ReadInt32();
                        a.value = valueField;
                    }
                    break;
                default:
                    if (a == null)
                        global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LongIntData(), b);
                    b.AppendExtensionData(a);
                    break;
            }
        if (a == null)
            global::ProtoBuf.ProtoReader.NoteObject(a = new global::netData.LongIntData(), b);
        return a;
    }
}
