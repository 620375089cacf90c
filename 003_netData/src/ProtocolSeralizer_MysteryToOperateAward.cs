/*
 * Converts several netData message types to and from the protobuf wire format through paired
 * static Write and Read overloads on this partial TypeModel. A Write method rejects subclasses,
 * emits each non-default scalar as a field header plus value, writes repeated ints with one header
 * per element, and writes nested messages as length-prefixed sub-items by calling the Write
 * overload for the element type. It then appends any stored extension data. Read loops over field
 * headers until none remain and creates the object on its first field, registering it with
 * NoteObject. Unknown field numbers go to extension data, and nested lists read each element by
 * calling the matching Read overload with null between StartSubItem and EndSubItem.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtocolSeralizer : TypeModel
{
	
	
	/// <summary>
	/// Serializes MysteryData in field-number order 1 to 6. Scalars equal to zero are left out, and
	/// Read then leaves those members at their defaults. For example, id = 0 writes nothing, while
	/// id = 5 writes a varint header for field 1 followed by 5.
	/// </summary>
	private static void Write(global::netData.MysteryData obj, ProtoWriter writer)
	{
		
		Type type = obj.GetType();
		// The member layout below covers only this exact type, so any subclass is rejected through
		// ThrowUnexpectedSubtype instead of being written with only part of its data.
		if (type != typeof(global::netData.MysteryData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.MysteryData), type);
		}
		var field0 = obj.id;
		if (field0 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field0, writer);
		}
		// A null list writes nothing. Otherwise each element gets its own field-2 header, which is
		// the unpacked form, so [3, 7] produces two header-and-value pairs.
		var list2 = obj.itemList;
		if(list2 != null)
		{
			foreach (var item2 in list2)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(item2, writer);
			}
		}
		var field3 = obj.surplusTime;
		if (field3 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field3, writer);
		}
		var field4 = obj.refCnt;
		if (field4 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field4, writer);
		}
		// saleList uses the same unpacked form as itemList, under field number 5.
		var list5 = obj.saleList;
		if(list5 != null)
		{
			foreach (var item5 in list5)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(item5, writer);
			}
		}
		var field6 = obj.rareItem;
		if (field6 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field6, writer);
		}
		// Written after the known fields so that unrecognised fields captured by Read's default
		// case go back out, and a round trip keeps data that this code does not model.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	
	/// <summary>
	/// Deserializes MysteryData into obj. A caller may pass null, in which case the instance is
	/// created when the first field arrives. The method always returns a non-null object, even for
	/// an empty message.
	/// </summary>
	private static global::netData.MysteryData Read(global::netData.MysteryData obj, ProtoReader reader)
	{
		 int field ;
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, and
		// that return value ends the loop.
		while ((field = reader.ReadFieldHeader()) > 0) { switch(field) {
			// An unknown field number is not dropped. It is kept on the object as extension data,
			// which Write later appends.
			default:
				if(obj == null)
				{
					obj = new global::netData.MysteryData();
					// The new instance is registered with the reader as soon as it is created,
					// before any of its members are filled in.
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				reader.AppendExtensionData(obj);
				break;
			case 1:
				if(obj == null)
				{
					obj = new global::netData.MysteryData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.id = reader.ReadInt32();
				break;
			case 2:
				if(obj == null)
				{
					obj = new global::netData.MysteryData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				var itemList = obj.itemList;
				if(itemList == null)itemList = new global::System.Collections.Generic.List<global::System.Int32>();
				
				 int num19;
				// Accepts both encodings of a repeated int. WireType.String means a packed,
				// length-delimited run that is read until the sub-item is exhausted. Any other
				// wire type means unpacked elements, where the current value is read first.
				if(reader.WireType == ProtoBuf.WireType.String)
				{
					ProtoBuf.SubItemToken token19 = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) itemList.Add(reader.ReadInt32());
					ProtoReader.EndSubItem(token19, reader);
				} else {
					num19 = reader.FieldNumber;
					// TryReadFieldHeader consumes the next header only if it carries the same
					// field number. For headers 2, 2, 3, two values are added here, and field 3 is
					// left for the next pass of the outer loop.
					do { itemList.Add(reader.ReadInt32()); }
					while (reader.TryReadFieldHeader(num19));
				}
				break;
			case 3:
				if(obj == null)
				{
					obj = new global::netData.MysteryData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.surplusTime = reader.ReadInt32();
				break;
			case 4:
				if(obj == null)
				{
					obj = new global::netData.MysteryData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.refCnt = reader.ReadInt32();
				break;
			case 5:
				if(obj == null)
				{
					obj = new global::netData.MysteryData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				var saleList = obj.saleList;
				if(saleList == null)saleList = new global::System.Collections.Generic.List<global::System.Int32>();
				
				 int num26;
				// Same packed-or-unpacked handling as field 2, applied to field 5. Write itself
				// only ever emits the unpacked form.
				if(reader.WireType == ProtoBuf.WireType.String)
				{
					ProtoBuf.SubItemToken token26 = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) saleList.Add(reader.ReadInt32());
					ProtoReader.EndSubItem(token26, reader);
				} else {
					num26 = reader.FieldNumber;
					do { saleList.Add(reader.ReadInt32()); }
					while (reader.TryReadFieldHeader(num26));
				}
				break;
			case 6:
				if(obj == null)
				{
					obj = new global::netData.MysteryData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.rareItem = reader.ReadInt32();
				break;
		} }
		// Reached when the message had no fields at all, so an empty payload still yields a fresh,
		// registered MysteryData with every member at its default.
		if(obj == null)
		{
			obj = new global::netData.MysteryData();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}	
	/// <summary>
	/// Serializes npcData's four int members as fields 1 to 4, and omits any member that is zero.
	/// </summary>
	private static void Write(global::netData.npcData obj, ProtoWriter writer)
	{
		
		Type type = obj.GetType();
		if (type != typeof(global::netData.npcData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.npcData), type);
		}
		var field1 = obj.posId;
		if (field1 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field1, writer);
		}
		var field2 = obj.npcId;
		if (field2 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field2, writer);
		}
		var field3 = obj.monsterId;
		if (field3 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field3, writer);
		}
		var field4 = obj.state;
		if (field4 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field4, writer);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	
	/// <summary>
	/// Deserializes npcData using the same lazy creation, NoteObject and extension-data pattern as
	/// the other Read overloads. Each known field simply overwrites its member, so if a field
	/// number repeats, the last value wins.
	/// </summary>
	private static global::netData.npcData Read(global::netData.npcData obj, ProtoReader reader)
	{
		 int field ;
		while ((field = reader.ReadFieldHeader()) > 0) { switch(field) {
			default:
				if(obj == null)
				{
					obj = new global::netData.npcData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				reader.AppendExtensionData(obj);
				break;
			case 1:
				if(obj == null)
				{
					obj = new global::netData.npcData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.posId = reader.ReadInt32();
				break;
			case 2:
				if(obj == null)
				{
					obj = new global::netData.npcData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.npcId = reader.ReadInt32();
				break;
			case 3:
				if(obj == null)
				{
					obj = new global::netData.npcData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.monsterId = reader.ReadInt32();
				break;
			case 4:
				if(obj == null)
				{
					obj = new global::netData.npcData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.state = reader.ReadInt32();
				break;
		} }
		if(obj == null)
		{
			obj = new global::netData.npcData();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}	
	/// <summary>
	/// Each npcData in npcList is written as its own length-delimited field-1 entry. A null list
	/// writes nothing.
	/// </summary>
	private static void Write(global::netData.npcListData obj, ProtoWriter writer)
	{
		
		Type type = obj.GetType();
		if (type != typeof(global::netData.npcListData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.npcListData), type);
		}
		var list1 = obj.npcList;
		if(list1 != null)
		{
			foreach (var item1 in list1)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				// StartSubItem and EndSubItem bracket the nested Write, so the length prefix
				// covers exactly the bytes of this one element.
				global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(item1, writer);
				Write(item1, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	
	/// <summary>
	/// Deserializes npcListData. Field 1 holds nested npcData messages, and any other field number
	/// becomes extension data.
	/// </summary>
	private static global::netData.npcListData Read(global::netData.npcListData obj, ProtoReader reader)
	{
		 int field ;
		while ((field = reader.ReadFieldHeader()) > 0) { switch(field) {
			default:
				if(obj == null)
				{
					obj = new global::netData.npcListData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				reader.AppendExtensionData(obj);
				break;
			case 1:
				if(obj == null)
				{
					obj = new global::netData.npcListData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				var npcList = obj.npcList;
				if(npcList == null)npcList = new global::System.Collections.Generic.List<global::netData.npcData>();
				
				 int num11;
				// Nested messages cannot be packed, so only the repeated-header form is handled.
				// The loop keeps reading while the following header is still field 1.
				num11 = reader.FieldNumber;
				do {
					
					// The sub-item token limits the inner Read to this element's bytes, so the
					// inner header loop stops at the element boundary and does not consume the
					// parent's later fields.
					var __tmpToken1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Passing null makes the npcData Read overload create a new instance for each
					// element.
					var npcItem = Read((global::netData.npcData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(__tmpToken1, reader);
					npcList.Add(npcItem);
				}
				while (reader.TryReadFieldHeader(num11));
				break;
		} }
		if(obj == null)
		{
			obj = new global::netData.npcListData();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}	
	/// <summary>
	/// Serializes OfficialData. key is an Int32 and heroId is an Int64, and each one is written
	/// only when non-zero.
	/// </summary>
	private static void Write(global::netData.OfficialData obj, ProtoWriter writer)
	{
		
		Type type = obj.GetType();
		if (type != typeof(global::netData.OfficialData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.OfficialData), type);
		}
		var field1 = obj.key;
		if (field1 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field1, writer);
		}
		var field2 = obj.heroId;
		// heroId is compared against an Int64 default and written with WriteInt64, so values
		// beyond the int range survive the trip. The matching Read uses ReadInt64.
		if (field2 != default(global::System.Int64)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(field2, writer);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	
	private static global::netData.OfficialData Read(global::netData.OfficialData obj, ProtoReader reader)
	{
		 int field ;
		while ((field = reader.ReadFieldHeader()) > 0) { switch(field) {
			default:
				if(obj == null)
				{
					obj = new global::netData.OfficialData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				reader.AppendExtensionData(obj);
				break;
			case 1:
				if(obj == null)
				{
					obj = new global::netData.OfficialData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.key = reader.ReadInt32();
				break;
			case 2:
				if(obj == null)
				{
					obj = new global::netData.OfficialData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.heroId = reader.ReadInt64();
				break;
		} }
		if(obj == null)
		{
			obj = new global::netData.OfficialData();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}	
	/// <summary>
	/// Serializes OfficialsData by writing each element of obj.list as a length-delimited field-1
	/// sub-item through the OfficialData Write overload.
	/// </summary>
	private static void Write(global::netData.OfficialsData obj, ProtoWriter writer)
	{
		
		Type type = obj.GetType();
		if (type != typeof(global::netData.OfficialsData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.OfficialsData), type);
		}
		var list1 = obj.list;
		if(list1 != null)
		{
			foreach (var item1 in list1)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(item1, writer);
				Write(item1, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	
	/// <summary>
	/// Deserializes OfficialsData with the same element-by-element sub-item loop that npcListData
	/// uses, delegating each element to the OfficialData Read overload.
	/// </summary>
	private static global::netData.OfficialsData Read(global::netData.OfficialsData obj, ProtoReader reader)
	{
		 int field ;
		while ((field = reader.ReadFieldHeader()) > 0) { switch(field) {
			default:
				if(obj == null)
				{
					obj = new global::netData.OfficialsData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				reader.AppendExtensionData(obj);
				break;
			case 1:
				if(obj == null)
				{
					obj = new global::netData.OfficialsData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				var officialList = obj.list;
				if(officialList == null)officialList = new global::System.Collections.Generic.List<global::netData.OfficialData>();
				
				 int num11;
				// Captures the current field number so that TryReadFieldHeader continues only
				// through consecutive field-1 entries.
				num11 = reader.FieldNumber;
				do {
					
					var __tmpToken1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					var officialItem = Read((global::netData.OfficialData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(__tmpToken1, reader);
					officialList.Add(officialItem);
				}
				while (reader.TryReadFieldHeader(num11));
				break;
		} }
		if(obj == null)
		{
			obj = new global::netData.OfficialsData();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}	
	/// <summary>
	/// Serializes OneCharData, which mixes Int32 fields, an Int64 value and two strings. Zero
	/// numbers are left out, and so are strings that are null or empty.
	/// </summary>
	private static void Write(global::netData.OneCharData obj, ProtoWriter writer)
	{
		
		Type type = obj.GetType();
		if (type != typeof(global::netData.OneCharData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.OneCharData), type);
		}
		var field1 = obj.rank;
		if (field1 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field1, writer);
		}
		var field2 = obj.cid;
		if (field2 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field2, writer);
		}
		var field3 = obj.name;
		// The null test runs first so that Equals is never called on a null reference. The
		// empty-string test means "" and null both produce no field on the wire.
		if (field3 != default(global::System.String)) {
			if (!field3.Equals("")) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(field3, writer);
			}
		}
		var field4 = obj.vip;
		if (field4 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field4, writer);
		}
		var field5 = obj.value;
		// value is an Int64 field and is skipped only when it equals 0L.
		if (field5 != default(global::System.Int64)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(field5, writer);
		}
		var field6 = obj.tempId;
		if (field6 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field6, writer);
		}
		// heros follows the same null-or-empty rule as name, using field 7.
		var field7 = obj.heros;
		if (field7 != default(global::System.String)) {
			if (!field7.Equals("")) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(field7, writer);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	
	/// <summary>
	/// Deserializes OneCharData. The string fields are assigned only when the reader produces a
	/// value, and the numeric fields are assigned directly.
	/// </summary>
	private static global::netData.OneCharData Read(global::netData.OneCharData obj, ProtoReader reader)
	{
		 int field ;
		while ((field = reader.ReadFieldHeader()) > 0) { switch(field) {
			default:
				if(obj == null)
				{
					obj = new global::netData.OneCharData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				reader.AppendExtensionData(obj);
				break;
			case 1:
				if(obj == null)
				{
					obj = new global::netData.OneCharData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.rank = reader.ReadInt32();
				break;
			case 2:
				if(obj == null)
				{
					obj = new global::netData.OneCharData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.cid = reader.ReadInt32();
				break;
			case 3:
				if(obj == null)
				{
					obj = new global::netData.OneCharData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				var newStr3 = reader.ReadString();
				// Assigned only when the read result is non-null, so otherwise the member keeps
				// whatever value it already had.
				if(newStr3 != null) obj.name = newStr3;
				break;
			case 4:
				if(obj == null)
				{
					obj = new global::netData.OneCharData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.vip = reader.ReadInt32();
				break;
			case 5:
				if(obj == null)
				{
					obj = new global::netData.OneCharData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.value = reader.ReadInt64();
				break;
			case 6:
				if(obj == null)
				{
					obj = new global::netData.OneCharData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.tempId = reader.ReadInt32();
				break;
			case 7:
				if(obj == null)
				{
					obj = new global::netData.OneCharData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				var newStr7 = reader.ReadString();
				// Same guarded assignment as name, applied to field 7.
				if(newStr7 != null) obj.heros = newStr7;
				break;
		} }
		if(obj == null)
		{
			obj = new global::netData.OneCharData();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}	
	/// <summary>
	/// Serializes OperateAttrData, whose only known field is id as field 1, written only when
	/// non-zero, followed by any extension data.
	/// </summary>
	private static void Write(global::netData.OperateAttrData obj, ProtoWriter writer)
	{
		
		Type type = obj.GetType();
		if (type != typeof(global::netData.OperateAttrData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.OperateAttrData), type);
		}
		var field1 = obj.id;
		if (field1 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field1, writer);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	
	/// <summary>
	/// Deserializes OperateAttrData. Any field other than 1 is kept as extension data.
	/// </summary>
	private static global::netData.OperateAttrData Read(global::netData.OperateAttrData obj, ProtoReader reader)
	{
		 int field ;
		while ((field = reader.ReadFieldHeader()) > 0) { switch(field) {
			default:
				if(obj == null)
				{
					obj = new global::netData.OperateAttrData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				reader.AppendExtensionData(obj);
				break;
			case 1:
				if(obj == null)
				{
					obj = new global::netData.OperateAttrData();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.id = reader.ReadInt32();
				break;
		} }
		if(obj == null)
		{
			obj = new global::netData.OperateAttrData();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}	
	/// <summary>
	/// Serializes OperateAwardData across 14 field numbers. These include Int64 start and end
	/// times, an unpacked int list, three lists of nested messages, a Boolean flag and several
	/// Int32 counters. Every scalar is written only when it differs from its type's default.
	/// </summary>
	private static void Write(global::netData.OperateAwardData obj, ProtoWriter writer)
	{
		
		Type type = obj.GetType();
		if (type != typeof(global::netData.OperateAwardData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.OperateAwardData), type);
		}
		var field1 = obj.id;
		if (field1 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field1, writer);
		}
		var field2 = obj.startTime;
		// startTime and endTime are compared against the Int64 default and written with
		// WriteInt64, unlike the Int32 counters around them.
		if (field2 != default(global::System.Int64)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(field2, writer);
		}
		var field3 = obj.endTime;
		if (field3 != default(global::System.Int64)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(field3, writer);
		}
		var field4 = obj.idreceiveTimes;
		if (field4 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field4, writer);
		}
		var field5 = obj.hasIdreceiveTimes;
		if (field5 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field5, writer);
		}
		var field6 = obj.serverTimes;
		if (field6 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field6, writer);
		}
		// reqValueList is a repeated Int32 in the unpacked form, with one field-7 header per
		// element.
		var list7 = obj.reqValueList;
		if(list7 != null)
		{
			foreach (var item7 in list7)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(item7, writer);
			}
		}
		// Each receiveNeedList element becomes a length-delimited field-8 sub-item. The call to
		// Write resolves to the overload for the list's element type.
		var list8 = obj.receiveNeedList;
		if(list8 != null)
		{
			foreach (var item8 in list8)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token8 = global::ProtoBuf.ProtoWriter.StartSubItem(item8, writer);
				Write(item8, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token8, writer);
			}
		}
		// awardList follows the same sub-item pattern as field 8, under field number 9.
		var list9 = obj.awardList;
		if(list9 != null)
		{
			foreach (var item9 in list9)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token9 = global::ProtoBuf.ProtoWriter.StartSubItem(item9, writer);
				Write(item9, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token9, writer);
			}
		}
		var field10 = obj.state;
		if (field10 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field10, writer);
		}
		var field11 = obj.endIsHide;
		// A Boolean's default is false, so only true is written, as the varint 1. Read therefore
		// sees a missing field 11 as false.
		if (field11 != default(global::System.Boolean)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(field11, writer);
		}
		var field12 = obj.resetCntTime;
		if (field12 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field12, writer);
		}
		var field13 = obj.resetReqTime;
		if (field13 != default(global::System.Int32)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field13, writer);
		}
		// reqList elements are written as field-14 sub-items in the same way as the other nested
		// lists.
		var list14 = obj.reqList;
		if(list14 != null)
		{
			foreach (var item14 in list14)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token14 = global::ProtoBuf.ProtoWriter.StartSubItem(item14, writer);
				Write(item14, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token14, writer);
			}
		}
		// Extension data goes after all known fields, including the nested lists, matching the
		// order used by every other Write overload.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
}
