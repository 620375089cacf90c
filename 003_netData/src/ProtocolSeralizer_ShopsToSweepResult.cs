/*
 * Serializes and deserializes a group of netData message types over the protobuf wire format with
 * protobuf-net's ProtoWriter and ProtoReader. Each Write overload rejects subclasses, emits known
 * fields in field-number order while skipping default values, and then appends any preserved
 * unknown fields. Each Read overload loops over field headers and creates and registers the object
 * on the first field. It dispatches on the field number and stores unrecognised fields as
 * extension data, so they survive a later Write. Nested messages and repeated fields are framed
 * with sub-item tokens around a call to the matching overload, so the overloads call one another
 * in a tree that follows the message structure.
 */
using System.Collections.Generic;

public sealed partial class ProtocolSeralizer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Merges a ShopsData message into obj, or into a new instance when obj is null. Fields 1, 2
    /// and 3 are repeated nested messages read through the ShopData, ShopsLogData and ShopTypeData
    /// overloads. Every other field number is kept as extension data.
    /// </summary>
    private static netData.ShopsData Read(netData.ShopsData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns the next field number. It returns zero when the current message
        // or sub-item has no more fields, and that ends the loop.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            int num2;
            if (num == 1)
            {
                // The instance is created only once a field arrives. NoteObject registers it with
                // the reader right after construction, before any nested reads start.
                if (obj == null)
                {
                    obj = new netData.ShopsData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Reuses the list already on obj when there is one, so entries from the stream are
                // added after the ones already present rather than replacing them.
                List<netData.ShopData> list = obj.list ?? new List<netData.ShopData>();
                // The current field number is kept so the do-while below keeps reading elements
                // only while the next header repeats this same number. For example, three
                // consecutive field-1 headers give three ShopData reads in one pass, and a field-2
                // header ends the loop.
                num2 = reader.FieldNumber;
                do
                {
                    // StartSubItem limits the reader to the length-delimited body of one element,
                    // so the nested Read stops at that element's end. EndSubItem with the same
                    // token must run before the next header is read.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing null makes the nested Read build a fresh ShopData for each element
                    // instead of merging into an earlier one.
                    netData.ShopData item = ProtocolSeralizer.Read((netData.ShopData)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                }
                while (reader.TryReadFieldHeader(num2));
            }
            else if (num == 2)
            {
                if (obj == null)
                {
                    obj = new netData.ShopsData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                List<netData.ShopsLogData> list2 = obj.logList ?? new List<netData.ShopsLogData>();
                num2 = reader.FieldNumber;
                do
                {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.ShopsLogData item = ProtocolSeralizer.Read((netData.ShopsLogData)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list2.Add(item);
                }
                while (reader.TryReadFieldHeader(num2));
            }
            else if (num == 3)
            {
                if (obj == null)
                {
                    obj = new netData.ShopsData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                List<netData.ShopTypeData> list3 = obj.typeList ?? new List<netData.ShopTypeData>();
                num2 = reader.FieldNumber;
                do
                {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.ShopTypeData item = ProtocolSeralizer.Read((netData.ShopTypeData)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list3.Add(item);
                }
                while (reader.TryReadFieldHeader(num2));
            }
            else
            {
                // Unknown field numbers are not dropped. AppendExtensionData stores the raw field
                // on obj so ProtoWriter.AppendExtensionData can emit it again when the object is
                // written.
                if (obj == null)
                {
                    obj = new netData.ShopsData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
        }
        // With an empty body no branch runs, yet this still returns a new registered instance
        // instead of null. An empty message therefore reads back as a default object.
        if (obj == null)
        {
            obj = new netData.ShopsData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes id as field 1 and cnt as field 2, both as varints and each only when nonzero,
    /// followed by stored extension fields. An entry with id 0 and cnt 0 produces only its
    /// extension data.
    /// </summary>
    private static void Write(netData.ShopsLogData obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted. A subclass instance is rejected through
        // ThrowUnexpectedSubtype, because this routine writes only the fields it knows.
        if (obj.GetType() != typeof(netData.ShopsLogData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.ShopsLogData), obj.GetType());
        }
        int id = obj.id;
        if (id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        int cnt = obj.cnt;
        if (cnt != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(cnt, writer);
        }
        // Preserved unknown fields go out after the known ones, so they keep reaching the other
        // side even though this code does not interpret them.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Field 1 sets id, field 2 sets cnt, and anything else becomes extension data. If the same
    /// field occurs twice, the later value overwrites the earlier one.
    /// </summary>
    private static netData.ShopsLogData Read(netData.ShopsLogData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (obj == null)
                {
                    obj = new netData.ShopsLogData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.id = reader.ReadInt32();
            }
            else if (num == 2)
            {
                if (obj == null)
                {
                    obj = new netData.ShopsLogData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.cnt = reader.ReadInt32();
            }
            else
            {
                if (obj == null)
                {
                    obj = new netData.ShopsLogData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            obj = new netData.ShopsLogData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes id as a varint field 1 when nonzero and name as length-delimited field 2 when
    /// present, then extension data.
    /// </summary>
    private static void Write(netData.ShopTypeData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.ShopTypeData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.ShopTypeData), obj.GetType());
        }
        int id = obj.id;
        if (id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        string name = obj.name;
        // A null name and an empty name are both omitted, so the reader cannot tell them apart.
        // Either case reads back as whatever name the target object already held.
        if (name != null && name != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// The inverted tests route field 1 to the final else, field 2 to the inner else and every
    /// other number to extension data. This is the same dispatch as the positive if-chains
    /// elsewhere.
    /// </summary>
    private static netData.ShopTypeData Read(netData.ShopTypeData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (obj == null)
                    {
                        obj = new netData.ShopTypeData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new netData.ShopTypeData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    string text = reader.ReadString();
                    // A null from ReadString leaves the existing name in place instead of clearing
                    // it.
                    if (text != null)
                    {
                        obj.name = text;
                    }
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new netData.ShopTypeData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.id = reader.ReadInt32();
            }
        }
        if (obj == null)
        {
            obj = new netData.ShopTypeData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes slice as field 1 and result as field 2, each as a varint and only when nonzero, then
    /// extension data.
    /// </summary>
    private static void Write(netData.SliceData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.SliceData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.SliceData), obj.GetType());
        }
        int slice = obj.slice;
        if (slice != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(slice, writer);
        }
        int result = obj.result;
        if (result != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(result, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Field 1 fills slice, field 2 fills result, and any other number is stored as extension data.
    /// When a field is absent, the object keeps its prior value.
    /// </summary>
    private static netData.SliceData Read(netData.SliceData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (obj == null)
                    {
                        obj = new netData.SliceData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new netData.SliceData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.result = reader.ReadInt32();
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new netData.SliceData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.slice = reader.ReadInt32();
            }
        }
        if (obj == null)
        {
            obj = new netData.SliceData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes playerNum as varint field 1 when nonzero, then each SliceData in dataList as its own
    /// nested field-2 entry, then extension data.
    /// </summary>
    private static void Write(netData.SortLv obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.SortLv))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.SortLv), obj.GetType());
        }
        int playerNum = obj.playerNum;
        if (playerNum != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(playerNum, writer);
        }
        // A null list writes nothing, and so does an empty list, so the two cases look the same on
        // the wire.
        List<netData.SliceData> list = obj.dataList;
        if (list != null)
        {
            foreach (netData.SliceData current in list)
            {
                // Each element carries its own field-2 header with wire type String, which
                // protobuf uses for length-delimited nested messages. A list of two slices yields
                // two separate field-2 entries.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                // StartSubItem takes the element so the writer can frame its length. The nested
                // Write must sit between this call and the matching EndSubItem for the framing to
                // close correctly.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                ProtocolSeralizer.Write(current, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Field 1 reads playerNum, and consecutive field-2 entries are each decoded as a nested
    /// SliceData and added to the list taken from dataList. Other numbers become extension data.
    /// </summary>
    private static netData.SortLv Read(netData.SortLv obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (obj == null)
                {
                    obj = new netData.SortLv();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.playerNum = reader.ReadInt32();
            }
            else if (num == 2)
            {
                if (obj == null)
                {
                    obj = new netData.SortLv();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                List<netData.SliceData> list = obj.dataList ?? new List<netData.SliceData>();
                // If the next field-2 header arrives after some other field, the loop has already
                // ended, and the entry is handled on a later pass through the outer loop.
                int num2 = reader.FieldNumber;
                do
                {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.SliceData item = ProtocolSeralizer.Read((netData.SliceData)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                }
                while (reader.TryReadFieldHeader(num2));
            }
            else
            {
                if (obj == null)
                {
                    obj = new netData.SortLv();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            obj = new netData.SortLv();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes five fields in order: fatigue as varint 1, armyList elements as nested entries under
    /// 2, strategicList elements under 3, canUse as 4 and clearTime as varint 5. Extension data
    /// follows.
    /// </summary>
    private static void Write(netData.StrategicData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.StrategicData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.StrategicData), obj.GetType());
        }
        int fatigue = obj.fatigue;
        if (fatigue != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(fatigue, writer);
        }
        List<netData.StrategicExpData> list = obj.armyList;
        if (list != null)
        {
            foreach (netData.StrategicExpData current in list)
            {
                // armyList and strategicList hold the same element type. They go out under field
                // numbers 2 and 3, and that number is the only thing that tells the reader which
                // list an entry belongs to.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                ProtocolSeralizer.Write(current, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<netData.StrategicExpData> list2 = obj.strategicList;
        if (list2 != null)
        {
            foreach (netData.StrategicExpData current2 in list2)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(current2, writer);
                ProtocolSeralizer.Write(current2, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
            }
        }
        bool canUse = obj.canUse;
        // The boolean is written only when true, so false is the absent state. Field 4 carries it
        // as a varint.
        if (canUse)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(canUse, writer);
        }
        int clearTime = obj.clearTime;
        if (clearTime != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(clearTime, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Each field number routes to one member: 1 fatigue, 2 and 3 the two StrategicExpData lists, 4
    /// canUse, 5 clearTime. Any other number is kept as extension data.
    /// </summary>
    private static netData.StrategicData Read(netData.StrategicData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            int num2;
            if (num == 1)
            {
                if (obj == null)
                {
                    obj = new netData.StrategicData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.fatigue = reader.ReadInt32();
            }
            else if (num == 2)
            {
                if (obj == null)
                {
                    obj = new netData.StrategicData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                List<netData.StrategicExpData> list = obj.armyList ?? new List<netData.StrategicExpData>();
                num2 = reader.FieldNumber;
                do
                {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.StrategicExpData item = ProtocolSeralizer.Read((netData.StrategicExpData)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                }
                while (reader.TryReadFieldHeader(num2));
            }
            else if (num == 3)
            {
                if (obj == null)
                {
                    obj = new netData.StrategicData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Field-3 entries use the same StrategicExpData reader as field 2, but they are
                // added to the list taken from strategicList.
                List<netData.StrategicExpData> list2 = obj.strategicList ?? new List<netData.StrategicExpData>();
                num2 = reader.FieldNumber;
                do
                {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    netData.StrategicExpData item = ProtocolSeralizer.Read((netData.StrategicExpData)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list2.Add(item);
                }
                while (reader.TryReadFieldHeader(num2));
            }
            else if (num == 4)
            {
                if (obj == null)
                {
                    obj = new netData.StrategicData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Any field-4 value replaces canUse. Because false is never written, this branch
                // normally sees only true.
                obj.canUse = reader.ReadBoolean();
            }
            else if (num == 5)
            {
                if (obj == null)
                {
                    obj = new netData.StrategicData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.clearTime = reader.ReadInt32();
            }
            else
            {
                if (obj == null)
                {
                    obj = new netData.StrategicData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            obj = new netData.StrategicData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes id, lv and exp as varint fields 1 to 3, then extension data. Only id is emitted
    /// regardless of its value.
    /// </summary>
    private static void Write(netData.StrategicExpData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.StrategicExpData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.StrategicExpData), obj.GetType());
        }
        // Unlike the other integer fields in these routines, id is written without a zero check.
        // An id of 0 still produces a field-1 header followed by a varint 0.
        int id = obj.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        int lv = obj.lv;
        if (lv != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(lv, writer);
        }
        int exp = obj.exp;
        if (exp != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(exp, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Fields 1, 2 and 3 set id, lv and exp. Unknown numbers become extension data.
    /// </summary>
    private static netData.StrategicExpData Read(netData.StrategicExpData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (obj == null)
                {
                    obj = new netData.StrategicExpData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.id = reader.ReadInt32();
            }
            else if (num == 2)
            {
                if (obj == null)
                {
                    obj = new netData.StrategicExpData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.lv = reader.ReadInt32();
            }
            else if (num == 3)
            {
                if (obj == null)
                {
                    obj = new netData.StrategicExpData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.exp = reader.ReadInt32();
            }
            else
            {
                if (obj == null)
                {
                    obj = new netData.StrategicExpData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            obj = new netData.StrategicExpData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes id, itemId and num as varint fields 1, 2 and 3, each only when nonzero, then
    /// extension data.
    /// </summary>
    private static void Write(netData.StrategicUpData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.StrategicUpData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.StrategicUpData), obj.GetType());
        }
        int id = obj.id;
        if (id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        int itemId = obj.itemId;
        if (itemId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(itemId, writer);
        }
        int num = obj.num;
        if (num != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Fields 1 to 3 map to id, itemId and num in that order. Anything else is stored as extension
    /// data.
    /// </summary>
    private static netData.StrategicUpData Read(netData.StrategicUpData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (obj == null)
                {
                    obj = new netData.StrategicUpData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.id = reader.ReadInt32();
            }
            else if (num == 2)
            {
                if (obj == null)
                {
                    obj = new netData.StrategicUpData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.itemId = reader.ReadInt32();
            }
            else if (num == 3)
            {
                if (obj == null)
                {
                    obj = new netData.StrategicUpData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.num = reader.ReadInt32();
            }
            else
            {
                if (obj == null)
                {
                    obj = new netData.StrategicUpData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            obj = new netData.StrategicUpData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes the single data string as length-delimited field 1 when it is neither null nor empty,
    /// then extension data.
    /// </summary>
    private static void Write(netData.StringData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.StringData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.StringData), obj.GetType());
        }
        string data = obj.data;
        if (data != null && data != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(data, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Field 1 supplies data and every other field is kept as extension data. A message without
    /// field 1 leaves data as the object already had it.
    /// </summary>
    private static netData.StringData Read(netData.StringData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    obj = new netData.StringData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    obj = new netData.StringData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // A null result keeps the existing data value instead of overwriting it.
                string text = reader.ReadString();
                if (text != null)
                {
                    obj.data = text;
                }
            }
        }
        if (obj == null)
        {
            obj = new netData.StringData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes every string in list as its own field-1 entry, then extension data. A null list
    /// writes no entries.
    /// </summary>
    private static void Write(netData.StringListData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.StringListData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.StringListData), obj.GetType());
        }
        List<string> list = obj.list;
        if (list != null)
        {
            // Elements are not filtered here. An empty string in the list is still written, unlike
            // the single-string fields above, which skip empties.
            foreach (string current in list)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(current, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Consecutive field-1 values are read as strings and added to the list taken from obj.list.
    /// Other numbers become extension data.
    /// </summary>
    private static netData.StringListData Read(netData.StringListData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    obj = new netData.StringListData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    obj = new netData.StringListData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                List<string> existing = obj.list;
                // Existing entries are kept, so reading into an object that already holds strings
                // adds the new ones after them.
                List<string> list = (existing != null) ? existing : new List<string>();
                int num2 = reader.FieldNumber;
                do
                {
                    // Each repeated field-1 value is read as one string. The loop stops when the
                    // next header is not field 1; for example, two field-1 values followed by a
                    // field-5 header give two strings and send field 5 to extension data.
                    list.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(num2));
            }
        }
        if (obj == null)
        {
            obj = new netData.StringListData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes pveId as varint field 1 when nonzero and times as varint field 2 unless it equals 1,
    /// then extension data.
    /// </summary>
    private static void Write(netData.SweepData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.SweepData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.SweepData), obj.GetType());
        }
        int pveId = obj.pveId;
        if (pveId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(pveId, writer);
        }
        int times = obj.times;
        // Here the skipped value is 1, not 0. A times of 1 writes nothing, a times of 0 writes
        // field 2 with a varint 0, and a times of 3 writes header 2 followed by 3.
        if (times != 1)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(times, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Field 1 fills pveId and field 2 fills times. When field 2 is absent, times keeps whatever
    /// value the object held before reading, which is why the writer's choice to omit 1 depends on
    /// that prior value.
    /// </summary>
    private static netData.SweepData Read(netData.SweepData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (obj == null)
                    {
                        obj = new netData.SweepData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new netData.SweepData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.times = reader.ReadInt32();
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new netData.SweepData();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.pveId = reader.ReadInt32();
            }
        }
        if (obj == null)
        {
            obj = new netData.SweepData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes money as varint field 1, award as a nested field-2 message, and exp as varint field
    /// 3, then extension data. The numeric fields are omitted when they are zero.
    /// </summary>
    private static void Write(netData.SweepResultData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(netData.SweepResultData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.SweepResultData), obj.GetType());
        }
        int money = obj.money;
        if (money != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(money, writer);
        }
        // A null award is left out entirely. A non-null award is framed as a length-delimited
        // sub-item and written by the AwardData overload.
        netData.AwardData award = obj.award;
        if (award != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(award, writer);
            ProtocolSeralizer.Write(award, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        int exp = obj.exp;
        if (exp != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(exp, writer);
        }
        // Unknown fields captured when this object was read are written back last, after money,
        // award and exp.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
