/*
 * Hand-written protobuf-net serialization for the EquipAttrChange and EquipData messages and their
 * nested entry types, as part of the partial ProtocolSeralizer type model. Each Write method first
 * rejects subtypes. It then emits fields in ascending field-number order, skips zero or empty
 * optional values, and frames each repeated entry as a length-delimited sub-item written by the
 * matching Write overload. Each Read method loops over field headers until the reader reports the
 * end of the current message or sub-item, creates the target object when it reads the first field,
 * and hands repeated entries to the matching nested Read overload. Field numbers the Read methods
 * do not recognise are stored as extension data, and every Write appends that data after the known
 * fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using netData;

public sealed partial class ProtocolSeralizer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Fields 1 and 2 are written even when zero, so a zero cid or eid still costs bytes on the
	/// wire. Fields 3, 4 and 7 are omitted at zero, and Read then leaves them as a new object holds
	/// them.
	/// </summary>
	static void Write(netData.EquipAttrChange obj, ProtoWriter writer) {
		// This is an exact type check: a derived instance throws here instead of being written
		// with only the base fields.
		if (((object) obj).GetType() != typeof (EquipAttrChange))
			TypeModel.ThrowUnexpectedSubtype(typeof (EquipAttrChange), ((object) obj).GetType());
		int num1 = obj.cid;
		// This is the varint header for field 1; its tag byte is (1 << 3) | 0 = 8.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// Following the protobuf int32 encoding, a negative cid is sign-extended to a 10-byte
		// varint, while small positive values take one or two bytes.
		ProtoWriter.WriteInt32(num1, writer);
		long num2 = obj.eid;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num2, writer);
		int num3 = obj.intenLv;
		// Zero is the protobuf default, so it is skipped to keep the message short. For example,
		// intenLv 0 writes nothing, and intenLv 5 writes bytes 24, 5.
		if (num3 != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num3, writer);
		}
		int num4 = obj.washLv;
		if (num4 != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num4, writer);
		}
		// Each GemInfo becomes its own field-5 record. A null list and an empty list both write
		// nothing, so the reader cannot tell them apart.
		List<EquipAttrChange.GemInfo> list1 = obj.gemList;
		if (list1 != null) {
			List<EquipAttrChange.GemInfo>.Enumerator enumerator = list1.GetEnumerator();
			try {
				while (enumerator.MoveNext()) {
					EquipAttrChange.GemInfo instance = enumerator.Current;
					// WireType.String marks a length-delimited payload; the tag byte is (5 << 3) |
					// 2 = 42.
					ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
					// StartSubItem reserves the length prefix, and EndSubItem fills it in once the
					// nested Write has produced the body. The two calls must therefore bracket
					// exactly one nested message.
					SubItemToken token = ProtoWriter.StartSubItem((object) instance, writer);
					ProtocolSeralizer.Write(instance, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			} finally {
				// Dispose runs in the finally block, so the enumerator is released even if a
				// nested Write throws partway through the list.
				enumerator.Dispose();
			}
		}
		// washAttr entries use the same per-entry framing under field 6, with tag byte (6 << 3) |
		// 2 = 50.
		List<EquipAttrChange.WashInfo> list2 = obj.washAttr;
		if (list2 != null) {
			List<EquipAttrChange.WashInfo>.Enumerator enumerator = list2.GetEnumerator();
			try {
				while (enumerator.MoveNext()) {
					EquipAttrChange.WashInfo instance = enumerator.Current;
					ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem((object) instance, writer);
					ProtocolSeralizer.Write(instance, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			} finally {
				enumerator.Dispose();
			}
		}
		int num5 = obj.refineLv;
		if (num5 != 0) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num5, writer);
		}
		// Extension data is appended last, so unknown fields captured by an earlier Read are
		// re-emitted after all known fields.
		ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
	}

	/// <summary>
	/// obj may be passed in so that fields merge into an existing instance. When obj is null, the
	/// object is created on the first field, of any number, and registered with the reader through
	/// NoteObject before anything is assigned to it.
	/// </summary>
	static EquipAttrChange Read(EquipAttrChange obj, ProtoReader reader) {
		int num1;
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, and
		// that ends the loop.
		while ((num1 = reader.ReadFieldHeader()) > 0) {
			int num2;
			if (num1 == 1) {
				if (obj == null) {
					EquipAttrChange instance = new EquipAttrChange();
					ProtoReader.NoteObject((object) instance, reader);
					obj = instance;
				}
				// A repeated field 1 overwrites the earlier value, so the last value wins, as
				// protobuf scalar rules expect.
				num2 = reader.ReadInt32();
				obj.cid = num2;
			} else {
				long num3;
				if (num1 == 2) {
					if (obj == null) {
						EquipAttrChange instance = new EquipAttrChange();
						ProtoReader.NoteObject((object) instance, reader);
						obj = instance;
					}
					num3 = reader.ReadInt64();
					obj.eid = num3;
				} else if (num1 == 3) {
					if (obj == null) {
						EquipAttrChange instance = new EquipAttrChange();
						ProtoReader.NoteObject((object) instance, reader);
						obj = instance;
					}
					num2 = reader.ReadInt32();
					obj.intenLv = num2;
				} else if (num1 == 4) {
					if (obj == null) {
						EquipAttrChange instance = new EquipAttrChange();
						ProtoReader.NoteObject((object) instance, reader);
						obj = instance;
					}
					num2 = reader.ReadInt32();
					obj.washLv = num2;
				} else {
					List<EquipAttrChange.GemInfo> list1;
					SubItemToken token;
					if (num1 == 5) {
						if (obj == null) {
							EquipAttrChange instance = new EquipAttrChange();
							ProtoReader.NoteObject((object) instance, reader);
							obj = instance;
						}
						list1 = obj.gemList;
						if (list1 == null)
							list1 = new List<EquipAttrChange.GemInfo>();
						// The current field number is kept so that TryReadFieldHeader consumes
						// consecutive entries of the same field in one pass. A header with a
						// different number ends the inner loop and returns it to the outer header
						// loop.
						int fieldNumber = reader.FieldNumber;
						do {
							// StartSubItem reads the length prefix and limits the nested Read to
							// that many bytes, so the nested header loop stops at the end of the
							// entry. EndSubItem then restores the outer limit.
							token = ProtoReader.StartSubItem(reader);
							// Passing null makes the nested Read build a fresh GemInfo for every
							// entry.
							EquipAttrChange.GemInfo instance = ProtocolSeralizer.Read((EquipAttrChange.GemInfo) null, reader);
							ProtoReader.EndSubItem(token, reader);
							list1.Add(instance);
						} while (reader.TryReadFieldHeader(fieldNumber));
					} else if (num1 == 6) {
						if (obj == null) {
							EquipAttrChange instance = new EquipAttrChange();
							ProtoReader.NoteObject((object) instance, reader);
							obj = instance;
						}
						List<EquipAttrChange.WashInfo> list2 = obj.washAttr;
						if (list2 == null)
							list2 = new List<EquipAttrChange.WashInfo>();
						int fieldNumber = reader.FieldNumber;
						do {
							token = ProtoReader.StartSubItem(reader);
							EquipAttrChange.WashInfo instance = ProtocolSeralizer.Read((EquipAttrChange.WashInfo) null, reader);
							ProtoReader.EndSubItem(token, reader);
							list2.Add(instance);
						} while (reader.TryReadFieldHeader(fieldNumber));
					} else if (num1 == 7) {
						if (obj == null) {
							EquipAttrChange instance = new EquipAttrChange();
							ProtoReader.NoteObject((object) instance, reader);
							obj = instance;
						}
						num2 = reader.ReadInt32();
						obj.refineLv = num2;
					} else {
						// Any field number other than 1 to 7 lands here, including numbers added
						// to the schema later.
						if (obj == null) {
							EquipAttrChange instance = new EquipAttrChange();
							ProtoReader.NoteObject((object) instance, reader);
							obj = instance;
						}
						// The unknown field is kept in obj's extension data instead of being
						// discarded, so Write can send it on through AppendExtensionData.
						reader.AppendExtensionData((IExtensible) obj);
					}
				}
			}
		}
		// A payload with no fields at all, such as a zero-length sub-item, still yields a new
		// registered instance rather than null.
		if (obj == null) {
			EquipAttrChange instance = new EquipAttrChange();
			ProtoReader.NoteObject((object) instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// Both fields are always written, unlike the optional scalars of the outer message. For
	/// example, gemPos 0 and isKill 0 still produce bytes 8, 0, 16, 0.
	/// </summary>
	static void Write(EquipAttrChange.GemInfo obj, ProtoWriter writer) {
		if (((object) obj).GetType() != typeof (EquipAttrChange.GemInfo))
			TypeModel.ThrowUnexpectedSubtype(typeof (EquipAttrChange.GemInfo), ((object) obj).GetType());
		int num1 = obj.gemPos;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num1, writer);
		int num2 = obj.isKill;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num2, writer);
		ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
	}

	/// <summary>
	/// This follows the same loop as the outer Read. Only fields 1 and 2 are mapped, and anything
	/// else goes to extension data; an empty sub-item returns a new GemInfo.
	/// </summary>
	static EquipAttrChange.GemInfo Read(EquipAttrChange.GemInfo obj, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			if (num == 1) {
				if (obj == null) {
					EquipAttrChange.GemInfo instance = new EquipAttrChange.GemInfo();
					ProtoReader.NoteObject((object) instance, reader);
					obj = instance;
				}
				int num1 = reader.ReadInt32();
				obj.gemPos = num1;
			} else if (num == 2) {
				if (obj == null) {
					EquipAttrChange.GemInfo instance = new EquipAttrChange.GemInfo();
					ProtoReader.NoteObject((object) instance, reader);
					obj = instance;
				}
				int num1 = reader.ReadInt32();
				obj.isKill = num1;
			} else {
				if (obj == null) {
					EquipAttrChange.GemInfo instance = new EquipAttrChange.GemInfo();
					ProtoReader.NoteObject((object) instance, reader);
					obj = instance;
				}
				reader.AppendExtensionData((IExtensible) obj);
			}
		}
		if (obj == null) {
			EquipAttrChange.GemInfo instance = new EquipAttrChange.GemInfo();
			ProtoReader.NoteObject((object) instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// Every field here is optional: zero integers and null or empty strings are skipped. An
	/// all-default WashInfo therefore becomes a zero-length sub-item, apart from any extension
	/// data.
	/// </summary>
	static void Write(EquipAttrChange.WashInfo obj, ProtoWriter writer) {
		if (((object) obj).GetType() != typeof (EquipAttrChange.WashInfo))
			TypeModel.ThrowUnexpectedSubtype(typeof (EquipAttrChange.WashInfo), ((object) obj).GetType());
		int num1 = obj.attrPos;
		if (num1 != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num1, writer);
		}

		string str = obj.attrName;
		// Null and empty strings are both skipped, so after a round trip attrName holds whatever a
		// new WashInfo starts with.
		if (str != null && str != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			// WriteString emits the length of the UTF-8 bytes followed by the bytes; the tag byte
			// is (2 << 3) | 2 = 18.
			ProtoWriter.WriteString(str, writer);
		}

		int num2 = obj.attrValue;
		if (num2 != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num2, writer);
		}

		int num3 = obj.star;
		if (num3 != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num3, writer);
		}

		ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
	}

	/// <summary>
	/// Fields 1 to 4 map to attrPos, attrName, attrValue and star. Other numbers go to extension
	/// data, and reading ends when the sub-item limit is reached.
	/// </summary>
	static EquipAttrChange.WashInfo Read(EquipAttrChange.WashInfo obj, ProtoReader reader) {
		int num1;
		while ((num1 = reader.ReadFieldHeader()) > 0) {
			int num2;
			if (num1 == 1) {
				if (obj == null) {
					EquipAttrChange.WashInfo instance = new EquipAttrChange.WashInfo();
					ProtoReader.NoteObject((object) instance, reader);
					obj = instance;
				}
				num2 = reader.ReadInt32();
				obj.attrPos = num2;
			} else if (num1 == 2) {
				if (obj == null) {
					EquipAttrChange.WashInfo instance = new EquipAttrChange.WashInfo();
					ProtoReader.NoteObject((object) instance, reader);
					obj = instance;
				}
				string str = reader.ReadString();
				// A null result from ReadString leaves the current attrName untouched instead of
				// clearing it.
				if (str != null)
					obj.attrName = str;
			} else if (num1 == 3) {
				if (obj == null) {
					EquipAttrChange.WashInfo instance = new EquipAttrChange.WashInfo();
					ProtoReader.NoteObject((object) instance, reader);
					obj = instance;
				}
				num2 = reader.ReadInt32();
				obj.attrValue = num2;
			} else if (num1 == 4) {
				if (obj == null) {
					EquipAttrChange.WashInfo instance = new EquipAttrChange.WashInfo();
					ProtoReader.NoteObject((object) instance, reader);
					obj = instance;
				}
				num2 = reader.ReadInt32();
				obj.star = num2;
			} else {
				if (obj == null) {
					EquipAttrChange.WashInfo instance = new EquipAttrChange.WashInfo();
					ProtoReader.NoteObject((object) instance, reader);
					obj = instance;
				}
				reader.AppendExtensionData((IExtensible) obj);
			}
		}
		if (obj == null) {
			EquipAttrChange.WashInfo instance = new EquipAttrChange.WashInfo();
			ProtoReader.NoteObject((object) instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// The layout rules match EquipAttrChange: fields 1 and 2 are always written, scalars 3, 4, 7
	/// and 9 are omitted at zero, and the repeated message fields 5, 6 and 8 are framed one entry
	/// at a time.
	/// </summary>
	static void Write(global::netData.EquipData obj, ProtoBuf.ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(global::netData.EquipData))
			TypeModel.ThrowUnexpectedSubtype(typeof(global::netData.EquipData), ((object)obj).GetType());
		// id is a 64-bit varint, so even a zero id costs two bytes: tag 8 and value 0.
		long num1 = obj.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num1, writer);
		int num2 = obj.tempID;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num2, writer);
		int num3 = obj.intenLv;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num3, writer);
		}
		int num4 = obj.fightValue;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num4, writer);
		}
		List<EquipData.GemData> list1 = obj.gemList;
		if (list1 != null)
		{
			List<EquipData.GemData>.Enumerator enumerator = list1.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					EquipData.GemData instance = enumerator.Current;
					ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem((object)instance, writer);
					ProtocolSeralizer.Write(instance, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		// Each AttrData entry is written as a field-6 sub-item, with the same empty-or-null
		// behaviour as the gem list.
		List<EquipData.AttrData> list2 = obj.appraiseAttr;
		if (list2 != null)
		{
			List<EquipData.AttrData>.Enumerator enumerator = list2.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					EquipData.AttrData instance = enumerator.Current;
					ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem((object)instance, writer);
					ProtocolSeralizer.Write(instance, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		// heroId is compared against 0L and omitted at zero. Otherwise it is written as a field-7
		// varint with tag byte 56.
		long  num5 = obj.heroId;
		if (num5 != 0L)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num5, writer);
		}
		// washAttr entries are written under field 8, with tag byte (8 << 3) | 2 = 66.
		List<EquipData.WashData> list3 = obj.washAttr;
		if (list3 != null)
		{
			List<EquipData.WashData>.Enumerator enumerator = list3.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					global::netData.EquipData.WashData instance = enumerator.Current;
					ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem((object)instance, writer);
					ProtocolSeralizer.Write(instance, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		// refineLv uses field 9, so its varint tag byte is (9 << 3) | 0 = 72.
		int num6 = obj.refineLv;
		if (num6 != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num6, writer);
		}
		ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	}

	/// <summary>
	/// This mirrors the Write field map. Each run of consecutive entries with the same number for
	/// fields 5, 6 or 8 is consumed by one inner do-while loop, and scalar fields between runs
	/// return control to the outer loop.
	/// </summary>
	static netData.EquipData Read(netData.EquipData obj, ProtoBuf.ProtoReader reader)
	{
		int num1;
		while ((num1 = reader.ReadFieldHeader()) > 0)
		{
			if (num1 == 1)
			{
				if (obj == null)
				{
					netData.EquipData instance = new netData.EquipData();
					ProtoReader.NoteObject((object)instance, reader);
					obj = instance;
				}
				long num2 = reader.ReadInt64();
				obj.id = num2;
			}
			else if (num1 == 2)
			{
				if (obj == null)
				{
					netData.EquipData instance = new netData.EquipData();
					ProtoReader.NoteObject((object)instance, reader);
					obj = instance;
				}
				int num2 = reader.ReadInt32();
				obj.tempID = num2;
			}
			else if (num1 == 3)
			{
				if (obj == null)
				{
					netData.EquipData instance = new netData.EquipData();
					ProtoReader.NoteObject((object)instance, reader);
					obj = instance;
				}
				int num2 = reader.ReadInt32();
				obj.intenLv = num2;
			}
			else if (num1 == 4)
			{
				if (obj == null)
				{
					netData.EquipData instance = new netData.EquipData();
					ProtoReader.NoteObject((object)instance, reader);
					obj = instance;
				}
				int num2 = reader.ReadInt32();
				obj.fightValue = num2;
			}
			else
			{
				List<netData.EquipData.GemData> list1;
				SubItemToken token;
				if (num1 == 5)
				{
					if (obj == null)
					{
						netData.EquipData instance = new netData.EquipData();
						ProtoReader.NoteObject((object)instance, reader);
						obj = instance;
					}
					list1 = obj.gemList;
					if (list1 == null)
						list1 = new List<EquipData.GemData>();
					// The field number is captured before the loop so that TryReadFieldHeader
					// stops as soon as the next header belongs to a different field.
					int fieldNumber = reader.FieldNumber;
					do
					{
						token = ProtoReader.StartSubItem(reader);
						EquipData.GemData instance = ProtocolSeralizer.Read((EquipData.GemData)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list1.Add(instance);
					} while (reader.TryReadFieldHeader(fieldNumber));
				}
				else if (num1 == 6)
				{
					if (obj == null)
					{
						netData.EquipData instance = new netData.EquipData();
						ProtoReader.NoteObject((object)instance, reader);
						obj = instance;
					}
					List<EquipData.AttrData> list2 = obj.appraiseAttr;
					if (list2 == null)
						list2 = new List<EquipData.AttrData>();
					// This follows the same pattern for field 6. Each AttrData entry is bounded by
					// its own StartSubItem and EndSubItem pair, so a short or malformed entry
					// cannot read into the next one.
					int fieldNumber = reader.FieldNumber;
					do
					{
						token = ProtoReader.StartSubItem(reader);
						EquipData.AttrData instance = ProtocolSeralizer.Read((EquipData.AttrData)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list2.Add(instance);
					} while (reader.TryReadFieldHeader(fieldNumber));
				}
				else if (num1 == 7)
				{
					if (obj == null)
					{
						netData.EquipData instance = new netData.EquipData();
						ProtoReader.NoteObject((object)instance, reader);
						obj = instance;
					}
					long num2 = reader.ReadInt64();
					obj.heroId = num2;
				}
				else if (num1 == 8)
				{
					if (obj == null)
					{
						netData.EquipData instance = new netData.EquipData();
						ProtoReader.NoteObject((object)instance, reader);
						obj = instance;
					}
					List<EquipData.WashData> list2 = obj.washAttr;
					if (list2 == null)
						list2 = new List<EquipData.WashData>();
					// This follows the same pattern for field 8, with each entry decoded by the
					// Read overload for EquipData.WashData.
					int fieldNumber = reader.FieldNumber;
					do
					{
						token = ProtoReader.StartSubItem(reader);
						EquipData.WashData instance = ProtocolSeralizer.Read((EquipData.WashData)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list2.Add(instance);
					} while (reader.TryReadFieldHeader(fieldNumber));
				}
				else if (num1 == 9)
				{
					if (obj == null)
					{
						netData.EquipData instance = new netData.EquipData();
						ProtoReader.NoteObject((object)instance, reader);
						obj = instance;
					}
					int num2 = reader.ReadInt32();
					obj.refineLv = num2;
				}
				else
				{
					// Field numbers other than 1 to 9 are kept as extension data on the EquipData.
					if (obj == null)
					{
						netData.EquipData instance = new netData.EquipData();
						ProtoReader.NoteObject((object)instance, reader);
						obj = instance;
					}
					reader.AppendExtensionData((IExtensible)obj);
				}
			}
		}
		// An empty EquipData payload still returns a new registered instance, so callers never get
		// null back from this method.
		if (obj == null)
		{
			netData.EquipData instance = new netData.EquipData();
			ProtoReader.NoteObject((object)instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// attrPos is always written. attrName is written whenever it is non-null, even when empty,
	/// which produces tag 18 followed by length 0. Integer fields 3 and 4 are omitted at zero.
	/// </summary>
	static void Write(netData.EquipData.AttrData obj, ProtoBuf.ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(netData.EquipData.AttrData))
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.EquipData.AttrData), ((object)obj).GetType());
		int num1 = obj.attrPos;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num1, writer);
		string str = obj.attrName;
		if (str != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(str, writer);
		}
		int num2 = obj.attrValue;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num2, writer);
		}
		int num3 = obj.attrMax;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num3, writer);
		}
		ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	}

	/// <summary>
	/// Fields 1 to 4 map to attrPos, attrName, attrValue and attrMax. A null string from ReadString
	/// leaves attrName as it was.
	/// </summary>
	static netData.EquipData.AttrData Read(netData.EquipData.AttrData obj, ProtoBuf.ProtoReader reader)
	{
		int num1;
		while ((num1 = reader.ReadFieldHeader()) > 0)
		{
			if (num1 == 1)
			{
				if (obj == null)
				{
					netData.EquipData.AttrData instance = new netData.EquipData.AttrData();
					ProtoReader.NoteObject((object)instance, reader);
					obj = instance;
				}
				int num2 = reader.ReadInt32();
				obj.attrPos = num2;
			}
			else if (num1 == 2)
			{
				if (obj == null)
				{
					netData.EquipData.AttrData instance = new netData.EquipData.AttrData();
					ProtoReader.NoteObject((object)instance, reader);
					obj = instance;
				}
				string str = reader.ReadString();
				if (str != null)
					obj.attrName = str;
			}
			else if (num1 == 3)
			{
				if (obj == null)
				{
					netData.EquipData.AttrData instance = new netData.EquipData.AttrData();
					ProtoReader.NoteObject((object)instance, reader);
					obj = instance;
				}
				int num2 = reader.ReadInt32();
				obj.attrValue = num2;
			}
			else if (num1 == 4)
			{
				if (obj == null)
				{
					netData.EquipData.AttrData instance = new netData.EquipData.AttrData();
					ProtoReader.NoteObject((object)instance, reader);
					obj = instance;
				}
				int num2 = reader.ReadInt32();
				obj.attrMax = num2;
			}
			else
			{
				if (obj == null)
				{
					netData.EquipData.AttrData instance = new netData.EquipData.AttrData();
					ProtoReader.NoteObject((object)instance, reader);
					obj = instance;
				}
				reader.AppendExtensionData((IExtensible)obj);
			}
		}
		if (obj == null)
		{
			netData.EquipData.AttrData instance = new netData.EquipData.AttrData();
			ProtoReader.NoteObject((object)instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// Both fields are always written, with no zero check. For example, gemPos 2 and tempId 0
	/// produce bytes 8, 2, 16, 0.
	/// </summary>
	static void Write(netData.EquipData.GemData obj, ProtoBuf.ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(netData.EquipData.GemData))
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.EquipData.GemData), ((object)obj).GetType());
		int num1 = obj.gemPos;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num1, writer);
		int num2 = obj.tempId;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num2, writer);
		ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	}

	/// <summary>
	/// This follows the same loop as the GemInfo Read, with field 2 mapped to tempId instead of
	/// isKill.
	/// </summary>
	static netData.EquipData.GemData Read(netData.EquipData.GemData obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					netData.EquipData.GemData instance = new netData.EquipData.GemData();
					ProtoReader.NoteObject((object)instance, reader);
					obj = instance;
				}
				int num1 = reader.ReadInt32();
				obj.gemPos = num1;
			}
			else if (num == 2)
			{
				if (obj == null)
				{
					netData.EquipData.GemData instance = new netData.EquipData.GemData();
					ProtoReader.NoteObject((object)instance, reader);
					obj = instance;
				}
				int num1 = reader.ReadInt32();
				obj.tempId = num1;
			}
			else
			{
				if (obj == null)
				{
					netData.EquipData.GemData instance = new netData.EquipData.GemData();
					ProtoReader.NoteObject((object)instance, reader);
					obj = instance;
				}
				reader.AppendExtensionData((IExtensible)obj);
			}
		}
		if (obj == null)
		{
			netData.EquipData.GemData instance = new netData.EquipData.GemData();
			ProtoReader.NoteObject((object)instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// The WashInfo field rules carry over to fields 1 to 4, and three more optional fields 5 to 7
	/// follow the same skip rules. For example, an empty attrNameRef with starRef 3 yields only
	/// bytes 56, 3 for those three fields.
	/// </summary>
	static void Write(netData.EquipData.WashData obj, ProtoBuf.ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(netData.EquipData.WashData))
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.EquipData.WashData),
				((object)obj).GetType());
		int num1 = obj.attrPos;
		if (num1 != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num1, writer);
		}
		string str1 = obj.attrName;
		if (str1 != null && str1 != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(str1, writer);
		}
		int num2 = obj.attrValue;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num2, writer);
		}
		int num3 = obj.star;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num3, writer);
		}
		string str2 = obj.attrNameRef;
		// Null and empty values of attrNameRef are both skipped, as with attrName above.
		if (str2 != null && str2 != "")
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(str2, writer);
		}
		int num4 = obj.attrValueRef;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num4, writer);
		}
		int num5 = obj.starRef;
		if (num5 != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num5, writer);
		}
		// Extension data is appended after field 7, so unknown fields captured by an earlier Read
		// follow every known field.
		ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	}
}
