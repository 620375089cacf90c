/*
 * Serializes and deserializes a set of network message classes to and from the protobuf wire
 * format, as static helpers of a protobuf-net TypeModel subclass. Each Write overload emits a
 * class's fields in field-number order, nests child messages by calling the matching overload
 * between StartSubItem and EndSubItem, and ends by re-emitting any unknown fields kept from an
 * earlier read. Each Read overload loops over field headers and dispatches on the field number. It
 * creates the target object on the first header, or at the end if there were none, and registers
 * it with NoteObject, so it never returns null. Unrecognised fields go into extension data, which
 * is how a Read followed by a Write keeps fields this code does not know.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using netData;
	public sealed partial class ProtocolSeralizer : ProtoBuf.Meta.TypeModel
	{
		private static readonly System.Collections.Generic.Dictionary<System.Type, int> knownTypes;

		/// <summary>
		/// Writes an AchievesData: four int counters as fields 1 to 4, then added and updated
		/// entries as repeated sub-messages 5 and 6, then deleted and finished ids as repeated
		/// unpacked ints 7 and 8.
		/// </summary>
		private static void Write(AchievesData obj, ProtoWriter writer)
		{
			// Only the exact type is accepted, because these routines know the fields of this
			// class alone. A derived instance is rejected through ThrowUnexpectedSubtype instead
			// of being written without its extra fields.
			if (obj.GetType () != typeof(AchievesData))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(AchievesData), obj.GetType ());
			int num = obj.totalNumber;
			// Zero counters are left out of the stream entirely. For example, totalNumber = 0
			// produces no bytes for field 1, and a reader then keeps whatever value the new object
			// starts with.
			if (num != 0) {
				ProtoWriter.WriteFieldHeader (1, WireType.Variant, writer);
				// WriteInt32 under Variant uses standard protobuf int32 varint encoding, so a
				// negative value takes ten bytes because it is sign-extended.
				ProtoWriter.WriteInt32 (num, writer);
			}
			int num2 = obj.tempNumber;
			if (num2 != 0) {
				ProtoWriter.WriteFieldHeader (2, WireType.Variant, writer);
				ProtoWriter.WriteInt32 (num2, writer);
			}
			int num3 = obj.totalCount;
			if (num3 != 0) {
				ProtoWriter.WriteFieldHeader (3, WireType.Variant, writer);
				ProtoWriter.WriteInt32 (num3, writer);
			}
			int num4 = obj.tempCount;
			if (num4 != 0) {
				ProtoWriter.WriteFieldHeader (4, WireType.Variant, writer);
				ProtoWriter.WriteInt32 (num4, writer);
			}
			List<AchievesData.AchieveData> list = obj.addList;
			if (list != null) {
				// Each element gets its own field-5 header and a length-prefixed body.
				// StartSubItem opens the nested message, and EndSubItem closes it so its length is
				// recorded. A null or empty list writes nothing.
				foreach (AchievesData.AchieveData i in list) {
					ProtoWriter.WriteFieldHeader (5, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem (i, writer);
					Write (i, writer);
					ProtoWriter.EndSubItem (token, writer);
				}
			}
			List<AchievesData.AchieveData> list3 = obj.updateList;
			if (list3 != null) {
				foreach (AchievesData.AchieveData i2 in list3) {
					ProtoWriter.WriteFieldHeader (6, WireType.String, writer);
					SubItemToken token2 = ProtoWriter.StartSubItem (i2, writer);
					Write (i2, writer);
					ProtoWriter.EndSubItem (token2, writer);
				}
			}
			List<int> list5 = obj.delList;
			if (list5 != null) {
				// The ints are written unpacked, with one header per value. For example, delList
				// [3, 5] becomes header 7, value 3, header 7, value 5.
				foreach (int i3 in list5) {
					ProtoWriter.WriteFieldHeader (7, WireType.Variant, writer);
					ProtoWriter.WriteInt32 (i3, writer);
				}
			}
			List<int> list6 = obj.finishList;
			if (list6 != null) {
				foreach (int i4 in list6) {
					ProtoWriter.WriteFieldHeader (8, WireType.Variant, writer);
					ProtoWriter.WriteInt32 (i4, writer);
				}
			}
			// Re-emits fields that an earlier Read stored as extension data, so unknown fields
			// survive a round trip.
			ProtoWriter.AppendExtensionData (obj, writer);
		}

		/// <summary>
		/// Fills obj when the caller passes one, which merges into existing values, or builds a new
		/// AchievesData. The loop stops when ReadFieldHeader returns 0, which marks the end of the
		/// message or sub-item.
		/// </summary>
		private static AchievesData Read(AchievesData obj, ProtoReader reader)
		{
			int fieldNumber;
			// The nested comparisons act as a switch on field numbers 1 to 8, and anything else
			// falls through to extension data.
			while ((fieldNumber = reader.ReadFieldHeader ()) > 0) {
				if (fieldNumber != 1) {
					if (fieldNumber != 2) {
						if (fieldNumber != 3) {
							if (fieldNumber != 4) {
								List<AchievesData.AchieveData> list;
								if (fieldNumber != 5) {
									if (fieldNumber != 6) {
										if (fieldNumber != 7) {
											if (fieldNumber != 8) {
												if (obj == null) {
													AchievesData instance;
													ProtoReader.NoteObject (instance = new AchievesData (), reader);
													obj = instance;
												}
												// An unknown field number is kept as extension data
												// rather than skipped, so a later Write can emit it
												// again.
												reader.AppendExtensionData (obj);
											} else {
												if (obj == null) {
													AchievesData achievesData2;
													ProtoReader.NoteObject (achievesData2 = new AchievesData (), reader);
													obj = achievesData2;
												}
												List<int> list2 = obj.finishList ?? new List<int> ();
												// Both protobuf encodings of a repeated int are
												// accepted. A non-String wire type means unpacked
												// values, and TryReadFieldHeader keeps reading while
												// the next header has the same field number. A
												// String wire type means one packed block that is
												// read until HasSubValue reports its end, for
												// example header 8 with length 2 and bytes 1, 2
												// giving the values 1 and 2.
												if (reader.WireType != WireType.String) {
													int fieldNumber2 = reader.FieldNumber;
													do {
														list2.Add (reader.ReadInt32 ());
													} while (reader.TryReadFieldHeader (fieldNumber2));
												} else {
													SubItemToken token2 = ProtoReader.StartSubItem (reader);
													while (ProtoReader.HasSubValue (WireType.Variant, reader)) {
														list2.Add (reader.ReadInt32 ());
													}
													ProtoReader.EndSubItem (token2, reader);
												}
											}
										} else {
											if (obj == null) {
												AchievesData achievesData3;
												ProtoReader.NoteObject (achievesData3 = new AchievesData (), reader);
												obj = achievesData3;
											}
											// Same dual packed/unpacked handling as field 8,
											// applied to the deleted-id list of field 7.
											List<int> list2 = obj.delList ?? new List<int> ();
											if (reader.WireType != WireType.String) {
												int fieldNumber3 = reader.FieldNumber;
												do {
													list2.Add (reader.ReadInt32 ());
												} while (reader.TryReadFieldHeader (fieldNumber3));
											} else {
												SubItemToken token3 = ProtoReader.StartSubItem (reader);
												while (ProtoReader.HasSubValue (WireType.Variant, reader)) {
													list2.Add (reader.ReadInt32 ());
												}
												ProtoReader.EndSubItem (token3, reader);
											}
										}
									} else {
										if (obj == null) {
											AchievesData achievesData4;
											ProtoReader.NoteObject (achievesData4 = new AchievesData (), reader);
											obj = achievesData4;
										}
										// Consecutive occurrences of field 6 are consumed in one
										// pass. Each element is read inside its own sub-item with
										// a null target, so every call yields a fresh AchieveData.
										list = (obj.updateList ?? new List<AchievesData.AchieveData> ());
										// fieldNumber is reused here to hold the number that
										// TryReadFieldHeader must match. The outer loop assigns it
										// again before the next dispatch, so that reuse does not
										// leak.
										fieldNumber = reader.FieldNumber;
										do {
											SubItemToken token4 = ProtoReader.StartSubItem (reader);
											AchievesData.AchieveData item = Read ((AchievesData.AchieveData)null, reader);
											ProtoReader.EndSubItem (token4, reader);
											list.Add (item);
										} while (reader.TryReadFieldHeader (fieldNumber));
									}
								} else {
									if (obj == null) {
										AchievesData achievesData5;
										ProtoReader.NoteObject (achievesData5 = new AchievesData (), reader);
										obj = achievesData5;
									}
									// Field 5 is read the same way as field 6, with consecutive
									// occurrences read as AchieveData sub-messages.
									list = (obj.addList ?? new List<AchievesData.AchieveData> ());
									fieldNumber = reader.FieldNumber;
									do {
										SubItemToken token5 = ProtoReader.StartSubItem (reader);
										AchievesData.AchieveData item2 = Read ((AchievesData.AchieveData)null, reader);
										ProtoReader.EndSubItem (token5, reader);
										list.Add (item2);
									} while (reader.TryReadFieldHeader (fieldNumber));
								}
							} else {
								if (obj == null) {
									AchievesData achievesData6;
									ProtoReader.NoteObject (achievesData6 = new AchievesData (), reader);
									obj = achievesData6;
								}
								// A scalar field that appears more than once is simply
								// overwritten, so the last occurrence wins, as protobuf expects.
								int num = reader.ReadInt32 ();
								obj.tempCount = num;
							}
						} else {
							if (obj == null) {
								AchievesData achievesData7;
								ProtoReader.NoteObject (achievesData7 = new AchievesData (), reader);
								obj = achievesData7;
							}
							int num2 = reader.ReadInt32 ();
							obj.totalCount = num2;
						}
					} else {
						if (obj == null) {
							AchievesData achievesData8;
							ProtoReader.NoteObject (achievesData8 = new AchievesData (), reader);
							obj = achievesData8;
						}
						int num3 = reader.ReadInt32 ();
						obj.tempNumber = num3;
					}
				} else {
					if (obj == null) {
						AchievesData achievesData9;
						ProtoReader.NoteObject (achievesData9 = new AchievesData (), reader);
						obj = achievesData9;
					}
					int num4 = reader.ReadInt32 ();
					obj.totalNumber = num4;
				}
			}
			// When the stream held no fields at all, an empty AchievesData is still created and
			// registered, so callers never receive null.
			if (obj != null) {
				return obj;
			}
			AchievesData achievesData10;
			ProtoReader.NoteObject (achievesData10 = new AchievesData (), reader);
			return achievesData10;
		}

		/// <summary>
		/// Writes one AchieveData entry. id is always written, even when 0, while finishNum is
		/// written only when non-zero and isGet only when true.
		/// </summary>
		private static void Write(AchievesData.AchieveData obj, ProtoWriter writer)
		{
			if (obj.GetType () != typeof(AchievesData.AchieveData))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(AchievesData.AchieveData), obj.GetType ());
			int num = obj.id;
			ProtoWriter.WriteFieldHeader (1, WireType.Variant, writer);
			ProtoWriter.WriteInt32 (num, writer);
			long num2 = obj.finishNum;
			// finishNum is a long and goes through WriteInt64. The zero check uses 0L for that
			// reason.
			if (num2 != 0L) {
				ProtoWriter.WriteFieldHeader (2, WireType.Variant, writer);
				ProtoWriter.WriteInt64 (num2, writer);
			}
			bool flag = obj.isGet;
			// False is the default and is omitted, so a reader sees isGet as false whenever field
			// 3 is absent.
			if (flag) {
				ProtoWriter.WriteFieldHeader (3, WireType.Variant, writer);
				ProtoWriter.WriteBoolean (flag, writer);
			}
			ProtoWriter.AppendExtensionData (obj, writer);
		}

		/// <summary>
		/// Reads an AchieveData with the same lazy-create loop: field 1 to id, 2 to finishNum as
		/// int64, and 3 to isGet. Other numbers are kept as extension data.
		/// </summary>
		private static AchievesData.AchieveData Read(AchievesData.AchieveData obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader ()) > 0) {
				if (fieldNumber != 1) {
					if (fieldNumber != 2) {
						if (fieldNumber != 3) {
							if (obj == null) {
								AchievesData.AchieveData instance;
								ProtoReader.NoteObject (instance = new AchievesData.AchieveData (), reader);
								obj = instance;
							}
							reader.AppendExtensionData (obj);
						} else {
							if (obj == null) {
								AchievesData.AchieveData achieveData;
								ProtoReader.NoteObject (achieveData = new AchievesData.AchieveData (), reader);
								obj = achieveData;
							}
							bool isGet = reader.ReadBoolean ();
							obj.isGet = isGet;
						}
					} else {
						if (obj == null) {
							AchievesData.AchieveData achieveData2;
							ProtoReader.NoteObject (achieveData2 = new AchievesData.AchieveData (), reader);
							obj = achieveData2;
						}
						long finishNum = reader.ReadInt64 ();
						obj.finishNum = finishNum;
					}
				} else {
					if (obj == null) {
						AchievesData.AchieveData achieveData3;
						ProtoReader.NoteObject (achieveData3 = new AchievesData.AchieveData (), reader);
						obj = achieveData3;
					}
					int num = reader.ReadInt32 ();
					obj.id = num;
				}
			}
			if (obj != null) {
				return obj;
			}
			AchievesData.AchieveData achieveData4;
			ProtoReader.NoteObject (achieveData4 = new AchievesData.AchieveData (), reader);
			return achieveData4;
		}

		/// <summary>
		/// Writes ActFuncData as a single repeated field 1 in which each FuncData is a
		/// length-prefixed sub-message, and a null list emits nothing.
		/// </summary>
		private static void Write(ActFuncData obj, ProtoWriter writer)
		{
			if (obj.GetType () != typeof(ActFuncData))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(ActFuncData), obj.GetType ());
			List<FuncData> list = obj.list;
			if (list != null) {
				foreach (FuncData i in list) {
					ProtoWriter.WriteFieldHeader (1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem (i, writer);
					Write (i, writer);
					ProtoWriter.EndSubItem (token, writer);
				}
			}
			ProtoWriter.AppendExtensionData (obj, writer);
		}

		/// <summary>
		/// Reads repeated field 1 by consuming consecutive FuncData sub-messages in one inner loop.
		/// Any other field becomes extension data.
		/// </summary>
		private static ActFuncData Read(ActFuncData obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader ()) > 0) {
				if (fieldNumber != 1) {
					if (obj == null) {
						ActFuncData instance;
						ProtoReader.NoteObject (instance = new ActFuncData (), reader);
						obj = instance;
					}
					reader.AppendExtensionData (obj);
				} else {
					if (obj == null) {
						ActFuncData actFuncData;
						ProtoReader.NoteObject (actFuncData = new ActFuncData (), reader);
						obj = actFuncData;
					}
					List<FuncData> list = obj.list ?? new List<FuncData> ();
					fieldNumber = reader.FieldNumber;
					do {
						SubItemToken token = ProtoReader.StartSubItem (reader);
						FuncData item = Read ((FuncData)null, reader);
						ProtoReader.EndSubItem (token, reader);
						list.Add (item);
					} while (reader.TryReadFieldHeader (fieldNumber));
				}
			}
			if (obj != null) {
				return obj;
			}
			ActFuncData actFuncData2;
			ProtoReader.NoteObject (actFuncData2 = new ActFuncData (), reader);
			return actFuncData2;
		}

		/// <summary>
		/// Writes ActFuncOverData. type is always written as field 1, and param is written as
		/// length-delimited bytes in field 2 whenever it is non-null, so an empty array still
		/// produces a field-2 entry with length 0.
		/// </summary>
		private static void Write(ActFuncOverData obj, ProtoWriter writer)
		{
			if (obj.GetType () != typeof(ActFuncOverData))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(ActFuncOverData), obj.GetType ());
			int num = obj.type;
			ProtoWriter.WriteFieldHeader (1, WireType.Variant, writer);
			ProtoWriter.WriteInt32 (num, writer);
			byte[] param = obj.param;
			if (param != null) {
				ProtoWriter.WriteFieldHeader (2, WireType.String, writer);
				ProtoWriter.WriteBytes (param, writer);
			}
			ProtoWriter.AppendExtensionData (obj, writer);
		}

		/// <summary>
		/// Reads field 1 into type and field 2 into param, and keeps unknown fields as extension
		/// data.
		/// </summary>
		private static ActFuncOverData Read(ActFuncOverData obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader ()) > 0) {
				if (fieldNumber != 1) {
					if (fieldNumber != 2) {
						if (obj == null) {
							ActFuncOverData instance;
							ProtoReader.NoteObject (instance = new ActFuncOverData (), reader);
							obj = instance;
						}
						reader.AppendExtensionData (obj);
					} else {
						if (obj == null) {
							ActFuncOverData actFuncOverData;
							ProtoReader.NoteObject (actFuncOverData = new ActFuncOverData (), reader);
							obj = actFuncOverData;
						}
						// The current param is passed to AppendBytes, which appends the incoming
						// bytes to any existing content. A second field-2 occurrence therefore
						// extends the array rather than replacing it.
						byte[] array = ProtoReader.AppendBytes (obj.param, reader);
						// param is only assigned when AppendBytes returned an array, so a null
						// result leaves the existing value in place.
						if (array != null) {
							obj.param = array;
						}
					}
				} else {
					if (obj == null) {
						ActFuncOverData actFuncOverData2;
						ProtoReader.NoteObject (actFuncOverData2 = new ActFuncOverData (), reader);
						obj = actFuncOverData2;
					}
					int num = reader.ReadInt32 ();
					obj.type = num;
				}
			}
			if (obj != null) {
				return obj;
			}
			ActFuncOverData actFuncOverData3;
			ProtoReader.NoteObject (actFuncOverData3 = new ActFuncOverData (), reader);
			return actFuncOverData3;
		}

		/// <summary>
		/// Writes ActivesData. Unlike AchievesData, the counters totalCount and tempCount are
		/// always written, even at 0. Added and updated entries follow as sub-messages 3 and 4, and
		/// award items as sub-messages 5.
		/// </summary>
		private static void Write(ActivesData obj, ProtoWriter writer)
		{
			if (obj.GetType () != typeof(ActivesData))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(ActivesData), obj.GetType ());
			int num = obj.totalCount;
			ProtoWriter.WriteFieldHeader (1, WireType.Variant, writer);
			ProtoWriter.WriteInt32 (num, writer);
			int num2 = obj.tempCount;
			ProtoWriter.WriteFieldHeader (2, WireType.Variant, writer);
			ProtoWriter.WriteInt32 (num2, writer);
			List<ActivesData.ActiveData> list = obj.addList;
			if (list != null) {
				foreach (ActivesData.ActiveData i in list) {
					ProtoWriter.WriteFieldHeader (3, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem (i, writer);
					Write (i, writer);
					ProtoWriter.EndSubItem (token, writer);
				}
			}
			List<ActivesData.ActiveData> list3 = obj.updateList;
			if (list3 != null) {
				foreach (ActivesData.ActiveData i2 in list3) {
					ProtoWriter.WriteFieldHeader (4, WireType.String, writer);
					SubItemToken token2 = ProtoWriter.StartSubItem (i2, writer);
					Write (i2, writer);
					ProtoWriter.EndSubItem (token2, writer);
				}
			}
			// Award items are IntData messages, each written through its own overload inside a
			// sub-item.
			List<IntData> list5 = obj.awardList;
			if (list5 != null) {
				foreach (IntData i3 in list5) {
					ProtoWriter.WriteFieldHeader (5, WireType.String, writer);
					SubItemToken token3 = ProtoWriter.StartSubItem (i3, writer);
					Write (i3, writer);
					ProtoWriter.EndSubItem (token3, writer);
				}
			}
			ProtoWriter.AppendExtensionData (obj, writer);
		}

		/// <summary>
		/// Reads ActivesData: fields 1 and 2 as int counters, fields 3 and 4 as runs of ActiveData
		/// sub-messages, and field 5 as a run of IntData sub-messages. Anything else is stored as
		/// extension data.
		/// </summary>
		private static ActivesData Read(ActivesData obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader ()) > 0) {
				if (fieldNumber != 1) {
					if (fieldNumber != 2) {
						List<ActivesData.ActiveData> list;
						if (fieldNumber != 3) {
							if (fieldNumber != 4) {
								if (fieldNumber != 5) {
									if (obj == null) {
										ActivesData instance;
										ProtoReader.NoteObject (instance = new ActivesData (), reader);
										obj = instance;
									}
									reader.AppendExtensionData (obj);
								} else {
									if (obj == null) {
										ActivesData activesData2;
										ProtoReader.NoteObject (activesData2 = new ActivesData (), reader);
										obj = activesData2;
									}
									// Same run-reading pattern as the entry lists, but for IntData
									// elements of field 5.
									List<IntData> list2 = obj.awardList ?? new List<IntData> ();
									fieldNumber = reader.FieldNumber;
									do {
										SubItemToken token2 = ProtoReader.StartSubItem (reader);
										IntData item = Read ((IntData)null, reader);
										ProtoReader.EndSubItem (token2, reader);
										list2.Add (item);
									} while (reader.TryReadFieldHeader (fieldNumber));
								}
							} else {
								if (obj == null) {
									ActivesData activesData3;
									ProtoReader.NoteObject (activesData3 = new ActivesData (), reader);
									obj = activesData3;
								}
								list = (obj.updateList ?? new List<ActivesData.ActiveData> ());
								fieldNumber = reader.FieldNumber;
								do {
									SubItemToken token3 = ProtoReader.StartSubItem (reader);
									ActivesData.ActiveData item2 = Read ((ActivesData.ActiveData)null, reader);
									ProtoReader.EndSubItem (token3, reader);
									list.Add (item2);
								} while (reader.TryReadFieldHeader (fieldNumber));
							}
						} else {
							if (obj == null) {
								ActivesData activesData4;
								ProtoReader.NoteObject (activesData4 = new ActivesData (), reader);
								obj = activesData4;
							}
							list = (obj.addList ?? new List<ActivesData.ActiveData> ());
							fieldNumber = reader.FieldNumber;
							do {
								SubItemToken token4 = ProtoReader.StartSubItem (reader);
								ActivesData.ActiveData item3 = Read ((ActivesData.ActiveData)null, reader);
								ProtoReader.EndSubItem (token4, reader);
								list.Add (item3);
							} while (reader.TryReadFieldHeader (fieldNumber));
						}
					} else {
						if (obj == null) {
							ActivesData activesData5;
							ProtoReader.NoteObject (activesData5 = new ActivesData (), reader);
							obj = activesData5;
						}
						int num = reader.ReadInt32 ();
						obj.tempCount = num;
					}
				} else {
					if (obj == null) {
						ActivesData activesData6;
						ProtoReader.NoteObject (activesData6 = new ActivesData (), reader);
						obj = activesData6;
					}
					int num2 = reader.ReadInt32 ();
					obj.totalCount = num2;
				}
			}
			if (obj != null) {
				return obj;
			}
			ActivesData activesData7;
			ProtoReader.NoteObject (activesData7 = new ActivesData (), reader);
			return activesData7;
		}

		/// <summary>
		/// Writes one ActiveData. id is always present as field 1, while finishNum, an int here
		/// rather than a long, is written only when non-zero.
		/// </summary>
		private static void Write(ActivesData.ActiveData obj, ProtoWriter writer)
		{
			if (obj.GetType () != typeof(ActivesData.ActiveData))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(ActivesData.ActiveData), obj.GetType ());
			int num = obj.id;
			ProtoWriter.WriteFieldHeader (1, WireType.Variant, writer);
			ProtoWriter.WriteInt32 (num, writer);
			int num2 = obj.finishNum;
			if (num2 != 0) {
				ProtoWriter.WriteFieldHeader (2, WireType.Variant, writer);
				ProtoWriter.WriteInt32 (num2, writer);
			}
			ProtoWriter.AppendExtensionData (obj, writer);
		}

		/// <summary>
		/// Reads an ActiveData: field 1 into id, field 2 into finishNum, and anything else as
		/// extension data. It creates and registers the object on first use or at the end.
		/// </summary>
		private static ActivesData.ActiveData Read(ActivesData.ActiveData obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader ()) > 0) {
				if (fieldNumber != 1) {
					if (fieldNumber != 2) {
						if (obj == null) {
							ActivesData.ActiveData instance;
							ProtoReader.NoteObject (instance = new ActivesData.ActiveData (), reader);
							obj = instance;
						}
						reader.AppendExtensionData (obj);
					} else {
						if (obj == null) {
							ActivesData.ActiveData activeData;
							ProtoReader.NoteObject (activeData = new ActivesData.ActiveData (), reader);
							obj = activeData;
						}
						int num = reader.ReadInt32 ();
						obj.finishNum = num;
					}
				} else {
					if (obj == null) {
						ActivesData.ActiveData activeData2;
						ProtoReader.NoteObject (activeData2 = new ActivesData.ActiveData (), reader);
						obj = activeData2;
					}
					int num2 = reader.ReadInt32 ();
					obj.id = num2;
				}
			}
			if (obj != null) {
				return obj;
			}
			ActivesData.ActiveData activeData3;
			ProtoReader.NoteObject (activeData3 = new ActivesData.ActiveData (), reader);
			return activeData3;
		}

		/// <summary>
		/// Writes AdminChatData as repeated field 1, where each ChatData is a length-prefixed
		/// sub-message, and a null list emits nothing.
		/// </summary>
		private static void Write(AdminChatData obj, ProtoWriter writer)
		{
			if (obj.GetType () != typeof(AdminChatData))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(AdminChatData), obj.GetType ());
			List<ChatData> list = obj.chatList;
			if (list != null) {
				foreach (ChatData i in list) {
					ProtoWriter.WriteFieldHeader (1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem (i, writer);
					Write (i, writer);
					ProtoWriter.EndSubItem (token, writer);
				}
			}
			ProtoWriter.AppendExtensionData (obj, writer);
		}

		/// <summary>
		/// Reads consecutive ChatData sub-messages of field 1 in one inner loop. Other fields are
		/// kept as extension data.
		/// </summary>
		private static AdminChatData Read(AdminChatData obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader ()) > 0) {
				if (fieldNumber != 1) {
					if (obj == null) {
						AdminChatData instance;
						ProtoReader.NoteObject (instance = new AdminChatData (), reader);
						obj = instance;
					}
					reader.AppendExtensionData (obj);
				} else {
					if (obj == null) {
						AdminChatData adminChatData;
						ProtoReader.NoteObject (adminChatData = new AdminChatData (), reader);
						obj = adminChatData;
					}
					List<ChatData> list = obj.chatList ?? new List<ChatData> ();
					fieldNumber = reader.FieldNumber;
					do {
						SubItemToken token = ProtoReader.StartSubItem (reader);
						ChatData item = Read ((ChatData)null, reader);
						ProtoReader.EndSubItem (token, reader);
						list.Add (item);
					} while (reader.TryReadFieldHeader (fieldNumber));
				}
			}
			if (obj != null) {
				return obj;
			}
			AdminChatData adminChatData2;
			ProtoReader.NoteObject (adminChatData2 = new AdminChatData (), reader);
			return adminChatData2;
		}

		/// <summary>
		/// Writes all seven AdminEquipData fields unconditionally, so zeros are encoded too. id is
		/// a long written with WriteInt64 under field 1, and the other six are int32 varints under
		/// fields 2 to 7.
		/// </summary>
		private static void Write(AdminEquipData obj, ProtoWriter writer)
		{
			if (obj.GetType () != typeof(AdminEquipData))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(AdminEquipData), obj.GetType ());
			long num = obj.id;
			ProtoWriter.WriteFieldHeader (1, WireType.Variant, writer);
			ProtoWriter.WriteInt64 (num, writer);
			int num2 = obj.tempId;
			ProtoWriter.WriteFieldHeader (2, WireType.Variant, writer);
			ProtoWriter.WriteInt32 (num2, writer);
			int num3 = obj.fightVal;
			ProtoWriter.WriteFieldHeader (3, WireType.Variant, writer);
			ProtoWriter.WriteInt32 (num3, writer);
			int num4 = obj.intenLv;
			ProtoWriter.WriteFieldHeader (4, WireType.Variant, writer);
			ProtoWriter.WriteInt32 (num4, writer);
			int num5 = obj.refineLv;
			ProtoWriter.WriteFieldHeader (5, WireType.Variant, writer);
			ProtoWriter.WriteInt32 (num5, writer);
			int num6 = obj.washNum;
			ProtoWriter.WriteFieldHeader (6, WireType.Variant, writer);
			ProtoWriter.WriteInt32 (num6, writer);
			int num7 = obj.ctTime;
			ProtoWriter.WriteFieldHeader (7, WireType.Variant, writer);
			ProtoWriter.WriteInt32 (num7, writer);
			// Unknown fields kept from an earlier read are emitted after the seven known ones.
			ProtoWriter.AppendExtensionData (obj, writer);
		}
	}
