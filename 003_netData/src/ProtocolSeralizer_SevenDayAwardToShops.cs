/*
 * Reads and writes several netData message types in protobuf format, as static overloads on the
 * ProtocolSeralizer type model that are chosen by parameter type. Each Write emits a field only
 * when it differs from its default, as a field header followed by the value, and places nested
 * messages between StartSubItem and EndSubItem. It then finishes by re-emitting any unknown fields
 * kept from an earlier read. Each Read loops over field headers until the reader reports 0,
 * dispatches on the field number and creates the instance only when first needed, registering it
 * with NoteObject. Fields it does not recognise go to extension data. The field numbers and wire
 * types in a Write must match the cases of the Read for the same type, or the data will not
 * round-trip.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

    public sealed partial class ProtocolSeralizer : TypeModel
    {

		/// <summary>
		/// Decodes a SevenDayAwardData whose fields 1 and 2 each repeat a nested message. The
		/// instance may be null: one is created on the first field or, for an empty payload, after
		/// the loop, so the result is never null.
		/// </summary>
		private static netData.SevenDayAwardData Read(netData.SevenDayAwardData instance, global::ProtoBuf.ProtoReader reader)
		{
			int fieldNumber;
			// ReadFieldHeader returns 0 at the end of the current message or stream, which ends
			// the loop. A positive value is the field number taken from the tag; for example, tag
			// byte 0x0A gives field 1 with the length-delimited wire type.
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber)
				{
					case 1:
						// Creation waits for the first field so that an instance supplied by the
						// caller is filled in place; NoteObject registers the new object with the
						// reader before any child is read.
						if (instance == null)
						{
							instance = new netData.SevenDayAwardData();
							ProtoReader.NoteObject(instance, reader);

						}
						System.Collections.Generic.List<netData.SevenDayData> dayAwardList = instance.dayAwardList;
						if (dayAwardList == null)
							dayAwardList = new System.Collections.Generic.List<netData.SevenDayData>();
						// Keeps the current field number so the loop below can consume further
						// entries of the same field that follow directly.
						int num = reader.FieldNumber;
						do
						{
							// StartSubItem reads the length prefix and limits the reader to that
							// nested payload. EndSubItem must be called with the same token after
							// the child Read, or the reader's position and limits fall out of
							// step.
							SubItemToken value = ProtoReader.StartSubItem(reader);
							// Passing null makes the child Read build a fresh element for each
							// entry instead of merging into an earlier one.
							netData.SevenDayData local2 = ProtocolSeralizer.Read((netData.SevenDayData)null, reader);
							ProtoReader.EndSubItem(value, reader);
							dayAwardList.Add(local2);
						}
						while (reader.TryReadFieldHeader(num));
						continue;
					case 2:
						if (instance == null)
						{
							instance = new netData.SevenDayAwardData();
							ProtoReader.NoteObject(instance, reader);

						}
						System.Collections.Generic.List<netData.SevenDayServerData> serverAwardList = instance.serverAwardList;
						if (serverAwardList == null)
							serverAwardList = new System.Collections.Generic.List<netData.SevenDayServerData>();
						int num2 = reader.FieldNumber;
						do
						{
							SubItemToken value = ProtoReader.StartSubItem(reader);
							netData.SevenDayServerData local2 = ProtocolSeralizer.Read((netData.SevenDayServerData)null, reader);
							ProtoReader.EndSubItem(value, reader);
							serverAwardList.Add(local2);
						}
						while (reader.TryReadFieldHeader(num2));
						continue;
					// Unknown field numbers are kept in the instance's extension data rather than
					// skipped, so a Write of the same object can emit them again.
					default:
						if (instance == null)
						{
							instance = new netData.SevenDayAwardData();
							ProtoReader.NoteObject(instance, reader);

						}
						reader.AppendExtensionData(instance);
						continue;
				}
			// Reached when the payload had no fields at all, such as a zero-length sub-item; an
			// empty object is still created, registered and returned.
			if (instance == null)
			{
				instance = new netData.SevenDayAwardData();
				ProtoReader.NoteObject(instance, reader);
			}
			return instance;
		}	
		/// <summary>
		/// Encodes a SevenDayData as four optional scalar fields. Zero ints and false are omitted,
		/// so a reader sees them as absent and keeps whatever value its target instance already
		/// has.
		/// </summary>
		private static void Write(netData.SevenDayData instance, global::ProtoBuf.ProtoWriter writer)
		{
			System.Type expectedType = typeof(netData.SevenDayData);
			// Exact type check: a subclass instance is rejected through ThrowUnexpectedSubtype,
			// because only the fields listed here would be written for it.
			if ((object)instance.GetType() != expectedType)
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(netData.SevenDayData), instance.GetType());
			}
			int num = instance.id;
			if (num != 0)
			{
				// Varint field 1 writes tag byte 0x08 and then the value, so id = 5 becomes the
				// two bytes 0x08 0x05.
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num, writer);
			}

			int num2 = instance.data;
			if (num2 != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num2, writer);
			}

			int num3 = instance.serverNum;
			if (num3 != 0)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num3, writer);
			}

			bool flag = instance.hasGet;
			if (flag)
			{
				// Field 4 with the varint wire type gives tag (4 << 3) | 0 = 0x20, and true
				// follows as 0x01.
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(flag, writer);
			}

			// Unknown fields captured by an earlier Read are emitted last, after all known fields.
			ProtoWriter.AppendExtensionData(instance, writer);
		}
		/// <summary>
		/// Decodes the four fields written by the Write above, mapping each field number to the
		/// same member. A field that appears twice keeps its last value.
		/// </summary>
		private static netData.SevenDayData Read(netData.SevenDayData instance, global::ProtoBuf.ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber)
				{
					case 1:
						if (instance == null)
						{
							instance = new netData.SevenDayData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num = reader.ReadInt32();
						instance.id = num;
						continue;
					case 2:
						if (instance == null)
						{
							instance = new netData.SevenDayData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num2 = reader.ReadInt32();
						instance.data = num2;
						continue;
					case 3:
						if (instance == null)
						{
							instance = new netData.SevenDayData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num3 = reader.ReadInt32();
						instance.serverNum = num3;
						continue;
					case 4:
						if (instance == null)
						{
							instance = new netData.SevenDayData();
							ProtoReader.NoteObject(instance, reader);

						}
						bool flag = reader.ReadBoolean();
						instance.hasGet = flag;
						continue;
					default:
						if (instance == null)
						{
							instance = new netData.SevenDayData();
							ProtoReader.NoteObject(instance, reader);

						}
						reader.AppendExtensionData(instance);
						continue;
				}
			if (instance == null)
			{
				instance = new netData.SevenDayData();
				ProtoReader.NoteObject(instance, reader);
			}
			return instance;
		}
		/// <summary>
		/// Encodes a SevenDayServerData. The ints and the bool follow the omit-when-default rule,
		/// the string is skipped when null or empty, and everyOneAward is nested as a
		/// length-delimited SevenDayData only when it is not null.
		/// </summary>
		private static void Write(netData.SevenDayServerData instance, global::ProtoBuf.ProtoWriter writer)
		{
			System.Type expectedType = typeof(netData.SevenDayServerData);
			if ((object)instance.GetType() != expectedType)
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(netData.SevenDayServerData), instance.GetType());
			}
			int num = instance.id;
			if (num != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num, writer);
			}

			string text = instance.data;
			if (text != null && text != "")
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				ProtoWriter.WriteString(text, writer);
			}

			netData.SevenDayData everyOneAward = instance.everyOneAward;
			if (everyOneAward != null)
			{
				// Length-delimited field 3 uses tag (3 << 3) | 2 = 0x1A. The StartSubItem and
				// EndSubItem pair around the nested Write handles the length that precedes the
				// child bytes.
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken value = ProtoWriter.StartSubItem(everyOneAward, writer);
				// Resolves to the SevenDayData overload above, so the child goes through the same
				// exact-type check.
				Write(everyOneAward, writer);
				ProtoWriter.EndSubItem(value, writer);
			}

			int num2 = instance.cid;
			if (num2 != 0)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num2, writer);
			}

			bool flag = instance.hasGet;
			if (flag)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(flag, writer);
			}

			ProtoWriter.AppendExtensionData(instance, writer);
		}
		/// <summary>
		/// Decodes a SevenDayServerData. Field 3 is read into the existing everyOneAward when there
		/// is one, so several field-3 entries, or a target that already holds a child, merge their
		/// fields into one object instead of replacing it.
		/// </summary>
		private static netData.SevenDayServerData Read(netData.SevenDayServerData instance, global::ProtoBuf.ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber)
				{
					case 1:
						if (instance == null)
						{
							instance = new netData.SevenDayServerData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num = reader.ReadInt32();
						instance.id = num;
						continue;
					case 2:
						if (instance == null)
						{
							instance = new netData.SevenDayServerData();
							ProtoReader.NoteObject(instance, reader);

						}
						// A null string leaves data unchanged.
						string text = reader.ReadString();
						if (text != null)
						{
							instance.data = text;
						}

						continue;
					case 3:
						if (instance == null)
						{
							instance = new netData.SevenDayServerData();
							ProtoReader.NoteObject(instance, reader);

						}
						netData.SevenDayData everyOneAward = instance.everyOneAward;
						SubItemToken value = ProtoReader.StartSubItem(reader);
						// With a non-null child, Read fills it in place and returns it; with null,
						// it creates a new one.
						netData.SevenDayData local = ProtocolSeralizer.Read(everyOneAward, reader);
						ProtoReader.EndSubItem(value, reader);
						if (local != null)
						{
							instance.everyOneAward = local;
						}

						continue;
					case 4:
						if (instance == null)
						{
							instance = new netData.SevenDayServerData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num2 = reader.ReadInt32();
						instance.cid = num2;
						continue;
					case 5:
						if (instance == null)
						{
							instance = new netData.SevenDayServerData();
							ProtoReader.NoteObject(instance, reader);

						}
						bool flag = reader.ReadBoolean();
						instance.hasGet = flag;
						continue;
					default:
						if (instance == null)
						{
							instance = new netData.SevenDayServerData();
							ProtoReader.NoteObject(instance, reader);

						}
						reader.AppendExtensionData(instance);
						continue;
				}
			if (instance == null)
			{
				instance = new netData.SevenDayServerData();
				ProtoReader.NoteObject(instance, reader);
			}
			return instance;
		}

		/// <summary>
		/// SheZhanBattleData has no known fields here, so after the type check this writes only the
		/// extension data captured by a previous read.
		/// </summary>
		private static void Write(netData.SheZhanBattleData instance, global::ProtoBuf.ProtoWriter writer)
		{
			System.Type expectedType = typeof(netData.SheZhanBattleData);
			if ((object)instance.GetType() != expectedType)
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(netData.SheZhanBattleData), instance.GetType());
			}

			ProtoWriter.AppendExtensionData(instance, writer);
		}
		/// <summary>
		/// Every field of a SheZhanBattleData lands in the default case and is kept as extension
		/// data, so the object carries its content through unchanged without interpreting it.
		/// </summary>
		private static netData.SheZhanBattleData Read(netData.SheZhanBattleData instance, global::ProtoBuf.ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber)
				{
					default:
						if (instance == null)
						{
							instance = new netData.SheZhanBattleData();
							ProtoReader.NoteObject(instance, reader);

						}
						reader.AppendExtensionData(instance);
						continue;
				}
			if (instance == null)
			{
				instance = new netData.SheZhanBattleData();
				ProtoReader.NoteObject(instance, reader);
			}
			return instance;
		}

		/// <summary>
		/// Encodes a SheZhanQRData. Fields 1, 2, 5, 6 and 7 are scalars omitted when zero or false,
		/// while fields 3 and 4 are repeated messages written as one length-delimited entry per
		/// list element.
		/// </summary>
		private static void Write(netData.SheZhanQRData instance, global::ProtoBuf.ProtoWriter writer)
		{
			System.Type expectedType = typeof(netData.SheZhanQRData);
			if ((object)instance.GetType() != expectedType)
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(netData.SheZhanQRData), instance.GetType());
			}
			int num = instance.cnt;
			if (num != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num, writer);
			}

			bool flag = instance.battleing;
			if (flag)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(flag, writer);
			}

			System.Collections.Generic.List<netData.FubenTeamChar> team = instance.team;
			// A null list writes nothing, the same as an empty one, so a reader cannot tell the
			// two apart.
			if (team != null)
			{
				// Each element gets its own field-3 header, the unpacked repeated form that the
				// Read loop on TryReadFieldHeader consumes.
				foreach (netData.FubenTeamChar current in team)
				{
					ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
					SubItemToken value = ProtoWriter.StartSubItem(current, writer);
					// Overload resolution picks the Write for FubenTeamChar.
					Write(current, writer);
					ProtoWriter.EndSubItem(value, writer);
				}
			}

			System.Collections.Generic.List<netData.HeroSimpleData> heros = instance.heros;
			if (heros != null)
			{
				foreach (netData.HeroSimpleData current2 in heros)
				{
					ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
					SubItemToken value2 = ProtoWriter.StartSubItem(current2, writer);
					Write(current2, writer);
					ProtoWriter.EndSubItem(value2, writer);
				}
			}

			// Fields are written in ascending number order, but the Read switch accepts them in
			// any order.
			int num2 = instance.fbId;
			if (num2 != 0)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num2, writer);
			}

			int num3 = instance.helpCnt;
			if (num3 != 0)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num3, writer);
			}

			int num4 = instance.teamCid;
			if (num4 != 0)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num4, writer);
			}

			ProtoWriter.AppendExtensionData(instance, writer);
		}
		/// <summary>
		/// Decodes a SheZhanQRData with one case per field number from 1 to 7. The two repeated
		/// fields read each element into a new object through the child Read for that element type.
		/// </summary>
		private static netData.SheZhanQRData Read(netData.SheZhanQRData instance, global::ProtoBuf.ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber)
				{
					case 1:
						if (instance == null)
						{
							instance = new netData.SheZhanQRData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num = reader.ReadInt32();
						instance.cnt = num;
						continue;
					case 2:
						if (instance == null)
						{
							instance = new netData.SheZhanQRData();
							ProtoReader.NoteObject(instance, reader);

						}
						bool flag = reader.ReadBoolean();
						instance.battleing = flag;
						continue;
					case 3:
						if (instance == null)
						{
							instance = new netData.SheZhanQRData();
							ProtoReader.NoteObject(instance, reader);

						}
						System.Collections.Generic.List<netData.FubenTeamChar> team = instance.team;
						if (team == null)
							team = new System.Collections.Generic.List<netData.FubenTeamChar>();
						// Same consecutive-entry loop as in the SevenDayAwardData reader, keyed on
						// field 3 here and on field 4 below.
						int num2 = reader.FieldNumber;
						do
						{
							SubItemToken value = ProtoReader.StartSubItem(reader);
							netData.FubenTeamChar local2 = ProtocolSeralizer.Read((netData.FubenTeamChar)null, reader);
							ProtoReader.EndSubItem(value, reader);
							team.Add(local2);
						}
						while (reader.TryReadFieldHeader(num2));
						continue;
					case 4:
						if (instance == null)
						{
							instance = new netData.SheZhanQRData();
							ProtoReader.NoteObject(instance, reader);

						}
						System.Collections.Generic.List<netData.HeroSimpleData> heros = instance.heros;
						if (heros == null)
							heros = new System.Collections.Generic.List<netData.HeroSimpleData>();
						int num3 = reader.FieldNumber;
						do
						{
							SubItemToken value = ProtoReader.StartSubItem(reader);
							netData.HeroSimpleData local2 = ProtocolSeralizer.Read((netData.HeroSimpleData)null, reader);
							ProtoReader.EndSubItem(value, reader);
							heros.Add(local2);
						}
						while (reader.TryReadFieldHeader(num3));
						continue;
					case 5:
						if (instance == null)
						{
							instance = new netData.SheZhanQRData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num4 = reader.ReadInt32();
						instance.fbId = num4;
						continue;
					case 6:
						if (instance == null)
						{
							instance = new netData.SheZhanQRData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num5 = reader.ReadInt32();
						instance.helpCnt = num5;
						continue;
					case 7:
						if (instance == null)
						{
							instance = new netData.SheZhanQRData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num6 = reader.ReadInt32();
						instance.teamCid = num6;
						continue;
					default:
						if (instance == null)
						{
							instance = new netData.SheZhanQRData();
							ProtoReader.NoteObject(instance, reader);

						}
						reader.AppendExtensionData(instance);
						continue;
				}
			if (instance == null)
			{
				instance = new netData.SheZhanQRData();
				ProtoReader.NoteObject(instance, reader);
			}
			return instance;
		}

		/// <summary>
		/// Encodes a ShopData with fifteen fields. Most scalars are omitted at 0 or false, but
		/// price and realPrice are omitted when they are 1 and serverNum when it is -1, so on the
		/// wire those values act as the defaults of those fields.
		/// </summary>
		private static void Write(netData.ShopData instance, global::ProtoBuf.ProtoWriter writer)
		{
			System.Type expectedType = typeof(netData.ShopData);
			if ((object)instance.GetType() != expectedType)
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(netData.ShopData), instance.GetType());
			}
			int num = instance.id;
			if (num != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num, writer);
			}

			netData.AwardData item = instance.item;
			if (item != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken value = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(value, writer);
			}

			int num2 = instance.currencyType;
			if (num2 != 0)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num2, writer);
			}

			int num3 = instance.price;
			// With price = 1 nothing is written, and the Read below leaves an absent field
			// untouched, so after a round trip the member holds whatever the target instance had
			// before reading.
			if (num3 != 1)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num3, writer);
			}

			int num4 = instance.realPrice;
			if (num4 != 1)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num4, writer);
			}

			long num5 = instance.startTime;
			if (num5 != 0L)
			{
				// The long members use WriteInt64 as varints; field 6 uses tag (6 << 3) | 0 =
				// 0x30.
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
				ProtoWriter.WriteInt64(num5, writer);
			}

			long num6 = instance.endTime;
			if (num6 != 0L)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
				ProtoWriter.WriteInt64(num6, writer);
			}

			int num7 = instance.serverNum;
			// Skipping -1 also avoids the longest varint: a negative int32 is sign-extended to 64
			// bits and takes ten bytes, while small positive values take one or two.
			if (num7 != -1)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num7, writer);
			}

			int num8 = instance.purchase;
			if (num8 != 0)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num8, writer);
			}

			int num9 = instance.refPurchaseTime;
			if (num9 != 0)
			{
				ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num9, writer);
			}

			// Field 11 is repeated; the header of each element is (11 << 3) | 2 = 0x5A, followed
			// by the element's length and bytes.
			System.Collections.Generic.List<netData.OperateReqData> reqList = instance.reqList;
			if (reqList != null)
			{
				foreach (netData.OperateReqData current in reqList)
				{
					ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
					SubItemToken value2 = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(value2, writer);
				}
			}

			int num10 = instance.type;
			if (num10 != 0)
			{
				ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num10, writer);
			}

			bool flag = instance.isHot;
			if (flag)
			{
				ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(flag, writer);
			}

			bool flag2 = instance.isAuto;
			if (flag2)
			{
				ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(flag2, writer);
			}

			int num11 = instance.order;
			if (num11 != 0)
			{
				ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num11, writer);
			}

			ProtoWriter.AppendExtensionData(instance, writer);
		}
		/// <summary>
		/// Decodes a ShopData with one case per field number from 1 to 15. A field absent from the
		/// data, including one the Write omitted for being 1 or -1, leaves that member as it was on
		/// the instance.
		/// </summary>
		private static netData.ShopData Read(netData.ShopData instance, global::ProtoBuf.ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber)
				{
					case 1:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num = reader.ReadInt32();
						instance.id = num;
						continue;
					case 2:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						// The existing item is passed in, so repeated field-2 entries merge into
						// one AwardData instead of replacing it.
						netData.AwardData item = instance.item;
						SubItemToken value = ProtoReader.StartSubItem(reader);
						netData.AwardData local = ProtocolSeralizer.Read(item, reader);
						ProtoReader.EndSubItem(value, reader);
						if (local != null)
						{
							instance.item = local;
						}

						continue;
					case 3:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num2 = reader.ReadInt32();
						instance.currencyType = num2;
						continue;
					case 4:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num3 = reader.ReadInt32();
						instance.price = num3;
						continue;
					case 5:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num4 = reader.ReadInt32();
						instance.realPrice = num4;
						continue;
					case 6:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						// Fields 6 and 7 are read with ReadInt64, matching the WriteInt64 calls
						// that produced them.
						long num5 = reader.ReadInt64();
						instance.startTime = num5;
						continue;
					case 7:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						long num6 = reader.ReadInt64();
						instance.endTime = num6;
						continue;
					case 8:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num7 = reader.ReadInt32();
						instance.serverNum = num7;
						continue;
					case 9:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num8 = reader.ReadInt32();
						instance.purchase = num8;
						continue;
					case 10:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num9 = reader.ReadInt32();
						instance.refPurchaseTime = num9;
						continue;
					case 11:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						System.Collections.Generic.List<netData.OperateReqData> reqList = instance.reqList;
						if (reqList == null)
							reqList = new System.Collections.Generic.List<netData.OperateReqData>();
						// Consecutive field-11 entries are read in one pass, each into a new
						// OperateReqData.
						int num10 = reader.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(reader);
							netData.OperateReqData local2 = ProtocolSeralizer.Read((netData.OperateReqData)null, reader);
							ProtoReader.EndSubItem(token, reader);
							reqList.Add(local2);
						}
						while (reader.TryReadFieldHeader(num10));
						continue;
					case 12:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num11 = reader.ReadInt32();
						instance.type = num11;
						continue;
					case 13:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						bool flag = reader.ReadBoolean();
						instance.isHot = flag;
						continue;
					case 14:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						bool flag2 = reader.ReadBoolean();
						instance.isAuto = flag2;
						continue;
					case 15:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						int num12 = reader.ReadInt32();
						instance.order = num12;
						continue;
					default:
						if (instance == null)
						{
							instance = new netData.ShopData();
							ProtoReader.NoteObject(instance, reader);

						}
						reader.AppendExtensionData(instance);
						continue;
				}
			if (instance == null)
			{
				instance = new netData.ShopData();
				ProtoReader.NoteObject(instance, reader);
			}
			return instance;
		}

		/// <summary>
		/// Encodes a ShopsData as three repeated message fields numbered 1 to 3. Each element is
		/// written as its own length-delimited entry through the Write overload for its type, and
		/// null lists are skipped.
		/// </summary>
		private static void Write(netData.ShopsData instance, global::ProtoBuf.ProtoWriter writer)
		{
			System.Type expectedType = typeof(netData.ShopsData);
			if ((object)instance.GetType() != expectedType)
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(netData.ShopsData), instance.GetType());
			}
			System.Collections.Generic.List<netData.ShopData> list = instance.list;
			if (list != null)
			{
				foreach (netData.ShopData current in list)
				{
					// Each ShopData goes through the full ShopData Write above, including its
					// exact-type check and its own extension data.
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken value = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(value, writer);
				}
			}

			System.Collections.Generic.List<netData.ShopsLogData> logList = instance.logList;
			if (logList != null)
			{
				foreach (netData.ShopsLogData current2 in logList)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken value2 = ProtoWriter.StartSubItem(current2, writer);
					Write(current2, writer);
					ProtoWriter.EndSubItem(value2, writer);
				}
			}

			System.Collections.Generic.List<netData.ShopTypeData> typeList = instance.typeList;
			if (typeList != null)
			{
				foreach (netData.ShopTypeData current3 in typeList)
				{
					ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
					SubItemToken value3 = ProtoWriter.StartSubItem(current3, writer);
					Write(current3, writer);
					ProtoWriter.EndSubItem(value3, writer);
				}
			}

			ProtoWriter.AppendExtensionData(instance, writer);
		}
	}
