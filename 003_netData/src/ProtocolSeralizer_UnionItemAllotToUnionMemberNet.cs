using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using netData;

public sealed partial class ProtocolSeralizer : TypeModel
{ 
	private static void Write(UnionItemAllotData a, ProtoWriter b) { 
		// The exact-type check rejects subclasses, because this writer emits only the fields
		// declared on UnionItemAllotData and any extra subclass state would be lost without
		// notice.
		if((object)a.GetType() != (object)typeof(UnionItemAllotData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionItemAllotData), a.GetType()); 
		} 
		int c;
		c = a.itemId; 
		// Zero is never written. A reader that finds the field absent keeps the int default of 0,
		// so the value still round-trips while costing no bytes.
		if(c != 0) { 
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); 
		ProtoWriter.WriteInt32(c, b); 
		
		}
		c = a.type; 
		if(c != 0) { 
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b); 
		ProtoWriter.WriteInt32(c, b); 
		
		}
		c = a.cid; 
		if(c != 0) { 
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, b); 
		ProtoWriter.WriteInt32(c, b); 
		
		}
		
		// Unknown fields captured during Read are written back after the known ones, so data from
		// a newer schema survives a read-then-write round trip.
		ProtoWriter.AppendExtensionData(a, b); 
	}
	
	private static UnionItemAllotData Read(UnionItemAllotData a, ProtoReader b) { 
		int c;
		
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
		// ends the loop.
		while ((c = b.ReadFieldHeader()) > 0) {
			switch(c) {
				
				case 1:
					// The instance is created only when the first field arrives. NoteObject
					// registers it with the reader before any of its values are stored.
					if (a == null) {
				a = new UnionItemAllotData();
				ProtoReader.NoteObject(a, b); }
				a.itemId = b.ReadInt32();
				
				break;
				
				case 2:
					if (a == null) {
				a = new UnionItemAllotData();
				ProtoReader.NoteObject(a, b); }
				a.type = b.ReadInt32();
				
				break;
				
				case 3:
					if (a == null) {
				a = new UnionItemAllotData();
				ProtoReader.NoteObject(a, b); }
				a.cid = b.ReadInt32();
				
				break;
				
				
				default:
					if (a == null) {
				a = new UnionItemAllotData();
				ProtoReader.NoteObject(a, b); }
				// Fields this type does not know are stored on the object as extension data, so
				// Write can emit them again.
				b.AppendExtensionData(a);
					
				break;
			}
		}
		// An empty message carries no fields, yet the caller still gets a non-null instance with
		// all defaults.
		if (a == null) {
				a = new UnionItemAllotData();
				ProtoReader.NoteObject(a, b); }
		return a; 
	}
	
	private static void Write(UnionItemData a, ProtoWriter b) { 
		if((object)a.GetType() != (object)typeof(UnionItemData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionItemData), a.GetType()); 
		} 
		int c;
		c = a.itemId; 
		if(c != 0) { 
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); 
		ProtoWriter.WriteInt32(c, b); 
		
		}
		c = a.type; 
		if(c != 0) { 
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b); 
		ProtoWriter.WriteInt32(c, b); 
		
		}
		c = a.num; 
		if(c != 0) { 
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, b); 
		ProtoWriter.WriteInt32(c, b); 
		
		}
		List<string> d;
		d = a.reqList; 
		if(d != null) {
		foreach(var e in d) {
		// Each string gets its own field-4 header (unpacked). A null list and an empty list both
		// produce no bytes, so a reader cannot tell them apart.
		ProtoWriter.WriteFieldHeader(4, WireType.String, b); 
		ProtoWriter.WriteString(e, b); 
		
		}
		}
		c = a.myOrder; 
		if(c != 0) { 
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, b); 
		ProtoWriter.WriteInt32(c, b); 
		
		}
		
		ProtoWriter.AppendExtensionData(a, b); 
	}
	
	private static UnionItemData Read(UnionItemData a, ProtoReader b) { 
		int c;
		
		while ((c = b.ReadFieldHeader()) > 0) {
			switch(c) {
				
				case 1:
					if (a == null) {
				a = new UnionItemData();
				ProtoReader.NoteObject(a, b); }
				a.itemId = b.ReadInt32();
				
				break;
				
				case 2:
					if (a == null) {
				a = new UnionItemData();
				ProtoReader.NoteObject(a, b); }
				a.type = b.ReadInt32();
				
				break;
				
				case 3:
					if (a == null) {
				a = new UnionItemData();
				ProtoReader.NoteObject(a, b); }
				a.num = b.ReadInt32();
				
				break;
				
				case 4:
					if (a == null) {
				a = new UnionItemData();
				ProtoReader.NoteObject(a, b); }
				List<string> d = a.reqList;
				if (d == null) d = new List<string>();
				// The field number is saved because TryReadFieldHeader compares each following
				// header against it.
				int f = b.FieldNumber;
				// The switch has already consumed the first header. TryReadFieldHeader takes the
				// next header only when it is field 4 again, so a run of consecutive entries is
				// read in one pass and any other header is left for the outer loop.
				do d.Add(b.ReadString()); while (b.TryReadFieldHeader(f));
				
				break;
				
				case 5:
					if (a == null) {
				a = new UnionItemData();
				ProtoReader.NoteObject(a, b); }
				a.myOrder = b.ReadInt32();
				
				break;
				
				
				default:
					if (a == null) {
				a = new UnionItemData();
				ProtoReader.NoteObject(a, b); }
				b.AppendExtensionData(a);
					
				break;
			}
		}
		if (a == null) {
				a = new UnionItemData();
				ProtoReader.NoteObject(a, b); }
		return a; 
	}
	
	private static void Write(UnionItemsData a, ProtoWriter b) { 
		if((object)a.GetType() != (object)typeof(UnionItemsData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionItemsData), a.GetType()); 
		} 
		SubItemToken c;
		List<UnionItemData> d;
		d = a.list; 
		if(d != null) {
		foreach(var e in d) {
		ProtoWriter.WriteFieldHeader(1, WireType.String, b); 
		// StartSubItem and EndSubItem frame each nested UnionItemData as a length-delimited value,
		// which lets the reader skip it or stop at its end. The two calls must stay paired.
		c = ProtoWriter.StartSubItem(e, b); 
		Write(e, b); 
		ProtoWriter.EndSubItem(c, b); 
		
		}
		}
		
		ProtoWriter.AppendExtensionData(a, b); 
	}
	
	private static UnionItemsData Read(UnionItemsData a, ProtoReader b) { 
		int c;
		
		while ((c = b.ReadFieldHeader()) > 0) {
			switch(c) {
				
				case 1:
					if (a == null) {
				a = new UnionItemsData();
				ProtoReader.NoteObject(a, b); }
				List<UnionItemData> d = a.list;
				if (d == null) d = new List<UnionItemData>();
				int f = b.FieldNumber;
				do {
				SubItemToken token = ProtoReader.StartSubItem(b);
				// Passing null makes each element read into its own new UnionItemData, so list
				// entries never share an instance.
				var e = Read((UnionItemData)null, b);
				ProtoReader.EndSubItem(token, b);
				d.Add(e); } while (b.TryReadFieldHeader(f));
				
				break;
				
				
				default:
					if (a == null) {
				a = new UnionItemsData();
				ProtoReader.NoteObject(a, b); }
				b.AppendExtensionData(a);
					
				break;
			}
		}
		if (a == null) {
				a = new UnionItemsData();
				ProtoReader.NoteObject(a, b); }
		return a; 
	}
	
	private static void Write(UnionListData a, ProtoWriter b) { 
		if((object)a.GetType() != (object)typeof(UnionListData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionListData), a.GetType()); 
		} 
		SubItemToken c;
		List<UnionNetData> d;
		d = a.list; 
		if(d != null) {
		foreach(var e in d) {
		ProtoWriter.WriteFieldHeader(1, WireType.String, b); 
		c = ProtoWriter.StartSubItem(e, b); 
		Write(e, b); 
		ProtoWriter.EndSubItem(c, b); 
		
		}
		}
		List<long> g;
		g = a.examineList; 
		if(g != null) {
		foreach(var f in g) {
		// Each id is written as its own varint entry. A value such as -1 written as Int64 takes
		// ten bytes.
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b); 
		ProtoWriter.WriteInt64(f, b); 
		
		}
		}
		
		ProtoWriter.AppendExtensionData(a, b); 
	}
	
	private static UnionListData Read(UnionListData a, ProtoReader b) { 
		int c;
		
		while ((c = b.ReadFieldHeader()) > 0) {
			switch(c) {
				
				case 1:
					if (a == null) {
				a = new UnionListData();
				ProtoReader.NoteObject(a, b); }
				List<UnionNetData> d = a.list;
				if (d == null) d = new List<UnionNetData>();
				int f = b.FieldNumber;
				do {
				SubItemToken token = ProtoReader.StartSubItem(b);
				var e = Read((UnionNetData)null, b);
				ProtoReader.EndSubItem(token, b);
				d.Add(e); } while (b.TryReadFieldHeader(f));
				
				break;
				
				case 2:
					if (a == null) {
				a = new UnionListData();
				ProtoReader.NoteObject(a, b); }
				List<long> g = a.examineList;
				if (g == null) g = new List<long>();
				// Field 2 is accepted in two layouts. Separate varint entries arrive with
				// WireType.Variant, while a packed block arrives as one length-delimited run of
				// varints. The writer always emits the unpacked form.
				if (b.WireType != WireType.String) {
				int h = b.FieldNumber;
				do g.Add(b.ReadInt64()); while (b.TryReadFieldHeader(h)); }
				else {
				SubItemToken token = ProtoReader.StartSubItem(b);
				while (ProtoReader.HasSubValue(WireType.Variant, b)) g.Add(b.ReadInt64());
				ProtoReader.EndSubItem(token, b); }
				
				
				break;
				
				
				default:
					if (a == null) {
				a = new UnionListData();
				ProtoReader.NoteObject(a, b); }
				b.AppendExtensionData(a);
					
				break;
			}
		}
		if (a == null) {
				a = new UnionListData();
				ProtoReader.NoteObject(a, b); }
		return a; 
	}
	
	private static void Write(UnionMemberData a, ProtoWriter b) { 
		if((object)a.GetType() != (object)typeof(UnionMemberData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionMemberData), a.GetType()); 
		} 
		int c;
		c = a.cid; 
		if(c != 0) { 
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); 
		ProtoWriter.WriteInt32(c, b); 
		
		}
		string d;
		d = a.name; 
		if(d != null) {
		// Both null and "" are omitted, so after a round trip an empty name reads back as whatever
		// default the type holds.
		if(d != ""){ 
		ProtoWriter.WriteFieldHeader(2, WireType.String, b); 
		ProtoWriter.WriteString(d, b); 
		
		}
		}
		c = a.lv; 
		if(c != 0) { 
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, b); 
		ProtoWriter.WriteInt32(c, b); 
		
		}
		c = a.fightValue; 
		if(c != 0) { 
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, b); 
		ProtoWriter.WriteInt32(c, b); 
		
		}
		c = a.time; 
		if(c != 0) { 
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, b); 
		ProtoWriter.WriteInt32(c, b); 
		
		}
		c = a.playerId; 
		if(c != 0) { 
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, b); 
		ProtoWriter.WriteInt32(c, b); 
		
		}
		c = a.vip; 
		if(c != 0) { 
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, b); 
		ProtoWriter.WriteInt32(c, b); 
		
		}
		
		ProtoWriter.AppendExtensionData(a, b); 
	}
	
	private static UnionMemberData Read(UnionMemberData a, ProtoReader b) { 
		int c;
		
		while ((c = b.ReadFieldHeader()) > 0) {
			switch(c) {
				
				case 1:
					if (a == null) {
				a = new UnionMemberData();
				ProtoReader.NoteObject(a, b); }
				a.cid = b.ReadInt32();
				
				break;
				
				case 2:
					if (a == null) {
				a = new UnionMemberData();
				ProtoReader.NoteObject(a, b); }
				string e = b.ReadString();
				// The assignment happens only when ReadString returns a non-null value. Otherwise
				// the name already on the object is kept.
				if(e != null) a.name = e;
				
				break;
				
				case 3:
					if (a == null) {
				a = new UnionMemberData();
				ProtoReader.NoteObject(a, b); }
				a.lv = b.ReadInt32();
				
				break;
				
				case 4:
					if (a == null) {
				a = new UnionMemberData();
				ProtoReader.NoteObject(a, b); }
				a.fightValue = b.ReadInt32();
				
				break;
				
				case 5:
					if (a == null) {
				a = new UnionMemberData();
				ProtoReader.NoteObject(a, b); }
				a.time = b.ReadInt32();
				
				break;
				
				case 6:
					if (a == null) {
				a = new UnionMemberData();
				ProtoReader.NoteObject(a, b); }
				a.playerId = b.ReadInt32();
				
				break;
				
				case 7:
					if (a == null) {
				a = new UnionMemberData();
				ProtoReader.NoteObject(a, b); }
				a.vip = b.ReadInt32();
				
				break;
				
				
				default:
					if (a == null) {
				a = new UnionMemberData();
				ProtoReader.NoteObject(a, b); }
				b.AppendExtensionData(a);
					
				break;
			}
		}
		if (a == null) {
				a = new UnionMemberData();
				ProtoReader.NoteObject(a, b); }
		return a; 
	}
	
	private static void Write(UnionMemberInfoData a, ProtoWriter b) { 
		if((object)a.GetType() != (object)typeof(UnionMemberInfoData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionMemberInfoData), a.GetType()); 
		} 
		SubItemToken c;
		int d;
		d = a.position; 
		if(d != 0) { 
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); 
		ProtoWriter.WriteInt32(d, b); 
		
		}
		CharInfoData e;
		e = a.charInfo; 
		if(e != null) {
		ProtoWriter.WriteFieldHeader(2, WireType.String, b); 
		c = ProtoWriter.StartSubItem(e, b); 
		Write(e, b); 
		ProtoWriter.EndSubItem(c, b); 
		
		}
		
		ProtoWriter.AppendExtensionData(a, b); 
	}
	
	private static UnionMemberInfoData Read(UnionMemberInfoData a, ProtoReader b) { 
		int c;
		
		while ((c = b.ReadFieldHeader()) > 0) {
			switch(c) {
				
				case 1:
					if (a == null) {
				a = new UnionMemberInfoData();
				ProtoReader.NoteObject(a, b); }
				a.position = b.ReadInt32();
				
				break;
				
				case 2:
					if (a == null) {
				a = new UnionMemberInfoData();
				ProtoReader.NoteObject(a, b); }
				var d = a.charInfo;
				SubItemToken token = ProtoReader.StartSubItem(b);
				// The current charInfo is passed in instead of null, so a repeated field 2 is
				// handed the object from the earlier occurrence rather than starting from scratch.
				var e = Read(d, b);
				ProtoReader.EndSubItem(token, b);
				// A null result leaves the previous charInfo in place instead of clearing it.
				if (e != null) a.charInfo = e;
				
				break;
				
				
				default:
					if (a == null) {
				a = new UnionMemberInfoData();
				ProtoReader.NoteObject(a, b); }
				b.AppendExtensionData(a);
					
				break;
			}
		}
		if (a == null) {
				a = new UnionMemberInfoData();
				ProtoReader.NoteObject(a, b); }
		return a; 
	}
	
	private static void Write(UnionMemberListData a, ProtoWriter b) { 
		if((object)a.GetType() != (object)typeof(UnionMemberListData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionMemberListData), a.GetType()); 
		} 
		SubItemToken c;
		List<UnionMemberNetData> d;
		d = a.list; 
		if(d != null) {
		foreach(var e in d) {
		ProtoWriter.WriteFieldHeader(1, WireType.String, b); 
		c = ProtoWriter.StartSubItem(e, b); 
		Write(e, b); 
		ProtoWriter.EndSubItem(c, b); 
		
		}
		}
		
		ProtoWriter.AppendExtensionData(a, b); 
	}
	
	private static UnionMemberListData Read(UnionMemberListData a, ProtoReader b) { 
		int c;
		
		while ((c = b.ReadFieldHeader()) > 0) {
			switch(c) {
				
				case 1:
					if (a == null) {
				a = new UnionMemberListData();
				ProtoReader.NoteObject(a, b); }
				List<UnionMemberNetData> d = a.list;
				if (d == null) d = new List<UnionMemberNetData>();
				int f = b.FieldNumber;
				do {
				SubItemToken token = ProtoReader.StartSubItem(b);
				var e = Read((UnionMemberNetData)null, b);
				ProtoReader.EndSubItem(token, b);
				d.Add(e); } while (b.TryReadFieldHeader(f));
				
				break;
				
				
				default:
					if (a == null) {
				a = new UnionMemberListData();
				ProtoReader.NoteObject(a, b); }
				b.AppendExtensionData(a);
					
				break;
			}
		}
		if (a == null) {
				a = new UnionMemberListData();
				ProtoReader.NoteObject(a, b); }
		return a; 
	}
	
	private static void Write(UnionMemberNetData a, ProtoWriter b) { 
		if((object)a.GetType() != (object)typeof(UnionMemberNetData)) { 
			TypeModel.ThrowUnexpectedSubtype(typeof(UnionMemberNetData), a.GetType()); 
		} 
		SubItemToken c;
		int d;
		UnionMemberData e;
		e = a.memberData; 
		if(e != null) {
		// memberData is written only when non-null. A missing field 1 leaves memberData as the
		// constructor left it.
		ProtoWriter.WriteFieldHeader(1, WireType.String, b); 
		c = ProtoWriter.StartSubItem(e, b); 
		Write(e, b); 
		ProtoWriter.EndSubItem(c, b); 
		
		}
		d = a.position; 
		if(d != 0) { 
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b); 
		ProtoWriter.WriteInt32(d, b); 
		
		}
		d = a.contribution; 
		if(d != 0) { 
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, b); 
		ProtoWriter.WriteInt32(d, b); 
		
		}
		d = a.tContribution; 
		if(d != 0) { 
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, b); 
		ProtoWriter.WriteInt32(d, b); 
		
		}
		d = a.rank; 
		if(d != 0) { 
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, b); 
		ProtoWriter.WriteInt32(d, b); 
		
		}
		bool f;
		f = a.getSalary; 
		// Only true is written. An absent field 6 leaves getSalary at its default of false.
		if(f) { 
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, b); 
		ProtoWriter.WriteBoolean(f, b); 
		
		}
		d = a.worshipTime; 
		if(d != 0) { 
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, b); 
		ProtoWriter.WriteInt32(d, b); 
		
		}
		d = a.worshipCnt; 
		if(d != 0) { 
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, b); 
		ProtoWriter.WriteInt32(d, b); 
		
		}
		List<DoubleIntData> g;
		g = a.shopLimitLog; 
		if(g != null) {
		foreach(var h in g) {
		// Every shopLimitLog entry is a separate length-delimited field 9 in list order. The
		// reader appends them in the same order.
		ProtoWriter.WriteFieldHeader(9, WireType.String, b); 
		c = ProtoWriter.StartSubItem(h, b); 
		Write(h, b); 
		ProtoWriter.EndSubItem(c, b); 
		
		}
		}
		
		ProtoWriter.AppendExtensionData(a, b); 
	}
	
	private static UnionMemberNetData Read(UnionMemberNetData a, ProtoReader b) { 
		int c;
		
		while ((c = b.ReadFieldHeader()) > 0) {
			switch(c) {
				
				case 1:
					if (a == null) {
				a = new UnionMemberNetData();
				ProtoReader.NoteObject(a, b); }
				var d = a.memberData;
				// The token from StartSubItem bounds the nested memberData bytes. It must be
				// passed to EndSubItem after the nested read, or the outer loop resumes at the
				// wrong offset.
				SubItemToken memberToken = ProtoReader.StartSubItem(b);
				var e = Read(d, b);
				ProtoReader.EndSubItem(memberToken, b);
				if (e != null) a.memberData = e;
				
				break;
				
				case 2:
					if (a == null) {
				a = new UnionMemberNetData();
				ProtoReader.NoteObject(a, b); }
				a.position = b.ReadInt32();
				
				break;
				
				case 3:
					if (a == null) {
				a = new UnionMemberNetData();
				ProtoReader.NoteObject(a, b); }
				a.contribution = b.ReadInt32();
				
				break;
				
				case 4:
					if (a == null) {
				a = new UnionMemberNetData();
				ProtoReader.NoteObject(a, b); }
				a.tContribution = b.ReadInt32();
				
				break;
				
				case 5:
					if (a == null) {
				a = new UnionMemberNetData();
				ProtoReader.NoteObject(a, b); }
				a.rank = b.ReadInt32();
				
				break;
				
				case 6:
					if (a == null) {
				a = new UnionMemberNetData();
				ProtoReader.NoteObject(a, b); }
				a.getSalary = b.ReadBoolean();
				
				break;
				
				case 7:
					if (a == null) {
				a = new UnionMemberNetData();
				ProtoReader.NoteObject(a, b); }
				a.worshipTime = b.ReadInt32();
				
				break;
				
				case 8:
					if (a == null) {
				a = new UnionMemberNetData();
				ProtoReader.NoteObject(a, b); }
				a.worshipCnt = b.ReadInt32();
				
				break;
				
				case 9:
					if (a == null) {
				a = new UnionMemberNetData();
				ProtoReader.NoteObject(a, b); }
				List<DoubleIntData> g = a.shopLimitLog;
				if (g == null) g = new List<DoubleIntData>();
				int f = b.FieldNumber;
				do {
				SubItemToken token = ProtoReader.StartSubItem(b);
				// Each DoubleIntData is read into a fresh instance from null, inside its own
				// sub-item bounds.
				var h = Read((DoubleIntData)null, b);
				ProtoReader.EndSubItem(token, b);
				g.Add(h); } while (b.TryReadFieldHeader(f));
				
				break;
				
				
				default:
					if (a == null) {
				a = new UnionMemberNetData();
				ProtoReader.NoteObject(a, b); }
				b.AppendExtensionData(a);
					
				break;
			}
		}
		if (a == null) {
				a = new UnionMemberNetData();
				ProtoReader.NoteObject(a, b); }
		return a; 
	}
	
} 
