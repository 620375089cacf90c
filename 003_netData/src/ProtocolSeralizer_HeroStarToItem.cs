/*
 * Static protobuf-net serializers for a run of netData message types, kept in a partial TypeModel
 * class so each type gets a Write/Read pair. Every Write rejects subclasses, emits fields in
 * ascending field-number order, mostly skips zero, false, null or empty values, and ends by
 * appending any extension data kept from an earlier read. Every Read loops over field headers
 * until the reader reports none, creates its target lazily and registers it with NoteObject, and
 * hands unrecognised fields to AppendExtensionData so a later Write can emit them again. Nested
 * messages and lists call the matching overload inside StartSubItem/EndSubItem pairs, whose tokens
 * must be closed in the order they were opened.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtocolSeralizer : TypeModel
{
	/// <summary>
	/// Reads field 1 as a 64-bit heroId and field 2 as a 32-bit star; any other field number falls
	/// through both branches to the extension block. The obj argument may be null, in which case an
	/// instance is made on the first field, or after the loop for an empty message, so the result
	/// is never null.
	/// </summary>
	private static netData.HeroStarData Read(netData.HeroStarData obj, ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the loop; a
		// positive value is the field number just read.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num == 2)
				{
					if (obj == null)
					{
						obj = new netData.HeroStarData();
						// NoteObject registers the new instance with the reader right after
						// creation and before any field is assigned; every lazy-creation branch
						// below repeats this pair.
						ProtoReader.NoteObject(obj, source);
					}
					obj.star = source.ReadInt32();
					continue;
				}
			}
			else
			{
				if (obj == null)
				{
					obj = new netData.HeroStarData();
					ProtoReader.NoteObject(obj, source);
				}
				obj.heroId = source.ReadInt64();
				continue;
			}
			// Reached only for a field number other than 1 or 2, because both known branches end
			// with continue.
			if (obj == null)
			{
				obj = new netData.HeroStarData();
				ProtoReader.NoteObject(obj, source);
			}
			// Keeps the unknown field's raw data on obj so that AppendExtensionData in the
			// matching Write can emit it again.
			source.AppendExtensionData(obj);
		}
		// A message with no fields at all still yields a fresh instance rather than null.
		if (obj == null)
		{
			obj = new netData.HeroStarData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// heroId is written as field 1 on every call, even when it is 0, while equipId (field 2) is
	/// dropped when 0. Example: heroId 0 and equipId 0 still produce the two bytes 0x08 0x00, since
	/// field 1 with wire type Variant gives the header (1 &lt;&lt; 3) | 0.
	/// </summary>
	private static void Write(netData.HeroStarUpData obj, ProtoWriter dest)
	{
		// The writer handles only the members of HeroStarUpData itself, so any object whose
		// runtime type is not exactly that class is rejected through ThrowUnexpectedSubtype.
		if (obj.GetType() != typeof(netData.HeroStarUpData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.HeroStarUpData), obj.GetType());
		}
		var heroId = obj.heroId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteInt64(heroId, dest);
		var equipId = obj.equipId;
		if (equipId != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(equipId, dest);
		}
		// Extension data captured by Read is emitted last, after the known fields.
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Same loop shape as the HeroStarData reader, with both fields read as 64-bit; a missing
	/// equipId leaves obj's current value, which for a fresh instance is its initial value.
	/// </summary>
	private static netData.HeroStarUpData Read(netData.HeroStarUpData obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			long num2;
			if (num != 1)
			{
				if (num == 2)
				{
					if (obj == null)
					{
						obj = new netData.HeroStarUpData();
						ProtoReader.NoteObject(obj, source);
					}
					num2 = source.ReadInt64();
					obj.equipId = num2;
					continue;
				}
			}
			else
			{
				if (obj == null)
				{
					obj = new netData.HeroStarUpData();
					ProtoReader.NoteObject(obj, source);
				}
				num2 = source.ReadInt64();
				obj.heroId = num2;
				continue;
			}
			if (obj == null)
			{
				obj = new netData.HeroStarUpData();
				ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new netData.HeroStarUpData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// Each log entry becomes its own field 1 record with the length-delimited wire type;
	/// StartSubItem opens the nested record and EndSubItem completes its length prefix once the
	/// nested Write has finished.
	/// </summary>
	private static void Write(netData.HeroTrialData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(netData.HeroTrialData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.HeroTrialData), obj.GetType());
		}
		var log = obj.log;
		// A null list and an empty list both write no field 1, so a reader cannot tell the two
		// apart.
		if (log != null)
		{
			foreach (netData.HeroTrialData.HeroTrialLogData current in log)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				var token = ProtoWriter.StartSubItem(current, dest);
				// Overload resolution picks the HeroTrialLogData writer because current is
				// statically typed as that class.
				Write(current, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		var count = obj.count;
		if (count != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(count, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Switch form of the same read loop: case 1 collects log entries, case 2 reads the 32-bit
	/// count, and any other number leaves the switch for the extension block.
	/// </summary>
	private static netData.HeroTrialData Read(netData.HeroTrialData obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if (obj == null)
					{
						obj = new netData.HeroTrialData();
						ProtoReader.NoteObject(obj, source);
					}
					// Uses obj.log when it is non-null, otherwise a new list, as the target for
					// the entries read below.
					var log = obj.log ?? new System.Collections.Generic.List<netData.HeroTrialData.HeroTrialLogData>();
					// Remembers the current field number so the do/while can keep consuming
					// consecutive records that repeat field 1 without going back to the outer
					// loop.
					int field = source.FieldNumber;
					do
					{
						var token = ProtoReader.StartSubItem(source);
						// Passing a typed null selects the HeroTrialLogData overload and makes it
						// create a fresh entry for each record.
						var item = Read((netData.HeroTrialData.HeroTrialLogData)null, source);
						ProtoReader.EndSubItem(token, source);
						log.Add(item);
					}
					while (source.TryReadFieldHeader(field));
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						obj = new netData.HeroTrialData();
						ProtoReader.NoteObject(obj, source);
					}
					obj.count = source.ReadInt32();
					continue;
				}
			}
			if (obj == null)
			{
				obj = new netData.HeroTrialData();
				ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new netData.HeroTrialData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// All three fields are 32-bit and each is omitted when 0. Example: heroId 7, type 0, cnt 2
	/// writes only fields 1 and 3, as the bytes 0x08 0x07 0x18 0x02.
	/// </summary>
	private static void Write(netData.HeroTrialData.HeroTrialLogData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(netData.HeroTrialData.HeroTrialLogData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.HeroTrialData.HeroTrialLogData), obj.GetType());
		}
		var heroId = obj.heroId;
		if (heroId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(heroId, dest);
		}
		var type = obj.type;
		if (type != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(type, dest);
		}
		var cnt = obj.cnt;
		if (cnt != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(cnt, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Cases 1 to 3 end with continue; any other field number drops out of the switch to the
	/// extension block.
	/// </summary>
	private static netData.HeroTrialData.HeroTrialLogData Read(netData.HeroTrialData.HeroTrialLogData obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if (obj == null)
					{
						obj = new netData.HeroTrialData.HeroTrialLogData();
						ProtoReader.NoteObject(obj, source);
					}
					obj.heroId = source.ReadInt32();
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						obj = new netData.HeroTrialData.HeroTrialLogData();
						ProtoReader.NoteObject(obj, source);
					}
					obj.type = source.ReadInt32();
					continue;
				}
				case 3:
				{
					if (obj == null)
					{
						obj = new netData.HeroTrialData.HeroTrialLogData();
						ProtoReader.NoteObject(obj, source);
					}
					obj.cnt = source.ReadInt32();
					continue;
				}
			}
			if (obj == null)
			{
				obj = new netData.HeroTrialData.HeroTrialLogData();
				ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new netData.HeroTrialData.HeroTrialLogData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// heroId is written as 64-bit field 1 on every call; lv (field 2) is omitted when 0.
	/// </summary>
	private static void Write(netData.HeroUpData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(netData.HeroUpData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.HeroUpData), obj.GetType());
		}
		var heroId = obj.heroId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteInt64(heroId, dest);
		var lv = obj.lv;
		if (lv != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(lv, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Field 1 is read as 64-bit and field 2 as 32-bit, matching the writer; if a field number
	/// repeats, the later value overwrites the earlier one.
	/// </summary>
	private static netData.HeroUpData Read(netData.HeroUpData obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			int num2;
			if (num != 1)
			{
				if (num == 2)
				{
					if (obj == null)
					{
						obj = new netData.HeroUpData();
						ProtoReader.NoteObject(obj, source);
					}
					num2 = source.ReadInt32();
					obj.lv = num2;
					continue;
				}
			}
			else
			{
				if (obj == null)
				{
					obj = new netData.HeroUpData();
					ProtoReader.NoteObject(obj, source);
				}
				long heroId = source.ReadInt64();
				obj.heroId = heroId;
				continue;
			}
			if (obj == null)
			{
				obj = new netData.HeroUpData();
				ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new netData.HeroUpData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// Four optional fields, each skipped when 0, with only id in 64-bit form. Example: hurt 0,
	/// hurtCnt 3, id 0, time 0 writes just 0x10 0x03.
	/// </summary>
	private static void Write(netData.HurtData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(netData.HurtData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.HurtData), obj.GetType());
		}
		var hurt = obj.hurt;
		if (hurt != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(hurt, dest);
		}
		var hurtCnt = obj.hurtCnt;
		if (hurtCnt != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(hurtCnt, dest);
		}
		var id = obj.id;
		if (id != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(id, dest);
		}
		var time = obj.time;
		if (time != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(time, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Fields 1 to 4 map to hurt, hurtCnt, id and time; a field absent from the input keeps obj's
	/// current value.
	/// </summary>
	private static netData.HurtData Read(netData.HurtData obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if (obj == null)
					{
						obj = new netData.HurtData();
						ProtoReader.NoteObject(obj, source);
					}
					obj.hurt = source.ReadInt32();
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						obj = new netData.HurtData();
						ProtoReader.NoteObject(obj, source);
					}
					obj.hurtCnt = source.ReadInt32();
					continue;
				}
				case 3:
				{
					if (obj == null)
					{
						obj = new netData.HurtData();
						ProtoReader.NoteObject(obj, source);
					}
					obj.id = source.ReadInt64();
					continue;
				}
				case 4:
				{
					if (obj == null)
					{
						obj = new netData.HurtData();
						ProtoReader.NoteObject(obj, source);
					}
					obj.time = source.ReadInt32();
					continue;
				}
			}
			if (obj == null)
			{
				obj = new netData.HurtData();
				ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new netData.HurtData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// Writes every HurtData in heros as a repeated length-delimited field 1, then its own hurtCnt
	/// as field 2, which is separate from the hurtCnt inside each entry.
	/// </summary>
	private static void Write(netData.HurtHerosData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(netData.HurtHerosData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.HurtHerosData), obj.GetType());
		}
		var heros = obj.heros;
		if (heros != null)
		{
			foreach (netData.HurtData current in heros)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				var token = ProtoWriter.StartSubItem(current, dest);
				Write(current, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		var hurtCnt = obj.hurtCnt;
		if (hurtCnt != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(hurtCnt, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	private static netData.HurtHerosData Read(netData.HurtHerosData obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if (obj == null)
					{
						obj = new netData.HurtHerosData();
						ProtoReader.NoteObject(obj, source);
					}
					// Uses obj.heros when it is non-null, otherwise a new list, and keeps adding
					// entries while the following headers repeat the same field number.
					var heros = obj.heros ?? new System.Collections.Generic.List<netData.HurtData>();
					int field = source.FieldNumber;
					do
					{
						var token = ProtoReader.StartSubItem(source);
						// A typed null makes the HurtData reader create a fresh instance for each
						// record.
						var item = Read((netData.HurtData)null, source);
						ProtoReader.EndSubItem(token, source);
						heros.Add(item);
					}
					while (source.TryReadFieldHeader(field));
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						obj = new netData.HurtHerosData();
						ProtoReader.NoteObject(obj, source);
					}
					obj.hurtCnt = source.ReadInt32();
					continue;
				}
			}
			if (obj == null)
			{
				obj = new netData.HurtHerosData();
				ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new netData.HurtHerosData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// Single 32-bit field; a value of 0 produces an empty message, which Read turns back into a
	/// fresh instance.
	/// </summary>
	private static void Write(netData.IntData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(netData.IntData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.IntData), obj.GetType());
		}
		var data = obj.data;
		if (data != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(data, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// With no continue statements, the if/else covers both outcomes: field 1 sets data and
	/// anything else goes to extension data.
	/// </summary>
	private static netData.IntData Read(netData.IntData obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (obj == null)
				{
					obj = new netData.IntData();
					ProtoReader.NoteObject(obj, source);
				}
				source.AppendExtensionData(obj);
			}
			else
			{
				if (obj == null)
				{
					obj = new netData.IntData();
					ProtoReader.NoteObject(obj, source);
				}
				obj.data = source.ReadInt32();
			}
		}
		if (obj == null)
		{
			obj = new netData.IntData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// Writes the list unpacked, one field 1 header per element, so [3, 5] becomes 0x08 0x03 0x08
	/// 0x05. A null or empty list writes nothing.
	/// </summary>
	private static void Write(netData.IntListData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(netData.IntListData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.IntListData), obj.GetType());
		}
		var values = obj.list;
		if (values != null)
		{
			// The explicit enumerator with try/finally disposes it even if a write throws part way
			// through.
			System.Collections.Generic.IEnumerator<int> enumerator = values.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
					ProtoWriter.WriteInt32(current, dest);
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	private static netData.IntListData Read(netData.IntListData obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (obj == null)
				{
					obj = new netData.IntListData();
					ProtoReader.NoteObject(obj, source);
				}
				source.AppendExtensionData(obj);
			}
			else
			{
				if (obj == null)
				{
					obj = new netData.IntListData();
					ProtoReader.NoteObject(obj, source);
				}
				var list = obj.list ?? new System.Collections.Generic.List<int>();
				// Accepts both encodings: a length-delimited field 1 is a packed block of varints,
				// while a varint field 1 is a single element.
				if (source.WireType == WireType.String)
				{
					var token = ProtoReader.StartSubItem(source);
					// HasSubValue reports whether another varint remains inside the packed block,
					// so the loop reads exactly the bytes covered by its length prefix.
					while (ProtoReader.HasSubValue(WireType.Variant, source))
					{
						list.Add(source.ReadInt32());
					}
					ProtoReader.EndSubItem(token, source);
				}
				else
				{
					// Unpacked form: after the first element, TryReadFieldHeader keeps reading
					// while the next header repeats the same field number.
					int field = source.FieldNumber;
					do
					{
						list.Add(source.ReadInt32());
					}
					while (source.TryReadFieldHeader(field));
				}
			}
		}
		if (obj == null)
		{
			obj = new netData.IntListData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// key is written only when it is neither null nor empty, and value only when it is non-zero.
	/// </summary>
	private static void Write(netData.InvitedData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(netData.InvitedData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.InvitedData), obj.GetType());
		}
		var key = obj.key;
		if (key != null && !(key == ""))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(key, dest);
		}
		var value = obj.value;
		if (value != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(value, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	private static netData.InvitedData Read(netData.InvitedData obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num == 2)
				{
					if (obj == null)
					{
						obj = new netData.InvitedData();
						ProtoReader.NoteObject(obj, source);
					}
					obj.value = source.ReadInt32();
					continue;
				}
			}
			else
			{
				if (obj == null)
				{
					obj = new netData.InvitedData();
					ProtoReader.NoteObject(obj, source);
				}
				string text = source.ReadString();
				// A null from ReadString leaves the current key as it is rather than overwriting
				// it.
				if (text != null)
				{
					obj.key = text;
				}
				continue;
			}
			if (obj == null)
			{
				obj = new netData.InvitedData();
				ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new netData.InvitedData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// The first three flags are written only when true.
	/// </summary>
	private static void Write(netData.IosFuncData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(netData.IosFuncData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.IosFuncData), obj.GetType());
		}
		var giftFunc = obj.giftFunc;
		if (giftFunc)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(giftFunc, dest);
		}
		var rankFunc = obj.rankFunc;
		if (rankFunc)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(rankFunc, dest);
		}
		var signFunc = obj.signFunc;
		if (signFunc)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(signFunc, dest);
		}
		var adShowFunc = obj.adShowFunc;
		// adShowFunc is the reverse: it is written only when false, so a true value is carried by
		// leaving field 4 out, and a round trip keeps true only if a new IosFuncData starts with
		// adShowFunc set to true.
		if (!adShowFunc)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(adShowFunc, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// flag is shared by all four cases; each case reads one boolean and assigns it to its own
	/// member.
	/// </summary>
	private static netData.IosFuncData Read(netData.IosFuncData obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			bool flag;
			switch (num)
			{
				case 1:
				{
					if (obj == null)
					{
						obj = new netData.IosFuncData();
						ProtoReader.NoteObject(obj, source);
					}
					flag = source.ReadBoolean();
					obj.giftFunc = flag;
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						obj = new netData.IosFuncData();
						ProtoReader.NoteObject(obj, source);
					}
					flag = source.ReadBoolean();
					obj.rankFunc = flag;
					continue;
				}
				case 3:
				{
					if (obj == null)
					{
						obj = new netData.IosFuncData();
						ProtoReader.NoteObject(obj, source);
					}
					flag = source.ReadBoolean();
					obj.signFunc = flag;
					continue;
				}
				case 4:
				{
					if (obj == null)
					{
						obj = new netData.IosFuncData();
						ProtoReader.NoteObject(obj, source);
					}
					flag = source.ReadBoolean();
					obj.adShowFunc = flag;
					continue;
				}
			}
			if (obj == null)
			{
				obj = new netData.IosFuncData();
				ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new netData.IosFuncData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// id, tempId and itemNum are written on every call, even when 0, while isLock is written only
	/// when true. Example: id 5, tempId 0, itemNum 1, isLock false gives 0x08 0x05 0x10 0x00 0x18
	/// 0x01.
	/// </summary>
	private static void Write(netData.ItemData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(netData.ItemData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(netData.ItemData), obj.GetType());
		}
		var id = obj.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteInt64(id, dest);
		var tempId = obj.tempId;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		ProtoWriter.WriteInt32(tempId, dest);
		var itemNum = obj.itemNum;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
		ProtoWriter.WriteInt32(itemNum, dest);
		var isLock = obj.isLock;
		if (isLock)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(isLock, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Fields 1 to 4 map to id (64-bit), tempId and itemNum (32-bit) and isLock. The reader does
	/// not check that the fields the writer always emits are present, so a message without them
	/// yields the instance's initial values.
	/// </summary>
	private static netData.ItemData Read(netData.ItemData obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if (obj == null)
					{
						obj = new netData.ItemData();
						ProtoReader.NoteObject(obj, source);
					}
					long num2 = source.ReadInt64();
					obj.id = num2;
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						obj = new netData.ItemData();
						ProtoReader.NoteObject(obj, source);
					}
					int num2 = source.ReadInt32();
					obj.tempId = num2;
					continue;
				}
				case 3:
				{
					if (obj == null)
					{
						obj = new netData.ItemData();
						ProtoReader.NoteObject(obj, source);
					}
					int num2 = source.ReadInt32();
					obj.itemNum = num2;
					continue;
				}
				case 4:
				{
					if (obj == null)
					{
						obj = new netData.ItemData();
						ProtoReader.NoteObject(obj, source);
					}
					bool isLock = source.ReadBoolean();
					obj.isLock = isLock;
					continue;
				}
			}
			if (obj == null)
			{
				obj = new netData.ItemData();
				ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new netData.ItemData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
}
