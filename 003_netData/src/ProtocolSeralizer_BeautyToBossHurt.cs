/*
 * Encodes and decodes a group of game message types to and from the protocol buffers wire format,
 * using protobuf-net's ProtoWriter and ProtoReader, with one static Write and one Read overload
 * per type inside a partial TypeModel. Each Write emits the set fields in ascending field-number
 * order and skips default values. It writes nested messages through the matching overload between
 * StartSubItem and EndSubItem, then appends any unknown fields kept on the object. Each Read loops
 * over field headers until the message or sub-item ends, creates its target on the first field,
 * registers it with NoteObject, and stores unrecognised fields as extension data. Read overloads
 * merge into a passed-in instance rather than replacing it.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using netData;

#pragma warning disable CS1591, CS0612, CS3021

public sealed partial class ProtocolSeralizer : TypeModel
{
	/// <summary>
	/// Decodes fields 1 to 6 as int32 varints into id, lv, exp, advanced, fightValue and maxLv. The
	/// fields may arrive in any order. If a field number repeats, the last occurrence wins, because
	/// each branch simply overwrites the property.
	/// </summary>
	private static BeautyData Read(BeautyData obj, ProtoReader source)
	{
		// ReadFieldHeader returns 0 at the end of the stream or at the end of the enclosing
		// sub-item, and either ends the loop.
		for (int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						if (fieldNumber != 4)
						{
							if (fieldNumber != 5)
							{
								if (fieldNumber != 6)
								{
									// Any field number outside 1 to 6 is kept as extension data on
									// the object rather than dropped, so it can be emitted again
									// by AppendExtensionData on a later write.
									if (obj == null)
									{
										obj = new BeautyData();
										// NoteObject registers the new instance with the reader
										// right after construction, and every branch repeats this
										// pair of steps before touching the object.
										ProtoReader.NoteObject(obj, source);
									}
									source.AppendExtensionData(obj);
								}
								else
								{
									if (obj == null)
									{
										obj = new BeautyData();
										ProtoReader.NoteObject(obj, source);
									}
									// A field absent from the wire leaves its property untouched:
									// a new object keeps its default, and an existing object being
									// merged keeps its old value.
									int maxLv;
									maxLv = source.ReadInt32();
									obj.maxLv = maxLv;
								}
							}
							else
							{
								if (obj == null)
								{
									obj = new BeautyData();
									ProtoReader.NoteObject(obj, source);
								}
								int fightValue;
								fightValue = source.ReadInt32();
								obj.fightValue = fightValue;
							}
						}
						else
						{
							if (obj == null)
							{
								obj = new BeautyData();
								ProtoReader.NoteObject(obj, source);
							}
							int advanced;
							advanced = source.ReadInt32();
							obj.advanced = advanced;
						}
					}
					else
					{
						if (obj == null)
						{
							obj = new BeautyData();
							ProtoReader.NoteObject(obj, source);
						}
						int exp;
						exp = source.ReadInt32();
						obj.exp = exp;
					}
				}
				else
				{
					if (obj == null)
					{
						obj = new BeautyData();
						ProtoReader.NoteObject(obj, source);
					}
					int lv;
					lv = source.ReadInt32();
					obj.lv = lv;
				}
			}
			else
			{
				if (obj == null)
				{
					obj = new BeautyData();
					ProtoReader.NoteObject(obj, source);
				}
				int id;
				id = source.ReadInt32();
				obj.id = id;
			}
		}
		// A message with no fields at all still yields a new, registered instance, so this method
		// never returns null.
		if (obj == null)
		{
			obj = new BeautyData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	
	/// <summary>
	/// Writes the nested beauty message as field 1, freeCnt as field 2, and each element of
	/// indexList as its own field 3 entry.
	/// </summary>
	private static void Write(BeautyLoveData obj, ProtoWriter dest)
	{
		// GetType is called on obj, so obj must not be null; an instance of a subclass is rejected
		// by ThrowUnexpectedSubtype because only this exact type's layout is encoded here.
		bool flag = obj.GetType() != typeof(BeautyLoveData);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BeautyLoveData), obj.GetType());
		}
		BeautyData beauty;
		beauty = obj.beauty;
		if (beauty != null)
		{
			// Field 1 with WireType.String gives tag byte (1 << 3) | 2 = 0x0A. StartSubItem opens
			// a length-delimited frame, the BeautyData overload writes the body, and EndSubItem
			// closes the frame with its length, so the three calls must stay in this order.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(beauty, dest);
			ProtocolSeralizer.Write(beauty, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		int freeCnt;
		freeCnt = obj.freeCnt;
		// Zero is the protobuf default, so it is not written; a reader then sees no field 2 and
		// leaves freeCnt at its default, which yields the same value.
		if (freeCnt != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(freeCnt, dest);
		}
		List<int> indexList;
		indexList = obj.indexList;
		if (indexList != null)
		{
			// The list is written unpacked, with one tag (3 << 3) | 0 = 0x18 per element, so the
			// values 1 and 2 become 0x18 0x01 0x18 0x02. An empty list writes nothing, which a
			// reader cannot tell apart from a null list.
			using (List<int>.Enumerator enumerator = indexList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int num = enumerator.Current;
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
					ProtoWriter.WriteInt32(num, dest);
				}
			}
		}
		// Re-emits, after the known fields, any fields that an earlier Read stored as extension
		// data on this object.
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	
	/// <summary>
	/// Counterpart of the write above: field 1 becomes a nested BeautyData, field 2 becomes
	/// freeCnt, and field 3 supplies int32 values for indexList.
	/// </summary>
	private static BeautyLoveData Read(BeautyLoveData obj, ProtoReader source)
	{
		for (int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						if (obj == null)
						{
							obj = new BeautyLoveData();
							ProtoReader.NoteObject(obj, source);
						}
						source.AppendExtensionData(obj);
					}
					else
					{
						if (obj == null)
						{
							obj = new BeautyLoveData();
							ProtoReader.NoteObject(obj, source);
						}
						List<int> indexList;
						indexList = obj.indexList;
						int num;
						if (indexList == null)
						{
							indexList = new List<int>();
						}
						// Field 3 is accepted in both encodings. Unpacked entries carry a varint
						// wire type, and TryReadFieldHeader keeps consuming while the next header
						// has the same field number, so 0x18 0x01 0x18 0x02 yields 1 and then 2 in
						// one pass. Packed entries arrive as one length-delimited block such as
						// 0x1A 0x02 0x01 0x02, and HasSubValue reads varints until the block's two
						// bytes are used up.
						if (source.WireType != WireType.String)
						{
							num = source.FieldNumber;
							do
							{
								indexList.Add(source.ReadInt32());
							}
							while (source.TryReadFieldHeader(num));
						}
						else
						{
							SubItemToken token = ProtoReader.StartSubItem(source);
							while (ProtoReader.HasSubValue(WireType.Variant, source))
							{
								indexList.Add(source.ReadInt32());
							}
							ProtoReader.EndSubItem(token, source);
						}
					}
				}
				else
				{
					if (obj == null)
					{
						obj = new BeautyLoveData();
						ProtoReader.NoteObject(obj, source);
					}
					int freeCnt;
					freeCnt = source.ReadInt32();
					obj.freeCnt = freeCnt;
				}
			}
			else
			{
				if (obj == null)
				{
					obj = new BeautyLoveData();
					ProtoReader.NoteObject(obj, source);
				}
				// The current beauty is passed into the BeautyData Read, so a second field 1 on
				// the wire merges into the same object field by field instead of replacing it.
				// When beauty is null, that Read builds a fresh object.
				BeautyData beauty = obj.beauty;
				// The token from StartSubItem bounds the nested Read to this sub-message's length,
				// which is where its header loop hits 0. EndSubItem must receive the same token
				// afterwards to return the reader to the outer message.
				SubItemToken token2 = ProtoReader.StartSubItem(source);
				BeautyData readBeauty = ProtocolSeralizer.Read(beauty, source);
				ProtoReader.EndSubItem(token2, source);
				BeautyData beautyData;
				// The BeautyData Read above never returns null, so field 1 always results in this
				// assignment.
				if ((beautyData = readBeauty) != null)
				{
					obj.beauty = beautyData;
				}
			}
		}
		if (obj == null)
		{
			obj = new BeautyLoveData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	
	/// <summary>
	/// Writes id as field 1 and cnt as field 2, each only when non-zero, followed by any kept
	/// unknown fields.
	/// </summary>
	private static void Write(BeautyLoveOpData obj, ProtoWriter dest)
	{
		bool flag = obj.GetType() != typeof(BeautyLoveOpData);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BeautyLoveOpData), obj.GetType());
		}
		int id;
		id = obj.id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(id, dest);
		}
		int cnt;
		cnt = obj.cnt;
		if (cnt != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(cnt, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	
	/// <summary>
	/// Mirror of the write: fields 1 and 2 fill id and cnt, anything else goes to extension data,
	/// and an empty message still returns a new instance.
	/// </summary>
	private static BeautyLoveOpData Read(BeautyLoveOpData obj, ProtoReader source)
	{
		for (int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (obj == null)
					{
						obj = new BeautyLoveOpData();
						ProtoReader.NoteObject(obj, source);
					}
					source.AppendExtensionData(obj);
				}
				else
				{
					if (obj == null)
					{
						obj = new BeautyLoveOpData();
						ProtoReader.NoteObject(obj, source);
					}
					int cnt;
					cnt = source.ReadInt32();
					obj.cnt = cnt;
				}
			}
			else
			{
				if (obj == null)
				{
					obj = new BeautyLoveOpData();
					ProtoReader.NoteObject(obj, source);
				}
				int id;
				id = source.ReadInt32();
				obj.id = id;
			}
		}
		if (obj == null)
		{
			obj = new BeautyLoveOpData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	
	/// <summary>
	/// Writes key as field 1, the nested params message as field 2 and gid as field 3.
	/// </summary>
	private static void Write(BindData obj, ProtoWriter dest)
	{
		bool flag = obj.GetType() != typeof(BindData);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BindData), obj.GetType());
		}
		string key;
		key = obj.key;
		if (key != null)
		{
			// Both null and the empty string are omitted, since empty is the protobuf default for
			// strings; after a round trip, an empty key therefore reads back as the target's
			// existing or default value rather than necessarily as "".
			if (!(key == ""))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(key, dest);
			}
		}
		LoginParamsData @params;
		@params = obj.@params;
		if (@params != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			// Uses the same three-step sub-message framing as beauty above, with the
			// LoginParamsData overload writing the body between StartSubItem and EndSubItem.
			SubItemToken token = ProtoWriter.StartSubItem(@params, dest);
			ProtocolSeralizer.Write(@params, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		string gid;
		gid = obj.gid;
		if (gid != null)
		{
			if (!(gid == ""))
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(gid, dest);
			}
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	
	/// <summary>
	/// Decodes key and gid as strings and params as a nested message; other fields are kept as
	/// extension data.
	/// </summary>
	private static BindData Read(BindData obj, ProtoReader source)
	{
		for (int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						if (obj == null)
						{
							obj = new BindData();
							ProtoReader.NoteObject(obj, source);
						}
						source.AppendExtensionData(obj);
					}
					else
					{
						if (obj == null)
						{
							obj = new BindData();
							ProtoReader.NoteObject(obj, source);
						}
						string gid;
						gid = source.ReadString();
						// The null check keeps the old value if ReadString yields null, while a
						// present but empty string is assigned as it is.
						if (gid != null)
						{
							obj.gid = gid;
						}
					}
				}
				else
				{
					if (obj == null)
					{
						obj = new BindData();
						ProtoReader.NoteObject(obj, source);
					}
					// As with beauty, the existing params object is handed to the nested Read so
					// that repeated occurrences merge, and the result is stored only when it is
					// non-null.
					LoginParamsData @params = obj.@params;
					SubItemToken token = ProtoReader.StartSubItem(source);
					LoginParamsData readParams = ProtocolSeralizer.Read(@params, source);
					ProtoReader.EndSubItem(token, source);
					LoginParamsData loginParamsData;
					if ((loginParamsData = readParams) != null)
					{
						obj.@params = loginParamsData;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					obj = new BindData();
					ProtoReader.NoteObject(obj, source);
				}
				string key;
				key = source.ReadString();
				if (key != null)
				{
					obj.key = key;
				}
			}
		}
		if (obj == null)
		{
			obj = new BindData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	
	/// <summary>
	/// Writes key as field 1 and email as field 2, each as a length-prefixed UTF-8 string and only
	/// when it is neither null nor empty.
	/// </summary>
	private static void Write(BindFaceBookData obj, ProtoWriter dest)
	{
		bool flag = obj.GetType() != typeof(BindFaceBookData);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BindFaceBookData), obj.GetType());
		}
		string key;
		key = obj.key;
		if (key != null)
		{
			if (!(key == ""))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(key, dest);
			}
		}
		string email;
		email = obj.email;
		if (email != null)
		{
			if (!(email == ""))
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(email, dest);
			}
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	
	/// <summary>
	/// Decodes fields 1 and 2 as strings into key and email, and stores any other field as
	/// extension data.
	/// </summary>
	private static BindFaceBookData Read(BindFaceBookData obj, ProtoReader source)
	{
		for (int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (obj == null)
					{
						obj = new BindFaceBookData();
						ProtoReader.NoteObject(obj, source);
					}
					source.AppendExtensionData(obj);
				}
				else
				{
					if (obj == null)
					{
						obj = new BindFaceBookData();
						ProtoReader.NoteObject(obj, source);
					}
					string email;
					email = source.ReadString();
					if (email != null)
					{
						obj.email = email;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					obj = new BindFaceBookData();
					ProtoReader.NoteObject(obj, source);
				}
				string key;
				key = source.ReadString();
				if (key != null)
				{
					obj.key = key;
				}
			}
		}
		if (obj == null)
		{
			obj = new BindFaceBookData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	
	/// <summary>
	/// A true data is written as field 1, as tag 0x08 followed by value byte 0x01. False is the
	/// default and is omitted, so a false value produces no bytes apart from any extension data.
	/// </summary>
	private static void Write(BoolData obj, ProtoWriter dest)
	{
		bool flag = obj.GetType() != typeof(BoolData);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BoolData), obj.GetType());
		}
		bool data;
		data = obj.data;
		if (data)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(data, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	
	/// <summary>
	/// An input without field 1 leaves data at whatever a new BoolData holds, which matches the
	/// case that the write omits.
	/// </summary>
	private static BoolData Read(BoolData obj, ProtoReader source)
	{
		for (int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
		{
			if (fieldNumber != 1)
			{
				if (obj == null)
				{
					obj = new BoolData();
					ProtoReader.NoteObject(obj, source);
				}
				source.AppendExtensionData(obj);
			}
			else
			{
				if (obj == null)
				{
					obj = new BoolData();
					ProtoReader.NoteObject(obj, source);
				}
				bool data;
				data = source.ReadBoolean();
				obj.data = data;
			}
		}
		if (obj == null)
		{
			obj = new BoolData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	
	/// <summary>
	/// Writes up to 13 fields in ascending order. bossHp, bossMaxHp and hurt go out as int64, the
	/// other numbers as int32, name as a string, and each rankGroupList entry as its own nested
	/// field 7 message.
	/// </summary>
	private static void Write(BossData obj, ProtoWriter dest)
	{
		bool flag = obj.GetType() != typeof(BossData);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BossData), obj.GetType());
		}
		string name;
		name = obj.name;
		if (name != null)
		{
			if (!(name == ""))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(name, dest);
			}
		}
		long bossHp;
		bossHp = obj.bossHp;
		// The hp values and hurt use WriteInt64, so values beyond the int range keep their full
		// width on the wire.
		if (bossHp != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(bossHp, dest);
		}
		long bossMaxHp;
		bossMaxHp = obj.bossMaxHp;
		if (bossMaxHp != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(bossMaxHp, dest);
		}
		int worshipLv;
		worshipLv = obj.worshipLv;
		if (worshipLv != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(worshipLv, dest);
		}
		long hurt;
		hurt = obj.hurt;
		if (hurt != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt64(hurt, dest);
		}
		int myRank;
		myRank = obj.myRank;
		if (myRank != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(myRank, dest);
		}
		List<BossRankGroupData> rankGroupList;
		rankGroupList = obj.rankGroupList;
		if (rankGroupList != null)
		{
			// Each group gets its own frame, tag (7 << 3) | 2 = 0x3A followed by a length. Unlike
			// the int list in BeautyLoveData, embedded messages cannot be packed into one block.
			using (List<BossRankGroupData>.Enumerator enumerator = rankGroupList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					BossRankGroupData value = enumerator.Current;
					ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(value, dest);
					ProtocolSeralizer.Write(value, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		int reviveTime;
		reviveTime = obj.reviveTime;
		if (reviveTime != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(reviveTime, dest);
		}
		int limitTime;
		limitTime = obj.limitTime;
		if (limitTime != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteInt32(limitTime, dest);
		}
		int bossId;
		bossId = obj.bossId;
		if (bossId != 0)
		{
			// Field numbers 10 to 13 still fit in a single tag byte; for example, 13 gives (13 <<
			// 3) | 0 = 0x68, while numbers above 15 need two bytes.
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteInt32(bossId, dest);
		}
		int group;
		group = obj.group;
		if (group != 0)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
			ProtoWriter.WriteInt32(group, dest);
		}
		int bossIndex;
		bossIndex = obj.bossIndex;
		if (bossIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
			ProtoWriter.WriteInt32(bossIndex, dest);
		}
		int charNum;
		charNum = obj.charNum;
		if (charNum != 0)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
			ProtoWriter.WriteInt32(charNum, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	
	/// <summary>
	/// Decodes the 13 BossData fields, reading the same widths and wire types that the write above
	/// produces.
	/// </summary>
	private static BossData Read(BossData obj, ProtoReader source)
	{
		for (int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						if (fieldNumber != 4)
						{
							if (fieldNumber != 5)
							{
								if (fieldNumber != 6)
								{
									if (fieldNumber != 7)
									{
										if (fieldNumber != 8)
										{
											if (fieldNumber != 9)
											{
												if (fieldNumber != 10)
												{
													if (fieldNumber != 11)
													{
														if (fieldNumber != 12)
														{
															if (fieldNumber != 13)
															{
																if (obj == null)
																{
																	obj = new BossData();
																	ProtoReader.NoteObject(obj, source);
																}
																source.AppendExtensionData(obj);
															}
															else
															{
																if (obj == null)
																{
																	obj = new BossData();
																	ProtoReader.NoteObject(obj, source);
																}
																int charNum;
																charNum = source.ReadInt32();
																obj.charNum = charNum;
															}
														}
														else
														{
															if (obj == null)
															{
																obj = new BossData();
																ProtoReader.NoteObject(obj, source);
															}
															int bossIndex;
															bossIndex = source.ReadInt32();
															obj.bossIndex = bossIndex;
														}
													}
													else
													{
														if (obj == null)
														{
															obj = new BossData();
															ProtoReader.NoteObject(obj, source);
														}
														int group;
														group = source.ReadInt32();
														obj.group = group;
													}
												}
												else
												{
													if (obj == null)
													{
														obj = new BossData();
														ProtoReader.NoteObject(obj, source);
													}
													int bossId;
													bossId = source.ReadInt32();
													obj.bossId = bossId;
												}
											}
											else
											{
												if (obj == null)
												{
													obj = new BossData();
													ProtoReader.NoteObject(obj, source);
												}
												int limitTime;
												limitTime = source.ReadInt32();
												obj.limitTime = limitTime;
											}
										}
										else
										{
											if (obj == null)
											{
												obj = new BossData();
												ProtoReader.NoteObject(obj, source);
											}
											int reviveTime;
											reviveTime = source.ReadInt32();
											obj.reviveTime = reviveTime;
										}
									}
									else
									{
										if (obj == null)
										{
											obj = new BossData();
											ProtoReader.NoteObject(obj, source);
										}
										List<BossRankGroupData> rankGroupList;
										rankGroupList = obj.rankGroupList;
										int num;
										if (rankGroupList == null)
										{
											rankGroupList = new List<BossRankGroupData>();
										}
										// Field 7 elements are read one sub-message at a time.
										// TryReadFieldHeader(num) consumes the next header only if
										// it is field 7 again, so adjacent entries are taken in
										// one pass, and a field 7 that appears after some other
										// field re-enters this branch.
										num = source.FieldNumber;
										do
										{
											SubItemToken token = ProtoReader.StartSubItem(source);
											// Each element is decoded starting from null, so it is
											// always a fresh BossRankGroupData and is never merged
											// into an existing entry.
											BossRankGroupData rankGroup = ProtocolSeralizer.Read((BossRankGroupData)null, source);
											ProtoReader.EndSubItem(token, source);
											rankGroupList.Add(rankGroup);
										}
										while (source.TryReadFieldHeader(num));
									}
								}
								else
								{
									if (obj == null)
									{
										obj = new BossData();
										ProtoReader.NoteObject(obj, source);
									}
									int myRank;
									myRank = source.ReadInt32();
									obj.myRank = myRank;
								}
							}
							else
							{
								if (obj == null)
								{
									obj = new BossData();
									ProtoReader.NoteObject(obj, source);
								}
								long hurt;
								// Fields 2, 3 and 5 are read with ReadInt64 to match WriteInt64 on
								// the writing side; both sides must agree on the width used for
								// each field number.
								hurt = source.ReadInt64();
								obj.hurt = hurt;
							}
						}
						else
						{
							if (obj == null)
							{
								obj = new BossData();
								ProtoReader.NoteObject(obj, source);
							}
							int worshipLv;
							worshipLv = source.ReadInt32();
							obj.worshipLv = worshipLv;
						}
					}
					else
					{
						if (obj == null)
						{
							obj = new BossData();
							ProtoReader.NoteObject(obj, source);
						}
						long bossMaxHp;
						bossMaxHp = source.ReadInt64();
						obj.bossMaxHp = bossMaxHp;
					}
				}
				else
				{
					if (obj == null)
					{
						obj = new BossData();
						ProtoReader.NoteObject(obj, source);
					}
					long bossHp;
					bossHp = source.ReadInt64();
					obj.bossHp = bossHp;
				}
			}
			else
			{
				if (obj == null)
				{
					obj = new BossData();
					ProtoReader.NoteObject(obj, source);
				}
				string name;
				name = source.ReadString();
				if (name != null)
				{
					obj.name = name;
				}
			}
		}
		if (obj == null)
		{
			obj = new BossData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	
	/// <summary>
	/// Writes three int32 ids as fields 1 to 3, the nested bossInfo as field 4 and three names as
	/// fields 5 to 7, skipping zeros, nulls and empty strings.
	/// </summary>
	private static void Write(BossHurtData obj, ProtoWriter dest)
	{
		bool flag = obj.GetType() != typeof(BossHurtData);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BossHurtData), obj.GetType());
		}
		int per80Cid;
		per80Cid = obj.per80Cid;
		if (per80Cid != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(per80Cid, dest);
		}
		int per50Cid;
		per50Cid = obj.per50Cid;
		if (per50Cid != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(per50Cid, dest);
		}
		int killBossCid;
		killBossCid = obj.killBossCid;
		if (killBossCid != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(killBossCid, dest);
		}
		BossData bossInfo;
		bossInfo = obj.bossInfo;
		if (bossInfo != null)
		{
			// bossInfo is written through the BossData overload above, so its int64 values and
			// rank group entries are nested inside this message's field 4 length prefix.
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(bossInfo, dest);
			ProtocolSeralizer.Write(bossInfo, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		string per80Name;
		per80Name = obj.per80Name;
		if (per80Name != null)
		{
			if (!(per80Name == ""))
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(per80Name, dest);
			}
		}
		string per50Name;
		per50Name = obj.per50Name;
		if (per50Name != null)
		{
			if (!(per50Name == ""))
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				ProtoWriter.WriteString(per50Name, dest);
			}
		}
		string killBossName;
		killBossName = obj.killBossName;
		if (killBossName != null)
		{
			if (!(killBossName == ""))
			{
				ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
				ProtoWriter.WriteString(killBossName, dest);
			}
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	
	/// <summary>
	/// Decodes the ids as int32, bossInfo as a nested BossData and the three names as strings, and
	/// keeps any unknown field as extension data.
	/// </summary>
	private static BossHurtData Read(BossHurtData obj, ProtoReader source)
	{
		for (int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						if (fieldNumber != 4)
						{
							if (fieldNumber != 5)
							{
								if (fieldNumber != 6)
								{
									if (fieldNumber != 7)
									{
										if (obj == null)
										{
											obj = new BossHurtData();
											ProtoReader.NoteObject(obj, source);
										}
										source.AppendExtensionData(obj);
									}
									else
									{
										if (obj == null)
										{
											obj = new BossHurtData();
											ProtoReader.NoteObject(obj, source);
										}
										string killBossName;
										killBossName = source.ReadString();
										if (killBossName != null)
										{
											obj.killBossName = killBossName;
										}
									}
								}
								else
								{
									if (obj == null)
									{
										obj = new BossHurtData();
										ProtoReader.NoteObject(obj, source);
									}
									string per50Name;
									per50Name = source.ReadString();
									if (per50Name != null)
									{
										obj.per50Name = per50Name;
									}
								}
							}
							else
							{
								if (obj == null)
								{
									obj = new BossHurtData();
									ProtoReader.NoteObject(obj, source);
								}
								string per80Name;
								per80Name = source.ReadString();
								if (per80Name != null)
								{
									obj.per80Name = per80Name;
								}
							}
						}
						else
						{
							if (obj == null)
							{
								obj = new BossHurtData();
								ProtoReader.NoteObject(obj, source);
							}
							// An existing bossInfo is merged into rather than replaced: a new
							// field 4 overwrites its scalars, and its field 7 entries are added to
							// the rankGroupList that bossInfo already holds.
							BossData bossInfo = obj.bossInfo;
							SubItemToken token = ProtoReader.StartSubItem(source);
							BossData readBossInfo = ProtocolSeralizer.Read(bossInfo, source);
							ProtoReader.EndSubItem(token, source);
							BossData bossData;
							// The BossData Read above never returns null, so bossInfo is always
							// set once field 4 is seen, even when that sub-message is empty.
							if ((bossData = readBossInfo) != null)
							{
								obj.bossInfo = bossData;
							}
						}
					}
					else
					{
						if (obj == null)
						{
							obj = new BossHurtData();
							ProtoReader.NoteObject(obj, source);
						}
						int killBossCid;
						killBossCid = source.ReadInt32();
						obj.killBossCid = killBossCid;
					}
				}
				else
				{
					if (obj == null)
					{
						obj = new BossHurtData();
						ProtoReader.NoteObject(obj, source);
					}
					int per50Cid;
					per50Cid = source.ReadInt32();
					obj.per50Cid = per50Cid;
				}
			}
			else
			{
				if (obj == null)
				{
					obj = new BossHurtData();
					ProtoReader.NoteObject(obj, source);
				}
				int per80Cid;
				per80Cid = source.ReadInt32();
				obj.per80Cid = per80Cid;
			}
		}
		// Returns a new instance for input with no fields, in which every id and name keeps the
		// value a new BossHurtData starts with.
		if (obj == null)
		{
			obj = new BossHurtData();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
}
