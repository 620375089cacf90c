/*
 * Converts several netData message types to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader. Each Write overload emits its fields in ascending
 * field number, usually skips values equal to their default, and wraps each nested message in a
 * StartSubItem/EndSubItem pair so it is length-prefixed. Each Read overload loops over field
 * headers until the current message or sub-item ends, builds the target object the first time a
 * field arrives, and sends each field number to a case that reads it with the matching wire type.
 * Nested types are handled by calling the Write or Read overload for the element type, and the
 * writer or reader is passed along as the only shared state. Field numbers the Read code does not
 * know go into the object's extension data, and Write appends that data after the known fields, so
 * those fields survive a read-then-write cycle.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;

public sealed partial class ProtocolSeralizer : TypeModel
{
	
		/// <summary>
		/// Writes the three FashionsData lists in order: field 1 addList, field 2 updateList, field
		/// 3 delList. Each element goes out as its own tagged entry, so an empty list and a null
		/// list both write nothing.
		/// </summary>
		static void Write(netData.FashionsData obj, ProtoWriter writer)
		{
			// Only the exact FashionsData type is accepted, because this writer knows only that
			// type's fields; a derived instance would lose its own fields, so it throws instead.
			if(obj.GetType() != typeof(netData.FashionsData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FashionsData), obj.GetType());
			List<netData.FashionData> list1 = obj.addList;
			if(list1 != null)
			{
				foreach(netData.FashionData item_1 in list1)
				{
				//Fields=1,Name=addList, DataFormat=Default,Type=List<FashionData>: Not Packed, Normal, WiredForObject=True
				  ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				  // StartSubItem reserves room for a length prefix and EndSubItem fills it in
				  // after the element is written, so the two calls must stay paired around the
				  // nested Write. With header 0x0A for field 1, each element is framed as 0x0A,
				  // then its length, then its bytes.
				  SubItemToken token_1 = ProtoWriter.StartSubItem(item_1, writer);
				  // Overload resolution picks the FashionData writer at compile time from item_1's
				  // static type.
				  Write(item_1, writer);
				  ProtoWriter.EndSubItem(token_1, writer);
				}
			}
			List<netData.FashionData> list2 = obj.updateList;
			if(list2 != null)
			{
				foreach(netData.FashionData item_2 in list2)
				{
				//Fields=2,Name=updateList, DataFormat=Default,Type=List<FashionData>: Not Packed, Normal, WiredForObject=True
				  ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				  SubItemToken token_2 = ProtoWriter.StartSubItem(item_2, writer);
				  Write(item_2, writer);
				  ProtoWriter.EndSubItem(token_2, writer);
				}
			}
			List<long> list3 = obj.delList;
			if(list3 != null)
			{
				foreach(long item_3 in list3)
				{
				//Fields=3,Name=delList, DataFormat=TwosComplement,Type=List<long>: Packed=False, Defaut=, IsRequired=False, IsStrict=False, OverwriteList=False, Options=None
				  ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				  // Each long gets its own header and varint, with no packing. For delList {5,
				  // 300} the output is 0x18 0x05 0x18 0xAC 0x02, where 0x18 is field 3 with wire
				  // type Variant and 300 takes two varint bytes. A negative value takes ten bytes.
				  ProtoWriter.WriteInt64(item_3, writer);
				}
			}
			// Extension data kept by an earlier Read is written after all known fields, so unknown
			// fields come last in the output.
			ProtoWriter.AppendExtensionData(obj, writer);
		}
		/// <summary>
		/// obj may be null. It is created on the first field, or at the end if the input is
		/// empty, so the result is never null.
		/// </summary>
		static netData.FashionsData Read(netData.FashionsData obj, ProtoReader reader)
		{
			// When obj is non-null, fields from the stream are merged into it rather than
			// replacing it.
			int num;
			// ReadFieldHeader returns 0 when the current message or sub-item has no more bytes,
			// which ends the loop. Because of this, the same method works both for a top-level
			// message and inside a StartSubItem boundary.
			while((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num) {
				default:
				// Unknown field numbers are not dropped. They are stored in the object's extension
				// data so that Write can send them on again.
				if(obj == null) { obj = new netData.FashionsData(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
				break;
				case 1: {
				// Every case creates the object lazily and registers it with NoteObject before
				// reading, so the reader can track the instance currently being built.
				if(obj == null) { obj = new netData.FashionsData(); ProtoReader.NoteObject(obj, reader); }
				{
				List<netData.FashionData> list = obj.addList;
				if(list == null)list = new List<netData.FashionData>();
				{
					SubItemToken token_1 = ProtoReader.StartSubItem(reader);
					// A null seed makes each element a fresh FashionData, built entirely from its
					// own length-delimited sub-item.
					netData.FashionData item = ProtocolSeralizer.Read((netData.FashionData)null, reader);
					ProtoReader.EndSubItem(token_1, reader);
					list.Add(item);
				}
				// After the first element, TryReadFieldHeader consumes the next header only if it
				// has the same field number. This lets a run of consecutive field-1 entries be
				// read in this one pass. If another field interrupts the run, the outer loop
				// returns to this case later.
				int field = reader.FieldNumber;
				while(reader.TryReadFieldHeader(field))
				{
					SubItemToken token_2 = ProtoReader.StartSubItem(reader);
					netData.FashionData item = ProtocolSeralizer.Read((netData.FashionData)null, reader);
					ProtoReader.EndSubItem(token_2, reader);
					list.Add(item);
				}}
				break;
				}
				case 2: {
				if(obj == null) { obj = new netData.FashionsData(); ProtoReader.NoteObject(obj, reader); }
				{
				List<netData.FashionData> list = obj.updateList;
				if(list == null)list = new List<netData.FashionData>();
				{
					SubItemToken token_1 = ProtoReader.StartSubItem(reader);
					netData.FashionData item = ProtocolSeralizer.Read((netData.FashionData)null, reader);
					ProtoReader.EndSubItem(token_1, reader);
					list.Add(item);
				}
				int field = reader.FieldNumber;
				while(reader.TryReadFieldHeader(field))
				{
					SubItemToken token_2 = ProtoReader.StartSubItem(reader);
					netData.FashionData item = ProtocolSeralizer.Read((netData.FashionData)null, reader);
					ProtoReader.EndSubItem(token_2, reader);
					list.Add(item);
				}}
				break;
				}
				case 3: {
				if(obj == null) { obj = new netData.FashionsData(); ProtoReader.NoteObject(obj, reader); }
				{
				List<long> this_2 = obj.delList;
				if(this_2 == null)this_2 = new List<long>();
				// delList accepts both encodings. A length-delimited (String) field is a packed
				// block of varints. Any other wire type is a single unpacked value. Write only
				// produces the unpacked form.
				if(reader.WireType == WireType.String)
				{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				// HasSubValue stays true while bytes remain inside the packed block. For a block
				// of 0x05 0xAC 0x02, this loop reads 5 and then 300.
				while (ProtoReader.HasSubValue(WireType.Variant, reader))
				{
					this_2.Add(reader.ReadInt64());
				}
				ProtoReader.EndSubItem(token, reader);
				}
				else{
					// In the unpacked form, the first value belongs to the header the outer loop
					// already read, and any directly following field-3 headers are taken in the
					// loop below.
					this_2.Add(reader.ReadInt64());
					int field = reader.FieldNumber;
					while(reader.TryReadFieldHeader(field))
					{
						this_2.Add(reader.ReadInt64());
					}
				}}
				break;
				}}
			}
			// An input with no fields at all never enters a case, so the object is created here.
			// This gives an empty message a default instance instead of null.
			if(obj == null)
			{ obj = new netData.FashionsData(); ProtoReader.NoteObject(obj, reader); }
			return obj;
		}
		
		static void Write(netData.FloatData obj, ProtoWriter writer)
		{
			// Same exact-type check as in the other writers; subclasses are rejected.
			if(obj.GetType() != typeof(netData.FloatData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FloatData), obj.GetType());
			{
				float item = obj.data;
				// Zero is omitted. Since -0.0f equals 0 in C#, negative zero is also omitted and
				// reads back as the default. NaN compares unequal to 0, so NaN is written.
				if(item != default(float))
				{
					//CSharp:DefaultValue s:0 (object)System.Single
					//Fields=1,Name=data, DataFormat=FixedSize,Type=float: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
					// Fixed32 stores the float as four little-endian bytes. For 1.0f the output is
					// 0x0D, then 00 00 80 3F.
					ProtoWriter.WriteSingle(item, writer);
				}
			}
			ProtoWriter.AppendExtensionData(obj, writer);
		}
		static netData.FloatData Read(netData.FloatData obj, ProtoReader reader)
		{
			int num;
			while((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num) {
				default:
				if(obj == null) { obj = new netData.FloatData(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
				break;
				case 1: {
				if(obj == null) { obj = new netData.FloatData(); ProtoReader.NoteObject(obj, reader); }
				{
				// An explicit zero in the stream is still assigned, so it overwrites a non-zero
				// value in a seeded obj.
				float item = reader.ReadSingle();
				obj.data = item;
				}
				break;
				}}
			}
			if(obj == null)
			{ obj = new netData.FloatData(); ProtoReader.NoteObject(obj, reader); }
			return obj;
		}
		
		static void Write(netData.FriendData obj, ProtoWriter writer)
		{
			if(obj.GetType() != typeof(netData.FriendData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FriendData), obj.GetType());
			{
				// Unlike the other FriendData fields, id has no default check. Field 1 is written
				// even when id is 0, so it is always present on the wire.
				int item = obj.id;
				//Fields=1,Name=id, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
				{
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				string item = obj.name;
				// Both null and empty strings are skipped, so after a round trip the receiver
				// cannot tell these two cases apart. Any non-empty name goes out as a UTF-8,
				// length-prefixed value.
				if(item != null && item != "")
				{
					//CSharp:DefaultValue s: (object)System.String
					//Fields=2,Name=name, DataFormat=Default,Type=string: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					ProtoWriter.WriteString(item, writer);
				}
			}
			{
				int item = obj.playerId;
				// Zero is skipped. Any other value, including a negative one, is written as a
				// varint; a negative int such as -1 is sign-extended and takes ten bytes.
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=3,Name=playerId, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				int item = obj.fightValue;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=4,Name=fightValue, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				int item = obj.vip;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=5,Name=vip, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			// Each TeamHeroData entry is framed as its own field-6 sub-item. A null or empty
			// pveTeam produces no field 6 at all.
			List<netData.FriendData.TeamHeroData> list6 = obj.pveTeam;
			if(list6 != null)
			{
				foreach(netData.FriendData.TeamHeroData item_6 in list6)
				{
				//Fields=6,Name=pveTeam, DataFormat=Default,Type=List<TeamHeroData>: Not Packed, Normal, WiredForObject=True
				  ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				  SubItemToken token_6 = ProtoWriter.StartSubItem(item_6, writer);
				  Write(item_6, writer);
				  ProtoWriter.EndSubItem(token_6, writer);
				}
			}
			{
				int item = obj.rank;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=7,Name=rank, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				bool item = obj.isOnline;
				// Only true is written, so false, the default, costs no bytes and reads back from
				// the object's initial state.
				if(item == true)
				{
					//CSharp:DefaultValue s: (object)System.Boolean
					//Fields=8,Name=isOnline, DataFormat=Default,Type=bool: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
					ProtoWriter.WriteBoolean(item, writer);
				}
			}
			{
				string item = obj.facebook;
				if(item != null && item != "")
				{
					//CSharp:DefaultValue s: (object)System.String
					//Fields=9,Name=facebook, DataFormat=Default,Type=string: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
					ProtoWriter.WriteString(item, writer);
				}
			}
			{
				string item = obj.pspAccName;
				if(item != null && item != "")
				{
					//CSharp:DefaultValue s: (object)System.String
					//Fields=10,Name=pspAccName, DataFormat=Default,Type=string: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
					ProtoWriter.WriteString(item, writer);
				}
			}
			ProtoWriter.AppendExtensionData(obj, writer);
		}
		/// <summary>
		/// Fields may arrive in any order. For scalar fields, a later occurrence of the same number
		/// overwrites an earlier one.
		/// </summary>
		static netData.FriendData Read(netData.FriendData obj, ProtoReader reader)
		{
			int num;
			while((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num) {
				default:
				if(obj == null) { obj = new netData.FriendData(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
				break;
				case 1: {
				if(obj == null) { obj = new netData.FriendData(); ProtoReader.NoteObject(obj, reader); }
				{
				int item = reader.ReadInt32();
				obj.id = item;
				}
				break;
				}
				case 2: {
				if(obj == null) { obj = new netData.FriendData(); ProtoReader.NoteObject(obj, reader); }
				string tmp = reader.ReadString();
				// The null check keeps name unchanged rather than setting it to null when
				// ReadString yields no value.
				if(tmp != null) obj.name = tmp;
				break;
				}
				case 3: {
				if(obj == null) { obj = new netData.FriendData(); ProtoReader.NoteObject(obj, reader); }
				{
				int item = reader.ReadInt32();
				obj.playerId = item;
				}
				break;
				}
				case 4: {
				if(obj == null) { obj = new netData.FriendData(); ProtoReader.NoteObject(obj, reader); }
				{
				int item = reader.ReadInt32();
				obj.fightValue = item;
				}
				break;
				}
				case 5: {
				if(obj == null) { obj = new netData.FriendData(); ProtoReader.NoteObject(obj, reader); }
				{
				int item = reader.ReadInt32();
				obj.vip = item;
				}
				break;
				}
				case 6: {
				if(obj == null) { obj = new netData.FriendData(); ProtoReader.NoteObject(obj, reader); }
				{
				// pveTeam entries are read one sub-item at a time, and consecutive field-6 headers
				// are consumed in the inner loop, the same way as the FashionsData lists.
				List<netData.FriendData.TeamHeroData> list = obj.pveTeam;
				if(list == null)list = new List<netData.FriendData.TeamHeroData>();
				{
					SubItemToken token_1 = ProtoReader.StartSubItem(reader);
					netData.FriendData.TeamHeroData item = ProtocolSeralizer.Read((netData.FriendData.TeamHeroData)null, reader);
					ProtoReader.EndSubItem(token_1, reader);
					list.Add(item);
				}
				int field = reader.FieldNumber;
				while(reader.TryReadFieldHeader(field))
				{
					SubItemToken token_2 = ProtoReader.StartSubItem(reader);
					netData.FriendData.TeamHeroData item = ProtocolSeralizer.Read((netData.FriendData.TeamHeroData)null, reader);
					ProtoReader.EndSubItem(token_2, reader);
					list.Add(item);
				}}
				break;
				}
				case 7: {
				if(obj == null) { obj = new netData.FriendData(); ProtoReader.NoteObject(obj, reader); }
				{
				int item = reader.ReadInt32();
				obj.rank = item;
				}
				break;
				}
				case 8: {
				if(obj == null) { obj = new netData.FriendData(); ProtoReader.NoteObject(obj, reader); }
				{
				bool item = reader.ReadBoolean();
				obj.isOnline = item;
				}
				break;
				}
				case 9: {
				if(obj == null) { obj = new netData.FriendData(); ProtoReader.NoteObject(obj, reader); }
				string tmp = reader.ReadString();
				if(tmp != null) obj.facebook = tmp;
				break;
				}
				case 10: {
				if(obj == null) { obj = new netData.FriendData(); ProtoReader.NoteObject(obj, reader); }
				string tmp = reader.ReadString();
				if(tmp != null) obj.pspAccName = tmp;
				break;
				}}
			}
			if(obj == null)
			{ obj = new netData.FriendData(); ProtoReader.NoteObject(obj, reader); }
			return obj;
		}
		
		static void Write(netData.FriendData.TeamHeroData obj, ProtoWriter writer)
		{
			if(obj.GetType() != typeof(netData.FriendData.TeamHeroData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FriendData.TeamHeroData), obj.GetType());
			{
				// heroId and tempID are written without a default check. Both are always present,
				// even when zero.
				long item = obj.heroId;
				//Fields=1,Name=heroId, DataFormat=TwosComplement,Type=long: Not Packed, Normal, WiredForObject=True
				{
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
					ProtoWriter.WriteInt64(item, writer);
				}
			}
			{
				int item = obj.tempID;
				//Fields=2,Name=tempID, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
				{
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				int item = obj.star;
				// For star, the skip value is 1, not 0. A star of 1 is never sent, while a star of
				// 0 is sent explicitly.
				if(item != 1)
				{
					//CSharp:DefaultValue s:1 (object)System.Int32
					//Fields=3,Name=star, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				int item = obj.fightValue;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=4,Name=fightValue, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				int item = obj.awoke;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=5,Name=awoke, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			ProtoWriter.AppendExtensionData(obj, writer);
		}
		static netData.FriendData.TeamHeroData Read(netData.FriendData.TeamHeroData obj, ProtoReader reader)
		{
			int num;
			while((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num) {
				default:
				if(obj == null) { obj = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
				break;
				case 1: {
				if(obj == null) { obj = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(obj, reader); }
				{
				long item = reader.ReadInt64();
				obj.heroId = item;
				}
				break;
				}
				case 2: {
				if(obj == null) { obj = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(obj, reader); }
				{
				int item = reader.ReadInt32();
				obj.tempID = item;
				}
				break;
				}
				case 3: {
				if(obj == null) { obj = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(obj, reader); }
				{
				int item = reader.ReadInt32();
				// When field 3 is absent, star is left untouched. A star of 1 that was skipped on
				// write therefore reads back as whatever value TeamHeroData held when it was
				// created.
				obj.star = item;
				}
				break;
				}
				case 4: {
				if(obj == null) { obj = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(obj, reader); }
				{
				int item = reader.ReadInt32();
				obj.fightValue = item;
				}
				break;
				}
				case 5: {
				if(obj == null) { obj = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(obj, reader); }
				{
				int item = reader.ReadInt32();
				obj.awoke = item;
				}
				break;
				}}
			}
			if(obj == null)
			{ obj = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(obj, reader); }
			return obj;
		}
		
		static void Write(netData.FriendDataUp obj, ProtoWriter writer)
		{
			if(obj.GetType() != typeof(netData.FriendDataUp)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FriendDataUp), obj.GetType());
			{
				// A null addData writes nothing. A non-null one is written in full through the
				// FriendData writer as the length-delimited field 1.
				netData.FriendData item = obj.addData;
				if(item != null)
				{
					//Fields=1,Name=addData, DataFormat=Default,Type=FriendData: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(item, writer);
					Write(item, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			{
				netData.FriendData item = obj.addRequestData;
				if(item != null)
				{
					//Fields=2,Name=addRequestData, DataFormat=Default,Type=FriendData: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(item, writer);
					Write(item, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			{
				int item = obj.delFriendId;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=3,Name=delFriendId, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				int item = obj.delRequestId;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=4,Name=delRequestId, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			ProtoWriter.AppendExtensionData(obj, writer);
		}
		static netData.FriendDataUp Read(netData.FriendDataUp obj, ProtoReader reader)
		{
			int num;
			while((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num) {
				default:
				if(obj == null) { obj = new netData.FriendDataUp(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
				break;
				case 1: {
				if(obj == null) { obj = new netData.FriendDataUp(); ProtoReader.NoteObject(obj, reader); }
				{
				// The current addData is passed as the seed, so a second field-1 occurrence merges
				// into the same FriendData instead of replacing it. This matches protobuf merge
				// rules for embedded messages.
				var tmp = obj.addData;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				var item = ProtocolSeralizer.Read(tmp, reader);
				ProtoReader.EndSubItem(token, reader);
				// The FriendData Read shown always returns an object, so this assignment installs
				// either the merged seed or the newly built instance.
				if(item != null) obj.addData = item;
				}
				break;
				}
				case 2: {
				if(obj == null) { obj = new netData.FriendDataUp(); ProtoReader.NoteObject(obj, reader); }
				{
				var tmp = obj.addRequestData;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				var item = ProtocolSeralizer.Read(tmp, reader);
				ProtoReader.EndSubItem(token, reader);
				// Same merge behaviour as addData, applied to the field-2 request entry.
				if(item != null) obj.addRequestData = item;
				}
				break;
				}
				case 3: {
				if(obj == null) { obj = new netData.FriendDataUp(); ProtoReader.NoteObject(obj, reader); }
				{
				int item = reader.ReadInt32();
				// A zero delFriendId is never written, so on the reading side a zero here only
				// occurs when it was sent explicitly by some other writer.
				obj.delFriendId = item;
				}
				break;
				}
				case 4: {
				if(obj == null) { obj = new netData.FriendDataUp(); ProtoReader.NoteObject(obj, reader); }
				{
				int item = reader.ReadInt32();
				obj.delRequestId = item;
				}
				break;
				}}
			}
			if(obj == null)
			{ obj = new netData.FriendDataUp(); ProtoReader.NoteObject(obj, reader); }
			return obj;
		}
		
		static void Write(netData.FriendsData obj, ProtoWriter writer)
		{
			if(obj.GetType() != typeof(netData.FriendsData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FriendsData), obj.GetType());
			// friendList and requestList use field numbers 1 and 2. Both are written as repeated,
			// unpacked FriendData sub-items.
			List<netData.FriendData> list1 = obj.friendList;
			if(list1 != null)
			{
				foreach(netData.FriendData item_1 in list1)
				{
				//Fields=1,Name=friendList, DataFormat=Default,Type=List<FriendData>: Not Packed, Normal, WiredForObject=True
				  ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				  SubItemToken token_1 = ProtoWriter.StartSubItem(item_1, writer);
				  Write(item_1, writer);
				  ProtoWriter.EndSubItem(token_1, writer);
				}
			}
			List<netData.FriendData> list2 = obj.requestList;
			if(list2 != null)
			{
				foreach(netData.FriendData item_2 in list2)
				{
				//Fields=2,Name=requestList, DataFormat=Default,Type=List<FriendData>: Not Packed, Normal, WiredForObject=True
				  ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				  SubItemToken token_2 = ProtoWriter.StartSubItem(item_2, writer);
				  Write(item_2, writer);
				  ProtoWriter.EndSubItem(token_2, writer);
				}
			}
			ProtoWriter.AppendExtensionData(obj, writer);
		}
		/// <summary>
		/// Reads both FriendData lists with the same first-element-then-run pattern as
		/// FashionsData. Unknown fields again go to extension data.
		/// </summary>
		static netData.FriendsData Read(netData.FriendsData obj, ProtoReader reader)
		{
			int num;
			while((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num) {
				default:
				if(obj == null) { obj = new netData.FriendsData(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
				break;
				case 1: {
				if(obj == null) { obj = new netData.FriendsData(); ProtoReader.NoteObject(obj, reader); }
				{
				List<netData.FriendData> list = obj.friendList;
				if(list == null)list = new List<netData.FriendData>();
				{
					SubItemToken token_1 = ProtoReader.StartSubItem(reader);
					// A null seed builds each friend entry from scratch, so entries never share
					// state with earlier list items.
					netData.FriendData item = ProtocolSeralizer.Read((netData.FriendData)null, reader);
					ProtoReader.EndSubItem(token_1, reader);
					list.Add(item);
				}
				int field = reader.FieldNumber;
				while(reader.TryReadFieldHeader(field))
				{
					SubItemToken token_2 = ProtoReader.StartSubItem(reader);
					netData.FriendData item = ProtocolSeralizer.Read((netData.FriendData)null, reader);
					ProtoReader.EndSubItem(token_2, reader);
					list.Add(item);
				}}
				break;
				}
				case 2: {
				if(obj == null) { obj = new netData.FriendsData(); ProtoReader.NoteObject(obj, reader); }
				{
				List<netData.FriendData> list = obj.requestList;
				if(list == null)list = new List<netData.FriendData>();
				{
					SubItemToken token_1 = ProtoReader.StartSubItem(reader);
					netData.FriendData item = ProtocolSeralizer.Read((netData.FriendData)null, reader);
					ProtoReader.EndSubItem(token_1, reader);
					list.Add(item);
				}
				int field = reader.FieldNumber;
				while(reader.TryReadFieldHeader(field))
				{
					SubItemToken token_2 = ProtoReader.StartSubItem(reader);
					netData.FriendData item = ProtocolSeralizer.Read((netData.FriendData)null, reader);
					ProtoReader.EndSubItem(token_2, reader);
					list.Add(item);
				}}
				break;
				}}
			}
			if(obj == null)
			{ obj = new netData.FriendsData(); ProtoReader.NoteObject(obj, reader); }
			// Even an empty FriendsData message returns a non-null instance.
			return obj;
		}
		
		/// <summary>
		/// Writes eleven FubenCntData fields in field order. Each int is omitted when zero and each
		/// bool is omitted when false, so an all-default object writes only its extension data.
		/// </summary>
		static void Write(netData.FubenCntData obj, ProtoWriter writer)
		{
			if(obj.GetType() != typeof(netData.FubenCntData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FubenCntData), obj.GetType());
			{
				int item = obj.f1_cnt;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=1,Name=f1_cnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				int item = obj.f2_cnt;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=2,Name=f2_cnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				int item = obj.f3_cnt;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=3,Name=f3_cnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				int item = obj.f2_helpCnt;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=4,Name=f2_helpCnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				int item = obj.f3_helpCnt;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=5,Name=f3_helpCnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				bool item = obj.f2_battleing;
				// The four bool flags, fields 6 through 9, are each one header byte plus one value
				// byte when true. When false they take no space.
				if(item != default(bool))
				{
					//CSharp:DefaultValue s: (object)System.Boolean
					//Fields=6,Name=f2_battleing, DataFormat=Default,Type=bool: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
					ProtoWriter.WriteBoolean(item, writer);
				}
			}
			{
				bool item = obj.f2_helpbattleing;
				if(item != default(bool))
				{
					//CSharp:DefaultValue s: (object)System.Boolean
					//Fields=7,Name=f2_helpbattleing, DataFormat=Default,Type=bool: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
					ProtoWriter.WriteBoolean(item, writer);
				}
			}
			{
				bool item = obj.f3_battleing;
				if(item != default(bool))
				{
					//CSharp:DefaultValue s: (object)System.Boolean
					//Fields=8,Name=f3_battleing, DataFormat=Default,Type=bool: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
					ProtoWriter.WriteBoolean(item, writer);
				}
			}
			{
				bool item = obj.f3_helpbattleing;
				if(item != default(bool))
				{
					//CSharp:DefaultValue s: (object)System.Boolean
					//Fields=9,Name=f3_helpbattleing, DataFormat=Default,Type=bool: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
					ProtoWriter.WriteBoolean(item, writer);
				}
			}
			{
				int item = obj.trial_cnt;
				// trial_cnt and hero_trial_cnt, fields 10 and 11, follow the same zero-skip rule
				// as the earlier counters.
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=10,Name=trial_cnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			{
				int item = obj.hero_trial_cnt;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=11,Name=hero_trial_cnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
			// As with every writer here, extension data kept from a previous Read is appended
			// after field 11.
			ProtoWriter.AppendExtensionData(obj, writer);
		}

}
