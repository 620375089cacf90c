/*
 * Serializes and deserializes a set of netData message types to and from the protobuf wire format
 * using protobuf-net's ProtoReader and ProtoWriter. There is one static Read and one static Write
 * overload per type, and the static type of the instance argument picks the overload. Each Write
 * checks the exact runtime type, writes numbered fields while skipping default values, writes
 * nested messages inside sub-item tokens, and then appends any stored unknown fields. Each Read
 * loops over field headers until the message or sub-item ends, creates its instance on first need,
 * registers it with the reader, sends unknown field numbers to extension data, and returns an
 * empty instance when no field arrives. Nested Read calls must sit between StartSubItem and
 * EndSubItem on the same reader.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtocolSeralizer : TypeModel {
        /// <summary>
        /// Fills a GoodsTypeDatas from the reader, merging into instance when one is passed and
        /// creating one otherwise. Field 1 holds repeated GoodsTypeData sub-messages, and every
        /// other field number is kept as extension data. Field 1 does not clear goodDataList first,
        /// so an existing list keeps its earlier elements and gains the new ones.
        /// </summary>
        private static netData.GoodsTypeDatas Read(netData.GoodsTypeDatas instance, ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns 0 at the end of the stream or, inside a sub-item, at the end
            // of its length-delimited region, and that ends the loop. A positive value is the
            // field number just read, and its wire type stays on source for the branch that
            // handles it.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            // The instance is created only once a field actually arrives.
                            // NoteObject registers the new object with the reader right after
                            // construction, as protobuf-net needs for reference tracking. The same
                            // guard repeats in every branch because any field may come first.
                            if (instance == null)
                            {
                                instance = new netData.GoodsTypeDatas();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // A missing list gets a fresh local List so the loop below has
                            // somewhere to add items.
                            List<netData.GoodsTypeData> list = instance.goodDataList;
                            if (list == null)
                            {
                                list = new List<netData.GoodsTypeData>();
                            }
                            // Keeping the field number lets TryReadFieldHeader consume the next
                            // header only when it repeats field 1. A run of consecutive elements
                            // is then read in this one pass, and any other header is left for the
                            // outer loop.
                            int key = source.FieldNumber;
                            do
                            {
                                // StartSubItem reads the element's length prefix and limits the
                                // reader to that many bytes, so the nested Read sees its own end
                                // as a zero field header. The returned token must be handed back
                                // to EndSubItem, which closes the region and restores the outer
                                // limit.
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                // The null cast selects the GoodsTypeData overload of Read and
                                // asks it to build a fresh element, so each repeated entry becomes
                                // its own object.
                                netData.GoodsTypeData item = Read((netData.GoodsTypeData)null, source);
                                ProtoReader.EndSubItem(token, source);
                                list.Add(item);
                            }
                            while (source.TryReadFieldHeader(key));
                            // continue skips the extension-data fallback below, which runs only
                            // for field numbers that no case matched.
                            continue;
                        }
                }
                // Reached only for an unmatched field number. The instance is still created first
                // because the extension data needs an object to attach to.
                if (instance == null)
                {
                    instance = new netData.GoodsTypeDatas();
                    ProtoReader.NoteObject(instance, source);
                }
                // AppendExtensionData copies the unread field, header and value, into the
                // instance's extension store so a later Write can emit it again. This lets
                // unrecognised fields survive a read-then-write round trip.
                source.AppendExtensionData(instance);
            }
            // An empty message, including a zero-length sub-item, still yields a new registered
            // instance rather than null, so this method never returns null.
            if (instance == null)
            {
                instance = new netData.GoodsTypeDatas();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Writes a GooglePayData as up to eight fields: seven strings and a 64-bit time, each left
        /// out when it holds its default. These field numbers must match the cases in the
        /// GooglePayData Read below, or the values land in extension data on the receiving side.
        /// </summary>
        private static void Write(netData.GooglePayData instance, ProtoWriter dest)
        {
            // The exact type comparison rejects derived classes, because this writer has no way to
            // write fields a subtype adds. ThrowUnexpectedSubtype raises an error instead.
            if (instance.GetType() != typeof(netData.GooglePayData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(netData.GooglePayData), instance.GetType());
            }
            string text = instance.packagename;
            // Null and empty strings are both skipped, so a reader cannot tell them apart. An
            // absent field 1 leaves packagename at whatever the receiving object already holds.
            if (text != null && text != "")
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(text, dest);
            }
            string text2 = instance.sku;
            if (text2 != null && text2 != "")
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(text2, dest);
            }
            string text3 = instance.purchase;
            if (text3 != null && text3 != "")
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(text3, dest);
            }
            string text4 = instance.access_token;
            if (text4 != null && text4 != "")
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(text4, dest);
            }
            string text5 = instance.orderId;
            if (text5 != null && text5 != "")
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(text5, dest);
            }
            string text6 = instance.developerPayload;
            if (text6 != null && text6 != "")
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                ProtoWriter.WriteString(text6, dest);
            }
            long num = instance.time;
            // A time of 0 is not written. Any other value, negative included, goes out as a
            // varint, and negative numbers take the full ten bytes.
            if (num != 0L)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
                ProtoWriter.WriteInt64(num, dest);
            }
            string text7 = instance.token;
            if (text7 != null && text7 != "")
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                ProtoWriter.WriteString(text7, dest);
            }
            // Unknown fields captured by an earlier Read are written after the known ones, so they
            // reappear on the wire unchanged.
            ProtoWriter.AppendExtensionData(instance, dest);
        }

        /// <summary>
        /// Reads GooglePayData fields 1 to 8 into instance, creating it on the first field. Fields
        /// missing from the stream leave their members untouched, which matters when an existing
        /// object is passed in for merging.
        /// </summary>
        private static netData.GooglePayData Read(netData.GooglePayData instance, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                instance = new netData.GooglePayData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            string text = source.ReadString();
                            // Only a non-null result replaces packagename. An empty string read
                            // from the wire still replaces it.
                            if (text != null)
                            {
                                instance.packagename = text;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                instance = new netData.GooglePayData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            string text2 = source.ReadString();
                            if (text2 != null)
                            {
                                instance.sku = text2;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                instance = new netData.GooglePayData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            string text3 = source.ReadString();
                            if (text3 != null)
                            {
                                instance.purchase = text3;
                            }
                            continue;
                        }
                    case 4:
                        {
                            if (instance == null)
                            {
                                instance = new netData.GooglePayData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            string text4 = source.ReadString();
                            if (text4 != null)
                            {
                                instance.access_token = text4;
                            }
                            continue;
                        }
                    case 5:
                        {
                            if (instance == null)
                            {
                                instance = new netData.GooglePayData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            string text5 = source.ReadString();
                            if (text5 != null)
                            {
                                instance.orderId = text5;
                            }
                            continue;
                        }
                    case 6:
                        {
                            if (instance == null)
                            {
                                instance = new netData.GooglePayData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            string text6 = source.ReadString();
                            if (text6 != null)
                            {
                                instance.developerPayload = text6;
                            }
                            continue;
                        }
                    case 7:
                        {
                            if (instance == null)
                            {
                                instance = new netData.GooglePayData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // Unlike the string cases there is no filter here, so a transmitted 0
                            // would overwrite time, although the matching Write above never sends
                            // 0.
                            long num2 = source.ReadInt64();
                            instance.time = num2;
                            continue;
                        }
                    case 8:
                        {
                            if (instance == null)
                            {
                                instance = new netData.GooglePayData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            string text7 = source.ReadString();
                            if (text7 != null)
                            {
                                instance.token = text7;
                            }
                            continue;
                        }
                }
                // Any field number outside 1 to 8 reaches this fallback and is stored as extension
                // data.
                if (instance == null)
                {
                    instance = new netData.GooglePayData();
                    ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            if (instance == null)
            {
                instance = new netData.GooglePayData();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Writes the two int lists of GuideData, openList as field 1 and guideList as field 2,
        /// element by element. A null list and an empty list both produce no bytes, so the reader
        /// cannot tell them apart.
        /// </summary>
        private static void Write(netData.GuideData instance, ProtoWriter dest)
        {
            if (instance.GetType() != typeof(netData.GuideData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(netData.GuideData), instance.GetType());
            }
            List<int> list = instance.openList;
            if (list != null)
            {
                using (List<int>.Enumerator enumerator = list.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        int current = enumerator.Current;
                        // Every element gets its own field header, which is the unpacked repeated
                        // encoding. For openList [5, 7] the output is header 1, 5, header 1, 7.
                        // The Read below accepts both this form and the packed one.
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                        ProtoWriter.WriteInt32(current, dest);
                    }
                }
            }
            List<int> list2 = instance.guideList;
            if (list2 != null)
            {
                using (List<int>.Enumerator enumerator2 = list2.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        int current2 = enumerator2.Current;
                        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                        ProtoWriter.WriteInt32(current2, dest);
                    }
                }
            }
            ProtoWriter.AppendExtensionData(instance, dest);
        }

        /// <summary>
        /// Reads GuideData's two repeated int fields, accepting each in either packed or unpacked
        /// form, and stores other field numbers as extension data. Neither list is cleared before
        /// values are added.
        /// </summary>
        private static netData.GuideData Read(netData.GuideData instance, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                // Nested ifs stand in for a switch. Field 1 goes to the outer else at the bottom,
                // field 2 to the inner else, and anything else to extension data.
                if (num != 1)
                {
                    if (num != 2)
                    {
                        if (instance == null)
                        {
                            instance = new netData.GuideData();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                    }
                    else
                    {
                        if (instance == null)
                        {
                            instance = new netData.GuideData();
                            ProtoReader.NoteObject(instance, source);
                        }
                        List<int> list = instance.guideList;
                        if (list == null)
                        {
                            list = new List<int>();
                        }
                        // A length-delimited wire type means the sender packed the values: one
                        // header, a byte length, then varints back to back. For guideList [3, 4]
                        // that is header 2, length 2, 3, 4, and the inner loop reads both values.
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // HasSubValue reports whether the packed region still has bytes left
                            // and sets the wire type to Variant for the next value, so ReadInt32
                            // decodes the values in turn until the region ends.
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                list.Add(source.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            // Otherwise each value arrived under its own header. The first value
                            // is already positioned, and TryReadFieldHeader pulls in further
                            // field-2 headers as long as they follow directly. Repeats separated
                            // by other fields are handled by later passes of the outer loop.
                            int key = source.FieldNumber;
                            do
                            {
                                list.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(key));
                        }
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new netData.GuideData();
                        ProtoReader.NoteObject(instance, source);
                    }
                    List<int> list2 = instance.openList;
                    if (list2 == null)
                    {
                        list2 = new List<int>();
                    }
                    // The same packed-or-unpacked handling as for field 2 above, here for
                    // openList.
                    if (source.WireType == WireType.String)
                    {
                        SubItemToken token2 = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(WireType.Variant, source))
                        {
                            list2.Add(source.ReadInt32());
                        }
                        ProtoReader.EndSubItem(token2, source);
                    }
                    else
                    {
                        int key2 = source.FieldNumber;
                        do
                        {
                            list2.Add(source.ReadInt32());
                        }
                        while (source.TryReadFieldHeader(key2));
                    }
                }
            }
            // A record with no fields, such as a zero-length sub-item, still returns a fresh
            // registered instance.
            if (instance == null)
            {
                instance = new netData.GuideData();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Writes HanShiBattleData's three int32 counters as fields 1 to 3, leaving out zeros. For
        /// killBoss 3, killMonster 0 and contiKill 2, only fields 1 and 3 are written, and the
        /// reader leaves killMonster at the value its object already has.
        /// </summary>
        private static void Write(netData.HanShiBattleData instance, ProtoWriter dest)
        {
            if (instance.GetType() != typeof(netData.HanShiBattleData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(netData.HanShiBattleData), instance.GetType());
            }
            int num = instance.killBoss;
            if (num != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(num, dest);
            }
            int num2 = instance.killMonster;
            if (num2 != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(num2, dest);
            }
            int num3 = instance.contiKill;
            if (num3 != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(num3, dest);
            }
            ProtoWriter.AppendExtensionData(instance, dest);
        }

        /// <summary>
        /// Reads fields 1 to 3 into killBoss, killMonster and contiKill. Each read overwrites its
        /// member, so if a field number appears twice the last value wins.
        /// </summary>
        private static netData.HanShiBattleData Read(netData.HanShiBattleData instance, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HanShiBattleData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num2 = source.ReadInt32();
                            instance.killBoss = num2;
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HanShiBattleData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num3 = source.ReadInt32();
                            instance.killMonster = num3;
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HanShiBattleData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num4 = source.ReadInt32();
                            instance.contiKill = num4;
                            continue;
                        }
                }
                if (instance == null)
                {
                    instance = new netData.HanShiBattleData();
                    ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            if (instance == null)
            {
                instance = new netData.HanShiBattleData();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Writes HanShiBKData: counters in fields 1, 2, 3, 6 and 7, the rank list as repeated
        /// sub-messages in field 4, and the battleing flag in field 5. Fields go out in number
        /// order, but the switch in the Read below does not depend on order.
        /// </summary>
        private static void Write(netData.HanShiBKData instance, ProtoWriter dest)
        {
            if (instance.GetType() != typeof(netData.HanShiBKData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(netData.HanShiBKData), instance.GetType());
            }
            int num = instance.cnt;
            if (num != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(num, dest);
            }
            int num2 = instance.money;
            if (num2 != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(num2, dest);
            }
            int num3 = instance.contiKill;
            if (num3 != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(num3, dest);
            }
            // Each RankCharData element is written as its own field-4 record, and a null list
            // writes nothing.
            List<netData.RankCharData> list = instance.rankList;
            if (list != null)
            {
                using (List<netData.RankCharData>.Enumerator enumerator = list.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        netData.RankCharData item = enumerator.Current;
                        ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                        // StartSubItem opens a length-delimited frame for the element. Write(item,
                        // dest) writes the element's fields through the RankCharData overload, and
                        // EndSubItem closes the frame with its length. The three calls must stay
                        // paired in this order or the following bytes are framed wrongly.
                        SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                        Write(item, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
            // Only true is written. false is the default and is left out, so a receiver that sees
            // no field 5 keeps its current battleing value.
            bool flag = instance.battleing;
            if (flag)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(flag, dest);
            }
            int num4 = instance.myRank;
            if (num4 != 0)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
                ProtoWriter.WriteInt32(num4, dest);
            }
            int num5 = instance.fbId;
            if (num5 != 0)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
                ProtoWriter.WriteInt32(num5, dest);
            }
            ProtoWriter.AppendExtensionData(instance, dest);
        }

        /// <summary>
        /// Reads HanShiBKData. Scalar fields overwrite their members, and field 4 builds a
        /// RankCharData for each element through the nested Read and adds it to the list.
        /// </summary>
        private static netData.HanShiBKData Read(netData.HanShiBKData instance, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HanShiBKData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num2 = source.ReadInt32();
                            instance.cnt = num2;
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HanShiBKData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num3 = source.ReadInt32();
                            instance.money = num3;
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HanShiBKData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num4 = source.ReadInt32();
                            instance.contiKill = num4;
                            continue;
                        }
                    case 4:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HanShiBKData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // The same list handling as in the GoodsTypeDatas Read: no clearing,
                            // and consecutive field-4 records are consumed in one pass through
                            // TryReadFieldHeader.
                            List<netData.RankCharData> list = instance.rankList;
                            if (list == null)
                            {
                                list = new List<netData.RankCharData>();
                            }
                            int key = source.FieldNumber;
                            do
                            {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                // Passing a typed null selects the RankCharData overload and
                                // requests a new element. The sub-item token confines that call to
                                // the element's bytes.
                                netData.RankCharData item = Read((netData.RankCharData)null, source);
                                ProtoReader.EndSubItem(token, source);
                                list.Add(item);
                            }
                            while (source.TryReadFieldHeader(key));
                            continue;
                        }
                    case 5:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HanShiBKData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // ReadBoolean decodes the varint, so a transmitted 1 gives true and 0
                            // gives false.
                            bool flag = source.ReadBoolean();
                            instance.battleing = flag;
                            continue;
                        }
                    case 6:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HanShiBKData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num5 = source.ReadInt32();
                            instance.myRank = num5;
                            continue;
                        }
                    case 7:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HanShiBKData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num6 = source.ReadInt32();
                            instance.fbId = num6;
                            continue;
                        }
                }
                if (instance == null)
                {
                    instance = new netData.HanShiBKData();
                    ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            if (instance == null)
            {
                instance = new netData.HanShiBKData();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Writes HeroBuyData: repeated HeroTypeData sub-messages in field 1, then the counters
        /// buyCnt, buyFreeTime and buy10FreeTime in fields 2 to 4, each skipped at zero.
        /// </summary>
        private static void Write(netData.HeroBuyData instance, ProtoWriter dest)
        {
            if (instance.GetType() != typeof(netData.HeroBuyData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(netData.HeroBuyData), instance.GetType());
            }
            List<netData.HeroBuyData.HeroTypeData> list = instance.list;
            if (list != null)
            {
                using (List<netData.HeroBuyData.HeroTypeData>.Enumerator enumerator = list.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        netData.HeroBuyData.HeroTypeData item = enumerator.Current;
                        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                        // The element is framed as a length-delimited sub-item and written by the
                        // HeroTypeData overload further down, which runs its own exact-type check.
                        SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                        Write(item, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
            int buyCnt = instance.buyCnt;
            if (buyCnt != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(buyCnt, dest);
            }
            int buyFreeTime = instance.buyFreeTime;
            if (buyFreeTime != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(buyFreeTime, dest);
            }
            int buy10FreeTime = instance.buy10FreeTime;
            if (buy10FreeTime != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(buy10FreeTime, dest);
            }
            ProtoWriter.AppendExtensionData(instance, dest);
        }

        /// <summary>
        /// Reads HeroBuyData. Field 1 may repeat any number of times, and each occurrence yields a
        /// new HeroTypeData element. Fields 2 to 4 overwrite their counters.
        /// </summary>
        private static netData.HeroBuyData Read(netData.HeroBuyData instance, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HeroBuyData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            List<netData.HeroBuyData.HeroTypeData> list = instance.list;
                            if (list == null)
                            {
                                list = new List<netData.HeroBuyData.HeroTypeData>();
                            }
                            int key = source.FieldNumber;
                            do
                            {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                // The cast to the nested HeroTypeData type routes this call to the
                                // Read overload below rather than to another netData type's Read.
                                netData.HeroBuyData.HeroTypeData item = Read((netData.HeroBuyData.HeroTypeData)null, source);
                                ProtoReader.EndSubItem(token, source);
                                list.Add(item);
                            }
                            while (source.TryReadFieldHeader(key));
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HeroBuyData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num2 = source.ReadInt32();
                            instance.buyCnt = num2;
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HeroBuyData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num3 = source.ReadInt32();
                            instance.buyFreeTime = num3;
                            continue;
                        }
                    case 4:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HeroBuyData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num4 = source.ReadInt32();
                            instance.buy10FreeTime = num4;
                            continue;
                        }
                }
                if (instance == null)
                {
                    instance = new netData.HeroBuyData();
                    ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            if (instance == null)
            {
                instance = new netData.HeroBuyData();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Writes a HeroTypeData entry as five fields: four int32 values in fields 1 to 4 and the
        /// change flag in field 5. An entry whose members are all zero or false writes only its
        /// extension data. As a sub-item it then becomes a zero-length record, which still reads
        /// back as a new element.
        /// </summary>
        private static void Write(netData.HeroBuyData.HeroTypeData instance, ProtoWriter dest)
        {
            if (instance.GetType() != typeof(netData.HeroBuyData.HeroTypeData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(netData.HeroBuyData.HeroTypeData), instance.GetType());
            }
            int num = instance.type;
            if (num != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(num, dest);
            }
            int num2 = instance.id;
            if (num2 != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(num2, dest);
            }
            int num3 = instance.num;
            if (num3 != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(num3, dest);
            }
            int num4 = instance.star;
            if (num4 != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(num4, dest);
            }
            // As with the other flags, false is not sent, and a reader keeps the value its object
            // already has for an absent field 5.
            bool change = instance.change;
            if (change)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(change, dest);
            }
            ProtoWriter.AppendExtensionData(instance, dest);
        }

        /// <summary>
        /// Reads HeroTypeData fields 1 to 5 into type, id, num, star and change. When called from
        /// the HeroBuyData Read the instance is null, so a new object is created even for an empty
        /// record.
        /// </summary>
        private static netData.HeroBuyData.HeroTypeData Read(netData.HeroBuyData.HeroTypeData instance, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HeroBuyData.HeroTypeData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num2 = source.ReadInt32();
                            instance.type = num2;
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HeroBuyData.HeroTypeData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num3 = source.ReadInt32();
                            instance.id = num3;
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HeroBuyData.HeroTypeData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num4 = source.ReadInt32();
                            instance.num = num4;
                            continue;
                        }
                    case 4:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HeroBuyData.HeroTypeData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int num5 = source.ReadInt32();
                            instance.star = num5;
                            continue;
                        }
                    case 5:
                        {
                            if (instance == null)
                            {
                                instance = new netData.HeroBuyData.HeroTypeData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            bool flag = source.ReadBoolean();
                            instance.change = flag;
                            continue;
                        }
                }
                if (instance == null)
                {
                    instance = new netData.HeroBuyData.HeroTypeData();
                    ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            if (instance == null)
            {
                instance = new netData.HeroBuyData.HeroTypeData();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Writes HeroCombData with pos in field 1 and heroId in field 2, followed by any stored
        /// extension fields.
        /// </summary>
        private static void Write(netData.HeroCombData instance, ProtoWriter dest)
        {
            if (instance.GetType() != typeof(netData.HeroCombData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(netData.HeroCombData), instance.GetType());
            }
            // pos is written with no zero check, so field 1 is present in every record, even when
            // pos is 0. Only heroId is dropped at its default. A negative pos, written as an int32
            // varint, takes ten bytes.
            int pos = instance.pos;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(pos, dest);
            long heroId = instance.heroId;
            if (heroId != 0L)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt64(heroId, dest);
            }
            ProtoWriter.AppendExtensionData(instance, dest);
        }

        /// <summary>
        /// Reads HeroCombData with nested ifs in place of a switch. Field 1 sets pos, field 2 sets
        /// heroId, and any other number is stored as extension data.
        /// </summary>
        private static netData.HeroCombData Read(netData.HeroCombData instance, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        if (instance == null)
                        {
                            instance = new netData.HeroCombData();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                    }
                    else
                    {
                        if (instance == null)
                        {
                            instance = new netData.HeroCombData();
                            ProtoReader.NoteObject(instance, source);
                        }
                        long heroId = source.ReadInt64();
                        instance.heroId = heroId;
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new netData.HeroCombData();
                        ProtoReader.NoteObject(instance, source);
                    }
                    int pos = source.ReadInt32();
                    instance.pos = pos;
                }
            }
            // A record with neither field still returns a registered new instance. Its pos is then
            // whatever the constructor left, since no value was read.
            if (instance == null)
            {
                instance = new netData.HeroCombData();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Writes HeroCombSetData with heroId in field 1 and combHeroId in field 2, followed by any
        /// stored extension fields.
        /// </summary>
        private static void Write(netData.HeroCombSetData instance, ProtoWriter dest)
        {
            if (instance.GetType() != typeof(netData.HeroCombSetData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(netData.HeroCombSetData), instance.GetType());
            }
            // Like pos in HeroCombData, heroId is sent unconditionally, so even a 0 appears on the
            // wire as field 1. For heroId 0 and combHeroId 12 the output is field 1 = 0 followed
            // by field 2 = 12.
            long heroId = instance.heroId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(heroId, dest);
            long combHeroId = instance.combHeroId;
            // combHeroId is left out when it is 0, so a reader cannot tell an explicit 0 from an
            // absent value and keeps the value its object already has.
            if (combHeroId != 0L)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt64(combHeroId, dest);
            }
            ProtoWriter.AppendExtensionData(instance, dest);
        }
}
