/*
 * Hand-written protobuf-net serializers for eight union-related message types, added to the
 * ProtocolSeralizer TypeModel as one part of a partial class. Each type has a Write and a Read.
 * Write emits only non-default fields, in ascending field-number order, and then replays stored
 * unknown fields. Read loops over field headers until the current message ends, filling or merging
 * into a target object. Nested and repeated message fields are framed with StartSubItem/EndSubItem
 * and handed to the matching Write or Read overload, so the list types recurse into their element
 * types. Every Read returns a non-null object, even for an empty message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using netData;

public sealed partial class ProtocolSeralizer : TypeModel
{ 
	/// <summary>
	/// Subclasses are rejected, because only the exact type's fields are written. Each of the three
	/// ints is written only when non-zero. For itemId=5, type=0, cid=7 the bytes are 0x08 0x05 0x18
	/// 0x07, where each tag is the field number shifted left 3 with wire type 0. Type is omitted,
	/// so a reader sees it as absent rather than as zero.
	/// </summary>
	private static void Write(UnionItemAllotData obj, ProtoWriter writer) { 
		if((object)obj.GetType() != (object)typeof(UnionItemAllotData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionItemAllotData), obj.GetType()); 
		} 
		int value;
		value = obj.itemId; 
		// Zero is skipped as the wire default. A negative value is still written, as a ten-byte
		// sign-extended varint under the protobuf encoding.
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		value = obj.type; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		value = obj.cid; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		
		// This runs after the known fields, so unknown fields captured by Read's default branch
		// are re-emitted unchanged.
		ProtoWriter.AppendExtensionData(obj, writer); 
	}
	
	/// <summary>
	/// Takes an existing target to merge into, or null to have one created. The loop ends when
	/// ReadFieldHeader returns 0 at the end of the message or sub-item. A field absent from the
	/// input leaves the target's value untouched, and a scalar field seen twice keeps its last
	/// value.
	/// </summary>
	private static UnionItemAllotData Read(UnionItemAllotData obj, ProtoReader reader) { 
		int field;
		
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				
				case 1:
					// The object is built only when the first field is seen, so this check appears
					// in every case and whichever case runs first creates the object and registers
					// it with NoteObject.
					if (obj == null) {
				obj = new UnionItemAllotData();
				ProtoReader.NoteObject(obj, reader); }
				obj.itemId = reader.ReadInt32();
				
				break;
				
				case 2:
					if (obj == null) {
				obj = new UnionItemAllotData();
				ProtoReader.NoteObject(obj, reader); }
				obj.type = reader.ReadInt32();
				
				break;
				
				case 3:
					if (obj == null) {
				obj = new UnionItemAllotData();
				ProtoReader.NoteObject(obj, reader); }
				obj.cid = reader.ReadInt32();
				
				break;
				
				
				// Unknown field numbers are stored as extension data on the object rather than
				// dropped, which lets Write's AppendExtensionData send them back out.
				default:
					if (obj == null) {
				obj = new UnionItemAllotData();
				ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
					
				break;
			}
		}
		// An empty message yields no field headers, so this fallback keeps the result non-null.
		if (obj == null) {
				obj = new UnionItemAllotData();
				ProtoReader.NoteObject(obj, reader); }
		return obj; 
	}
	
	/// <summary>
	/// Fields 1, 2, 3 and 5 follow the non-zero rule. reqList is repeated field 4, written as one
	/// length-delimited record per string with tag 0x22 and no packing.
	/// </summary>
	private static void Write(UnionItemData obj, ProtoWriter writer) { 
		if((object)obj.GetType() != (object)typeof(UnionItemData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionItemData), obj.GetType()); 
		} 
		int value;
		value = obj.itemId; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		value = obj.type; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		value = obj.num; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		List<string> reqList;
		reqList = obj.reqList; 
		// A null list and an empty list both write nothing, so a reader cannot tell them apart.
		if(reqList != null) {
		foreach(var item in reqList) {
		// The header is repeated for each element. For reqList = ["a","b"] the output is 0x22 0x01
		// 'a' 0x22 0x01 'b'.
		ProtoWriter.WriteFieldHeader(4, WireType.String, writer); 
		ProtoWriter.WriteString(item, writer); 
		
		}
		}
		value = obj.myOrder; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		
		ProtoWriter.AppendExtensionData(obj, writer); 
	}
	
	/// <summary>
	/// Uses the same lazy-create and merge pattern as the UnionItemAllotData reader. Only the
	/// repeated string field 4 differs.
	/// </summary>
	private static UnionItemData Read(UnionItemData obj, ProtoReader reader) { 
		int field;
		
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				
				case 1:
					if (obj == null) {
				obj = new UnionItemData();
				ProtoReader.NoteObject(obj, reader); }
				obj.itemId = reader.ReadInt32();
				
				break;
				
				case 2:
					if (obj == null) {
				obj = new UnionItemData();
				ProtoReader.NoteObject(obj, reader); }
				obj.type = reader.ReadInt32();
				
				break;
				
				case 3:
					if (obj == null) {
				obj = new UnionItemData();
				ProtoReader.NoteObject(obj, reader); }
				obj.num = reader.ReadInt32();
				
				break;
				
				case 4:
					if (obj == null) {
				obj = new UnionItemData();
				ProtoReader.NoteObject(obj, reader); }
				// When the object already holds a list, new strings are added after its existing
				// entries.
				List<string> reqList = obj.reqList;
				if (reqList == null) reqList = new List<string>();
				// The field number is captured so the do-while can read consecutive field-4
				// entries without going back to the switch. TryReadFieldHeader consumes the next
				// header only when it matches and otherwise leaves it for ReadFieldHeader.
				int fieldNumber = reader.FieldNumber;
				do reqList.Add(reader.ReadString()); while (reader.TryReadFieldHeader(fieldNumber));
				
				break;
				
				case 5:
					if (obj == null) {
				obj = new UnionItemData();
				ProtoReader.NoteObject(obj, reader); }
				obj.myOrder = reader.ReadInt32();
				
				break;
				
				
				default:
					if (obj == null) {
				obj = new UnionItemData();
				ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
					
				break;
			}
		}
		if (obj == null) {
				obj = new UnionItemData();
				ProtoReader.NoteObject(obj, reader); }
		return obj; 
	}
	
	/// <summary>
	/// Each list element is its own field-1 record: tag 0x0A, a length prefix handled by
	/// StartSubItem/EndSubItem, then the body from the UnionItemData writer. Elements must be
	/// non-null, because that writer calls GetType on them.
	/// </summary>
	private static void Write(UnionItemsData obj, ProtoWriter writer) { 
		if((object)obj.GetType() != (object)typeof(UnionItemsData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionItemsData), obj.GetType()); 
		} 
		SubItemToken token;
		List<UnionItemData> list;
		list = obj.list; 
		if(list != null) {
		foreach(var item in list) {
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer); 
		// StartSubItem and EndSubItem must pair around the nested Write. The token links them so
		// EndSubItem closes the length-prefixed frame opened here.
		token = ProtoWriter.StartSubItem(item, writer); 
		Write(item, writer); 
		ProtoWriter.EndSubItem(token, writer); 
		
		}
		}
		
		ProtoWriter.AppendExtensionData(obj, writer); 
	}
	
	/// <summary>
	/// Field 1 reads a run of nested UnionItemData messages. Each one is read into a fresh object
	/// from a null target, so fields of one element never merge into another.
	/// </summary>
	private static UnionItemsData Read(UnionItemsData obj, ProtoReader reader) { 
		int field;
		
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				
				case 1:
					if (obj == null) {
				obj = new UnionItemsData();
				ProtoReader.NoteObject(obj, reader); }
				List<UnionItemData> list = obj.list;
				if (list == null) list = new List<UnionItemData>();
				int fieldNumber = reader.FieldNumber;
				do {
				// The sub-item frame limits the inner Read to this element's length prefix, so its
				// ReadFieldHeader returns 0 at the element's end instead of reading on into the
				// next field.
				SubItemToken token = ProtoReader.StartSubItem(reader);
				var item = Read((UnionItemData)null, reader);
				ProtoReader.EndSubItem(token, reader);
				list.Add(item); } while (reader.TryReadFieldHeader(fieldNumber));
				
				break;
				
				
				default:
					if (obj == null) {
				obj = new UnionItemsData();
				ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
					
				break;
			}
		}
		if (obj == null) {
				obj = new UnionItemsData();
				ProtoReader.NoteObject(obj, reader); }
		return obj; 
	}
	
	/// <summary>
	/// Field 1 holds nested UnionNetData messages, framed like the other lists. Field 2 holds
	/// examineList, written as one varint record per long with tag 0x10.
	/// </summary>
	private static void Write(UnionListData obj, ProtoWriter writer) { 
		if((object)obj.GetType() != (object)typeof(UnionListData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionListData), obj.GetType()); 
		} 
		SubItemToken token;
		List<UnionNetData> list;
		list = obj.list; 
		if(list != null) {
		foreach(var item in list) {
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer); 
		token = ProtoWriter.StartSubItem(item, writer); 
		Write(item, writer); 
		ProtoWriter.EndSubItem(token, writer); 
		
		}
		}
		List<long> examineList;
		examineList = obj.examineList; 
		if(examineList != null) {
		foreach(var item in examineList) {
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); 
		// List elements are not filtered the way scalar fields are, so zero and negative longs are
		// written too. For examineList = [300] the bytes are 0x10 0xAC 0x02.
		ProtoWriter.WriteInt64(item, writer); 
		
		}
		}
		
		ProtoWriter.AppendExtensionData(obj, writer); 
	}
	
	/// <summary>
	/// Reads the nested list the same way as the other list readers, and reads field 2 in either
	/// layout.
	/// </summary>
	private static UnionListData Read(UnionListData obj, ProtoReader reader) { 
		int field;
		
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				
				case 1:
					if (obj == null) {
				obj = new UnionListData();
				ProtoReader.NoteObject(obj, reader); }
				List<UnionNetData> list = obj.list;
				if (list == null) list = new List<UnionNetData>();
				int fieldNumber = reader.FieldNumber;
				do {
				SubItemToken token = ProtoReader.StartSubItem(reader);
				var item = Read((UnionNetData)null, reader);
				ProtoReader.EndSubItem(token, reader);
				list.Add(item); } while (reader.TryReadFieldHeader(fieldNumber));
				
				break;
				
				case 2:
					if (obj == null) {
				obj = new UnionListData();
				ProtoReader.NoteObject(obj, reader); }
				List<long> examineList = obj.examineList;
				if (examineList == null) examineList = new List<long>();
				// Field 2 is accepted in two layouts. Separate varint entries arrive with
				// WireType.Variant, while a packed block arrives as one length-delimited run of
				// varints. The writer always emits the unpacked form.
				if (reader.WireType != WireType.String) {
				// Case 1 already declares fieldNumber in the shared switch scope, so this name
				// must differ. The first value's header is already consumed, so reading starts at
				// once and continues while the next header is also field 2.
				int examineFieldNumber = reader.FieldNumber;
				do examineList.Add(reader.ReadInt64()); while (reader.TryReadFieldHeader(examineFieldNumber)); }
				else {
				// The packed block is framed as a sub-item, and HasSubValue stays true until its
				// length is used up. For the input 0x12 0x03 0x01 0xAC 0x02 this adds 1 and then
				// 300.
				SubItemToken token = ProtoReader.StartSubItem(reader);
				while (ProtoReader.HasSubValue(WireType.Variant, reader)) examineList.Add(reader.ReadInt64());
				ProtoReader.EndSubItem(token, reader); }
				
				
				break;
				
				
				default:
					if (obj == null) {
				obj = new UnionListData();
				ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
					
				break;
			}
		}
		if (obj == null) {
				obj = new UnionListData();
				ProtoReader.NoteObject(obj, reader); }
		return obj; 
	}
	
	/// <summary>
	/// Writes seven fields. The six ints follow the non-zero rule, and name (field 2) is written
	/// only when it is neither null nor empty.
	/// </summary>
	private static void Write(UnionMemberData obj, ProtoWriter writer) { 
		if((object)obj.GetType() != (object)typeof(UnionMemberData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionMemberData), obj.GetType()); 
		} 
		int value;
		value = obj.cid; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		string name;
		name = obj.name; 
		// Null and "" are both omitted, so an empty name and a missing name decode the same way.
		if(name != null) {
		if(name != ""){ 
		ProtoWriter.WriteFieldHeader(2, WireType.String, writer); 
		ProtoWriter.WriteString(name, writer); 
		
		}
		}
		value = obj.lv; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		value = obj.fightValue; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		value = obj.time; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		value = obj.playerId; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		value = obj.vip; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		
		ProtoWriter.AppendExtensionData(obj, writer); 
	}
	
	private static UnionMemberData Read(UnionMemberData obj, ProtoReader reader) { 
		int field;
		
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				
				case 1:
					if (obj == null) {
				obj = new UnionMemberData();
				ProtoReader.NoteObject(obj, reader); }
				obj.cid = reader.ReadInt32();
				
				break;
				
				case 2:
					if (obj == null) {
				obj = new UnionMemberData();
				ProtoReader.NoteObject(obj, reader); }
				// The null check keeps any existing name when the reader returns null. Otherwise
				// the last field-2 value wins.
				string name = reader.ReadString();
				if(name != null) obj.name = name;
				
				break;
				
				case 3:
					if (obj == null) {
				obj = new UnionMemberData();
				ProtoReader.NoteObject(obj, reader); }
				obj.lv = reader.ReadInt32();
				
				break;
				
				case 4:
					if (obj == null) {
				obj = new UnionMemberData();
				ProtoReader.NoteObject(obj, reader); }
				obj.fightValue = reader.ReadInt32();
				
				break;
				
				case 5:
					if (obj == null) {
				obj = new UnionMemberData();
				ProtoReader.NoteObject(obj, reader); }
				obj.time = reader.ReadInt32();
				
				break;
				
				case 6:
					if (obj == null) {
				obj = new UnionMemberData();
				ProtoReader.NoteObject(obj, reader); }
				obj.playerId = reader.ReadInt32();
				
				break;
				
				case 7:
					if (obj == null) {
				obj = new UnionMemberData();
				ProtoReader.NoteObject(obj, reader); }
				obj.vip = reader.ReadInt32();
				
				break;
				
				
				default:
					if (obj == null) {
				obj = new UnionMemberData();
				ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
					
				break;
			}
		}
		if (obj == null) {
				obj = new UnionMemberData();
				ProtoReader.NoteObject(obj, reader); }
		return obj; 
	}
	
	/// <summary>
	/// Field 1 is the position int. Field 2 is one nested CharInfoData, written as a single
	/// length-delimited sub-message only when it is non-null.
	/// </summary>
	private static void Write(UnionMemberInfoData obj, ProtoWriter writer) { 
		if((object)obj.GetType() != (object)typeof(UnionMemberInfoData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionMemberInfoData), obj.GetType()); 
		} 
		SubItemToken token;
		int position;
		position = obj.position; 
		if(position != 0) { 
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(position, writer); 
		
		}
		CharInfoData charInfo;
		charInfo = obj.charInfo; 
		if(charInfo != null) {
		ProtoWriter.WriteFieldHeader(2, WireType.String, writer); 
		token = ProtoWriter.StartSubItem(charInfo, writer); 
		Write(charInfo, writer); 
		ProtoWriter.EndSubItem(token, writer); 
		
		}
		
		ProtoWriter.AppendExtensionData(obj, writer); 
	}
	
	private static UnionMemberInfoData Read(UnionMemberInfoData obj, ProtoReader reader) { 
		int field;
		
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				
				case 1:
					if (obj == null) {
				obj = new UnionMemberInfoData();
				ProtoReader.NoteObject(obj, reader); }
				obj.position = reader.ReadInt32();
				
				break;
				
				case 2:
					if (obj == null) {
				obj = new UnionMemberInfoData();
				ProtoReader.NoteObject(obj, reader); }
				// The existing charInfo is passed as the target, so a second field-2 record, or a
				// read into a pre-filled object, merges into it instead of replacing it. The
				// result is assigned back only when it is non-null.
				var charInfo = obj.charInfo;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				var result = Read(charInfo, reader);
				ProtoReader.EndSubItem(token, reader);
				if (result != null) obj.charInfo = result;
				
				break;
				
				
				default:
					if (obj == null) {
				obj = new UnionMemberInfoData();
				ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
					
				break;
			}
		}
		if (obj == null) {
				obj = new UnionMemberInfoData();
				ProtoReader.NoteObject(obj, reader); }
		return obj; 
	}
	
	/// <summary>
	/// Writes each UnionMemberNetData element as its own length-delimited field-1 record.
	/// </summary>
	private static void Write(UnionMemberListData obj, ProtoWriter writer) { 
		if((object)obj.GetType() != (object)typeof(UnionMemberListData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionMemberListData), obj.GetType()); 
		} 
		SubItemToken token;
		List<UnionMemberNetData> list;
		list = obj.list; 
		if(list != null) {
		foreach(var item in list) {
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer); 
		token = ProtoWriter.StartSubItem(item, writer); 
		Write(item, writer); 
		ProtoWriter.EndSubItem(token, writer); 
		
		}
		}
		
		ProtoWriter.AppendExtensionData(obj, writer); 
	}
	
	private static UnionMemberListData Read(UnionMemberListData obj, ProtoReader reader) { 
		int field;
		
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				
				case 1:
					if (obj == null) {
				obj = new UnionMemberListData();
				ProtoReader.NoteObject(obj, reader); }
				List<UnionMemberNetData> list = obj.list;
				if (list == null) list = new List<UnionMemberNetData>();
				int fieldNumber = reader.FieldNumber;
				do {
				SubItemToken token = ProtoReader.StartSubItem(reader);
				// Same framing as the other list readers. Each element starts from a null target.
				var item = Read((UnionMemberNetData)null, reader);
				ProtoReader.EndSubItem(token, reader);
				list.Add(item); } while (reader.TryReadFieldHeader(fieldNumber));
				
				break;
				
				
				default:
					if (obj == null) {
				obj = new UnionMemberListData();
				ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
					
				break;
			}
		}
		if (obj == null) {
				obj = new UnionMemberListData();
				ProtoReader.NoteObject(obj, reader); }
		return obj; 
	}
	
	/// <summary>
	/// Writes a nested UnionMemberData as field 1, then six ints and one bool at fields 2 to 8,
	/// then shopLimitLog as repeated nested field 9. The one token variable serves field 1 and
	/// every field-9 element, because each frame is closed before the next one opens.
	/// </summary>
	private static void Write(UnionMemberNetData obj, ProtoWriter writer) { 
		if((object)obj.GetType() != (object)typeof(UnionMemberNetData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionMemberNetData), obj.GetType()); 
		} 
		SubItemToken token;
		int value;
		UnionMemberData memberData;
		memberData = obj.memberData; 
		if(memberData != null) {
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer); 
		token = ProtoWriter.StartSubItem(memberData, writer); 
		Write(memberData, writer); 
		ProtoWriter.EndSubItem(token, writer); 
		
		}
		value = obj.position; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		value = obj.contribution; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		value = obj.tContribution; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		value = obj.rank; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		bool getSalary;
		getSalary = obj.getSalary; 
		// Only true is written, as tag 0x30 followed by 0x01. False is the default and is omitted.
		if(getSalary) { 
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer); 
		ProtoWriter.WriteBoolean(getSalary, writer); 
		
		}
		value = obj.worshipTime; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		value = obj.worshipCnt; 
		if(value != 0) { 
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer); 
		ProtoWriter.WriteInt32(value, writer); 
		
		}
		List<DoubleIntData> shopLimitLog;
		shopLimitLog = obj.shopLimitLog; 
		if(shopLimitLog != null) {
		foreach(var item in shopLimitLog) {
		// Each DoubleIntData element becomes its own field-9 record, with tag 0x4A and a length
		// prefix.
		ProtoWriter.WriteFieldHeader(9, WireType.String, writer); 
		token = ProtoWriter.StartSubItem(item, writer); 
		Write(item, writer); 
		ProtoWriter.EndSubItem(token, writer); 
		
		}
		}
		
		ProtoWriter.AppendExtensionData(obj, writer); 
	}
	
	private static UnionMemberNetData Read(UnionMemberNetData obj, ProtoReader reader) { 
		int field;
		
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				
				case 1:
					if (obj == null) {
				obj = new UnionMemberNetData();
				ProtoReader.NoteObject(obj, reader); }
				var memberData = obj.memberData;
				// This token needs a different name from the one in case 9, because C# does not
				// let a switch-scope local share a name with a local in a nested block. The
				// existing memberData is the merge target, as with charInfo.
				SubItemToken memberToken = ProtoReader.StartSubItem(reader);
				var result = Read(memberData, reader);
				ProtoReader.EndSubItem(memberToken, reader);
				if (result != null) obj.memberData = result;
				
				break;
				
				case 2:
					if (obj == null) {
				obj = new UnionMemberNetData();
				ProtoReader.NoteObject(obj, reader); }
				obj.position = reader.ReadInt32();
				
				break;
				
				case 3:
					if (obj == null) {
				obj = new UnionMemberNetData();
				ProtoReader.NoteObject(obj, reader); }
				obj.contribution = reader.ReadInt32();
				
				break;
				
				case 4:
					if (obj == null) {
				obj = new UnionMemberNetData();
				ProtoReader.NoteObject(obj, reader); }
				obj.tContribution = reader.ReadInt32();
				
				break;
				
				case 5:
					if (obj == null) {
				obj = new UnionMemberNetData();
				ProtoReader.NoteObject(obj, reader); }
				obj.rank = reader.ReadInt32();
				
				break;
				
				case 6:
					if (obj == null) {
				obj = new UnionMemberNetData();
				ProtoReader.NoteObject(obj, reader); }
				// When field 6 is absent, getSalary keeps the value the object already had. Write
				// never sends false.
				obj.getSalary = reader.ReadBoolean();
				
				break;
				
				case 7:
					if (obj == null) {
				obj = new UnionMemberNetData();
				ProtoReader.NoteObject(obj, reader); }
				obj.worshipTime = reader.ReadInt32();
				
				break;
				
				case 8:
					if (obj == null) {
				obj = new UnionMemberNetData();
				ProtoReader.NoteObject(obj, reader); }
				obj.worshipCnt = reader.ReadInt32();
				
				break;
				
				case 9:
					if (obj == null) {
				obj = new UnionMemberNetData();
				ProtoReader.NoteObject(obj, reader); }
				// When the object already holds a shopLimitLog, new elements are added after its
				// existing entries. Each element is read from a null target inside its own
				// sub-item frame.
				List<DoubleIntData> shopLimitLog = obj.shopLimitLog;
				if (shopLimitLog == null) shopLimitLog = new List<DoubleIntData>();
				int fieldNumber = reader.FieldNumber;
				do {
				SubItemToken token = ProtoReader.StartSubItem(reader);
				var item = Read((DoubleIntData)null, reader);
				ProtoReader.EndSubItem(token, reader);
				shopLimitLog.Add(item); } while (reader.TryReadFieldHeader(fieldNumber));
				
				break;
				
				
				default:
					if (obj == null) {
				obj = new UnionMemberNetData();
				ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData(obj);
					
				break;
			}
		}
		if (obj == null) {
				obj = new UnionMemberNetData();
				ProtoReader.NoteObject(obj, reader); }
		return obj; 
	}
	
} 
