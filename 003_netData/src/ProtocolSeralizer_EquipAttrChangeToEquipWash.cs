using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using netData;

public sealed partial class ProtocolSeralizer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Writes one attribute-change notice. Fields 1 and 2 are always written, even at zero. Fields
	/// 3, 4 and 7 are skipped at zero, so a reader cannot tell an explicit zero from an absent
	/// field.
	/// </summary>
	static void Write(netData.EquipAttrChange a, ProtoWriter b) {
		// Only the exact type is accepted. A derived instance throws, because this layout knows
		// only these fields.
		if (((object) a).GetType() != typeof (EquipAttrChange))
			TypeModel.ThrowUnexpectedSubtype(typeof (EquipAttrChange), ((object) a).GetType());
		// WriteInt32 sign-extends a negative value to a ten-byte varint. A value of 300 takes two
		// bytes (0xAC 0x02).
		int num1 = a.cid;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(num1, b);
		// eid is written as a 64-bit varint, so narrowing it to int would lose the high bits.
		long num2 = a.eid;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
		ProtoWriter.WriteInt64(num2, b);
		int num3 = a.intenLv;
		if (num3 != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		int num4 = a.washLv;
		if (num4 != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num4, b);
		}
		List<EquipAttrChange.GemInfo> list1 = a.gemList;
		// A null list and an empty list both produce no bytes, so the reader cannot tell them
		// apart.
		if (list1 != null) {
			List<EquipAttrChange.GemInfo>.Enumerator enumerator = list1.GetEnumerator();
			try {
				while (enumerator.MoveNext()) {
					EquipAttrChange.GemInfo instance = enumerator.Current;
					// Each gem is its own length-delimited entry under field 5. The header byte is
					// (5 << 3) | 2 = 42, and one header is written per element, not one for the
					// whole list.
					ProtoWriter.WriteFieldHeader(5, WireType.String, b);
					// StartSubItem reserves the length prefix and EndSubItem fills it in once the
					// nested fields are written. The three calls must stay in this order and
					// always come in pairs.
					SubItemToken token = ProtoWriter.StartSubItem((object) instance, b);
					ProtocolSeralizer.Write(instance, b);
					ProtoWriter.EndSubItem(token, b);
				}
			} finally {
				// The enumerator is disposed in finally, so it is released even if a nested write
				// throws.
				enumerator.Dispose();
			}
		}
		List<EquipAttrChange.WashInfo> list2 = a.washAttr;
		if (list2 != null) {
			List<EquipAttrChange.WashInfo>.Enumerator enumerator = list2.GetEnumerator();
			try {
				while (enumerator.MoveNext()) {
					EquipAttrChange.WashInfo instance = enumerator.Current;
					ProtoWriter.WriteFieldHeader(6, WireType.String, b);
					SubItemToken token = ProtoWriter.StartSubItem((object) instance, b);
					ProtocolSeralizer.Write(instance, b);
					ProtoWriter.EndSubItem(token, b);
				}
			} finally {
				enumerator.Dispose();
			}
		}
		int num5 = a.refineLv;
		if (num5 != 0) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt32(num5, b);
		}
		// Unknown fields kept from an earlier read are written back after the known ones. This
		// lets a message pass through with fields this code does not understand.
		ProtoWriter.AppendExtensionData((IExtensible) a, b);
	}

	static EquipAttrChange Read(EquipAttrChange a, ProtoReader b) {
		int num1;
		// ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
		// loop. Fields may arrive in any order, and a repeated scalar field overwrites the earlier
		// value.
		while ((num1 = b.ReadFieldHeader()) > 0) {
			int num2;
			if (num1 == 1) {
				// The instance is created lazily on the first field. It is registered with
				// NoteObject before any member is filled, as protobuf-net's reference tracking
				// expects.
				if (a == null) {
					EquipAttrChange instance = new EquipAttrChange();
					ProtoReader.NoteObject((object) instance, b);
					a = instance;
				}
				num2 = b.ReadInt32();
				a.cid = num2;
			} else {
				long num3;
				if (num1 == 2) {
					if (a == null) {
						EquipAttrChange instance = new EquipAttrChange();
						ProtoReader.NoteObject((object) instance, b);
						a = instance;
					}
					num3 = b.ReadInt64();
					a.eid = num3;
				} else if (num1 == 3) {
					if (a == null) {
						EquipAttrChange instance = new EquipAttrChange();
						ProtoReader.NoteObject((object) instance, b);
						a = instance;
					}
					num2 = b.ReadInt32();
					a.intenLv = num2;
				} else if (num1 == 4) {
					if (a == null) {
						EquipAttrChange instance = new EquipAttrChange();
						ProtoReader.NoteObject((object) instance, b);
						a = instance;
					}
					num2 = b.ReadInt32();
					a.washLv = num2;
				} else {
					List<EquipAttrChange.GemInfo> list1;
					SubItemToken token;
					if (num1 == 5) {
						if (a == null) {
							EquipAttrChange instance = new EquipAttrChange();
							ProtoReader.NoteObject((object) instance, b);
							a = instance;
						}
						list1 = a.gemList;
						if (list1 == null)
							list1 = new List<EquipAttrChange.GemInfo>();
						// Consecutive gem entries are read in one inner loop. TryReadFieldHeader
						// consumes the next header only when it has the same field number; any
						// other header is left for the outer loop.
						int fieldNumber = b.FieldNumber;
						do {
							List<EquipAttrChange.GemInfo> list2 = list1;
							token = ProtoReader.StartSubItem(b);
							EquipAttrChange.GemInfo instance = ProtocolSeralizer.Read((EquipAttrChange.GemInfo) null, b);
							ProtoReader.EndSubItem(token, b);
							list2.Add(instance);
						} while (b.TryReadFieldHeader(fieldNumber));
					} else if (num1 == 6) {
						if (a == null) {
							EquipAttrChange instance = new EquipAttrChange();
							ProtoReader.NoteObject((object) instance, b);
							a = instance;
						}
						List<EquipAttrChange.WashInfo> list2 = a.washAttr;
						if (list2 == null)
							list2 = new List<EquipAttrChange.WashInfo>();
						int fieldNumber = b.FieldNumber;
						do {
							List<EquipAttrChange.WashInfo> list3 = list2;
							token = ProtoReader.StartSubItem(b);
							EquipAttrChange.WashInfo instance = ProtocolSeralizer.Read((EquipAttrChange.WashInfo) null, b);
							ProtoReader.EndSubItem(token, b);
							list3.Add(instance);
						} while (b.TryReadFieldHeader(fieldNumber));
					} else if (num1 == 7) {
						if (a == null) {
							EquipAttrChange instance = new EquipAttrChange();
							ProtoReader.NoteObject((object) instance, b);
							a = instance;
						}
						num2 = b.ReadInt32();
						a.refineLv = num2;
					} else {
						// An unrecognised field number is copied raw into the extension data
						// instead of being dropped. That is what lets the writer append it again.
						if (a == null) {
							EquipAttrChange instance = new EquipAttrChange();
							ProtoReader.NoteObject((object) instance, b);
							a = instance;
						}
						b.AppendExtensionData((IExtensible) a);
					}
				}
			}
		}
		// A message with no fields still yields a default instance, never null.
		if (a == null) {
			EquipAttrChange instance = new EquipAttrChange();
			ProtoReader.NoteObject((object) instance, b);
			a = instance;
		}
		return a;
	}

	/// <summary>
	/// Both gem fields are always written, even at zero, so they are always present on the wire.
	/// </summary>
	static void Write(EquipAttrChange.GemInfo a, ProtoWriter b) {
		if (((object) a).GetType() != typeof (EquipAttrChange.GemInfo))
			TypeModel.ThrowUnexpectedSubtype(typeof (EquipAttrChange.GemInfo), ((object) a).GetType());
		int num1 = a.gemPos;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(num1, b);
		int num2 = a.isKill;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
		ProtoWriter.WriteInt32(num2, b);
		ProtoWriter.AppendExtensionData((IExtensible) a, b);
	}

	static EquipAttrChange.GemInfo Read(EquipAttrChange.GemInfo a, ProtoReader b) {
		int num;
		while ((num = b.ReadFieldHeader()) > 0) {
			if (num == 1) {
				if (a == null) {
					EquipAttrChange.GemInfo instance = new EquipAttrChange.GemInfo();
					ProtoReader.NoteObject((object) instance, b);
					a = instance;
				}
				int num1 = b.ReadInt32();
				a.gemPos = num1;
			} else if (num == 2) {
				if (a == null) {
					EquipAttrChange.GemInfo instance = new EquipAttrChange.GemInfo();
					ProtoReader.NoteObject((object) instance, b);
					a = instance;
				}
				int num1 = b.ReadInt32();
				a.isKill = num1;
			} else {
				if (a == null) {
					EquipAttrChange.GemInfo instance = new EquipAttrChange.GemInfo();
					ProtoReader.NoteObject((object) instance, b);
					a = instance;
				}
				b.AppendExtensionData((IExtensible) a);
			}
		}
		if (a == null) {
			EquipAttrChange.GemInfo instance = new EquipAttrChange.GemInfo();
			ProtoReader.NoteObject((object) instance, b);
			a = instance;
		}
		return a;
	}

	static void Write(EquipAttrChange.WashInfo a, ProtoWriter b) {
		if (((object) a).GetType() != typeof (EquipAttrChange.WashInfo))
			TypeModel.ThrowUnexpectedSubtype(typeof (EquipAttrChange.WashInfo), ((object) a).GetType());
		int num1 = a.attrPos;
		if (num1 != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num1, b);
		}

		string str = a.attrName;
		// A null or empty name is not written. After a round trip it reads back as the constructor
		// default.
		if (str != null && str != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(str, b);
		}

		int num2 = a.attrValue;
		if (num2 != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}

		int num3 = a.star;
		if (num3 != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}

		ProtoWriter.AppendExtensionData((IExtensible) a, b);
	}

	/// <summary>
	/// Reads one wash entry. Fields missing from the message keep their constructor defaults.
	/// </summary>
	static EquipAttrChange.WashInfo Read(EquipAttrChange.WashInfo a, ProtoReader b) {
		int num1;
		while ((num1 = b.ReadFieldHeader()) > 0) {
			int num2;
			if (num1 == 1) {
				if (a == null) {
					EquipAttrChange.WashInfo instance = new EquipAttrChange.WashInfo();
					ProtoReader.NoteObject((object) instance, b);
					a = instance;
				}
				num2 = b.ReadInt32();
				a.attrPos = num2;
			} else if (num1 == 2) {
				if (a == null) {
					EquipAttrChange.WashInfo instance = new EquipAttrChange.WashInfo();
					ProtoReader.NoteObject((object) instance, b);
					a = instance;
				}
				string str = b.ReadString();
				// A null result leaves the current name unchanged.
				if (str != null)
					a.attrName = str;
			} else if (num1 == 3) {
				if (a == null) {
					EquipAttrChange.WashInfo instance = new EquipAttrChange.WashInfo();
					ProtoReader.NoteObject((object) instance, b);
					a = instance;
				}
				num2 = b.ReadInt32();
				a.attrValue = num2;
			} else if (num1 == 4) {
				if (a == null) {
					EquipAttrChange.WashInfo instance = new EquipAttrChange.WashInfo();
					ProtoReader.NoteObject((object) instance, b);
					a = instance;
				}
				num2 = b.ReadInt32();
				a.star = num2;
			} else {
				if (a == null) {
					EquipAttrChange.WashInfo instance = new EquipAttrChange.WashInfo();
					ProtoReader.NoteObject((object) instance, b);
					a = instance;
				}
				b.AppendExtensionData((IExtensible) a);
			}
		}
		if (a == null) {
			EquipAttrChange.WashInfo instance = new EquipAttrChange.WashInfo();
			ProtoReader.NoteObject((object) instance, b);
			a = instance;
		}
		return a;
	}

	/// <summary>
	/// Writes one equipment record. id and tempID (fields 1 and 2) are always written. The other
	/// scalars are written only when non-zero, and lists only when non-null.
	/// </summary>
	static void Write(global::netData.EquipData a, ProtoBuf.ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(global::netData.EquipData))
			TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.EquipData), ((object)a).GetType());
		long num1 = a.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt64(num1, b);
		int num2 = a.tempID;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
		ProtoWriter.WriteInt32(num2, b);
		int num3 = a.intenLv;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		int num4 = a.fightValue;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num4, b);
		}
		List<EquipData.GemData> list1 = a.gemList;
		if (list1 != null)
		{
			List<EquipData.GemData>.Enumerator enumerator = list1.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					EquipData.GemData instance = enumerator.Current;
					ProtoWriter.WriteFieldHeader(5, WireType.String, b);
					SubItemToken token = ProtoWriter.StartSubItem((object)instance, b);
					ProtocolSeralizer.Write(instance, b);
					ProtoWriter.EndSubItem(token, b);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		List<EquipData.AttrData> list2 = a.appraiseAttr;
		if (list2 != null)
		{
			List<EquipData.AttrData>.Enumerator enumerator = list2.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					EquipData.AttrData instance = enumerator.Current;
					ProtoWriter.WriteFieldHeader(6, WireType.String, b);
					SubItemToken token = ProtoWriter.StartSubItem((object)instance, b);
					ProtocolSeralizer.Write(instance, b);
					ProtoWriter.EndSubItem(token, b);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		long  num5 = a.heroId;
		// heroId is compared with a 64-bit zero. A zero id is not sent and reads back as the
		// default.
		if (num5 != 0L)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt64(num5, b);
		}
		List<EquipData.WashData> list3 = a.washAttr;
		if (list3 != null)
		{
			List<EquipData.WashData>.Enumerator enumerator = list3.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					global::netData.EquipData.WashData instance = enumerator.Current;
					ProtoWriter.WriteFieldHeader(8, WireType.String, b);
					SubItemToken token = ProtoWriter.StartSubItem((object)instance, b);
					ProtocolSeralizer.Write(instance, b);
					ProtoWriter.EndSubItem(token, b);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		int num6 = a.refineLv;
		if (num6 != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
			ProtoWriter.WriteInt32(num6, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)a, b);
	}

	/// <summary>
	/// Reads one equipment record using the writer's numbering: field 5 holds gems, 6 appraised
	/// attributes and 8 wash attributes. Field 7 is a 64-bit value.
	/// </summary>
	static netData.EquipData Read(netData.EquipData a, ProtoBuf.ProtoReader b)
	{
		int num1;
		while ((num1 = b.ReadFieldHeader()) > 0)
		{
			if (num1 == 1)
			{
				if (a == null)
				{
					netData.EquipData instance = new netData.EquipData();
					ProtoReader.NoteObject((object)instance, b);
					a = instance;
				}
				long num2 = b.ReadInt64();
				a.id = num2;
			}
			else if (num1 == 2)
			{
				if (a == null)
				{
					netData.EquipData instance = new netData.EquipData();
					ProtoReader.NoteObject((object)instance, b);
					a = instance;
				}
				int num2 = b.ReadInt32();
				a.tempID = num2;
			}
			else if (num1 == 3)
			{
				if (a == null)
				{
					netData.EquipData instance = new netData.EquipData();
					ProtoReader.NoteObject((object)instance, b);
					a = instance;
				}
				int num2 = b.ReadInt32();
				a.intenLv = num2;
			}
			else if (num1 == 4)
			{
				if (a == null)
				{
					netData.EquipData instance = new netData.EquipData();
					ProtoReader.NoteObject((object)instance, b);
					a = instance;
				}
				int num2 = b.ReadInt32();
				a.fightValue = num2;
			}
			else
			{
				List<netData.EquipData.GemData> list1;
				SubItemToken token;
				if (num1 == 5)
				{
					if (a == null)
					{
						netData.EquipData instance = new netData.EquipData();
						ProtoReader.NoteObject((object)instance, b);
						a = instance;
					}
					list1 = a.gemList;
					if (list1 == null)
						list1 = new List<EquipData.GemData>();
					int fieldNumber = b.FieldNumber;
					do
					{
						List<EquipData.GemData> list2 = list1;
						token = ProtoReader.StartSubItem(b);
						EquipData.GemData instance = ProtocolSeralizer.Read((EquipData.GemData)null, b);
						ProtoReader.EndSubItem(token, b);
						list2.Add(instance);
					} while (b.TryReadFieldHeader(fieldNumber));
				}
				else if (num1 == 6)
				{
					if (a == null)
					{
						netData.EquipData instance = new netData.EquipData();
						ProtoReader.NoteObject((object)instance, b);
						a = instance;
					}
					List<EquipData.AttrData> list2 = a.appraiseAttr;
					if (list2 == null)
						list2 = new List<EquipData.AttrData>();
					int fieldNumber = b.FieldNumber;
					do
					{
						List<EquipData.AttrData> list3 = list2;
						token = ProtoReader.StartSubItem(b);
						EquipData.AttrData instance = ProtocolSeralizer.Read((EquipData.AttrData)null, b);
						ProtoReader.EndSubItem(token, b);
						list3.Add(instance);
					} while (b.TryReadFieldHeader(fieldNumber));
				}
				else if (num1 == 7)
				{
					if (a == null)
					{
						netData.EquipData instance = new netData.EquipData();
						ProtoReader.NoteObject((object)instance, b);
						a = instance;
					}
					long num2 = b.ReadInt64();
					a.heroId = num2;
				}
				else if (num1 == 8)
				{
					if (a == null)
					{
						netData.EquipData instance = new netData.EquipData();
						ProtoReader.NoteObject((object)instance, b);
						a = instance;
					}
					List<EquipData.WashData> list2 = a.washAttr;
					if (list2 == null)
						list2 = new List<EquipData.WashData>();
					int fieldNumber = b.FieldNumber;
					do
					{
						List<EquipData.WashData> list3 = list2;
						token = ProtoReader.StartSubItem(b);
						EquipData.WashData instance = ProtocolSeralizer.Read((EquipData.WashData)null, b);
						ProtoReader.EndSubItem(token, b);
						list3.Add(instance);
					} while (b.TryReadFieldHeader(fieldNumber));
				}
				else if (num1 == 9)
				{
					if (a == null)
					{
						netData.EquipData instance = new netData.EquipData();
						ProtoReader.NoteObject((object)instance, b);
						a = instance;
					}
					int num2 = b.ReadInt32();
					a.refineLv = num2;
				}
				else
				{
					if (a == null)
					{
						netData.EquipData instance = new netData.EquipData();
						ProtoReader.NoteObject((object)instance, b);
						a = instance;
					}
					b.AppendExtensionData((IExtensible)a);
				}
			}
		}
		if (a == null)
		{
			netData.EquipData instance = new netData.EquipData();
			ProtoReader.NoteObject((object)instance, b);
			a = instance;
		}
		return a;
	}

	/// <summary>
	/// attrPos is always written, so a position of 0 is still sent as an explicit field.
	/// </summary>
	static void Write(netData.EquipData.AttrData a, ProtoBuf.ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(netData.EquipData.AttrData))
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.EquipData.AttrData), ((object)a).GetType());
		int num1 = a.attrPos;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(num1, b);
		string str = a.attrName;
		// An empty name is still written here as a zero-length string; only null is skipped.
		if (str != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(str, b);
		}
		int num2 = a.attrValue;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		int num3 = a.attrMax;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)a, b);
	}

	static netData.EquipData.AttrData Read(netData.EquipData.AttrData a, ProtoBuf.ProtoReader b)
	{
		int num1;
		while ((num1 = b.ReadFieldHeader()) > 0)
		{
			if (num1 == 1)
			{
				if (a == null)
				{
					netData.EquipData.AttrData instance = new netData.EquipData.AttrData();
					ProtoReader.NoteObject((object)instance, b);
					a = instance;
				}
				int num2 = b.ReadInt32();
				a.attrPos = num2;
			}
			else if (num1 == 2)
			{
				if (a == null)
				{
					netData.EquipData.AttrData instance = new netData.EquipData.AttrData();
					ProtoReader.NoteObject((object)instance, b);
					a = instance;
				}
				string str = b.ReadString();
				if (str != null)
					a.attrName = str;
			}
			else if (num1 == 3)
			{
				if (a == null)
				{
					netData.EquipData.AttrData instance = new netData.EquipData.AttrData();
					ProtoReader.NoteObject((object)instance, b);
					a = instance;
				}
				int num2 = b.ReadInt32();
				a.attrValue = num2;
			}
			else if (num1 == 4)
			{
				if (a == null)
				{
					netData.EquipData.AttrData instance = new netData.EquipData.AttrData();
					ProtoReader.NoteObject((object)instance, b);
					a = instance;
				}
				int num2 = b.ReadInt32();
				a.attrMax = num2;
			}
			else
			{
				if (a == null)
				{
					netData.EquipData.AttrData instance = new netData.EquipData.AttrData();
					ProtoReader.NoteObject((object)instance, b);
					a = instance;
				}
				b.AppendExtensionData((IExtensible)a);
			}
		}
		if (a == null)
		{
			netData.EquipData.AttrData instance = new netData.EquipData.AttrData();
			ProtoReader.NoteObject((object)instance, b);
			a = instance;
		}
		return a;
	}

	/// <summary>
	/// Both gem fields are always written. A zero tempId still costs one header byte and one value
	/// byte.
	/// </summary>
	static void Write(netData.EquipData.GemData a, ProtoBuf.ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(netData.EquipData.GemData))
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.EquipData.GemData), ((object)a).GetType());
		int num1 = a.gemPos;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(num1, b);
		int num2 = a.tempId;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
		ProtoWriter.WriteInt32(num2, b);
		ProtoWriter.AppendExtensionData((IExtensible)a, b);
	}

	static netData.EquipData.GemData Read(netData.EquipData.GemData a, ProtoBuf.ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					netData.EquipData.GemData instance = new netData.EquipData.GemData();
					ProtoReader.NoteObject((object)instance, b);
					a = instance;
				}
				int num1 = b.ReadInt32();
				a.gemPos = num1;
			}
			else if (num == 2)
			{
				if (a == null)
				{
					netData.EquipData.GemData instance = new netData.EquipData.GemData();
					ProtoReader.NoteObject((object)instance, b);
					a = instance;
				}
				int num1 = b.ReadInt32();
				a.tempId = num1;
			}
			else
			{
				if (a == null)
				{
					netData.EquipData.GemData instance = new netData.EquipData.GemData();
					ProtoReader.NoteObject((object)instance, b);
					a = instance;
				}
				b.AppendExtensionData((IExtensible)a);
			}
		}
		if (a == null)
		{
			netData.EquipData.GemData instance = new netData.EquipData.GemData();
			ProtoReader.NoteObject((object)instance, b);
			a = instance;
		}
		return a;
	}

	static void Write(netData.EquipData.WashData a, ProtoBuf.ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(netData.EquipData.WashData))
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.EquipData.WashData),
				((object)a).GetType());
		int num1 = a.attrPos;
		if (num1 != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num1, b);
		}
		string str1 = a.attrName;
		if (str1 != null && str1 != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(str1, b);
		}
		int num2 = a.attrValue;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		int num3 = a.star;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		// Fields 5 to 7 follow the same skip-at-default rule as fields 2 to 4.
		string str2 = a.attrNameRef;
		if (str2 != null && str2 != "")
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, b);
			ProtoWriter.WriteString(str2, b);
		}
		int num4 = a.attrValueRef;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt32(num4, b);
		}
		int num5 = a.starRef;
		if (num5 != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt32(num5, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)a, b);
	}
}
