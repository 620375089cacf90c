using System.Collections.Generic;

public sealed partial class ProtocolSeralizer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads a ShopsData message. Field 1 holds shop entries, field 2 log entries and field 3 type
    /// entries, each as a length-delimited sub-message. Any other field number is kept as extension
    /// data. A caller-supplied instance is merged into rather than replaced.
    /// </summary>
    private static netData.ShopsData Read(netData.ShopsData a, ProtoBuf.ProtoReader b)
    {
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop.
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            int num2;
            if (num == 1)
            {
                // The instance is created only when the first field arrives, so an object passed
                // in by the caller is reused. NoteObject registers a newly created object with the
                // reader and has to run before any nested read.
                if (a == null)
                {
                    a = new netData.ShopsData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                List<netData.ShopData> list = a.list ?? new List<netData.ShopData>();
                // The field number is kept so that the do/while below consumes a whole run of
                // consecutive entries in one pass. TryReadFieldHeader advances only when the next
                // header has this same number. A later entry of the field that is not adjacent
                // re-enters this branch.
                num2 = b.FieldNumber;
                do
                {
                    List<netData.ShopData> target = list;
                    // Each entry is length-prefixed. StartSubItem bounds the nested Read to that
                    // length, and EndSubItem returns the reader to the enclosing message.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    // Passing null makes the nested Read create a fresh object, so every list
                    // element is a distinct instance.
                    netData.ShopData item = ProtocolSeralizer.Read((netData.ShopData)null, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    target.Add(item);
                }
                while (b.TryReadFieldHeader(num2));
            }
            else if (num == 2)
            {
                if (a == null)
                {
                    a = new netData.ShopsData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                List<netData.ShopsLogData> list2 = a.logList ?? new List<netData.ShopsLogData>();
                num2 = b.FieldNumber;
                do
                {
                    List<netData.ShopsLogData> target = list2;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    netData.ShopsLogData item = ProtocolSeralizer.Read((netData.ShopsLogData)null, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    target.Add(item);
                }
                while (b.TryReadFieldHeader(num2));
            }
            else if (num == 3)
            {
                if (a == null)
                {
                    a = new netData.ShopsData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                List<netData.ShopTypeData> list3 = a.typeList ?? new List<netData.ShopTypeData>();
                num2 = b.FieldNumber;
                do
                {
                    List<netData.ShopTypeData> target = list3;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    netData.ShopTypeData item = ProtocolSeralizer.Read((netData.ShopTypeData)null, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    target.Add(item);
                }
                while (b.TryReadFieldHeader(num2));
            }
            else
            {
                if (a == null)
                {
                    a = new netData.ShopsData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                // Unknown field numbers are stored on the object. AppendExtensionData in the
                // writer emits them again, so fields this model does not know survive a round
                // trip.
                b.AppendExtensionData(a);
            }
        }
        // A message with no fields at all still yields a non-null instance.
        if (a == null)
        {
            a = new netData.ShopsData();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    /// <summary>
    /// Writes ShopsLogData fields in ascending field-number order. Zero values are omitted and come
    /// back as the field's default, so 0 cannot be told apart from an absent field.
    /// </summary>
    private static void Write(netData.ShopsLogData a, ProtoBuf.ProtoWriter b)
    {
        // Only the exact type is accepted. An instance of a subclass throws instead of being
        // written with its extra members dropped.
        if (a.GetType() != typeof(netData.ShopsLogData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.ShopsLogData), a.GetType());
        }
        int id = a.id;
        if (id != 0)
        {
            // The header byte is (field << 3) | wire type, here (1 << 3) | 0 = 0x08, followed by
            // the varint value. For example, an id of 300 encodes as 0x08 0xAC 0x02.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(id, b);
        }
        int cnt = a.cnt;
        if (cnt != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            // Negative int32 values are sign-extended to 64 bits before varint encoding, so each
            // one costs ten bytes after the header.
            ProtoBuf.ProtoWriter.WriteInt32(cnt, b);
        }
        // Unknown fields captured by the reader are written after the known fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static netData.ShopsLogData Read(netData.ShopsLogData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (a == null)
                {
                    a = new netData.ShopsLogData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.id = b.ReadInt32();
            }
            else if (num == 2)
            {
                if (a == null)
                {
                    a = new netData.ShopsLogData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.cnt = b.ReadInt32();
            }
            else
            {
                if (a == null)
                {
                    a = new netData.ShopsLogData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                b.AppendExtensionData(a);
            }
        }
        if (a == null)
        {
            a = new netData.ShopsLogData();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    private static void Write(netData.ShopTypeData a, ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(netData.ShopTypeData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.ShopTypeData), a.GetType());
        }
        int id = a.id;
        if (id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(id, b);
        }
        string name = a.name;
        // Null and empty names are both left out. The reader never assigns null either, so both
        // come back as whatever a new ShopTypeData holds.
        if (name != null && name != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(name, b);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static netData.ShopTypeData Read(netData.ShopTypeData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            // Field 1 is id and field 2 is name. Fields may arrive in any order; each header is
            // dispatched on its own.
            if (num != 1)
            {
                if (num != 2)
                {
                    if (a == null)
                    {
                        a = new netData.ShopTypeData();
                        ProtoBuf.ProtoReader.NoteObject(a, b);
                    }
                    b.AppendExtensionData(a);
                }
                else
                {
                    if (a == null)
                    {
                        a = new netData.ShopTypeData();
                        ProtoBuf.ProtoReader.NoteObject(a, b);
                    }
                    // When field 2 repeats, the last value read wins.
                    string text = b.ReadString();
                    if (text != null)
                    {
                        a.name = text;
                    }
                }
            }
            else
            {
                if (a == null)
                {
                    a = new netData.ShopTypeData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.id = b.ReadInt32();
            }
        }
        if (a == null)
        {
            a = new netData.ShopTypeData();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    /// <summary>
    /// Writes slice as field 1 and result as field 2, each omitted when zero.
    /// </summary>
    private static void Write(netData.SliceData a, ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(netData.SliceData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.SliceData), a.GetType());
        }
        int slice = a.slice;
        if (slice != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(slice, b);
        }
        int result = a.result;
        if (result != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(result, b);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static netData.SliceData Read(netData.SliceData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (a == null)
                    {
                        a = new netData.SliceData();
                        ProtoBuf.ProtoReader.NoteObject(a, b);
                    }
                    b.AppendExtensionData(a);
                }
                else
                {
                    if (a == null)
                    {
                        a = new netData.SliceData();
                        ProtoBuf.ProtoReader.NoteObject(a, b);
                    }
                    a.result = b.ReadInt32();
                }
            }
            else
            {
                if (a == null)
                {
                    a = new netData.SliceData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.slice = b.ReadInt32();
            }
        }
        if (a == null)
        {
            a = new netData.SliceData();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    /// <summary>
    /// Writes playerNum as field 1 and each SliceData as its own field-2 entry.
    /// </summary>
    private static void Write(netData.SortLv a, ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(netData.SortLv))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.SortLv), a.GetType());
        }
        int playerNum = a.playerNum;
        if (playerNum != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(playerNum, b);
        }
        // A null list writes nothing, and on the wire an empty list looks the same as a null one.
        List<netData.SliceData> list = a.dataList;
        if (list != null)
        {
            foreach (netData.SliceData current in list)
            {
                // The length-delimited header for field 2 is (2 << 3) | 2 = 0x12. StartSubItem
                // reserves the length prefix, and EndSubItem fills it in once the body is written.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, b);
                // A null element fails at the GetType check in the nested Write.
                ProtocolSeralizer.Write(current, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static netData.SortLv Read(netData.SortLv a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (a == null)
                {
                    a = new netData.SortLv();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.playerNum = b.ReadInt32();
            }
            else if (num == 2)
            {
                if (a == null)
                {
                    a = new netData.SortLv();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                List<netData.SliceData> list = a.dataList ?? new List<netData.SliceData>();
                // This run loop works the same way as the one in the ShopsData reader.
                int num2 = b.FieldNumber;
                do
                {
                    List<netData.SliceData> target = list;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    netData.SliceData item = ProtocolSeralizer.Read((netData.SliceData)null, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    target.Add(item);
                }
                while (b.TryReadFieldHeader(num2));
            }
            else
            {
                if (a == null)
                {
                    a = new netData.SortLv();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                b.AppendExtensionData(a);
            }
        }
        if (a == null)
        {
            a = new netData.SortLv();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    /// <summary>
    /// armyList (field 2) and strategicList (field 3) share the StrategicExpData element type. Only
    /// the field number tells them apart, so these numbers must match between writer and reader.
    /// </summary>
    private static void Write(netData.StrategicData a, ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(netData.StrategicData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.StrategicData), a.GetType());
        }
        int fatigue = a.fatigue;
        if (fatigue != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(fatigue, b);
        }
        List<netData.StrategicExpData> list = a.armyList;
        if (list != null)
        {
            foreach (netData.StrategicExpData current in list)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, b);
                ProtocolSeralizer.Write(current, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
        List<netData.StrategicExpData> list2 = a.strategicList;
        if (list2 != null)
        {
            foreach (netData.StrategicExpData current2 in list2)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(current2, b);
                ProtocolSeralizer.Write(current2, b);
                ProtoBuf.ProtoWriter.EndSubItem(token2, b);
            }
        }
        // canUse is written only when true. False is the absent state, so it costs no bytes.
        bool canUse = a.canUse;
        if (canUse)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteBoolean(canUse, b);
        }
        // clearTime is omitted when zero, like the other int fields.
        int clearTime = a.clearTime;
        if (clearTime != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(clearTime, b);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static netData.StrategicData Read(netData.StrategicData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            int num2;
            if (num == 1)
            {
                if (a == null)
                {
                    a = new netData.StrategicData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.fatigue = b.ReadInt32();
            }
            else if (num == 2)
            {
                if (a == null)
                {
                    a = new netData.StrategicData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                // An armyList run and a strategicList run may interleave on the wire. Each branch
                // appends to its own list.
                List<netData.StrategicExpData> list = a.armyList ?? new List<netData.StrategicExpData>();
                num2 = b.FieldNumber;
                do
                {
                    List<netData.StrategicExpData> target = list;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    netData.StrategicExpData item = ProtocolSeralizer.Read((netData.StrategicExpData)null, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    target.Add(item);
                }
                while (b.TryReadFieldHeader(num2));
            }
            else if (num == 3)
            {
                if (a == null)
                {
                    a = new netData.StrategicData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                List<netData.StrategicExpData> list2 = a.strategicList ?? new List<netData.StrategicExpData>();
                num2 = b.FieldNumber;
                do
                {
                    List<netData.StrategicExpData> target = list2;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    netData.StrategicExpData item = ProtocolSeralizer.Read((netData.StrategicExpData)null, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    target.Add(item);
                }
                while (b.TryReadFieldHeader(num2));
            }
            else if (num == 4)
            {
                if (a == null)
                {
                    a = new netData.StrategicData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.canUse = b.ReadBoolean();
            }
            else if (num == 5)
            {
                if (a == null)
                {
                    a = new netData.StrategicData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.clearTime = b.ReadInt32();
            }
            else
            {
                if (a == null)
                {
                    a = new netData.StrategicData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                b.AppendExtensionData(a);
            }
        }
        if (a == null)
        {
            a = new netData.StrategicData();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    private static void Write(netData.StrategicExpData a, ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(netData.StrategicExpData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.StrategicExpData), a.GetType());
        }
        // Unlike the other int fields in this file, id is always written, even when it is 0. Every
        // encoded StrategicExpData therefore carries field 1, at least the two bytes 0x08 0x00.
        int id = a.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteInt32(id, b);
        // lv and exp keep the usual rule of being omitted when zero.
        int lv = a.lv;
        if (lv != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(lv, b);
        }
        int exp = a.exp;
        if (exp != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(exp, b);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static netData.StrategicExpData Read(netData.StrategicExpData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (a == null)
                {
                    a = new netData.StrategicExpData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                // A repeated field 1 overwrites the earlier value.
                a.id = b.ReadInt32();
            }
            else if (num == 2)
            {
                if (a == null)
                {
                    a = new netData.StrategicExpData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.lv = b.ReadInt32();
            }
            else if (num == 3)
            {
                if (a == null)
                {
                    a = new netData.StrategicExpData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.exp = b.ReadInt32();
            }
            else
            {
                if (a == null)
                {
                    a = new netData.StrategicExpData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                b.AppendExtensionData(a);
            }
        }
        if (a == null)
        {
            a = new netData.StrategicExpData();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    /// <summary>
    /// Writes id, itemId and num as fields 1 to 3, each omitted when zero.
    /// </summary>
    private static void Write(netData.StrategicUpData a, ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(netData.StrategicUpData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.StrategicUpData), a.GetType());
        }
        int id = a.id;
        if (id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(id, b);
        }
        int itemId = a.itemId;
        if (itemId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(itemId, b);
        }
        int num = a.num;
        if (num != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(num, b);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static netData.StrategicUpData Read(netData.StrategicUpData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (a == null)
                {
                    a = new netData.StrategicUpData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.id = b.ReadInt32();
            }
            else if (num == 2)
            {
                if (a == null)
                {
                    a = new netData.StrategicUpData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.itemId = b.ReadInt32();
            }
            else if (num == 3)
            {
                if (a == null)
                {
                    a = new netData.StrategicUpData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.num = b.ReadInt32();
            }
            else
            {
                if (a == null)
                {
                    a = new netData.StrategicUpData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                b.AppendExtensionData(a);
            }
        }
        if (a == null)
        {
            a = new netData.StrategicUpData();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    private static void Write(netData.StringData a, ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(netData.StringData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.StringData), a.GetType());
        }
        // As with ShopTypeData.name, null and empty are both sent as nothing.
        string data = a.data;
        if (data != null && data != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(data, b);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static netData.StringData Read(netData.StringData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (a == null)
                {
                    a = new netData.StringData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                b.AppendExtensionData(a);
            }
            else
            {
                if (a == null)
                {
                    a = new netData.StringData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                // The reader assigns only a non-null result, so an absent field leaves data as the
                // object already holds it.
                string text = b.ReadString();
                if (text != null)
                {
                    a.data = text;
                }
            }
        }
        if (a == null)
        {
            a = new netData.StringData();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    private static void Write(netData.StringListData a, ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(netData.StringListData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.StringListData), a.GetType());
        }
        // Every element is written, including empty strings, so the list keeps its length and
        // positions. Only a null list is skipped entirely.
        List<string> list = a.list;
        if (list != null)
        {
            foreach (string current in list)
            {
                // Each string is its own field-1 entry. There is no packed form for strings.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(current, b);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static netData.StringListData Read(netData.StringListData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (a == null)
                {
                    a = new netData.StringListData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                b.AppendExtensionData(a);
            }
            else
            {
                if (a == null)
                {
                    a = new netData.StringListData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                List<string> existing = a.list;
                List<string> list = (existing != null) ? existing : new List<string>();
                // Strings in a consecutive run are read one per header until a different field
                // number appears.
                int num2 = b.FieldNumber;
                do
                {
                    list.Add(b.ReadString());
                }
                while (b.TryReadFieldHeader(num2));
            }
        }
        if (a == null)
        {
            a = new netData.StringListData();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    private static void Write(netData.SweepData a, ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(netData.SweepData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.SweepData), a.GetType());
        }
        // pveId is omitted when zero.
        int pveId = a.pveId;
        if (pveId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(pveId, b);
        }
        // times is omitted when it equals 1, not 0. A missing field 2 leaves times as a new
        // SweepData holds it, so a round trip is only correct if a new SweepData starts with times
        // at 1. A times of 0 is written explicitly as 0x10 0x00.
        int times = a.times;
        if (times != 1)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(times, b);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static netData.SweepData Read(netData.SweepData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (a == null)
                    {
                        a = new netData.SweepData();
                        ProtoBuf.ProtoReader.NoteObject(a, b);
                    }
                    b.AppendExtensionData(a);
                }
                else
                {
                    if (a == null)
                    {
                        a = new netData.SweepData();
                        ProtoBuf.ProtoReader.NoteObject(a, b);
                    }
                    // times is set only when field 2 is present. Otherwise the existing value
                    // stands.
                    a.times = b.ReadInt32();
                }
            }
            else
            {
                if (a == null)
                {
                    a = new netData.SweepData();
                    ProtoBuf.ProtoReader.NoteObject(a, b);
                }
                a.pveId = b.ReadInt32();
            }
        }
        if (a == null)
        {
            a = new netData.SweepData();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    /// <summary>
    /// Writes money as field 1, the award sub-message as field 2 and exp as field 3. The int fields
    /// are omitted when zero.
    /// </summary>
    private static void Write(netData.SweepResultData a, ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(netData.SweepResultData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.SweepResultData), a.GetType());
        }
        int money = a.money;
        if (money != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(money, b);
        }
        netData.AwardData award = a.award;
        // A null award writes no field 2 at all, not an empty sub-message.
        if (award != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
            // The nested AwardData is length-prefixed in the same way as the list entries above.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(award, b);
            ProtocolSeralizer.Write(award, b);
            ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        int exp = a.exp;
        if (exp != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(exp, b);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
}
