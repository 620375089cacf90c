using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;

public sealed partial class ProtocolSeralizer : TypeModel
{
	
		/// <summary>
		/// Writes FashionsData fields in ascending field-number order, with extension data last. A
		/// null or empty list writes nothing, so the reader cannot tell the two apart.
		/// </summary>
		static void Write(netData.FashionsData object_, ProtoWriter dest_)
		{
			// Only the exact type is accepted, because this method writes only FashionsData's own
			// fields. Fields of a subclass would be silently dropped.
			if(object_.GetType() != typeof(netData.FashionsData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FashionsData), object_.GetType());
			List<netData.FashionData> list1 = object_.addList;
			if(list1 != null)
			{
				// Each element is its own length-delimited field-1 record, not a packed block. The
				// header byte is (1 << 3) | 2 = 0x0A.
				foreach(netData.FashionData item_1 in list1)
				{
				//Fields=1,Name=addList, DataFormat=Default,Type=List<FashionData>: Not Packed, Normal, WiredForObject=True
				  ProtoWriter.WriteFieldHeader(1, WireType.String, dest_);
				  // StartSubItem opens the length prefix and EndSubItem fills it in, so the two
				  // calls must stay paired around the nested Write. Elements must not be null,
				  // because the nested Write calls GetType on its argument.
				  SubItemToken token_1 = ProtoWriter.StartSubItem(item_1, dest_);
				  Write(item_1, dest_);
				  ProtoWriter.EndSubItem(token_1, dest_);
				}
			}
			List<netData.FashionData> list2 = object_.updateList;
			if(list2 != null)
			{
				foreach(netData.FashionData item_2 in list2)
				{
				//Fields=2,Name=updateList, DataFormat=Default,Type=List<FashionData>: Not Packed, Normal, WiredForObject=True
				  ProtoWriter.WriteFieldHeader(2, WireType.String, dest_);
				  SubItemToken token_2 = ProtoWriter.StartSubItem(item_2, dest_);
				  Write(item_2, dest_);
				  ProtoWriter.EndSubItem(token_2, dest_);
				}
			}
			List<long> list3 = object_.delList;
			if(list3 != null)
			{
				// delList is written unpacked, with a header per value. The header byte for field
				// 3 is (3 << 3) | 0 = 0x18.
				foreach(long item_3 in list3)
				{
				//Fields=3,Name=delList, DataFormat=TwosComplement,Type=List<long>: Packed=False, Defaut=, IsRequired=False, IsStrict=False, OverwriteList=False, Options=None
				  ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest_);
				  // Int64 values are written as plain varints: 300 becomes 0xAC 0x02. Any negative
				  // value takes the full 10 bytes.
				  ProtoWriter.WriteInt64(item_3, dest_);
				}
			}
			// Unknown fields captured by Read are written back after the known ones, so a message
			// can pass through without losing fields this build does not define.
			ProtoWriter.AppendExtensionData(object_, dest_);
		}
		/// <summary>
		/// object_ may be null. It is created on the first field, or at the end if the input is
		/// empty, so the result is never null.
		/// </summary>
		static netData.FashionsData Read(netData.FashionsData object_, ProtoReader source_)
		{
			int num;
			// ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which ends
			// the loop.
			while((num = source_.ReadFieldHeader()) > 0)
			{
				switch(num) {
				default:
				// The object is created before any field is stored, so unknown fields have a place
				// to go. They are kept as extension data rather than skipped.
				if(object_ == null) { object_ = new netData.FashionsData(); ProtoReader.NoteObject(object_, source_); }
				source_.AppendExtensionData(object_);
				break;
				case 1: {
				if(object_ == null) { object_ = new netData.FashionsData(); ProtoReader.NoteObject(object_, source_); }
				{
				List<netData.FashionData> this_0 = object_.addList;
				if(this_0 == null)this_0 = new List<netData.FashionData>();
				{
					var tmp = this_0;
					SubItemToken token_1 = ProtoReader.StartSubItem(source_);
					netData.FashionData tmp_1 = ProtocolSeralizer.Read((netData.FashionData)null, source_);
					ProtoReader.EndSubItem(token_1, source_);
					tmp.Add(tmp_1);
				}
				// This drains further consecutive records with the same field number in one pass.
				// Records that arrive later, after other fields, re-enter this case and are read
				// the same way.
				int field = source_.FieldNumber;
				while(source_.TryReadFieldHeader(field))
				{
					var tmp = this_0;
					SubItemToken token_2 = ProtoReader.StartSubItem(source_);
					netData.FashionData tmp_3 = ProtocolSeralizer.Read((netData.FashionData)null, source_);
					ProtoReader.EndSubItem(token_2, source_);
					tmp.Add(tmp_3);
				}}
				break;
				}
				case 2: {
				if(object_ == null) { object_ = new netData.FashionsData(); ProtoReader.NoteObject(object_, source_); }
				{
				List<netData.FashionData> this_0 = object_.updateList;
				if(this_0 == null)this_0 = new List<netData.FashionData>();
				{
					var tmp = this_0;
					SubItemToken token_1 = ProtoReader.StartSubItem(source_);
					netData.FashionData tmp_1 = ProtocolSeralizer.Read((netData.FashionData)null, source_);
					ProtoReader.EndSubItem(token_1, source_);
					tmp.Add(tmp_1);
				}
				int field = source_.FieldNumber;
				while(source_.TryReadFieldHeader(field))
				{
					var tmp = this_0;
					SubItemToken token_2 = ProtoReader.StartSubItem(source_);
					netData.FashionData tmp_3 = ProtocolSeralizer.Read((netData.FashionData)null, source_);
					ProtoReader.EndSubItem(token_2, source_);
					tmp.Add(tmp_3);
				}}
				break;
				}
				case 3: {
				if(object_ == null) { object_ = new netData.FashionsData(); ProtoReader.NoteObject(object_, source_); }
				{
				List<long> this_2 = object_.delList;
				if(this_2 == null)this_2 = new List<long>();
				// Both encodings are accepted. A packed block arrives as WireType.String, while
				// single values arrive as Variant, which is the form Write emits.
				if(source_.WireType == WireType.String)
				{
				SubItemToken token = ProtoReader.StartSubItem(source_);
				// HasSubValue stays true until the packed block's length prefix is used up.
				while (ProtoReader.HasSubValue(WireType.Variant, source_))
				{
					this_2.Add(source_.ReadInt64());
				}
				ProtoReader.EndSubItem(token, source_);
				}
				else{
					this_2.Add(source_.ReadInt64());
					int field = source_.FieldNumber;
					while(source_.TryReadFieldHeader(field))
					{
						this_2.Add(source_.ReadInt64());
					}
				}}
				break;
				}}
			}
			// An empty message still returns a new instance rather than null.
			if(object_ == null)
			{ object_ = new netData.FashionsData(); ProtoReader.NoteObject(object_, source_); }
			return object_;
		}
		
		static void Write(netData.FloatData object_, ProtoWriter dest_)
		{
			if(object_.GetType() != typeof(netData.FloatData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FloatData), object_.GetType());
			{
				float item = object_.data;
				// A value of 0 is skipped. -0f also compares equal to 0, so it is skipped and
				// reads back as +0. NaN is not equal to 0, so it is written.
				if(item != default(float))
				{
					//CSharp:DefaultValue s:0 (object)System.Single
					//Fields=1,Name=data, DataFormat=FixedSize,Type=float: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest_);
					// Fixed32 always takes 4 bytes after the header byte (1 << 3) | 5 = 0x0D,
					// whatever the value.
					ProtoWriter.WriteSingle(item, dest_);
				}
			}
			ProtoWriter.AppendExtensionData(object_, dest_);
		}
		static netData.FloatData Read(netData.FloatData object_, ProtoReader source_)
		{
			int num;
			while((num = source_.ReadFieldHeader()) > 0)
			{
				switch(num) {
				default:
				if(object_ == null) { object_ = new netData.FloatData(); ProtoReader.NoteObject(object_, source_); }
				source_.AppendExtensionData(object_);
				break;
				case 1: {
				if(object_ == null) { object_ = new netData.FloatData(); ProtoReader.NoteObject(object_, source_); }
				{
				float item = source_.ReadSingle();
				object_.data = item;
				}
				break;
				}}
			}
			if(object_ == null)
			{ object_ = new netData.FloatData(); ProtoReader.NoteObject(object_, source_); }
			return object_;
		}
		
		static void Write(netData.FriendData object_, ProtoWriter dest_)
		{
			if(object_.GetType() != typeof(netData.FriendData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FriendData), object_.GetType());
			{
				// id has no default check, so it is always written, even when 0.
				int item = object_.id;
				//Fields=1,Name=id, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
				{
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				string item = object_.name;
				// Null and "" are both skipped. On read the field then keeps whatever value the
				// object already holds.
				if(item != null && item != "")
				{
					//CSharp:DefaultValue s: (object)System.String
					//Fields=2,Name=name, DataFormat=Default,Type=string: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest_);
					ProtoWriter.WriteString(item, dest_);
				}
			}
			{
				int item = object_.playerId;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=3,Name=playerId, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				int item = object_.fightValue;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=4,Name=fightValue, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				int item = object_.vip;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=5,Name=vip, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			List<netData.FriendData.TeamHeroData> list6 = object_.pveTeam;
			if(list6 != null)
			{
				foreach(netData.FriendData.TeamHeroData item_6 in list6)
				{
				//Fields=6,Name=pveTeam, DataFormat=Default,Type=List<TeamHeroData>: Not Packed, Normal, WiredForObject=True
				  ProtoWriter.WriteFieldHeader(6, WireType.String, dest_);
				  SubItemToken token_6 = ProtoWriter.StartSubItem(item_6, dest_);
				  Write(item_6, dest_);
				  ProtoWriter.EndSubItem(token_6, dest_);
				}
			}
			{
				int item = object_.rank;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=7,Name=rank, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				bool item = object_.isOnline;
				// Only true is written. An absent field 8 leaves isOnline unchanged when read.
				if(item == true)
				{
					//CSharp:DefaultValue s: (object)System.Boolean
					//Fields=8,Name=isOnline, DataFormat=Default,Type=bool: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest_);
					ProtoWriter.WriteBoolean(item, dest_);
				}
			}
			{
				string item = object_.facebook;
				if(item != null && item != "")
				{
					//CSharp:DefaultValue s: (object)System.String
					//Fields=9,Name=facebook, DataFormat=Default,Type=string: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(9, WireType.String, dest_);
					ProtoWriter.WriteString(item, dest_);
				}
			}
			{
				string item = object_.pspAccName;
				if(item != null && item != "")
				{
					//CSharp:DefaultValue s: (object)System.String
					//Fields=10,Name=pspAccName, DataFormat=Default,Type=string: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(10, WireType.String, dest_);
					ProtoWriter.WriteString(item, dest_);
				}
			}
			ProtoWriter.AppendExtensionData(object_, dest_);
		}
		static netData.FriendData Read(netData.FriendData object_, ProtoReader source_)
		{
			int num;
			while((num = source_.ReadFieldHeader()) > 0)
			{
				switch(num) {
				default:
				if(object_ == null) { object_ = new netData.FriendData(); ProtoReader.NoteObject(object_, source_); }
				source_.AppendExtensionData(object_);
				break;
				case 1: {
				if(object_ == null) { object_ = new netData.FriendData(); ProtoReader.NoteObject(object_, source_); }
				{
				int item = source_.ReadInt32();
				object_.id = item;
				}
				break;
				}
				case 2: {
				if(object_ == null) { object_ = new netData.FriendData(); ProtoReader.NoteObject(object_, source_); }
				string tmp = source_.ReadString();
				// A null result leaves the existing name in place instead of overwriting it.
				if(tmp != null) object_.name = tmp;
				break;
				}
				case 3: {
				if(object_ == null) { object_ = new netData.FriendData(); ProtoReader.NoteObject(object_, source_); }
				{
				int item = source_.ReadInt32();
				object_.playerId = item;
				}
				break;
				}
				case 4: {
				if(object_ == null) { object_ = new netData.FriendData(); ProtoReader.NoteObject(object_, source_); }
				{
				int item = source_.ReadInt32();
				object_.fightValue = item;
				}
				break;
				}
				case 5: {
				if(object_ == null) { object_ = new netData.FriendData(); ProtoReader.NoteObject(object_, source_); }
				{
				int item = source_.ReadInt32();
				object_.vip = item;
				}
				break;
				}
				case 6: {
				if(object_ == null) { object_ = new netData.FriendData(); ProtoReader.NoteObject(object_, source_); }
				{
				List<netData.FriendData.TeamHeroData> this_0 = object_.pveTeam;
				if(this_0 == null)this_0 = new List<netData.FriendData.TeamHeroData>();
				{
					var tmp = this_0;
					SubItemToken token_1 = ProtoReader.StartSubItem(source_);
					netData.FriendData.TeamHeroData tmp_1 = ProtocolSeralizer.Read((netData.FriendData.TeamHeroData)null, source_);
					ProtoReader.EndSubItem(token_1, source_);
					tmp.Add(tmp_1);
				}
				int field = source_.FieldNumber;
				while(source_.TryReadFieldHeader(field))
				{
					var tmp = this_0;
					SubItemToken token_2 = ProtoReader.StartSubItem(source_);
					netData.FriendData.TeamHeroData tmp_3 = ProtocolSeralizer.Read((netData.FriendData.TeamHeroData)null, source_);
					ProtoReader.EndSubItem(token_2, source_);
					tmp.Add(tmp_3);
				}}
				break;
				}
				case 7: {
				if(object_ == null) { object_ = new netData.FriendData(); ProtoReader.NoteObject(object_, source_); }
				{
				int item = source_.ReadInt32();
				object_.rank = item;
				}
				break;
				}
				case 8: {
				if(object_ == null) { object_ = new netData.FriendData(); ProtoReader.NoteObject(object_, source_); }
				{
				bool item = source_.ReadBoolean();
				object_.isOnline = item;
				}
				break;
				}
				case 9: {
				if(object_ == null) { object_ = new netData.FriendData(); ProtoReader.NoteObject(object_, source_); }
				string tmp = source_.ReadString();
				if(tmp != null) object_.facebook = tmp;
				break;
				}
				case 10: {
				if(object_ == null) { object_ = new netData.FriendData(); ProtoReader.NoteObject(object_, source_); }
				string tmp = source_.ReadString();
				if(tmp != null) object_.pspAccName = tmp;
				break;
				}}
			}
			if(object_ == null)
			{ object_ = new netData.FriendData(); ProtoReader.NoteObject(object_, source_); }
			return object_;
		}
		
		static void Write(netData.FriendData.TeamHeroData object_, ProtoWriter dest_)
		{
			if(object_.GetType() != typeof(netData.FriendData.TeamHeroData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FriendData.TeamHeroData), object_.GetType());
			{
				// heroId and tempID are always written, even when 0, unlike the fields after them.
				long item = object_.heroId;
				//Fields=1,Name=heroId, DataFormat=TwosComplement,Type=long: Not Packed, Normal, WiredForObject=True
				{
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest_);
					ProtoWriter.WriteInt64(item, dest_);
				}
			}
			{
				int item = object_.tempID;
				//Fields=2,Name=tempID, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
				{
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				int item = object_.star;
				// The default here is 1, not 0, so only values other than 1 are sent. The reader
				// does not set star when field 3 is absent, so the decoded value then comes from
				// TeamHeroData's own initial state.
				if(item != 1)
				{
					//CSharp:DefaultValue s:1 (object)System.Int32
					//Fields=3,Name=star, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest_);
					// For example, star = 5 is sent as 0x18 0x05.
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				int item = object_.fightValue;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=4,Name=fightValue, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				int item = object_.awoke;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=5,Name=awoke, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			ProtoWriter.AppendExtensionData(object_, dest_);
		}
		static netData.FriendData.TeamHeroData Read(netData.FriendData.TeamHeroData object_, ProtoReader source_)
		{
			int num;
			while((num = source_.ReadFieldHeader()) > 0)
			{
				switch(num) {
				default:
				if(object_ == null) { object_ = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(object_, source_); }
				source_.AppendExtensionData(object_);
				break;
				case 1: {
				if(object_ == null) { object_ = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(object_, source_); }
				{
				long item = source_.ReadInt64();
				object_.heroId = item;
				}
				break;
				}
				case 2: {
				if(object_ == null) { object_ = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(object_, source_); }
				{
				int item = source_.ReadInt32();
				object_.tempID = item;
				}
				break;
				}
				case 3: {
				if(object_ == null) { object_ = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(object_, source_); }
				{
				int item = source_.ReadInt32();
				object_.star = item;
				}
				break;
				}
				case 4: {
				if(object_ == null) { object_ = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(object_, source_); }
				{
				int item = source_.ReadInt32();
				object_.fightValue = item;
				}
				break;
				}
				case 5: {
				if(object_ == null) { object_ = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(object_, source_); }
				{
				int item = source_.ReadInt32();
				object_.awoke = item;
				}
				break;
				}}
			}
			if(object_ == null)
			{ object_ = new netData.FriendData.TeamHeroData(); ProtoReader.NoteObject(object_, source_); }
			return object_;
		}
		
		/// <summary>
		/// Each part is optional: null sub-records and zero ids are left out. An object with
		/// everything at default writes only its extension data.
		/// </summary>
		static void Write(netData.FriendDataUp object_, ProtoWriter dest_)
		{
			if(object_.GetType() != typeof(netData.FriendDataUp)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FriendDataUp), object_.GetType());
			{
				// A null nested FriendData writes nothing. This differs from an empty FriendData,
				// which still writes its id field.
				netData.FriendData item = object_.addData;
				if(item != null)
				{
					//Fields=1,Name=addData, DataFormat=Default,Type=FriendData: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest_);
					SubItemToken token = ProtoWriter.StartSubItem(item, dest_);
					Write(item, dest_);
					ProtoWriter.EndSubItem(token, dest_);
				}
			}
			{
				netData.FriendData item = object_.addRequestData;
				if(item != null)
				{
					//Fields=2,Name=addRequestData, DataFormat=Default,Type=FriendData: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest_);
					SubItemToken token = ProtoWriter.StartSubItem(item, dest_);
					Write(item, dest_);
					ProtoWriter.EndSubItem(token, dest_);
				}
			}
			{
				int item = object_.delFriendId;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=3,Name=delFriendId, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				int item = object_.delRequestId;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=4,Name=delRequestId, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			ProtoWriter.AppendExtensionData(object_, dest_);
		}
		static netData.FriendDataUp Read(netData.FriendDataUp object_, ProtoReader source_)
		{
			int num;
			while((num = source_.ReadFieldHeader()) > 0)
			{
				switch(num) {
				default:
				if(object_ == null) { object_ = new netData.FriendDataUp(); ProtoReader.NoteObject(object_, source_); }
				source_.AppendExtensionData(object_);
				break;
				case 1: {
				if(object_ == null) { object_ = new netData.FriendDataUp(); ProtoReader.NoteObject(object_, source_); }
				{
				// The current addData is passed in, so a second field-1 record merges into the
				// same object instead of replacing it.
				var tmp = object_.addData;
				SubItemToken token = ProtoReader.StartSubItem(source_);
				var item = ProtocolSeralizer.Read(tmp, source_);
				ProtoReader.EndSubItem(token, source_);
				// Read as shown never returns null, so this assignment always runs.
				if(item != null) object_.addData = item;
				}
				break;
				}
				case 2: {
				if(object_ == null) { object_ = new netData.FriendDataUp(); ProtoReader.NoteObject(object_, source_); }
				{
				// The same merge rule as field 1 applies to addRequestData.
				var tmp = object_.addRequestData;
				SubItemToken token = ProtoReader.StartSubItem(source_);
				var item = ProtocolSeralizer.Read(tmp, source_);
				ProtoReader.EndSubItem(token, source_);
				if(item != null) object_.addRequestData = item;
				}
				break;
				}
				case 3: {
				if(object_ == null) { object_ = new netData.FriendDataUp(); ProtoReader.NoteObject(object_, source_); }
				{
				int item = source_.ReadInt32();
				object_.delFriendId = item;
				}
				break;
				}
				case 4: {
				if(object_ == null) { object_ = new netData.FriendDataUp(); ProtoReader.NoteObject(object_, source_); }
				{
				int item = source_.ReadInt32();
				object_.delRequestId = item;
				}
				break;
				}}
			}
			if(object_ == null)
			{ object_ = new netData.FriendDataUp(); ProtoReader.NoteObject(object_, source_); }
			return object_;
		}
		
		static void Write(netData.FriendsData object_, ProtoWriter dest_)
		{
			if(object_.GetType() != typeof(netData.FriendsData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FriendsData), object_.GetType());
			// Friends and requests are separate repeated fields. Each entry is written with its
			// own header and length prefix.
			List<netData.FriendData> list1 = object_.friendList;
			if(list1 != null)
			{
				foreach(netData.FriendData item_1 in list1)
				{
				//Fields=1,Name=friendList, DataFormat=Default,Type=List<FriendData>: Not Packed, Normal, WiredForObject=True
				  ProtoWriter.WriteFieldHeader(1, WireType.String, dest_);
				  SubItemToken token_1 = ProtoWriter.StartSubItem(item_1, dest_);
				  Write(item_1, dest_);
				  ProtoWriter.EndSubItem(token_1, dest_);
				}
			}
			List<netData.FriendData> list2 = object_.requestList;
			if(list2 != null)
			{
				foreach(netData.FriendData item_2 in list2)
				{
				//Fields=2,Name=requestList, DataFormat=Default,Type=List<FriendData>: Not Packed, Normal, WiredForObject=True
				  ProtoWriter.WriteFieldHeader(2, WireType.String, dest_);
				  SubItemToken token_2 = ProtoWriter.StartSubItem(item_2, dest_);
				  Write(item_2, dest_);
				  ProtoWriter.EndSubItem(token_2, dest_);
				}
			}
			ProtoWriter.AppendExtensionData(object_, dest_);
		}
		static netData.FriendsData Read(netData.FriendsData object_, ProtoReader source_)
		{
			int num;
			while((num = source_.ReadFieldHeader()) > 0)
			{
				switch(num) {
				default:
				if(object_ == null) { object_ = new netData.FriendsData(); ProtoReader.NoteObject(object_, source_); }
				source_.AppendExtensionData(object_);
				break;
				case 1: {
				if(object_ == null) { object_ = new netData.FriendsData(); ProtoReader.NoteObject(object_, source_); }
				{
				List<netData.FriendData> this_0 = object_.friendList;
				if(this_0 == null)this_0 = new List<netData.FriendData>();
				{
					var tmp = this_0;
					SubItemToken token_1 = ProtoReader.StartSubItem(source_);
					netData.FriendData tmp_1 = ProtocolSeralizer.Read((netData.FriendData)null, source_);
					ProtoReader.EndSubItem(token_1, source_);
					tmp.Add(tmp_1);
				}
				int field = source_.FieldNumber;
				while(source_.TryReadFieldHeader(field))
				{
					var tmp = this_0;
					SubItemToken token_2 = ProtoReader.StartSubItem(source_);
					netData.FriendData tmp_3 = ProtocolSeralizer.Read((netData.FriendData)null, source_);
					ProtoReader.EndSubItem(token_2, source_);
					tmp.Add(tmp_3);
				}}
				break;
				}
				case 2: {
				if(object_ == null) { object_ = new netData.FriendsData(); ProtoReader.NoteObject(object_, source_); }
				{
				List<netData.FriendData> this_0 = object_.requestList;
				if(this_0 == null)this_0 = new List<netData.FriendData>();
				{
					var tmp = this_0;
					SubItemToken token_1 = ProtoReader.StartSubItem(source_);
					netData.FriendData tmp_1 = ProtocolSeralizer.Read((netData.FriendData)null, source_);
					ProtoReader.EndSubItem(token_1, source_);
					tmp.Add(tmp_1);
				}
				int field = source_.FieldNumber;
				while(source_.TryReadFieldHeader(field))
				{
					var tmp = this_0;
					SubItemToken token_2 = ProtoReader.StartSubItem(source_);
					netData.FriendData tmp_3 = ProtocolSeralizer.Read((netData.FriendData)null, source_);
					ProtoReader.EndSubItem(token_2, source_);
					tmp.Add(tmp_3);
				}}
				break;
				}}
			}
			if(object_ == null)
			{ object_ = new netData.FriendsData(); ProtoReader.NoteObject(object_, source_); }
			return object_;
		}
		
		/// <summary>
		/// This record is made up only of counters and flags. Zero and false are skipped, so an
		/// all-default object writes nothing beyond its extension data.
		/// </summary>
		static void Write(netData.FubenCntData object_, ProtoWriter dest_)
		{
			if(object_.GetType() != typeof(netData.FubenCntData)) TypeModel.ThrowUnexpectedSubtype(typeof(netData.FubenCntData), object_.GetType());
			{
				int item = object_.f1_cnt;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=1,Name=f1_cnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				int item = object_.f2_cnt;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=2,Name=f2_cnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				int item = object_.f3_cnt;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=3,Name=f3_cnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				int item = object_.f2_helpCnt;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=4,Name=f2_helpCnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				int item = object_.f3_helpCnt;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=5,Name=f3_helpCnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				bool item = object_.f2_battleing;
				// Flags are written only when true, as the byte 0x01 after the header.
				if(item != default(bool))
				{
					//CSharp:DefaultValue s: (object)System.Boolean
					//Fields=6,Name=f2_battleing, DataFormat=Default,Type=bool: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest_);
					ProtoWriter.WriteBoolean(item, dest_);
				}
			}
			{
				bool item = object_.f2_helpbattleing;
				if(item != default(bool))
				{
					//CSharp:DefaultValue s: (object)System.Boolean
					//Fields=7,Name=f2_helpbattleing, DataFormat=Default,Type=bool: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest_);
					ProtoWriter.WriteBoolean(item, dest_);
				}
			}
			{
				bool item = object_.f3_battleing;
				if(item != default(bool))
				{
					//CSharp:DefaultValue s: (object)System.Boolean
					//Fields=8,Name=f3_battleing, DataFormat=Default,Type=bool: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest_);
					ProtoWriter.WriteBoolean(item, dest_);
				}
			}
			{
				bool item = object_.f3_helpbattleing;
				if(item != default(bool))
				{
					//CSharp:DefaultValue s: (object)System.Boolean
					//Fields=9,Name=f3_helpbattleing, DataFormat=Default,Type=bool: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest_);
					ProtoWriter.WriteBoolean(item, dest_);
				}
			}
			{
				int item = object_.trial_cnt;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=10,Name=trial_cnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			{
				int item = object_.hero_trial_cnt;
				if(item != default(int))
				{
					//CSharp:DefaultValue s:0 (object)System.Int32
					//Fields=11,Name=hero_trial_cnt, DataFormat=TwosComplement,Type=int: Not Packed, Normal, WiredForObject=True
					ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest_);
					ProtoWriter.WriteInt32(item, dest_);
				}
			}
			ProtoWriter.AppendExtensionData(object_, dest_);
		}

}
