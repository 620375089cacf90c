using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtocolSeralizer : TypeModel
{
    /// <summary>
    /// ProtocolSeralizer pairs a static Write and Read per netData message type. Each Read loops
    /// until ReadFieldHeader returns 0, which marks the end of the message or of the enclosing
    /// sub-item. A non-null a is filled in place: only fields present on the wire are overwritten,
    /// and the rest keep the values they already had.
    /// </summary>
    private static netData.AdminEquipData Read(netData.AdminEquipData a, ProtoReader b)
    {
        int c;
        while ((c = b.ReadFieldHeader()) > 0)
            if (c == 1)
            {
                if (a == null)
                {
                    // The instance is created on the first field seen and registered with the
                    // reader through NoteObject before any value is assigned. The same block
                    // repeats in every branch because any field number may arrive first.
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, b);
                    a = adminEquipData;
                }

                long d = b.ReadInt64();
                a.id = d;
            }
            else if (c == 2)
            {
                if (a == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, b);
                    a = adminEquipData;
                }

                int e = b.ReadInt32();
                a.tempId = e;
            }
            else if (c == 3)
            {
                if (a == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, b);
                    a = adminEquipData;
                }

                int e = b.ReadInt32();
                a.fightVal = e;
            }
            else if (c == 4)
            {
                if (a == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, b);
                    a = adminEquipData;
                }

                int e = b.ReadInt32();
                a.intenLv = e;
            }
            else if (c == 5)
            {
                if (a == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, b);
                    a = adminEquipData;
                }

                int e = b.ReadInt32();
                a.refineLv = e;
            }
            else if (c == 6)
            {
                if (a == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, b);
                    a = adminEquipData;
                }

                int e = b.ReadInt32();
                a.washNum = e;
            }
            else if (c == 7)
            {
                if (a == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, b);
                    a = adminEquipData;
                }

                int e = b.ReadInt32();
                a.ctTime = e;
            }
            else
            {
                if (a == null)
                {
                    netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
                    ProtoReader.NoteObject(adminEquipData, b);
                    a = adminEquipData;
                }

                // Any field number other than 1-7 is stored as extension data instead of being
                // dropped, so a later Write can emit it again.
                b.AppendExtensionData(a);
            }

        // An empty message still yields a new instance, so Read never returns null.
        if (a == null)
        {
            netData.AdminEquipData adminEquipData = new netData.AdminEquipData();
            ProtoReader.NoteObject(adminEquipData, b);
            a = adminEquipData;
        }

        return a;
    }

    private static void Write(netData.AdminHeroData a, ProtoWriter b)
    {
        // Only the exact type is accepted. An instance of a derived type throws instead of being
        // written with just the base fields.
        if (a.GetType() != typeof(netData.AdminHeroData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.AdminHeroData), a.GetType());
        // Every field is written even when it is zero, unlike the optional fields of AdminReqInfo
        // and the union types. The field numbers here must match those in the Read below. Field 1
        // as a varint has the header (1<<3)|0 = 8.
        long c = a.id;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt64(c, b);
        int c2 = a.tempId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        // WriteInt32 sign-extends negatives, so -1 costs ten bytes after the header, while 300
        // costs two (0xAC 0x02).
        ProtoWriter.WriteInt32(c2, b);
        int d = a.lv;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
        ProtoWriter.WriteInt32(d, b);
        int d2 = a.fightVal;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
        ProtoWriter.WriteInt32(d2, b);
        int d3 = a.star;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
        ProtoWriter.WriteInt32(d3, b);
        int d4 = a.isBt;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
        ProtoWriter.WriteInt32(d4, b);
        int d5 = a.ctTime;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
        ProtoWriter.WriteInt32(d5, b);
        // Extension data collected by Read is appended after the known fields, so fields this code
        // does not know survive a read/write round trip.
        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// If a field number appears twice in one message, the later value overwrites the earlier one.
    /// </summary>
    private static netData.AdminHeroData Read(netData.AdminHeroData a, ProtoReader b)
    {
        int c;
        while ((c = b.ReadFieldHeader()) > 0)
            if (c == 1)
            {
                if (a == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, b);
                    a = adminHeroData;
                }

                long d = b.ReadInt64();
                a.id = d;
            }
            else if (c == 2)
            {
                if (a == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, b);
                    a = adminHeroData;
                }

                int e = b.ReadInt32();
                a.tempId = e;
            }
            else if (c == 3)
            {
                if (a == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, b);
                    a = adminHeroData;
                }

                int e = b.ReadInt32();
                a.lv = e;
            }
            else if (c == 4)
            {
                if (a == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, b);
                    a = adminHeroData;
                }

                int e = b.ReadInt32();
                a.fightVal = e;
            }
            else if (c == 5)
            {
                if (a == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, b);
                    a = adminHeroData;
                }

                int e = b.ReadInt32();
                a.star = e;
            }
            else if (c == 6)
            {
                if (a == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, b);
                    a = adminHeroData;
                }

                int e = b.ReadInt32();
                a.isBt = e;
            }
            else if (c == 7)
            {
                if (a == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, b);
                    a = adminHeroData;
                }

                int e = b.ReadInt32();
                a.ctTime = e;
            }
            else
            {
                if (a == null)
                {
                    netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
                    ProtoReader.NoteObject(adminHeroData, b);
                    a = adminHeroData;
                }

                b.AppendExtensionData(a);
            }

        // With no fields on the wire, the result is a new default instance rather than null.
        if (a == null)
        {
            netData.AdminHeroData adminHeroData = new netData.AdminHeroData();
            ProtoReader.NoteObject(adminHeroData, b);
            a = adminHeroData;
        }

        return a;
    }

    private static void Write(netData.AdminItemData a, ProtoWriter b)
    {
        // Same rule as the hero writer: exact type only, and all four fields are always written,
        // including zeros.
        if (a.GetType() != typeof(netData.AdminItemData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.AdminItemData), a.GetType());
        long c = a.id;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt64(c, b);
        int c2 = a.tempId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt32(c2, b);
        int d = a.itemNum;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
        ProtoWriter.WriteInt32(d, b);
        int d2 = a.ctTime;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
        ProtoWriter.WriteInt32(d2, b);
        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Field numbers 1-4 must stay in step with the Write above. Anything else is kept as extension
    /// data.
    /// </summary>
    private static netData.AdminItemData Read(netData.AdminItemData a, ProtoReader b)
    {
        int c;
        while ((c = b.ReadFieldHeader()) > 0)
            if (c == 1)
            {
                if (a == null)
                {
                    netData.AdminItemData adminItemData = new netData.AdminItemData();
                    ProtoReader.NoteObject(adminItemData, b);
                    a = adminItemData;
                }

                long d = b.ReadInt64();
                a.id = d;
            }
            else if (c == 2)
            {
                if (a == null)
                {
                    netData.AdminItemData adminItemData = new netData.AdminItemData();
                    ProtoReader.NoteObject(adminItemData, b);
                    a = adminItemData;
                }

                int e = b.ReadInt32();
                a.tempId = e;
            }
            else if (c == 3)
            {
                if (a == null)
                {
                    netData.AdminItemData adminItemData = new netData.AdminItemData();
                    ProtoReader.NoteObject(adminItemData, b);
                    a = adminItemData;
                }

                int e = b.ReadInt32();
                a.itemNum = e;
            }
            else if (c == 4)
            {
                if (a == null)
                {
                    netData.AdminItemData adminItemData = new netData.AdminItemData();
                    ProtoReader.NoteObject(adminItemData, b);
                    a = adminItemData;
                }

                int e = b.ReadInt32();
                a.ctTime = e;
            }
            else
            {
                if (a == null)
                {
                    netData.AdminItemData adminItemData = new netData.AdminItemData();
                    ProtoReader.NoteObject(adminItemData, b);
                    a = adminItemData;
                }

                b.AppendExtensionData(a);
            }

        if (a == null)
        {
            netData.AdminItemData adminItemData = new netData.AdminItemData();
            ProtoReader.NoteObject(adminItemData, b);
            a = adminItemData;
        }

        return a;
    }

    private static void Write(netData.AdminReqInfo a, ProtoWriter b)
    {
        if (a.GetType() != typeof(netData.AdminReqInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.AdminReqInfo), a.GetType());
        // cid and reqType are always written, even when 0, so every encoded request carries both.
        int c = a.cid;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(c, b);
        int c2 = a.reqType;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt32(c2, b);
        int d = a.dataType;
        // From field 3 on, zero values are omitted. An absent field leaves the target untouched,
        // so reading into a reused instance keeps its previous value for any field that was
        // written as zero.
        if (d != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
            ProtoWriter.WriteInt32(d, b);
        }

        string e = a.name;
        // Null and empty names are both omitted, so after decoding an empty name cannot be told
        // apart from a missing one.
        if (e != null && e != "")
        {
            // Field 4 as a string has the header (4<<3)|2 = 34. A varint byte length and the UTF-8
            // bytes follow.
            ProtoWriter.WriteFieldHeader(4, WireType.String, b);
            ProtoWriter.WriteString(e, b);
        }

        int f = a.slv;
        if (f != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            ProtoWriter.WriteInt32(f, b);
        }

        int g = a.elv;
        if (g != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
            ProtoWriter.WriteInt32(g, b);
        }

        long h = a.equipId;
        // equipId is Int64 on both sides. Each field must use the same width in Write and Read.
        if (h != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
            ProtoWriter.WriteInt64(h, b);
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    private static netData.AdminReqInfo Read(netData.AdminReqInfo a, ProtoReader b)
    {
        int c;
        while ((c = b.ReadFieldHeader()) > 0)
            if (c == 1)
            {
                if (a == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, b);
                    a = adminReqInfo;
                }

                int d = b.ReadInt32();
                a.cid = d;
            }
            else if (c == 2)
            {
                if (a == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, b);
                    a = adminReqInfo;
                }

                int d = b.ReadInt32();
                a.reqType = d;
            }
            else if (c == 3)
            {
                if (a == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, b);
                    a = adminReqInfo;
                }

                int d = b.ReadInt32();
                a.dataType = d;
            }
            else if (c == 4)
            {
                if (a == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, b);
                    a = adminReqInfo;
                }

                string d = b.ReadString();
                // The null check keeps the current name when ReadString gives no value.
                if (d != null) a.name = d;
            }
            else if (c == 5)
            {
                if (a == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, b);
                    a = adminReqInfo;
                }

                int d = b.ReadInt32();
                a.slv = d;
            }
            else if (c == 6)
            {
                if (a == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, b);
                    a = adminReqInfo;
                }

                int d = b.ReadInt32();
                a.elv = d;
            }
            else if (c == 7)
            {
                if (a == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, b);
                    a = adminReqInfo;
                }

                long d = b.ReadInt64();
                a.equipId = d;
            }
            else
            {
                if (a == null)
                {
                    netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
                    ProtoReader.NoteObject(adminReqInfo, b);
                    a = adminReqInfo;
                }

                b.AppendExtensionData(a);
            }

        if (a == null)
        {
            netData.AdminReqInfo adminReqInfo = new netData.AdminReqInfo();
            ProtoReader.NoteObject(adminReqInfo, b);
            a = adminReqInfo;
        }

        return a;
    }

    private static void Write(netData.AdminUnionCond a, ProtoWriter b)
    {
        // Every field here is optional. An instance with all-default fields and no extension data
        // encodes to zero bytes and reads back as a new instance.
        if (a.GetType() != typeof(netData.AdminUnionCond)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.AdminUnionCond), a.GetType());
        string c = a.name;
        // An empty name is skipped like a null one, so round-tripping never turns it into an
        // explicit empty string on the wire.
        if (c != null && c != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            ProtoWriter.WriteString(c, b);
        }

        int c2 = a.lv;
        if (c2 != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt32(c2, b);
        }

        int d = a.stime;
        if (d != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
            ProtoWriter.WriteInt32(d, b);
        }

        int d2 = a.etime;
        if (d2 != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            ProtoWriter.WriteInt32(d2, b);
        }

        int d3 = a.sort;
        if (d3 != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            ProtoWriter.WriteInt32(d3, b);
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    private static netData.AdminUnionCond Read(netData.AdminUnionCond a, ProtoReader b)
    {
        int c;
        while ((c = b.ReadFieldHeader()) > 0)
            if (c == 1)
            {
                if (a == null)
                {
                    netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
                    ProtoReader.NoteObject(adminUnionCond, b);
                    a = adminUnionCond;
                }

                string d = b.ReadString();
                // A null read keeps whatever name the instance already held.
                if (d != null) a.name = d;
            }
            else if (c == 2)
            {
                if (a == null)
                {
                    netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
                    ProtoReader.NoteObject(adminUnionCond, b);
                    a = adminUnionCond;
                }

                int d = b.ReadInt32();
                a.lv = d;
            }
            else if (c == 3)
            {
                if (a == null)
                {
                    netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
                    ProtoReader.NoteObject(adminUnionCond, b);
                    a = adminUnionCond;
                }

                int d = b.ReadInt32();
                a.stime = d;
            }
            else if (c == 4)
            {
                if (a == null)
                {
                    netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
                    ProtoReader.NoteObject(adminUnionCond, b);
                    a = adminUnionCond;
                }

                int d = b.ReadInt32();
                a.etime = d;
            }
            else if (c == 5)
            {
                if (a == null)
                {
                    netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
                    ProtoReader.NoteObject(adminUnionCond, b);
                    a = adminUnionCond;
                }

                int d = b.ReadInt32();
                a.sort = d;
            }
            else
            {
                if (a == null)
                {
                    netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
                    ProtoReader.NoteObject(adminUnionCond, b);
                    a = adminUnionCond;
                }

                b.AppendExtensionData(a);
            }

        if (a == null)
        {
            netData.AdminUnionCond adminUnionCond = new netData.AdminUnionCond();
            ProtoReader.NoteObject(adminUnionCond, b);
            a = adminUnionCond;
        }

        return a;
    }

    private static void Write(netData.AdminUnionListData a, ProtoWriter b)
    {
        // The list holder has a single repeated field. Any other field number goes to extension
        // data on read and is re-emitted after the elements on write.
        if (a.GetType() != typeof(netData.AdminUnionListData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.AdminUnionListData), a.GetType());
        List<netData.AdminUnionNetData> c = a.list;
        // Null and empty lists both produce no field 1 at all, so a reader cannot tell them apart.
        if (c?.Count > 0)
        {
            List<netData.AdminUnionNetData>.Enumerator enumerator = c.GetEnumerator();
            if (enumerator.MoveNext())
            {
                netData.AdminUnionNetData current = enumerator.Current;
                // Repeated messages use wire type 2 (String) with one header per element. Field 1
                // gives a header byte of (1<<3)|2 = 10. Elements are written in list order, and
                // Read appends them in that order. Elements must be non-null because Write
                // dereferences each one.
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                // StartSubItem and EndSubItem frame each element as a length-delimited block. The
                // token must be closed for the same element before the next header is written.
                SubItemToken token = ProtoWriter.StartSubItem(current, b);
                Write(current, b);
                ProtoWriter.EndSubItem(token, b);
                while (enumerator.MoveNext())
                {
                    current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                    token = ProtoWriter.StartSubItem(current, b);
                    Write(current, b);
                    ProtoWriter.EndSubItem(token, b);
                }
            }
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    private static netData.AdminUnionListData Read(netData.AdminUnionListData a, ProtoReader b)
    {
        int c;
        // Field 1 entries may be interleaved with other fields. Each run is drained by the inner
        // loop, and the outer loop resumes with the next header.
        while ((c = b.ReadFieldHeader()) > 0)
            if (c == 1)
            {
                if (a == null)
                {
                    netData.AdminUnionListData adminUnionListData = new netData.AdminUnionListData();
                    ProtoReader.NoteObject(adminUnionListData, b);
                    a = adminUnionListData;
                }

                // When list is already set, decoded elements are added after the entries it holds
                // rather than replacing them.
                List<netData.AdminUnionNetData> d = a.list ?? new List<netData.AdminUnionNetData>();

                // The field number is captured so the do/while can drain a run of consecutive
                // field-1 entries in one pass. TryReadFieldHeader consumes the next header only
                // when it carries this same number; otherwise the header is left for the outer
                // while loop.
                int e = b.FieldNumber;
                do
                {
                    List<netData.AdminUnionNetData> f = d;
                    SubItemToken g = ProtoReader.StartSubItem(b);
                    // Passing null makes the nested Read build a fresh element. The sub-item token
                    // bounds the nested header loop, so it stops at the end of this element and
                    // not at the end of the outer list message.
                    netData.AdminUnionNetData h = Read((netData.AdminUnionNetData)null, b);
                    ProtoReader.EndSubItem(g, b);
                    f.Add(h);
                } while (b.TryReadFieldHeader(e));
            }
            else
            {
                if (a == null)
                {
                    netData.AdminUnionListData adminUnionListData = new netData.AdminUnionListData();
                    ProtoReader.NoteObject(adminUnionListData, b);
                    a = adminUnionListData;
                }

                // Non-list fields are preserved as extension data in the order they are met.
                b.AppendExtensionData(a);
            }

        if (a == null)
        {
            netData.AdminUnionListData adminUnionListData = new netData.AdminUnionListData();
            ProtoReader.NoteObject(adminUnionListData, b);
            a = adminUnionListData;
        }

        return a;
    }

    private static void Write(netData.AdminUnionNetData a, ProtoWriter b)
    {
        // All fifteen fields are optional, and each is written only when non-zero or non-empty, in
        // field-number order. Field numbers up to 15 fit in a one-byte header; for example, field
        // 15 as a varint is (15<<3)|0 = 120. A field 16 would need two header bytes.
        if (a.GetType() != typeof(netData.AdminUnionNetData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.AdminUnionNetData), a.GetType());
        long c = a.id;
        if (c != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt64(c, b);
        }

        string d = a.name;
        if (d != null && d != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            ProtoWriter.WriteString(d, b);
        }

        // shortName and headName follow the same null-or-empty rule as name, so an empty value is
        // never sent.
        string e = a.shortName;
        if (e != null && e != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, b);
            ProtoWriter.WriteString(e, b);
        }

        int f = a.lv;
        if (f != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            ProtoWriter.WriteInt32(f, b);
        }

        int g = a.memeberNum;
        if (g != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            ProtoWriter.WriteInt32(g, b);
        }

        int h = a.fightValue;
        if (h != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
            ProtoWriter.WriteInt32(h, b);
        }

        int i = a.headId;
        if (i != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
            ProtoWriter.WriteInt32(i, b);
        }

        string j = a.headName;
        if (j != null && j != "")
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, b);
            ProtoWriter.WriteString(j, b);
        }

        // money and tMoney are written as Int64 and read with ReadInt64. Changing the width on one
        // side only would break values outside the int range.
        long k = a.money;
        if (k != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
            ProtoWriter.WriteInt64(k, b);
        }

        long l = a.tMoney;
        if (l != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
            ProtoWriter.WriteInt64(l, b);
        }

        int m = a.buildValue;
        if (m != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, b);
            ProtoWriter.WriteInt32(m, b);
        }

        int n = a.tBuildValue;
        if (n != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, b);
            ProtoWriter.WriteInt32(n, b);
        }

        int o = a.examineNum;
        if (o != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, b);
            ProtoWriter.WriteInt32(o, b);
        }

        int p = a.eventNum;
        if (p != 0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, b);
            ProtoWriter.WriteInt32(p, b);
        }

        // createTime is a 32-bit varint like the other times in this file. A negative value would
        // cost ten bytes.
        int q = a.createTime;
        if (q != 0)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, b);
            ProtoWriter.WriteInt32(q, b);
        }

        // Extension data goes last, after field 15, matching every other writer here.
        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Fields 1-15 must match the Write above. As in the other readers, present fields overwrite
    /// existing values and absent ones are left alone.
    /// </summary>
    private static netData.AdminUnionNetData Read(netData.AdminUnionNetData a, ProtoReader b)
    {
        int c;
        while ((c = b.ReadFieldHeader()) > 0)
            if (c == 1)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                long d = b.ReadInt64();
                a.id = d;
            }
            else if (c == 2)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                string d = b.ReadString();
                // String fields 2, 3 and 8 keep their previous value when ReadString yields null.
                if (d != null) a.name = d;
            }
            else if (c == 3)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                string d = b.ReadString();
                if (d != null) a.shortName = d;
            }
            else if (c == 4)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                int d = b.ReadInt32();
                a.lv = d;
            }
            else if (c == 5)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                int d = b.ReadInt32();
                a.memeberNum = d;
            }
            else if (c == 6)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                int d = b.ReadInt32();
                a.fightValue = d;
            }
            else if (c == 7)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                int d = b.ReadInt32();
                a.headId = d;
            }
            else if (c == 8)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                string d = b.ReadString();
                if (d != null) a.headName = d;
            }
            else if (c == 9)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                long d = b.ReadInt64();
                a.money = d;
            }
            else if (c == 10)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                long d = b.ReadInt64();
                a.tMoney = d;
            }
            else if (c == 11)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                int d = b.ReadInt32();
                a.buildValue = d;
            }
            else if (c == 12)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                int d = b.ReadInt32();
                a.tBuildValue = d;
            }
            else if (c == 13)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                int d = b.ReadInt32();
                a.examineNum = d;
            }
            else if (c == 14)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                int d = b.ReadInt32();
                a.eventNum = d;
            }
            else if (c == 15)
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                int d = b.ReadInt32();
                a.createTime = d;
            }
            else
            {
                if (a == null)
                {
                    netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
                    ProtoReader.NoteObject(adminUnionNetData, b);
                    a = adminUnionNetData;
                }

                // Unknown field numbers, including anything above 15, are retained as extension
                // data.
                b.AppendExtensionData(a);
            }

        // An encoded union with every field at its default has no bytes, and it still reads back
        // as a new instance here.
        if (a == null)
        {
            netData.AdminUnionNetData adminUnionNetData = new netData.AdminUnionNetData();
            ProtoReader.NoteObject(adminUnionNetData, b);
            a = adminUnionNetData;
        }

        return a;
    }
}
