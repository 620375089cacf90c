/*
 * Converts mail, attachment, map-selection, map-point and movement messages to and from the
 * protobuf wire format through protobuf-net's ProtoWriter and ProtoReader, as one part of the
 * ProtocolSeralizer type model. Each message type has a Write/Read pair. Nested messages are
 * handled by calling the inner type's pair between StartSubItem and EndSubItem: mailAdd drives
 * mailAdd.ItemList, MailsData drives MailBasicData, and MoveData drives MapPointData. Writers emit
 * fields in ascending number and mostly skip default values. Readers accept fields in any order,
 * create the target object lazily, and keep unknown fields as extension data so they survive a
 * later write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using netData;
public sealed partial class ProtocolSeralizer : TypeModel
{
	/// <summary>
	/// Writes mailAdd field by field. Strings are left out only when null, so an empty string is
	/// still written. Integers are left out when zero and pall when false.
	/// </summary>
	private static void Write(mailAdd value, ProtoWriter writer)
	{
		// Only an object whose runtime type is exactly mailAdd is accepted; any subclass is passed
		// to ThrowUnexpectedSubtype rather than written with this field list.
		if (value.GetType() != typeof(mailAdd))
		{
			ThrowUnexpectedSubtype(typeof(mailAdd), value.GetType());
		}
		string mtext = value.mtext;
		if (mtext != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(mtext, writer);
		}
		string mtitle = value.mtitle;
		if (mtitle != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(mtitle, writer);
		}
		int mmoney = value.mmoney;
		// Int32 values go out as variants, and a negative amount such as -1 still takes ten bytes
		// on the wire because protobuf sign-extends it to 64 bits.
		if (mmoney != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(mmoney, writer);
		}
		int mgold = value.mgold;
		if (mgold != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(mgold, writer);
		}
		int vip = value.vip;
		if (vip != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(vip, writer);
		}
		int gzi = value.gzi;
		if (gzi != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(gzi, writer);
		}
		int online = value.online;
		if (online != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(online, writer);
		}
		int mode = value.mode;
		if (mode != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(mode, writer);
		}
		List<mailAdd.ItemList> items = value.items;
		if (items != null)
		{
			// Each element gets its own field-9 header and length-delimited body, so three items
			// produce three separate field-9 entries rather than one packed block.
			foreach (mailAdd.ItemList item in items)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
				// StartSubItem and EndSubItem bracket the nested message so its length prefix can
				// be written around it; the two calls must stay paired around Write(item, writer).
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<string> roles = value.roles;
		if (roles != null)
		{
			// roles are written as one field-10 entry per string, the unpacked layout that the
			// reader's do-while loop consumes.
			foreach (string item2 in roles)
			{
				ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
				ProtoWriter.WriteString(item2, writer);
			}
		}
		bool pall = value.pall;
		if (pall)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(pall, writer);
		}
		List<string> pspList = value.pspList;
		if (pspList != null)
		{
			foreach (string item3 in pspList)
			{
				ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
				ProtoWriter.WriteString(item3, writer);
			}
		}
		// Fields that an earlier Read stored as extension data on this object are appended after
		// the known ones, so unknown fields pass through a read-then-write round trip.
		ProtoWriter.AppendExtensionData(value, writer);
	}
	/// <summary>
	/// Reads mailAdd until ReadFieldHeader returns zero or less, which marks the end of this
	/// message or sub-item. value may be null or an existing object to merge into. The null case is
	/// covered by creating an instance when the first field is seen.
	/// </summary>
	private static mailAdd Read(mailAdd value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// This lazy creation is repeated in every branch because any field may arrive
				// first; NoteObject registers the new object with the reader before its fields are
				// filled.
				if (value == null)
				{
					mailAdd mailAdd = new mailAdd();
					ProtoReader.NoteObject(mailAdd, reader);
					value = mailAdd;
				}
				string text = reader.ReadString();
				// A null string from the reader never overwrites a value already on the object.
				if (text != null)
				{
					value.mtext = text;
				}
				continue;
			}
			if (num == 2)
			{
				if (value == null)
				{
					mailAdd mailAdd2 = new mailAdd();
					ProtoReader.NoteObject(mailAdd2, reader);
					value = mailAdd2;
				}
				string text2 = reader.ReadString();
				if (text2 != null)
				{
					value.mtitle = text2;
				}
				continue;
			}
			if (num == 3)
			{
				if (value == null)
				{
					mailAdd mailAdd3 = new mailAdd();
					ProtoReader.NoteObject(mailAdd3, reader);
					value = mailAdd3;
				}
				// Scalars are simply overwritten, so if field 3 appears twice the last value wins.
				int mmoney = reader.ReadInt32();
				value.mmoney = mmoney;
				continue;
			}
			if (num == 4)
			{
				if (value == null)
				{
					mailAdd mailAdd4 = new mailAdd();
					ProtoReader.NoteObject(mailAdd4, reader);
					value = mailAdd4;
				}
				int mgold = reader.ReadInt32();
				value.mgold = mgold;
				continue;
			}
			if (num == 5)
			{
				if (value == null)
				{
					mailAdd mailAdd5 = new mailAdd();
					ProtoReader.NoteObject(mailAdd5, reader);
					value = mailAdd5;
				}
				int vip = reader.ReadInt32();
				value.vip = vip;
				continue;
			}
			if (num == 6)
			{
				if (value == null)
				{
					mailAdd mailAdd6 = new mailAdd();
					ProtoReader.NoteObject(mailAdd6, reader);
					value = mailAdd6;
				}
				int gzi = reader.ReadInt32();
				value.gzi = gzi;
				continue;
			}
			if (num == 7)
			{
				if (value == null)
				{
					mailAdd mailAdd7 = new mailAdd();
					ProtoReader.NoteObject(mailAdd7, reader);
					value = mailAdd7;
				}
				int online = reader.ReadInt32();
				value.online = online;
				continue;
			}
			if (num == 8)
			{
				if (value == null)
				{
					mailAdd mailAdd8 = new mailAdd();
					ProtoReader.NoteObject(mailAdd8, reader);
					value = mailAdd8;
				}
				int mode = reader.ReadInt32();
				value.mode = mode;
				continue;
			}
			if (num == 9)
			{
				if (value == null)
				{
					mailAdd mailAdd9 = new mailAdd();
					ProtoReader.NoteObject(mailAdd9, reader);
					value = mailAdd9;
				}
				List<mailAdd.ItemList> list = value.items;
				if (list == null)
				{
					list = new List<mailAdd.ItemList>();
				}
				// The field number is captured so the do-while loop can keep consuming consecutive
				// entries of the same field. TryReadFieldHeader advances only when the next header
				// matches. For example, three field-9 entries in a row are read in one pass, while
				// a field-9 entry that comes after a field-10 one re-enters this branch through
				// the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Each element is decoded into a fresh ItemList because null is passed as the
					// target, rather than merged into an existing element.
					mailAdd.ItemList itemList = Read((mailAdd.ItemList)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(itemList);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			if (num == 10)
			{
				if (value == null)
				{
					mailAdd mailAdd10 = new mailAdd();
					ProtoReader.NoteObject(mailAdd10, reader);
					value = mailAdd10;
				}
				List<string> list3 = value.roles;
				if (list3 == null)
				{
					list3 = new List<string>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					list3.Add(reader.ReadString());
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				continue;
			}
			if (num == 11)
			{
				if (value == null)
				{
					mailAdd mailAdd11 = new mailAdd();
					ProtoReader.NoteObject(mailAdd11, reader);
					value = mailAdd11;
				}
				bool flag = reader.ReadBoolean();
				value.pall = flag;
				continue;
			}
			// This test is inverted: every field number other than 1 through 12 lands here and is
			// stored as extension data, and only field 12 falls through to the code below.
			if (num != 12)
			{
				if (value == null)
				{
					mailAdd mailAdd12 = new mailAdd();
					ProtoReader.NoteObject(mailAdd12, reader);
					value = mailAdd12;
				}
				reader.AppendExtensionData(value);
				continue;
			}
			// Field 12 (pspList) is read with the same unpacked do-while pattern as roles.
			if (value == null)
			{
				mailAdd mailAdd13 = new mailAdd();
				ProtoReader.NoteObject(mailAdd13, reader);
				value = mailAdd13;
			}
			List<string> list4 = value.pspList;
			if (list4 == null)
			{
				list4 = new List<string>();
			}
			int fieldNumber3 = reader.FieldNumber;
			do
			{
				list4.Add(reader.ReadString());
			}
			while (reader.TryReadFieldHeader(fieldNumber3));
		}
		// A message with no fields at all, such as an empty sub-item, still returns a new mailAdd
		// rather than null.
		if (value == null)
		{
			mailAdd mailAdd14 = new mailAdd();
			ProtoReader.NoteObject(mailAdd14, reader);
			value = mailAdd14;
		}
		return value;
	}
	/// <summary>
	/// Unlike the other numbers in mailAdd, id and type are written even when zero, so fields 1 and
	/// 2 are always present on the wire for every ItemList.
	/// </summary>
	private static void Write(mailAdd.ItemList value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(mailAdd.ItemList))
		{
			ThrowUnexpectedSubtype(typeof(mailAdd.ItemList), value.GetType());
		}
		int id = value.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(id, writer);
		int type = value.type;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(type, writer);
		int num = value.num;
		// num is left out only when it equals 1, not 0, so a num of 0 is written. A decoded object
		// gets 1 back for an omitted field only if the type itself starts num at 1.
		if (num != 1)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}
	/// <summary>
	/// Uses the same lazy-create loop as the mailAdd reader; any field outside 1 to 3 goes to
	/// extension data. The mailAdd reader calls it with null, so each call builds a new ItemList.
	/// </summary>
	private static mailAdd.ItemList Read(mailAdd.ItemList value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					mailAdd.ItemList itemList = new mailAdd.ItemList();
					ProtoReader.NoteObject(itemList, reader);
					value = itemList;
				}
				int id = reader.ReadInt32();
				value.id = id;
				continue;
			}
			if (num == 2)
			{
				if (value == null)
				{
					mailAdd.ItemList itemList2 = new mailAdd.ItemList();
					ProtoReader.NoteObject(itemList2, reader);
					value = itemList2;
				}
				int type = reader.ReadInt32();
				value.type = type;
				continue;
			}
			if (num == 3)
			{
				if (value == null)
				{
					mailAdd.ItemList itemList3 = new mailAdd.ItemList();
					ProtoReader.NoteObject(itemList3, reader);
					value = itemList3;
				}
				int num2 = reader.ReadInt32();
				value.num = num2;
				continue;
			}
			if (value == null)
			{
				mailAdd.ItemList itemList4 = new mailAdd.ItemList();
				ProtoReader.NoteObject(itemList4, reader);
				value = itemList4;
			}
			reader.AppendExtensionData(value);
		}
		if (value == null)
		{
			mailAdd.ItemList itemList5 = new mailAdd.ItemList();
			ProtoReader.NoteObject(itemList5, reader);
			value = itemList5;
		}
		return value;
	}
	/// <summary>
	/// id is written as an Int64 variant even when zero. The three strings are skipped when null or
	/// empty, which is stricter than mailAdd's null-only test, so an empty sender reads back as
	/// whatever the object starts with.
	/// </summary>
	private static void Write(MailBasicData value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(MailBasicData))
		{
			ThrowUnexpectedSubtype(typeof(MailBasicData), value.GetType());
		}
		long id = value.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt64(id, writer);
		string sender = value.sender;
		if (sender != null && sender != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(sender, writer);
		}
		string mailTitle = value.mailTitle;
		if (mailTitle != null && mailTitle != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(mailTitle, writer);
		}
		long mailTime = value.mailTime;
		// mailTime is skipped only when exactly 0, so any other value, including a negative one,
		// is written as a ten-byte variant if negative.
		if (mailTime != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt64(mailTime, writer);
		}
		int mailRead = value.mailRead;
		if (mailRead != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(mailRead, writer);
		}
		int mailAttach = value.mailAttach;
		if (mailAttach != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(mailAttach, writer);
		}
		string mailText = value.mailText;
		if (mailText != null && mailText != "")
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteString(mailText, writer);
		}
		List<AwardData> awardList = value.awardList;
		if (awardList != null)
		{
			foreach (AwardData item in awardList)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}
	/// <summary>
	/// Fields 1 to 7 set scalars or non-null strings, field 8 reads AwardData entries, and any
	/// other number goes to extension data.
	/// </summary>
	private static MailBasicData Read(MailBasicData value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					MailBasicData mailBasicData = new MailBasicData();
					ProtoReader.NoteObject(mailBasicData, reader);
					value = mailBasicData;
				}
				long id = reader.ReadInt64();
				value.id = id;
				continue;
			}
			if (num == 2)
			{
				if (value == null)
				{
					MailBasicData mailBasicData2 = new MailBasicData();
					ProtoReader.NoteObject(mailBasicData2, reader);
					value = mailBasicData2;
				}
				string text = reader.ReadString();
				if (text != null)
				{
					value.sender = text;
				}
				continue;
			}
			if (num == 3)
			{
				if (value == null)
				{
					MailBasicData mailBasicData3 = new MailBasicData();
					ProtoReader.NoteObject(mailBasicData3, reader);
					value = mailBasicData3;
				}
				string text2 = reader.ReadString();
				if (text2 != null)
				{
					value.mailTitle = text2;
				}
				continue;
			}
			if (num == 4)
			{
				if (value == null)
				{
					MailBasicData mailBasicData4 = new MailBasicData();
					ProtoReader.NoteObject(mailBasicData4, reader);
					value = mailBasicData4;
				}
				long mailTime = reader.ReadInt64();
				value.mailTime = mailTime;
				continue;
			}
			if (num == 5)
			{
				if (value == null)
				{
					MailBasicData mailBasicData5 = new MailBasicData();
					ProtoReader.NoteObject(mailBasicData5, reader);
					value = mailBasicData5;
				}
				int mailRead = reader.ReadInt32();
				value.mailRead = mailRead;
				continue;
			}
			if (num == 6)
			{
				if (value == null)
				{
					MailBasicData mailBasicData6 = new MailBasicData();
					ProtoReader.NoteObject(mailBasicData6, reader);
					value = mailBasicData6;
				}
				int mailAttach = reader.ReadInt32();
				value.mailAttach = mailAttach;
				continue;
			}
			if (num == 7)
			{
				if (value == null)
				{
					MailBasicData mailBasicData7 = new MailBasicData();
					ProtoReader.NoteObject(mailBasicData7, reader);
					value = mailBasicData7;
				}
				string text3 = reader.ReadString();
				if (text3 != null)
				{
					value.mailText = text3;
				}
				continue;
			}
			if (num == 8)
			{
				if (value == null)
				{
					MailBasicData mailBasicData8 = new MailBasicData();
					ProtoReader.NoteObject(mailBasicData8, reader);
					value = mailBasicData8;
				}
				List<AwardData> list = value.awardList;
				if (list == null)
				{
					list = new List<AwardData>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Decoding of each entry is delegated to the AwardData overload with a null
					// target, so every entry becomes a new object.
					AwardData awardData = Read((AwardData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(awardData);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			if (value == null)
			{
				MailBasicData mailBasicData9 = new MailBasicData();
				ProtoReader.NoteObject(mailBasicData9, reader);
				value = mailBasicData9;
			}
			reader.AppendExtensionData(value);
		}
		if (value == null)
		{
			MailBasicData mailBasicData10 = new MailBasicData();
			ProtoReader.NoteObject(mailBasicData10, reader);
			value = mailBasicData10;
		}
		return value;
	}
	/// <summary>
	/// Writes three lists in order: add, update and delete. The first two are written as nested
	/// MailBasicData messages. delList ids are written as plain Int64 variants with one field-3
	/// header each, not as a packed block.
	/// </summary>
	private static void Write(MailsData value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(MailsData))
		{
			ThrowUnexpectedSubtype(typeof(MailsData), value.GetType());
		}
		List<MailBasicData> addList = value.addList;
		if (addList != null)
		{
			foreach (MailBasicData item in addList)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MailBasicData> updateList = value.updateList;
		if (updateList != null)
		{
			foreach (MailBasicData item2 in updateList)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token2 = ProtoWriter.StartSubItem(item2, writer);
				Write(item2, writer);
				ProtoWriter.EndSubItem(token2, writer);
			}
		}
		List<long> delList = value.delList;
		if (delList != null)
		{
			foreach (long item3 in delList)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt64(item3, writer);
			}
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}
	/// <summary>
	/// Fields 1 and 2 share the same nested-list pattern and differ only in the list they target.
	/// Field 3 accepts both list encodings, and any other field goes to extension data.
	/// </summary>
	private static MailsData Read(MailsData value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					MailsData mailsData = new MailsData();
					ProtoReader.NoteObject(mailsData, reader);
					value = mailsData;
				}
				List<MailBasicData> list = value.addList;
				if (list == null)
				{
					list = new List<MailBasicData>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					MailBasicData mailBasicData = Read((MailBasicData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(mailBasicData);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			if (num == 2)
			{
				if (value == null)
				{
					MailsData mailsData2 = new MailsData();
					ProtoReader.NoteObject(mailsData2, reader);
					value = mailsData2;
				}
				List<MailBasicData> list3 = value.updateList;
				if (list3 == null)
				{
					list3 = new List<MailBasicData>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					MailBasicData mailBasicData2 = Read((MailBasicData)null, reader);
					ProtoReader.EndSubItem(token2, reader);
					list3.Add(mailBasicData2);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				continue;
			}
			if (num == 3)
			{
				if (value == null)
				{
					MailsData mailsData3 = new MailsData();
					ProtoReader.NoteObject(mailsData3, reader);
					value = mailsData3;
				}
				List<long> list5 = value.delList;
				if (list5 == null)
				{
					list5 = new List<long>();
				}
				// delList accepts two encodings. A WireType.String header means a packed block,
				// for example a length of 3 holding ids 1, 2 and 3 as one-byte variants, which is
				// read until HasSubValue finds no more data inside the sub-item. Any other wire
				// type is the unpacked form, one id per header, as Write emits it.
				if (reader.WireType != WireType.String)
				{
					int fieldNumber3 = reader.FieldNumber;
					do
					{
						list5.Add(reader.ReadInt64());
					}
					while (reader.TryReadFieldHeader(fieldNumber3));
				}
				else
				{
					SubItemToken token3 = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(WireType.Variant, reader))
					{
						list5.Add(reader.ReadInt64());
					}
					ProtoReader.EndSubItem(token3, reader);
				}
				continue;
			}
			if (value == null)
			{
				MailsData mailsData4 = new MailsData();
				ProtoReader.NoteObject(mailsData4, reader);
				value = mailsData4;
			}
			reader.AppendExtensionData(value);
		}
		if (value == null)
		{
			MailsData mailsData5 = new MailsData();
			ProtoReader.NoteObject(mailsData5, reader);
			value = mailsData5;
		}
		return value;
	}
	/// <summary>
	/// mapId is skipped when zero, and each DistSelectData is written as its own field-2
	/// sub-message through that type's Write overload.
	/// </summary>
	private static void Write(MapDistSelectData value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(MapDistSelectData))
		{
			ThrowUnexpectedSubtype(typeof(MapDistSelectData), value.GetType());
		}
		int mapId = value.mapId;
		if (mapId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(mapId, writer);
		}
		List<DistSelectData> distList = value.distList;
		if (distList != null)
		{
			foreach (DistSelectData item in distList)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}
	/// <summary>
	/// Each field-2 entry is decoded into a new DistSelectData. Consecutive entries are taken in
	/// one do-while pass, and unknown fields go to extension data.
	/// </summary>
	private static MapDistSelectData Read(MapDistSelectData value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					MapDistSelectData mapDistSelectData = new MapDistSelectData();
					ProtoReader.NoteObject(mapDistSelectData, reader);
					value = mapDistSelectData;
				}
				int mapId = reader.ReadInt32();
				value.mapId = mapId;
				continue;
			}
			if (num == 2)
			{
				if (value == null)
				{
					MapDistSelectData mapDistSelectData2 = new MapDistSelectData();
					ProtoReader.NoteObject(mapDistSelectData2, reader);
					value = mapDistSelectData2;
				}
				List<DistSelectData> list = value.distList;
				if (list == null)
				{
					list = new List<DistSelectData>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					DistSelectData distSelectData = Read((DistSelectData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(distSelectData);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			if (value == null)
			{
				MapDistSelectData mapDistSelectData3 = new MapDistSelectData();
				ProtoReader.NoteObject(mapDistSelectData3, reader);
				value = mapDistSelectData3;
			}
			reader.AppendExtensionData(value);
		}
		if (value == null)
		{
			MapDistSelectData mapDistSelectData4 = new MapDistSelectData();
			ProtoReader.NoteObject(mapDistSelectData4, reader);
			value = mapDistSelectData4;
		}
		return value;
	}
	/// <summary>
	/// Coordinates are written as Fixed32, four bytes each, and skipped when equal to 0f. Because
	/// -0f == 0f in C#, a negative zero is left out as well.
	/// </summary>
	private static void Write(MapPointData value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(MapPointData))
		{
			ThrowUnexpectedSubtype(typeof(MapPointData), value.GetType());
		}
		float x = value.x;
		if (x != 0f)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(x, writer);
		}
		float y = value.y;
		if (y != 0f)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(y, writer);
		}
		float z = value.z;
		if (z != 0f)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(z, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}
	/// <summary>
	/// Reads x, y and z with ReadSingle; coordinates that are not present keep their current
	/// values, which matters when MoveData passes in an existing point to merge into.
	/// </summary>
	private static MapPointData Read(MapPointData value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					MapPointData mapPointData = new MapPointData();
					ProtoReader.NoteObject(mapPointData, reader);
					value = mapPointData;
				}
				float x = reader.ReadSingle();
				value.x = x;
				continue;
			}
			if (num == 2)
			{
				if (value == null)
				{
					MapPointData mapPointData2 = new MapPointData();
					ProtoReader.NoteObject(mapPointData2, reader);
					value = mapPointData2;
				}
				float y = reader.ReadSingle();
				value.y = y;
				continue;
			}
			if (num == 3)
			{
				if (value == null)
				{
					MapPointData mapPointData3 = new MapPointData();
					ProtoReader.NoteObject(mapPointData3, reader);
					value = mapPointData3;
				}
				float z = reader.ReadSingle();
				value.z = z;
				continue;
			}
			if (value == null)
			{
				MapPointData mapPointData4 = new MapPointData();
				ProtoReader.NoteObject(mapPointData4, reader);
				value = mapPointData4;
			}
			reader.AppendExtensionData(value);
		}
		if (value == null)
		{
			MapPointData mapPointData5 = new MapPointData();
			ProtoReader.NoteObject(mapPointData5, reader);
			value = mapPointData5;
		}
		return value;
	}
	/// <summary>
	/// pos is written as nested field 2 only when it is not null. MapPointData's Write then drops
	/// zero coordinates, so a point at the origin becomes an empty sub-message of length 0.
	/// </summary>
	private static void Write(MoveData value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(MoveData))
		{
			ThrowUnexpectedSubtype(typeof(MoveData), value.GetType());
		}
		int cid = value.cid;
		if (cid != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(cid, writer);
		}
		MapPointData pos = value.pos;
		if (pos != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(pos, writer);
			Write(pos, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}
	/// <summary>
	/// Field 1 overwrites cid, field 2 merges a point into pos, and anything else is kept as
	/// extension data.
	/// </summary>
	private static MoveData Read(MoveData value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					MoveData moveData = new MoveData();
					ProtoReader.NoteObject(moveData, reader);
					value = moveData;
				}
				int cid = reader.ReadInt32();
				value.cid = cid;
				continue;
			}
			if (num == 2)
			{
				if (value == null)
				{
					MoveData moveData2 = new MoveData();
					ProtoReader.NoteObject(moveData2, reader);
					value = moveData2;
				}
				// The existing pos is handed to Read so incoming coordinates merge into it rather
				// than replacing it; if pos was null, Read creates a new MapPointData.
				MapPointData pos = value.pos;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				MapPointData mapPointData = Read(pos, reader);
				ProtoReader.EndSubItem(token, reader);
				// Read(MapPointData) creates an object even for an empty sub-item, so the result
				// here is never null and pos is always assigned.
				if (mapPointData != null)
				{
					value.pos = mapPointData;
				}
				continue;
			}
			if (value == null)
			{
				MoveData moveData3 = new MoveData();
				ProtoReader.NoteObject(moveData3, reader);
				value = moveData3;
			}
			reader.AppendExtensionData(value);
		}
		if (value == null)
		{
			MoveData moveData4 = new MoveData();
			ProtoReader.NoteObject(moveData4, reader);
			value = moveData4;
		}
		return value;
	}
}
