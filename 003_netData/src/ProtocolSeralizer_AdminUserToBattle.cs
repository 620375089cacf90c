/*
 * Serializes and deserializes a set of message classes to and from the protobuf wire format with
 * protobuf-net's low-level ProtoWriter and ProtoReader, as static overloads on a TypeModel. Each
 * Write emits fields in ascending field-number order, mostly skipping values equal to their
 * default. It nests child messages as length-delimited sub-items through the Write overload of the
 * child type, and ends by replaying any unknown fields kept on the object. Each Read loops over
 * field headers until the current message or sub-item ends, creates its target lazily on the first
 * field, and falls back to an empty instance if no field arrives. Nested reads and writes recurse
 * into the overload for the element type, so each sub-item's Start call must be matched by an End
 * call with its token.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using netData;



public sealed partial class ProtocolSeralizer : TypeModel 
{
	/// <summary>
	/// Writes an AdminUserData as fields 1 to 5. reqType is written unconditionally, each list
	/// element becomes its own repeated field 2, 3 or 4 entry, and equipData is written only when
	/// present.
	/// </summary>
	private static void Write(AdminUserData reqAdminUserData, ProtoWriter writer)
	{
		// ThrowUnexpectedSubtype raises an exception for any derived type, since this method
		// writes only the fields of AdminUserData itself. The same exact-type guard opens every
		// Write overload here.
		if (typeof(AdminUserData) != reqAdminUserData.GetType())
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AdminUserData), reqAdminUserData.GetType());
		}
		// Field 1 has no default check, so a zero reqType still costs a header and a one-byte
		// varint on the wire.
		int reqType = reqAdminUserData.reqType;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(reqType, writer);
		List<AdminItemData> itemsList = reqAdminUserData.itemsList;
		// A null list writes nothing, and an empty list also writes nothing, so a reader cannot
		// tell the two apart. Elements are not packed: each one gets its own header.
		if (itemsList != null)
		{
			List<AdminItemData>.Enumerator enumerator = itemsList.GetEnumerator();
			while (enumerator.MoveNext())
			{
				AdminItemData current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				// StartSubItem reserves room for the length prefix, and EndSubItem fills it in
				// once the nested Write has finished. The nested call must therefore sit between
				// the two and use this token.
				SubItemToken token = ProtoWriter.StartSubItem(current, writer);
				Write(current, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<AdminEquipData> equipsList = reqAdminUserData.equipsList;
		if (equipsList != null)
		{
			List<AdminEquipData>.Enumerator enumerator2 = equipsList.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				AdminEquipData current2 = enumerator2.Current;
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(current2, writer);
				Write(current2, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<AdminHeroData> herosList = reqAdminUserData.herosList;
		if (herosList != null)
		{
			List<AdminHeroData>.Enumerator enumerator3 = herosList.GetEnumerator();
			while (enumerator3.MoveNext())
			{
				AdminHeroData current3 = enumerator3.Current;
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(current3, writer);
				Write(current3, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// A null equipData omits field 5 entirely; the reader then leaves whatever equipData its
		// target already had.
		EquipData equipData = reqAdminUserData.equipData;
		if (equipData != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(equipData, writer);
			Write(equipData, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		// Fields this code does not recognise, captured by an earlier Read as extension data, are
		// written back here after all known fields, so they survive a read-write round trip.
		ProtoWriter.AppendExtensionData(reqAdminUserData, writer);
	}

	/// <summary>
	/// Reads fields into adminUserData, or into a new instance if it is null, and returns that
	/// object. Callers must use the return value because the target may be created here.
	/// </summary>
	private static AdminUserData Read(AdminUserData adminUserData, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the message or of the current sub-item, which
		// stops the loop; a positive number selects the branch.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// The target is created lazily and registered with NoteObject in every branch, so
				// whichever field comes first builds it. The same block repeats for each field
				// number.
				if (adminUserData == null)
				{
					AdminUserData adminUserData2 = new AdminUserData();
					ProtoReader.NoteObject(adminUserData2, reader);
					adminUserData = adminUserData2;
				}
				int num2 = reader.ReadInt32();
				adminUserData.reqType = num2;
			}
			else if (num == 2)
			{
				if (adminUserData == null)
				{
					AdminUserData adminUserData3 = new AdminUserData();
					ProtoReader.NoteObject(adminUserData3, reader);
					adminUserData = adminUserData3;
				}
				List<AdminItemData> list = adminUserData.itemsList;
				if (list == null)
				{
					list = new List<AdminItemData>();
				}
				// The do-while reads the first element under the header already consumed, then
				// TryReadFieldHeader keeps taking elements only while the next header has this
				// same field number. For example, three consecutive field-2 entries make three
				// Read calls before control returns to the outer loop.
				int field = reader.FieldNumber;
				do
				{
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					// Passing null makes the nested Read build a fresh AdminItemData for each
					// element instead of merging into an existing one.
					AdminItemData adminItemData = Read((AdminItemData)null, reader);
					ProtoReader.EndSubItem(token2, reader);
					list.Add(adminItemData);
				}
				while (reader.TryReadFieldHeader(field));
			}
			else if (num == 3)
			{
				if (adminUserData == null)
				{
					AdminUserData adminUserData4 = new AdminUserData();
					ProtoReader.NoteObject(adminUserData4, reader);
					adminUserData = adminUserData4;
				}
				List<AdminEquipData> list2 = adminUserData.equipsList;
				if (list2 == null)
				{
					list2 = new List<AdminEquipData>();
				}
				int field = reader.FieldNumber;
				do
				{
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					AdminEquipData adminEquipData = Read((AdminEquipData)null, reader);
					ProtoReader.EndSubItem(token2, reader);
					list2.Add(adminEquipData);
				}
				while (reader.TryReadFieldHeader(field));
			}
			else if (num == 4)
			{
				if (adminUserData == null)
				{
					AdminUserData adminUserData5 = new AdminUserData();
					ProtoReader.NoteObject(adminUserData5, reader);
					adminUserData = adminUserData5;
				}
				List<AdminHeroData> list3 = adminUserData.herosList;
				if (list3 == null)
				{
					list3 = new List<AdminHeroData>();
				}
				int field = reader.FieldNumber;
				do
				{
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					AdminHeroData adminHeroData = Read((AdminHeroData)null, reader);
					ProtoReader.EndSubItem(token2, reader);
					list3.Add(adminHeroData);
				}
				while (reader.TryReadFieldHeader(field));
			}
			else if (num == 5)
			{
				if (adminUserData == null)
				{
					AdminUserData adminUserData6 = new AdminUserData();
					ProtoReader.NoteObject(adminUserData6, reader);
					adminUserData = adminUserData6;
				}
				// Field 5 merges rather than replaces: the current equipData is passed to Read,
				// which fills it or creates one if it is null. A non-null result is then stored
				// back.
				EquipData equipData = adminUserData.equipData;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				EquipData message = Read(equipData, reader);
				ProtoReader.EndSubItem(token, reader);
				if (message != null)
				{
					adminUserData.equipData = message;
				}
			}
			else
			{
				if (adminUserData == null)
				{
					AdminUserData adminUserData7 = new AdminUserData();
					ProtoReader.NoteObject(adminUserData7, reader);
					adminUserData = adminUserData7;
				}
				// Any other field number is kept as extension data on the object instead of being
				// dropped; the matching Write later replays it.
				reader.AppendExtensionData(adminUserData);
			}
		}
		// An empty message, where the loop ends before any field, still returns a fresh registered
		// instance rather than null.
		if (adminUserData == null)
		{
			AdminUserData adminUserData8 = new AdminUserData();
			ProtoReader.NoteObject(adminUserData8, reader);
			adminUserData = adminUserData8;
		}
		return adminUserData;
	}
	/// <summary>
	/// Writes bytes, key, time and cid as fields 1 to 4, each only when non-default: bytes when not
	/// null, key when neither null nor empty, and time and cid when not zero.
	/// </summary>
	private static void Write(ApcAdminData apcAdminData, ProtoWriter writer)
	{
		if (typeof(ApcAdminData) != apcAdminData.GetType())
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ApcAdminData), apcAdminData.GetType());
		}
		byte[] bytes = apcAdminData.bytes;
		if (bytes != null)
		{
			// A non-null but empty array is still written, as a header followed by a zero length.
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteBytes(bytes, writer);
		}
		string key = apcAdminData.key;
		if (key != null && key != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		long time = apcAdminData.time;
		if (time != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(time, writer);
		}
		int cid = apcAdminData.cid;
		if (cid != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(cid, writer);
		}
		ProtoWriter.AppendExtensionData(apcAdminData, writer);
	}

	/// <summary>
	/// Field 3 is read as a 64-bit varint and field 4 as a 32-bit one. A missing field keeps the
	/// target's previous value, which for a new instance is whatever its constructor sets.
	/// </summary>
	private static ApcAdminData Read(ApcAdminData apcAdminData, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (apcAdminData == null)
				{
					ApcAdminData apcAdminData2 = new ApcAdminData();
					ProtoReader.NoteObject(apcAdminData2, reader);
					apcAdminData = apcAdminData2;
				}
				// AppendBytes concatenates the incoming bytes onto any array already present. If
				// field 1 appears twice, say with 3 bytes and then 2 bytes, the result is one
				// 5-byte array rather than the last value.
				byte[] array = ProtoReader.AppendBytes(apcAdminData.bytes, reader);
				if (array != null)
				{
					apcAdminData.bytes = array;
				}
			}
			else if (num == 2)
			{
				if (apcAdminData == null)
				{
					ApcAdminData apcAdminData3 = new ApcAdminData();
					ProtoReader.NoteObject(apcAdminData3, reader);
					apcAdminData = apcAdminData3;
				}
				// A null result from ReadString leaves the existing key untouched, while an empty
				// string is stored as empty.
				string text = reader.ReadString();
				if (text != null)
				{
					apcAdminData.key = text;
				}
			}
			else if (num == 3)
			{
				if (apcAdminData == null)
				{
					ApcAdminData apcAdminData4 = new ApcAdminData();
					ProtoReader.NoteObject(apcAdminData4, reader);
					apcAdminData = apcAdminData4;
				}
				long num2 = reader.ReadInt64();
				apcAdminData.time = num2;
			}
			else if (num == 4)
			{
				if (apcAdminData == null)
				{
					ApcAdminData apcAdminData5 = new ApcAdminData();
					ProtoReader.NoteObject(apcAdminData5, reader);
					apcAdminData = apcAdminData5;
				}
				int num3 = reader.ReadInt32();
				apcAdminData.cid = num3;
			}
			else
			{
				if (apcAdminData == null)
				{
					ApcAdminData apcAdminData6 = new ApcAdminData();
					ProtoReader.NoteObject(apcAdminData6, reader);
					apcAdminData = apcAdminData6;
				}
				reader.AppendExtensionData(apcAdminData);
			}
		}
		if (apcAdminData == null)
		{
			ApcAdminData apcAdminData7 = new ApcAdminData();
			ProtoReader.NoteObject(apcAdminData7, reader);
			apcAdminData = apcAdminData7;
		}
		return apcAdminData;
	}
	/// <summary>
	/// functionName is written whenever it is non-null, so an empty name is still sent as a
	/// zero-length string. sign, by contrast, is skipped when empty.
	/// </summary>
	private static void Write(ApcData reqApcData, ProtoWriter writer)
	{
		if (typeof(ApcData) != reqApcData.GetType())
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ApcData), reqApcData.GetType());
		}
		string functionName = reqApcData.functionName;
		if (functionName != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(functionName, writer);
		}
		byte[] bytes = reqApcData.bytes;
		if (bytes != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteBytes(bytes, writer);
		}
		// isSucc is written only when false. A true value produces no field 3, so the reader keeps
		// whatever isSucc the ApcData instance already holds.
		bool isSucc = reqApcData.isSucc;
		if (!isSucc)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isSucc, writer);
		}
		string sign = reqApcData.sign;
		if (sign != null && sign != "")
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(sign, writer);
		}
		ProtoWriter.AppendExtensionData(reqApcData, writer);
	}

	/// <summary>
	/// Reads functionName, bytes, isSucc and sign by field numbers 1 to 4. A repeated field 2
	/// appends to bytes, while a repeated string field overwrites the earlier value.
	/// </summary>
	private static ApcData Read(ApcData apcData, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (apcData == null)
				{
					ApcData apcData2 = new ApcData();
					ProtoReader.NoteObject(apcData2, reader);
					apcData = apcData2;
				}
				string text = reader.ReadString();
				if (text != null)
				{
					apcData.functionName = text;
				}
			}
			else if (num == 2)
			{
				if (apcData == null)
				{
					ApcData apcData3 = new ApcData();
					ProtoReader.NoteObject(apcData3, reader);
					apcData = apcData3;
				}
				byte[] array = ProtoReader.AppendBytes(apcData.bytes, reader);
				if (array != null)
				{
					apcData.bytes = array;
				}
			}
			else if (num == 3)
			{
				if (apcData == null)
				{
					ApcData apcData4 = new ApcData();
					ProtoReader.NoteObject(apcData4, reader);
					apcData = apcData4;
				}
				bool flag = reader.ReadBoolean();
				apcData.isSucc = flag;
			}
			else if (num == 4)
			{
				if (apcData == null)
				{
					ApcData apcData5 = new ApcData();
					ProtoReader.NoteObject(apcData5, reader);
					apcData = apcData5;
				}
				string text = reader.ReadString();
				if (text != null)
				{
					apcData.sign = text;
				}
			}
			else
			{
				if (apcData == null)
				{
					ApcData apcData6 = new ApcData();
					ProtoReader.NoteObject(apcData6, reader);
					apcData = apcData6;
				}
				reader.AppendExtensionData(apcData);
			}
		}
		if (apcData == null)
		{
			ApcData apcData7 = new ApcData();
			ProtoReader.NoteObject(apcData7, reader);
			apcData = apcData7;
		}
		return apcData;
	}
	/// <summary>
	/// Both string fields are written only when neither null nor empty, as fields 1 and 2.
	/// </summary>
	private static void Write(ApplePayData applePayData, ProtoWriter writer)
	{
		if (typeof(ApplePayData) != applePayData.GetType())
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ApplePayData), applePayData.GetType());
		}
		string receiptData = applePayData.receiptData;
		if (receiptData != null && receiptData != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(receiptData, writer);
		}
		string password = applePayData.password;
		if (password != null && password != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(password, writer);
		}
		ProtoWriter.AppendExtensionData(applePayData, writer);
	}

	/// <summary>
	/// Reads receiptData and password; any other field number goes to extension data, and an absent
	/// field leaves the property as the instance holds it.
	/// </summary>
	private static ApplePayData Read(ApplePayData applePayData, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (applePayData == null)
				{
					ApplePayData applePayData2 = new ApplePayData();
					ProtoReader.NoteObject(applePayData2, reader);
					applePayData = applePayData2;
				}
				string text = reader.ReadString();
				if (text != null)
				{
					applePayData.receiptData = text;
				}
			}
			else if (num == 2)
			{
				if (applePayData == null)
				{
					ApplePayData applePayData3 = new ApplePayData();
					ProtoReader.NoteObject(applePayData3, reader);
					applePayData = applePayData3;
				}
				string text = reader.ReadString();
				if (text != null)
				{
					applePayData.password = text;
				}
			}
			else
			{
				if (applePayData == null)
				{
					ApplePayData applePayData4 = new ApplePayData();
					ProtoReader.NoteObject(applePayData4, reader);
					applePayData = applePayData4;
				}
				reader.AppendExtensionData(applePayData);
			}
		}
		if (applePayData == null)
		{
			ApplePayData applePayData5 = new ApplePayData();
			ProtoReader.NoteObject(applePayData5, reader);
			applePayData = applePayData5;
		}
		return applePayData;
	}
	/// <summary>
	/// The parameter shares its name with its type, so typeof(approvedData) refers to the type and
	/// approvedData.GetType() to the argument.
	/// </summary>
	private static void Write(approvedData approvedData, ProtoWriter writer)
	{
		if (typeof(approvedData) != approvedData.GetType())
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(approvedData), approvedData.GetType());
		}
		// aid and result are varints omitted when zero. Negative values are still written, and
		// WriteInt32 encodes them as ten-byte varints.
		int aid = approvedData.aid;
		if (aid != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(aid, writer);
		}
		int result = approvedData.result;
		if (result != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(result, writer);
		}
		ProtoWriter.AppendExtensionData(approvedData, writer);
	}

	/// <summary>
	/// A zero value and a missing field read the same way, because Write never emits zeros for
	/// these two fields.
	/// </summary>
	private static approvedData Read(approvedData approvedData, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (approvedData == null)
				{
					approvedData approvedData2 = new approvedData();
					ProtoReader.NoteObject(approvedData2, reader);
					approvedData = approvedData2;
				}
				int num2 = reader.ReadInt32();
				approvedData.aid = num2;
			}
			else if (num == 2)
			{
				if (approvedData == null)
				{
					approvedData approvedData3 = new approvedData();
					ProtoReader.NoteObject(approvedData3, reader);
					approvedData = approvedData3;
				}
				int num2 = reader.ReadInt32();
				approvedData.result = num2;
			}
			else
			{
				if (approvedData == null)
				{
					approvedData approvedData4 = new approvedData();
					ProtoReader.NoteObject(approvedData4, reader);
					approvedData = approvedData4;
				}
				reader.AppendExtensionData(approvedData);
			}
		}
		if (approvedData == null)
		{
			approvedData approvedData5 = new approvedData();
			ProtoReader.NoteObject(approvedData5, reader);
			approvedData = approvedData5;
		}
		return approvedData;
	}
	private static void Write(AwardData reqAwardData, ProtoWriter writer)
	{
		if (typeof(AwardData) != reqAwardData.GetType())
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AwardData), reqAwardData.GetType());
		}
		int tempID = reqAwardData.tempID;
		if (tempID != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tempID, writer);
		}
		int type = reqAwardData.type;
		if (type != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(type, writer);
		}
		// num uses 1 as its skipped value, not 0: num = 1 writes nothing, while num = 0 or num = 3
		// writes field 3. A reader that sees no field 3 keeps the instance's own num, so a round
		// trip of 1 depends on the value new AwardData instances start with.
		int num = reqAwardData.num;
		if (num != 1)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		ProtoWriter.AppendExtensionData(reqAwardData, writer);
	}

	/// <summary>
	/// Fields 1 to 3 are plain varint reads into tempID, type and num; a later duplicate of a field
	/// overwrites the earlier value.
	/// </summary>
	private static AwardData Read(AwardData awardData, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (awardData == null)
				{
					AwardData awardData2 = new AwardData();
					ProtoReader.NoteObject(awardData2, reader);
					awardData = awardData2;
				}
				int num2 = reader.ReadInt32();
				awardData.tempID = num2;
			}
			else if (num == 2)
			{
				if (awardData == null)
				{
					AwardData awardData3 = new AwardData();
					ProtoReader.NoteObject(awardData3, reader);
					awardData = awardData3;
				}
				int num2 = reader.ReadInt32();
				awardData.type = num2;
			}
			else if (num == 3)
			{
				if (awardData == null)
				{
					AwardData awardData4 = new AwardData();
					ProtoReader.NoteObject(awardData4, reader);
					awardData = awardData4;
				}
				int num2 = reader.ReadInt32();
				awardData.num = num2;
			}
			else
			{
				if (awardData == null)
				{
					AwardData awardData5 = new AwardData();
					ProtoReader.NoteObject(awardData5, reader);
					awardData = awardData5;
				}
				reader.AppendExtensionData(awardData);
			}
		}
		if (awardData == null)
		{
			AwardData awardData6 = new AwardData();
			ProtoReader.NoteObject(awardData6, reader);
			awardData = awardData6;
		}
		return awardData;
	}
	/// <summary>
	/// Writes one repeated field 1 of AwardData sub-messages, one header per element, in list
	/// order.
	/// </summary>
	private static void Write(AwardListData reqAwardListData, ProtoWriter writer)
	{
		if (typeof(AwardListData) != reqAwardListData.GetType())
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AwardListData), reqAwardListData.GetType());
		}
		List<AwardData> list = reqAwardListData.list;
		if (list != null)
		{
			List<AwardData>.Enumerator enumerator = list.GetEnumerator();
			while (enumerator.MoveNext())
			{
				AwardData current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(current, writer);
				Write(current, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(reqAwardListData, writer);
	}

	private static AwardListData Read(AwardListData awardListData, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (awardListData == null)
				{
					AwardListData awardListData2 = new AwardListData();
					ProtoReader.NoteObject(awardListData2, reader);
					awardListData = awardListData2;
				}
				List<AwardData> list = awardListData.list;
				if (list == null)
				{
					list = new List<AwardData>();
				}
				// Consecutive field-1 entries are consumed in this inner loop. A field-1 entry
				// arriving after some other field starts a new pass through this branch.
				int field = reader.FieldNumber;
				do
				{
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					AwardData awardData = Read((AwardData)null, reader);
					ProtoReader.EndSubItem(token2, reader);
					list.Add(awardData);
				}
				while (reader.TryReadFieldHeader(field));
			}
			else
			{
				if (awardListData == null)
				{
					AwardListData awardListData3 = new AwardListData();
					ProtoReader.NoteObject(awardListData3, reader);
					awardListData = awardListData3;
				}
				reader.AppendExtensionData(awardListData);
			}
		}
		if (awardListData == null)
		{
			AwardListData awardListData4 = new AwardListData();
			ProtoReader.NoteObject(awardListData4, reader);
			awardListData = awardListData4;
		}
		return awardListData;
	}
	/// <summary>
	/// Writes BattleData as fields 1 to 20. battleId and battleType are written unconditionally,
	/// while the other scalars are skipped at zero, empty or false.
	/// </summary>
	private static void Write(BattleData reqBattleData, ProtoWriter writer)
	{
		if (typeof(BattleData) != reqBattleData.GetType())
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleData), reqBattleData.GetType());
		}
		long battleId = reqBattleData.battleId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt64(battleId, writer);
		int battleType = reqBattleData.battleType;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(battleType, writer);
		int passId = reqBattleData.passId;
		if (passId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(passId, writer);
		}
		// attTeam, waveTeam and waveEvent are all WaveData lists, under field numbers 4, 5 and 18,
		// so a reader tells them apart only by number.
		List<WaveData> attTeam = reqBattleData.attTeam;
		if (attTeam != null)
		{
			List<WaveData>.Enumerator enumerator = attTeam.GetEnumerator();
			while (enumerator.MoveNext())
			{
				WaveData current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(current, writer);
				Write(current, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<WaveData> waveTeam = reqBattleData.waveTeam;
		if (waveTeam != null)
		{
			List<WaveData>.Enumerator enumerator2 = waveTeam.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				WaveData current2 = enumerator2.Current;
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(current2, writer);
				Write(current2, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		int timeMode = reqBattleData.timeMode;
		if (timeMode != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(timeMode, writer);
		}
		int isResurrect = reqBattleData.isResurrect;
		if (isResurrect != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(isResurrect, writer);
		}
		int isAuto = reqBattleData.isAuto;
		if (isAuto != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(isAuto, writer);
		}
		// winReq and the three starReq strings go to fields 9 to 12, and each is skipped when null
		// or empty.
		string winReq = reqBattleData.winReq;
		if (winReq != null && winReq != "")
		{
			ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
			ProtoWriter.WriteString(winReq, writer);
		}
		string starReq = reqBattleData.starReq1;
		if (starReq != null && starReq != "")
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			ProtoWriter.WriteString(starReq, writer);
		}
		string starReq2 = reqBattleData.starReq2;
		if (starReq2 != null && starReq2 != "")
		{
			ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			ProtoWriter.WriteString(starReq2, writer);
		}
		string starReq3 = reqBattleData.starReq3;
		if (starReq3 != null && starReq3 != "")
		{
			ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
			ProtoWriter.WriteString(starReq3, writer);
		}
		int playMode = reqBattleData.playMode;
		if (playMode != 0)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
			ProtoWriter.WriteInt32(playMode, writer);
		}
		// The four float fields use Fixed32, four bytes each regardless of value. 0f is skipped,
		// and since -0f compares equal to 0f it is skipped too.
		float spRecover = reqBattleData.spRecover;
		if (spRecover != 0f)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(spRecover, writer);
		}
		float movePer = reqBattleData.movePer;
		if (movePer != 0f)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(movePer, writer);
		}
		float attSpeedPer = reqBattleData.attSpeedPer;
		if (attSpeedPer != 0f)
		{
			ProtoWriter.WriteFieldHeader(16, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(attSpeedPer, writer);
		}
		float multipleAttr = reqBattleData.multipleAttr;
		if (multipleAttr != 0f)
		{
			ProtoWriter.WriteFieldHeader(17, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(multipleAttr, writer);
		}
		List<WaveData> waveEvent = reqBattleData.waveEvent;
		if (waveEvent != null)
		{
			List<WaveData>.Enumerator enumerator3 = waveEvent.GetEnumerator();
			while (enumerator3.MoveNext())
			{
				WaveData current3 = enumerator3.Current;
				ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(current3, writer);
				Write(current3, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// openEvent is written only when true, the opposite of the rule for ApcData.isSucc.
		bool openEvent = reqBattleData.openEvent;
		if (openEvent)
		{
			ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(openEvent, writer);
		}
		int randomNum = reqBattleData.randomNum;
		if (randomNum != 0)
		{
			ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
			ProtoWriter.WriteInt32(randomNum, writer);
		}
		// Extension data goes last, after field 20.
		ProtoWriter.AppendExtensionData(reqBattleData, writer);
	}
}
