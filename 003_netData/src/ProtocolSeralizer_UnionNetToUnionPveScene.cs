/*
 * Converts six message types, from the union record through the PVE scene, to and from the
 * protobuf wire format as paired Write/Read overloads on the partial ProtocolSeralizer model. Each
 * Write emits only non-default fields in ascending field-number order, wraps nested messages in
 * StartSubItem/EndSubItem, and ends by re-emitting extension data stored on the object. Nested and
 * repeated members go to the matching overload, so UnionPveSceneData pulls in UnionPveMonsterData
 * and unionPveOverData pulls in unionPveOverCharData. Each Read loops over field headers, creates
 * its target lazily and registers it with the reader, and never returns null. A type's Read and
 * Write must agree on field numbers and wire types, because nothing else ties them together.
 */
using System.Collections.Generic;
using netData;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtocolSeralizer : TypeModel
{
	/// <summary>
	/// Serializes a UnionNetData as fields 1 to 20. The caller has already written the enclosing
	/// header and opened the sub-item, so this method writes only the field contents. A member
	/// equal to its type's default (0, false, null or an empty string) is skipped and produces no
	/// bytes. Read leaves the target's existing value in place when that field is absent.
	/// </summary>
	private static void Write(UnionNetData value, ProtoWriter writer)
	{
		// Only the exact type is accepted. A derived instance is rejected through
		// ThrowUnexpectedSubtype instead of being written with this base layout.
		bool isSubtype = value.GetType() != typeof(UnionNetData);
		if (isSubtype)
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnionNetData), value.GetType());
		}
		long id = value.id;
		// Field 1 uses the varint wire type, so its tag is (1 << 3) | 0 = 8 and fits in one byte.
		// WriteInt64 writes a plain varint, so a negative id takes the full ten bytes.
		bool hasId = id != 0L;
		if (hasId)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(id, writer);
		}
		string name = value.name;
		// Null and empty string are both treated as absent, so the two produce identical output.
		// The same rule applies to shortName, headName and notice.
		bool hasName = name != null && name != "";
		if (hasName)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		string shortName = value.shortName;
		bool hasShortName = shortName != null && shortName != "";
		if (hasShortName)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(shortName, writer);
		}
		int lv = value.lv;
		bool hasLv = lv != 0;
		if (hasLv)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(lv, writer);
		}
		// The member name is used as declared. Field 5 is a 32-bit varint, and Read must use
		// ReadInt32 for it.
		int memeberNum = value.memeberNum;
		bool hasMemeberNum = memeberNum != 0;
		if (hasMemeberNum)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(memeberNum, writer);
		}
		int fightValue = value.fightValue;
		bool hasFightValue = fightValue != 0;
		if (hasFightValue)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(fightValue, writer);
		}
		int rank = value.rank;
		bool hasRank = rank != 0;
		if (hasRank)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(rank, writer);
		}
		string headName = value.headName;
		bool hasHeadName = headName != null && headName != "";
		if (hasHeadName)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			ProtoWriter.WriteString(headName, writer);
		}
		// A null member writes nothing. A non-null member is written as a nested message even if
		// all of its own fields are default, which yields a zero-length record.
		UnionMemberNetData myData = value.myData;
		bool hasMyData = myData != null;
		if (hasMyData)
		{
			// Nested messages use the length-delimited wire type, so the tag is (9 << 3) | 2 = 74.
			// StartSubItem opens the length-prefixed block and EndSubItem closes it with the final
			// length, so the two calls must stay paired around the inner Write.
			ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(myData, writer);
			// Overload resolution picks the UnionMemberNetData Write here.
			Write(myData, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		string notice = value.notice;
		bool hasNotice = notice != null && notice != "";
		if (hasNotice)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			ProtoWriter.WriteString(notice, writer);
		}
		long money = value.money;
		bool hasMoney = money != 0L;
		if (hasMoney)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteInt64(money, writer);
		}
		int buildValue = value.buildValue;
		bool hasBuildValue = buildValue != 0;
		if (hasBuildValue)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
			ProtoWriter.WriteInt32(buildValue, writer);
		}
		List<DoubleIntData> shopLimitLog = value.shopLimitLog;
		// A null list writes nothing. An empty list also writes nothing, because no count is
		// written, so null and empty are indistinguishable on the wire.
		bool hasShopLimitLog = shopLimitLog != null;
		if (hasShopLimitLog)
		{
			List<DoubleIntData>.Enumerator enumerator = shopLimitLog.GetEnumerator();
			while (enumerator.MoveNext())
			{
				DoubleIntData doubleIntData = enumerator.Current;
				// The header is repeated for each element, as an unpacked repeated field. A
				// three-entry log yields three consecutive field-13 records, and Read adds them to
				// the list in that same order.
				ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(doubleIntData, writer);
				Write(doubleIntData, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		int examineNum = value.examineNum;
		bool hasExamineNum = examineNum != 0;
		if (hasExamineNum)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
			ProtoWriter.WriteInt32(examineNum, writer);
		}
		int faith = value.faith;
		bool hasFaith = faith != 0;
		if (hasFaith)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
			ProtoWriter.WriteInt32(faith, writer);
		}
		int bossTime = value.bossTime;
		bool hasBossTime = bossTime != 0;
		if (hasBossTime)
		{
			// Field 16 is the first that needs a two-byte tag: (16 << 3) | 0 = 128, which is above
			// the 127 limit of a one-byte varint. Fields 17 to 20 are the same.
			ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
			ProtoWriter.WriteInt32(bossTime, writer);
		}
		List<UnionChapterData> chapterData = value.chapterData;
		bool hasChapterData = chapterData != null;
		if (hasChapterData)
		{
			List<UnionChapterData>.Enumerator enumerator = chapterData.GetEnumerator();
			while (enumerator.MoveNext())
			{
				UnionChapterData unionChapterData = enumerator.Current;
				ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(unionChapterData, writer);
				Write(unionChapterData, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		int pveCnt = value.pveCnt;
		bool hasPveCnt = pveCnt != 0;
		if (hasPveCnt)
		{
			ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
			ProtoWriter.WriteInt32(pveCnt, writer);
		}
		int allotCnt = value.allotCnt;
		bool hasAllotCnt = allotCnt != 0;
		if (hasAllotCnt)
		{
			ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
			ProtoWriter.WriteInt32(allotCnt, writer);
		}
		bool enrollRvR = value.enrollRvR;
		// A bool is written only when true. False is the default and costs nothing.
		if (enrollRvR)
		{
			// The tag for field 20 is (20 << 3) | 0 = 160, which encodes as the two bytes 0xA0
			// 0x01. WriteBoolean then writes 1.
			ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(enrollRvR, writer);
		}
		// Runs after every known field, so field values retained on the object from an earlier
		// Read are re-emitted after fields 1 to 20.
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Reads fields into value, or into a new UnionNetData when value is null, and returns the
	/// object that received them. If an existing object is passed, the read merges into it: fields
	/// in the stream overwrite members and absent fields keep their current values. The loop ends
	/// when ReadFieldHeader returns 0, which happens at the end of the enclosing sub-item or of the
	/// stream.
	/// </summary>
	private static UnionNetData Read(UnionNetData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			bool isId = field == 1;
			if (isId)
			{
				// The target is created on the first field that needs it, not up front. NoteObject
				// registers it with the reader before any member is assigned. Every branch repeats
				// this check because any field can arrive first.
				bool isMissing = value == null;
				if (isMissing)
				{
					UnionNetData created = new UnionNetData();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// Fields can arrive in any order and more than once. A later field 1 overwrites
				// the earlier id, so the last value wins.
				long id = reader.ReadInt64();
				value.id = id;
			}
			else
			{
				bool isName = field == 2;
				if (isName)
				{
					bool isMissing = value == null;
					if (isMissing)
					{
						UnionNetData created = new UnionNetData();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					string name = reader.ReadString();
					// Only a non-null result is assigned, so a null read never clears a name
					// already on the target. Fields 3, 8 and 10 follow the same rule.
					bool hasName = name != null;
					if (hasName)
					{
						value.name = name;
					}
				}
				else
				{
					bool isShortName = field == 3;
					if (isShortName)
					{
						bool isMissing = value == null;
						if (isMissing)
						{
							UnionNetData created = new UnionNetData();
							ProtoReader.NoteObject(created, reader);
							value = created;
						}
						string shortName = reader.ReadString();
						bool hasShortName = shortName != null;
						if (hasShortName)
						{
							value.shortName = shortName;
						}
					}
					else
					{
						bool isLv = field == 4;
						if (isLv)
						{
							bool isMissing = value == null;
							if (isMissing)
							{
								UnionNetData created = new UnionNetData();
								ProtoReader.NoteObject(created, reader);
								value = created;
							}
							int lv = reader.ReadInt32();
							value.lv = lv;
						}
						else
						{
							bool isMemeberNum = field == 5;
							if (isMemeberNum)
							{
								bool isMissing = value == null;
								if (isMissing)
								{
									UnionNetData created = new UnionNetData();
									ProtoReader.NoteObject(created, reader);
									value = created;
								}
								int memeberNum = reader.ReadInt32();
								value.memeberNum = memeberNum;
							}
							else
							{
								bool isFightValue = field == 6;
								if (isFightValue)
								{
									bool isMissing = value == null;
									if (isMissing)
									{
										UnionNetData created = new UnionNetData();
										ProtoReader.NoteObject(created, reader);
										value = created;
									}
									int fightValue = reader.ReadInt32();
									value.fightValue = fightValue;
								}
								else
								{
									bool isRank = field == 7;
									if (isRank)
									{
										bool isMissing = value == null;
										if (isMissing)
										{
											UnionNetData created = new UnionNetData();
											ProtoReader.NoteObject(created, reader);
											value = created;
										}
										int rank = reader.ReadInt32();
										value.rank = rank;
									}
									else
									{
										bool isHeadName = field == 8;
										if (isHeadName)
										{
											bool isMissing = value == null;
											if (isMissing)
											{
												UnionNetData created = new UnionNetData();
												ProtoReader.NoteObject(created, reader);
												value = created;
											}
											string headName = reader.ReadString();
											bool hasHeadName = headName != null;
											if (hasHeadName)
											{
												value.headName = headName;
											}
										}
										else
										{
											bool isMyData = field == 9;
											if (isMyData)
											{
												bool isMissing = value == null;
												if (isMissing)
												{
													UnionNetData created = new UnionNetData();
													ProtoReader.NoteObject(created, reader);
													value = created;
												}
												// The existing myData is passed into the
												// UnionMemberNetData Read so that it can be filled
												// in place. Whatever object that Read returns is
												// what ends up stored.
												UnionMemberNetData myData = value.myData;
												// StartSubItem reads the length prefix and limits
												// the reader to that block. The inner Read's loop
												// therefore stops at the member's end instead of
												// consuming the parent's remaining fields.
												// EndSubItem restores the outer limit, so it must
												// run before the next ReadFieldHeader.
												SubItemToken token = ProtoReader.StartSubItem(reader);
												UnionMemberNetData readData = ProtocolSeralizer.Read(myData, reader);
												ProtoReader.EndSubItem(token, reader);
												// A null result leaves myData as it was.
												bool hasMemberData = readData != null;
												if (hasMemberData)
												{
													value.myData = readData;
												}
											}
											else
											{
												bool isNotice = field == 10;
												if (isNotice)
												{
													bool isMissing = value == null;
													if (isMissing)
													{
														UnionNetData created = new UnionNetData();
														ProtoReader.NoteObject(created, reader);
														value = created;
													}
													string notice = reader.ReadString();
													bool hasNotice = notice != null;
													if (hasNotice)
													{
														value.notice = notice;
													}
												}
												else
												{
													bool isMoney = field == 11;
													if (isMoney)
													{
														bool isMissing = value == null;
														if (isMissing)
														{
															UnionNetData created = new UnionNetData();
															ProtoReader.NoteObject(created, reader);
															value = created;
														}
														long money = reader.ReadInt64();
														value.money = money;
													}
													else
													{
														bool isBuildValue = field == 12;
														if (isBuildValue)
														{
															bool isMissing = value == null;
															if (isMissing)
															{
																UnionNetData created = new UnionNetData();
																ProtoReader.NoteObject(created, reader);
																value = created;
															}
															int buildValue = reader.ReadInt32();
															value.buildValue = buildValue;
														}
														else
														{
															bool isShopLimitLog = field == 13;
															if (isShopLimitLog)
															{
																bool isMissing = value == null;
																if (isMissing)
																{
																	UnionNetData created = new UnionNetData();
																	ProtoReader.NoteObject(created, reader);
																	value = created;
																}
																List<DoubleIntData> list = value.shopLimitLog;
																bool hasNoList = list == null;
																if (hasNoList)
																{
																	list = new List<DoubleIntData>();
																}
																// reader.FieldNumber is the number of the header
																// just consumed, which is 13 here. The do-while
																// reads that first element, then TryReadFieldHeader
																// consumes the next header only if it has the same
																// number. For a run 13, 13, 13, 14, three elements
																// are read and field 14 is left for the outer loop.
																int fieldNumber = reader.FieldNumber;
																do
																{
																	SubItemToken token = ProtoReader.StartSubItem(reader);
																	// A null target makes each element start from a
																	// fresh instance, so entries never merge with each
																	// other. They are added in wire order.
																	DoubleIntData doubleIntData = ProtocolSeralizer.Read((DoubleIntData)null, reader);
																	ProtoReader.EndSubItem(token, reader);
																	list.Add(doubleIntData);
																}
																while (reader.TryReadFieldHeader(fieldNumber));
															}
															else
															{
																bool isExamineNum = field == 14;
																if (isExamineNum)
																{
																	bool isMissing = value == null;
																	if (isMissing)
																	{
																		UnionNetData created = new UnionNetData();
																		ProtoReader.NoteObject(created, reader);
																		value = created;
																	}
																	int examineNum = reader.ReadInt32();
																	value.examineNum = examineNum;
																}
																else
																{
																	bool isFaith = field == 15;
																	if (isFaith)
																	{
																		bool isMissing = value == null;
																		if (isMissing)
																		{
																			UnionNetData created = new UnionNetData();
																			ProtoReader.NoteObject(created, reader);
																			value = created;
																		}
																		int faith = reader.ReadInt32();
																		value.faith = faith;
																	}
																	else
																	{
																		bool isBossTime = field == 16;
																		if (isBossTime)
																		{
																			bool isMissing = value == null;
																			if (isMissing)
																			{
																				UnionNetData created = new UnionNetData();
																				ProtoReader.NoteObject(created, reader);
																				value = created;
																			}
																			int bossTime = reader.ReadInt32();
																			value.bossTime = bossTime;
																		}
																		else
																		{
																			bool isChapterData = field == 17;
																			if (isChapterData)
																			{
																				bool isMissing = value == null;
																				if (isMissing)
																				{
																					UnionNetData created = new UnionNetData();
																					ProtoReader.NoteObject(created, reader);
																					value = created;
																				}
																				List<UnionChapterData> list = value.chapterData;
																				bool hasNoList = list == null;
																				if (hasNoList)
																				{
																					list = new List<UnionChapterData>();
																				}
																				// Same run-reading pattern as field 13: the first
																				// element comes from the header already consumed,
																				// and the loop continues while headers still carry
																				// 17.
																				int fieldNumber = reader.FieldNumber;
																				do
																				{
																					SubItemToken token = ProtoReader.StartSubItem(reader);
																					// Each chapter entry is bounded by its own sub-item,
																					// so a malformed inner entry can't read into the
																					// next one's bytes without EndSubItem noticing the
																					// mismatch.
																					UnionChapterData item = ProtocolSeralizer.Read((UnionChapterData)null, reader);
																					ProtoReader.EndSubItem(token, reader);
																					list.Add(item);
																				}
																				while (reader.TryReadFieldHeader(fieldNumber));
																			}
																			else
																			{
																				bool isPveCnt = field == 18;
																				if (isPveCnt)
																				{
																					bool isMissing = value == null;
																					if (isMissing)
																					{
																						UnionNetData created = new UnionNetData();
																						ProtoReader.NoteObject(created, reader);
																						value = created;
																					}
																					int pveCnt = reader.ReadInt32();
																					value.pveCnt = pveCnt;
																				}
																				else
																				{
																					bool isAllotCnt = field == 19;
																					if (isAllotCnt)
																					{
																						bool isMissing = value == null;
																						if (isMissing)
																						{
																							UnionNetData created = new UnionNetData();
																							ProtoReader.NoteObject(created, reader);
																							value = created;
																						}
																						int allotCnt = reader.ReadInt32();
																						value.allotCnt = allotCnt;
																					}
																					else
																					{
																						bool isEnrollRvR = field == 20;
																						if (isEnrollRvR)
																						{
																							bool isMissing = value == null;
																							if (isMissing)
																							{
																								UnionNetData created = new UnionNetData();
																								ProtoReader.NoteObject(created, reader);
																								value = created;
																							}
																							// Read as a varint, and any nonzero value gives
																							// true. Write only ever sends 1.
																							bool enrollRvR = reader.ReadBoolean();
																							value.enrollRvR = enrollRvR;
																						}
																						else
																						{
																							// Any field number not in 1 to 20 ends up here. The
																							// target is still created so that
																							// AppendExtensionData has an object in which to keep
																							// the unknown field, and Write later re-emits it.
																							bool isMissing = value == null;
																							if (isMissing)
																							{
																								UnionNetData created = new UnionNetData();
																								ProtoReader.NoteObject(created, reader);
																								value = created;
																							}
																							reader.AppendExtensionData(value);
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// A message with no fields (a zero-length sub-item or an empty stream) enters no branch,
		// so a default instance is created here. As a result the method returns null on no path.
		bool isEmpty = value == null;
		if (isEmpty)
		{
			UnionNetData empty = new UnionNetData();
			ProtoReader.NoteObject(empty, reader);
			value = empty;
		}
		return value;
	}

	/// <summary>
	/// Writes chapter, teamCid, the team entries as repeated field 3, and timeLeft. It uses the
	/// same default-skipping rules as the UnionNetData writer, so zero ints and a null or empty
	/// team produce no bytes.
	/// </summary>
	private static void Write(UnionPveData value, ProtoWriter writer)
	{
		// Exact-type check, as in the other writers; a subclass throws.
		bool isSubtype = value.GetType() != typeof(UnionPveData);
		if (isSubtype)
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnionPveData), value.GetType());
		}
		int chapter = value.chapter;
		bool hasChapter = chapter != 0;
		if (hasChapter)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(chapter, writer);
		}
		int teamCid = value.teamCid;
		bool hasTeamCid = teamCid != 0;
		if (hasTeamCid)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(teamCid, writer);
		}
		List<FubenTeamChar> team = value.team;
		bool hasTeam = team != null;
		if (hasTeam)
		{
			List<FubenTeamChar>.Enumerator enumerator = team.GetEnumerator();
			while (enumerator.MoveNext())
			{
				FubenTeamChar fubenTeamChar = enumerator.Current;
				// Each team member is its own length-delimited field-3 record, with tag (3 << 3) |
				// 2 = 26. It is handed to the FubenTeamChar overload between StartSubItem and
				// EndSubItem.
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(fubenTeamChar, writer);
				Write(fubenTeamChar, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		int timeLeft = value.timeLeft;
		bool hasTimeLeft = timeLeft != 0;
		if (hasTimeLeft)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(timeLeft, writer);
		}
		// Re-emits any extension data stored on the object, after field 4.
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Reads chapter, teamCid, team and timeLeft in any order and any number of times. Scalars keep
	/// the last value seen, and unknown fields go to extension data.
	/// </summary>
	private static UnionPveData Read(UnionPveData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			bool isChapter = field == 1;
			if (isChapter)
			{
				bool isMissing = value == null;
				if (isMissing)
				{
					UnionPveData created = new UnionPveData();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				int chapter = reader.ReadInt32();
				value.chapter = chapter;
			}
			else
			{
				bool isTeamCid = field == 2;
				if (isTeamCid)
				{
					bool isMissing = value == null;
					if (isMissing)
					{
						UnionPveData created = new UnionPveData();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					int teamCid = reader.ReadInt32();
					value.teamCid = teamCid;
				}
				else
				{
					bool isTeam = field == 3;
					if (isTeam)
					{
						bool isMissing = value == null;
						if (isMissing)
						{
							UnionPveData created = new UnionPveData();
							ProtoReader.NoteObject(created, reader);
							value = created;
						}
						List<FubenTeamChar> list = value.team;
						bool hasNoList = list == null;
						if (hasNoList)
						{
							list = new List<FubenTeamChar>();
						}
						// Reads one FubenTeamChar from the header already consumed, then continues
						// while the next header is also field 3. A later field such as 4 ends the
						// run and is handled by the outer loop.
						int fieldNumber = reader.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(reader);
							// A null target gives each member its own fresh FubenTeamChar.
							FubenTeamChar fubenTeamChar = ProtocolSeralizer.Read((FubenTeamChar)null, reader);
							ProtoReader.EndSubItem(token, reader);
							list.Add(fubenTeamChar);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
					}
					else
					{
						bool isTimeLeft = field == 4;
						if (isTimeLeft)
						{
							bool isMissing = value == null;
							if (isMissing)
							{
								UnionPveData created = new UnionPveData();
								ProtoReader.NoteObject(created, reader);
								value = created;
							}
							int timeLeft = reader.ReadInt32();
							value.timeLeft = timeLeft;
						}
						else
						{
							// Unknown field numbers are kept as extension data, which requires the
							// target to exist first.
							bool isMissing = value == null;
							if (isMissing)
							{
								UnionPveData created = new UnionPveData();
								ProtoReader.NoteObject(created, reader);
								value = created;
							}
							reader.AppendExtensionData(value);
						}
					}
				}
			}
		}
		// An empty message still yields a registered default instance, never null.
		bool isEmpty = value == null;
		if (isEmpty)
		{
			UnionPveData empty = new UnionPveData();
			ProtoReader.NoteObject(empty, reader);
			value = empty;
		}
		return value;
	}

	/// <summary>
	/// Writes id as a 32-bit varint, hp and maxHp as 64-bit varints, and isbattleing only when
	/// true. Read uses the matching widths: Int32 for field 1 and Int64 for fields 2 and 3.
	/// </summary>
	private static void Write(UnionPveMonsterData value, ProtoWriter writer)
	{
		bool isSubtype = value.GetType() != typeof(UnionPveMonsterData);
		if (isSubtype)
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnionPveMonsterData), value.GetType());
		}
		int id = value.id;
		bool hasId = id != 0;
		if (hasId)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(id, writer);
		}
		long hp = value.hp;
		// An hp of 0 is not sent. Read then leaves the target's hp untouched, so a zero-hp monster
		// and one whose field 2 was never set look the same on the wire.
		bool hasHp = hp != 0L;
		if (hasHp)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(hp, writer);
		}
		long maxHp = value.maxHp;
		bool hasMaxHp = maxHp != 0L;
		if (hasMaxHp)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(maxHp, writer);
		}
		// Only true is written, with tag (4 << 3) | 0 = 32 followed by 1.
		bool isbattleing = value.isbattleing;
		if (isbattleing)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isbattleing, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Merges fields 1 to 4 into value or into a new UnionPveMonsterData. Each scalar keeps the
	/// last occurrence, and other field numbers go to extension data.
	/// </summary>
	private static UnionPveMonsterData Read(UnionPveMonsterData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			bool isId = field == 1;
			if (isId)
			{
				bool isMissing = value == null;
				if (isMissing)
				{
					UnionPveMonsterData created = new UnionPveMonsterData();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				int id = reader.ReadInt32();
				value.id = id;
			}
			else
			{
				bool isHp = field == 2;
				if (isHp)
				{
					bool isMissing = value == null;
					if (isMissing)
					{
						UnionPveMonsterData created = new UnionPveMonsterData();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					long hp = reader.ReadInt64();
					value.hp = hp;
				}
				else
				{
					bool isMaxHp = field == 3;
					if (isMaxHp)
					{
						bool isMissing = value == null;
						if (isMissing)
						{
							UnionPveMonsterData created = new UnionPveMonsterData();
							ProtoReader.NoteObject(created, reader);
							value = created;
						}
						long maxHp = reader.ReadInt64();
						value.maxHp = maxHp;
					}
					else
					{
						// Any nonzero varint reads as true here.
						bool isBattleingField = field == 4;
						if (isBattleingField)
						{
							bool isMissing = value == null;
							if (isMissing)
							{
								UnionPveMonsterData created = new UnionPveMonsterData();
								ProtoReader.NoteObject(created, reader);
								value = created;
							}
							bool isbattleing = reader.ReadBoolean();
							value.isbattleing = isbattleing;
						}
						else
						{
							// Creates the target before storing the unknown field, as in the other
							// readers.
							bool isMissing = value == null;
							if (isMissing)
							{
								UnionPveMonsterData created = new UnionPveMonsterData();
								ProtoReader.NoteObject(created, reader);
								value = created;
							}
							reader.AppendExtensionData(value);
						}
					}
				}
			}
		}
		// With no fields, a default registered instance is returned. A monster list entry that was
		// written empty therefore still becomes a non-null element.
		bool isEmpty = value == null;
		if (isEmpty)
		{
			UnionPveMonsterData empty = new UnionPveMonsterData();
			ProtoReader.NoteObject(empty, reader);
			value = empty;
		}
		return value;
	}

	/// <summary>
	/// Writes one participant entry: name as length-delimited field 1 and hurt as 64-bit varint
	/// field 2. The unionPveOverData writer calls this once for each element of charList.
	/// </summary>
	private static void Write(unionPveOverCharData value, ProtoWriter writer)
	{
		bool isSubtype = value.GetType() != typeof(unionPveOverCharData);
		if (isSubtype)
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(unionPveOverCharData), value.GetType());
		}
		string name = value.name;
		// Null and empty names are both omitted.
		bool hasName = name != null && name != "";
		if (hasName)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		long hurt = value.hurt;
		bool hasHurt = hurt != 0L;
		if (hasHurt)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(hurt, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Merges name and hurt into value or into a new instance. When called from the
	/// unionPveOverData reader, value is always null, so each entry starts fresh.
	/// </summary>
	private static unionPveOverCharData Read(unionPveOverCharData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			bool isName = field == 1;
			if (isName)
			{
				bool isMissing = value == null;
				if (isMissing)
				{
					unionPveOverCharData created = new unionPveOverCharData();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// A null read never clears an existing name.
				string name = reader.ReadString();
				bool hasName = name != null;
				if (hasName)
				{
					value.name = name;
				}
			}
			else
			{
				bool isHurt = field == 2;
				if (isHurt)
				{
					bool isMissing = value == null;
					if (isMissing)
					{
						unionPveOverCharData created = new unionPveOverCharData();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					long hurt = reader.ReadInt64();
					value.hurt = hurt;
				}
				else
				{
					// Field numbers other than 1 and 2 are kept as extension data.
					bool isMissing = value == null;
					if (isMissing)
					{
						unionPveOverCharData created = new unionPveOverCharData();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					reader.AppendExtensionData(value);
				}
			}
		}
		// An empty entry still becomes a default instance, so charList receives no null elements
		// from this path.
		bool isEmpty = value == null;
		if (isEmpty)
		{
			unionPveOverCharData empty = new unionPveOverCharData();
			ProtoReader.NoteObject(empty, reader);
			value = empty;
		}
		return value;
	}

	/// <summary>
	/// Writes bossHp and bossMaxHp as 64-bit varints, result as a 32-bit varint, and the charList
	/// entries as repeated field 4. Only non-default values are sent.
	/// </summary>
	private static void Write(unionPveOverData value, ProtoWriter writer)
	{
		bool isSubtype = value.GetType() != typeof(unionPveOverData);
		if (isSubtype)
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(unionPveOverData), value.GetType());
		}
		long bossHp = value.bossHp;
		bool hasBossHp = bossHp != 0L;
		if (hasBossHp)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(bossHp, writer);
		}
		long bossMaxHp = value.bossMaxHp;
		bool hasBossMaxHp = bossMaxHp != 0L;
		if (hasBossMaxHp)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(bossMaxHp, writer);
		}
		int result = value.result;
		bool hasResult = result != 0;
		if (hasResult)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(result, writer);
		}
		List<unionPveOverCharData> charList = value.charList;
		bool hasCharList = charList != null;
		if (hasCharList)
		{
			List<unionPveOverCharData>.Enumerator enumerator = charList.GetEnumerator();
			while (enumerator.MoveNext())
			{
				unionPveOverCharData charData = enumerator.Current;
				// Each entry gets its own header with tag (4 << 3) | 2 = 34 and its own length
				// prefix. Two entries therefore give two separate field-4 records.
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(charData, writer);
				Write(charData, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Merges fields 1 to 4 into value or into a new unionPveOverData. Fields can arrive in any
	/// order, and unknown ones go to extension data.
	/// </summary>
	private static unionPveOverData Read(unionPveOverData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			bool isBossHp = field == 1;
			if (isBossHp)
			{
				bool isMissing = value == null;
				if (isMissing)
				{
					unionPveOverData created = new unionPveOverData();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				long bossHp = reader.ReadInt64();
				value.bossHp = bossHp;
			}
			else
			{
				bool isBossMaxHp = field == 2;
				if (isBossMaxHp)
				{
					bool isMissing = value == null;
					if (isMissing)
					{
						unionPveOverData created = new unionPveOverData();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					long bossMaxHp = reader.ReadInt64();
					value.bossMaxHp = bossMaxHp;
				}
				else
				{
					bool isResult = field == 3;
					if (isResult)
					{
						bool isMissing = value == null;
						if (isMissing)
						{
							unionPveOverData created = new unionPveOverData();
							ProtoReader.NoteObject(created, reader);
							value = created;
						}
						// result is read as Int32, matching the writer.
						int result = reader.ReadInt32();
						value.result = result;
					}
					else
					{
						bool isCharList = field == 4;
						if (isCharList)
						{
							bool isMissing = value == null;
							if (isMissing)
							{
								unionPveOverData created = new unionPveOverData();
								ProtoReader.NoteObject(created, reader);
								value = created;
							}
							List<unionPveOverCharData> list = value.charList;
							bool hasNoList = list == null;
							if (hasNoList)
							{
								list = new List<unionPveOverCharData>();
							}
							// Continues the field-4 run only while headers keep that number. A
							// field-4 entry that appears after other fields is picked up by a
							// later pass through this branch.
							int fieldNumber = reader.FieldNumber;
							do
							{
								SubItemToken token = ProtoReader.StartSubItem(reader);
								// A null target keeps entries independent of each other.
								unionPveOverCharData item = ProtocolSeralizer.Read((unionPveOverCharData)null, reader);
								ProtoReader.EndSubItem(token, reader);
								list.Add(item);
							}
							while (reader.TryReadFieldHeader(fieldNumber));
						}
						else
						{
							bool isMissing = value == null;
							if (isMissing)
							{
								unionPveOverData created = new unionPveOverData();
								ProtoReader.NoteObject(created, reader);
								value = created;
							}
							reader.AppendExtensionData(value);
						}
					}
				}
			}
		}
		// A message with no fields returns a default registered instance.
		bool isEmpty = value == null;
		if (isEmpty)
		{
			unionPveOverData empty = new unionPveOverData();
			ProtoReader.NoteObject(empty, reader);
			value = empty;
		}
		return value;
	}

	/// <summary>
	/// Writes only the monster list, one length-delimited field-1 record per UnionPveMonsterData. A
	/// null or empty list yields a message with no known fields, which Read turns back into a
	/// default instance.
	/// </summary>
	private static void Write(UnionPveSceneData value, ProtoWriter writer)
	{
		bool isSubtype = value.GetType() != typeof(UnionPveSceneData);
		if (isSubtype)
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnionPveSceneData), value.GetType());
		}
		List<UnionPveMonsterData> monsterList = value.monsterList;
		bool hasMonsterList = monsterList != null;
		if (hasMonsterList)
		{
			List<UnionPveMonsterData>.Enumerator enumerator = monsterList.GetEnumerator();
			while (enumerator.MoveNext())
			{
				UnionPveMonsterData unionPveMonsterData = enumerator.Current;
				// Tag (1 << 3) | 2 = 10. StartSubItem and EndSubItem frame each monster so the
				// reader can find where it ends.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(unionPveMonsterData, writer);
				Write(unionPveMonsterData, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Reads runs of field 1 as monsters and stores any other field as extension data. The method
	/// never returns null.
	/// </summary>
	private static UnionPveSceneData Read(UnionPveSceneData value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			bool isMonsterList = field == 1;
			if (isMonsterList)
			{
				bool isMissing = value == null;
				if (isMissing)
				{
					UnionPveSceneData created = new UnionPveSceneData();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				List<UnionPveMonsterData> list = value.monsterList;
				bool hasNoList = list == null;
				if (hasNoList)
				{
					list = new List<UnionPveMonsterData>();
				}
				// The first monster comes from the header already consumed by the outer loop.
				// TryReadFieldHeader(1) then keeps the loop going only while the next header is
				// another monster.
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// A null target means each monster is built from a fresh instance.
					UnionPveMonsterData item = ProtocolSeralizer.Read((UnionPveMonsterData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
			}
			else
			{
				bool isMissing = value == null;
				if (isMissing)
				{
					UnionPveSceneData created = new UnionPveSceneData();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.AppendExtensionData(value);
			}
		}
		// An empty scene message still produces a registered default UnionPveSceneData.
		bool isEmpty = value == null;
		if (isEmpty)
		{
			UnionPveSceneData empty = new UnionPveSceneData();
			ProtoReader.NoteObject(empty, reader);
			value = empty;
		}
		return value;
	}
}
