/*
 * Reads and writes several netData message types in the protocol-buffer wire format, each type
 * having its own overloaded static Read and Write pair. Every Read loops over field headers until
 * the reader reports the end of the current message. It creates the target object on first need
 * and registers it with the reader through NoteObject. Unknown field numbers are kept as extension
 * data on the object. Every Write rejects subclasses, skips values equal to their defaults, and
 * then appends the stored extension data, so fields this code does not know survive a
 * read-then-write cycle. Nested messages are framed with StartSubItem/EndSubItem and handed to the
 * matching Read or Write overload.
 */
using System;
using netData;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtocolSeralizer : TypeModel {
  /// <summary>
  /// Fills tryOldInstance when one is passed, so incoming fields merge into an existing object;
  /// otherwise a new ChibiNetData is built. Scalar fields take the last value seen on the wire, and
  /// repeated fields append. Always returns a non-null object, even for an empty message.
  /// </summary>
  private static ChibiNetData Read(ChibiNetData tryOldInstance, ProtoReader reader) {
    int field;
    // ReadFieldHeader yields 0 at the end of the current message or sub-item, which ends the loop;
    // any positive value is a field number that selects a case.
    while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
          // Each case creates and registers the instance lazily, before touching any field, so the
          // first field read (whatever its number) decides when the object comes into being.
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          // Items read below go into list1; when heroList already holds a list, new heroes are
          // appended after the ones already there.
          var list1 = tryOldInstance.heroList ?? new System.Collections.Generic.List<HeroData>();
          var token1 = reader.FieldNumber;
          // Consecutive entries of repeated field 1 are consumed in one pass; if other fields
          // interleave, the case is entered again and keeps appending.
          do
          {
            var subToken1 = ProtoReader.StartSubItem(reader);
            // Passing null makes the HeroData overload build a fresh object for every element
            // instead of merging into an earlier one.
            HeroData tmp2 = Read((HeroData)null, reader);
            ProtoReader.EndSubItem(subToken1, reader);
            list1.Add(tmp2);
          } while (reader.TryReadFieldHeader(token1));
          break;
        case 2:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          // The existing team object is passed down so a second occurrence of field 2 merges into
          // it rather than replacing it.
          var oldData1 = tryOldInstance.team;
          var subToken2 = ProtoReader.StartSubItem(reader);
          var readTeam = Read(oldData1, reader);
          ProtoReader.EndSubItem(subToken2, reader);
          // team is only reassigned when the nested Read returned an object; a null result leaves
          // the previous team in place.
          if (readTeam != null) {
            tryOldInstance.team = readTeam;
            break;
          }
          break;
        case 3:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          // Varint read; if field 3 appears twice, the later value overwrites the earlier one, the
          // same as for every other single int field in this method.
          tryOldInstance.winCnt = reader.ReadInt32();
          break;
        case 4:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.loseCnt = reader.ReadInt32();
          break;
        case 5:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.streakCnt = reader.ReadInt32();
          break;
        case 6:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.score = reader.ReadInt32();
          break;
        case 7:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.fightValue = reader.ReadInt32();
          break;
        case 8:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.refBuffFree = reader.ReadInt32();
          break;
        case 9:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.mateCnt = reader.ReadInt32();
          break;
        case 10:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.myRank = reader.ReadInt32();
          break;
        case 11:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          // Repeated string field: each occurrence of field 11 adds one string, in wire order,
          // including empty strings.
          var list2 = tryOldInstance.myMsgList ?? new System.Collections.Generic.List<string>();
          var token2 = reader.FieldNumber;
          do
          {
            list2.Add(reader.ReadString());
          } while (reader.TryReadFieldHeader(token2));
          break;
        case 12:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.buffId = reader.ReadInt32();
          break;
        case 13:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.leftScore = reader.ReadInt32();
          break;
        case 14:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.rightScore = reader.ReadInt32();
          break;
        case 15:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          var list3 = tryOldInstance.chibiMsgList ?? new System.Collections.Generic.List<string>();
          var token3 = reader.FieldNumber;
          do
          {
            list3.Add(reader.ReadString());
          } while (reader.TryReadFieldHeader(token3));
          break;
        case 16:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          // leftRank (field 16) and rightRank (field 17) are read the same way: each element is a
          // length-delimited ScoreRankData sub-message read into a fresh object.
          var list4 = tryOldInstance.leftRank ?? new System.Collections.Generic.List<ScoreRankData>();
          var token4 = reader.FieldNumber;
          do
          {
            var token5 = ProtoReader.StartSubItem(reader);
            ScoreRankData tmp2 = Read((ScoreRankData)null, reader);
            ProtoReader.EndSubItem(token5, reader);
            list4.Add(tmp2);
          } while (reader.TryReadFieldHeader(token4));
          break;
        case 17:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          var list5 = tryOldInstance.rightRank ?? new System.Collections.Generic.List<ScoreRankData>();
          var token6 = reader.FieldNumber;
          do
          {
            var token7 = ProtoReader.StartSubItem(reader);
            ScoreRankData tmp2 = Read((ScoreRankData)null, reader);
            ProtoReader.EndSubItem(token7, reader);
            list5.Add(tmp2);
          } while (reader.TryReadFieldHeader(token6));
          break;
        case 18:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.myCamp = reader.ReadInt32();
          break;
        case 19:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.attackTime = reader.ReadInt32();
          break;
        case 20:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.winCamp = reader.ReadInt32();
          break;
        case 21:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.group = reader.ReadInt32();
          break;
        // Any field number other than 1–21 lands here, so newer senders can add fields without
        // breaking this reader.
        default:
          if (tryOldInstance == null) {
            ChibiNetData tmp1 = new ChibiNetData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          // Stores the raw field on the object's extension data; the matching Write emits it again
          // through AppendExtensionData.
          reader.AppendExtensionData((IExtensible) tryOldInstance);
          break;
      }
    // Reached when the message had no fields at all, e.g. a zero-length sub-item; the caller still
    // gets a new registered object rather than null.
    if (tryOldInstance == null) {
      ChibiNetData tmp1 = new ChibiNetData();
      ProtoReader.NoteObject((object) tmp1, reader);
      tryOldInstance = tmp1;
    }
    return tryOldInstance;
  }
  /// <summary>
  /// Serializes CollectDatas; a null or empty list writes no field-1 entries, only whatever
  /// extension data the object carries.
  /// </summary>
  private static void Write(CollectDatas obj, ProtoWriter writer) {
    // Only the exact type is accepted; a subclass would carry members this method cannot write, so
    // the TypeModel helper raises an error instead.
    if (obj.GetType() != typeof(CollectDatas)) ThrowUnexpectedSubtype(typeof(CollectDatas), obj.GetType());
    System.Collections.Generic.List<PspGold> oldValue1 = obj.list;
    if (oldValue1 != null) {
      foreach (var fieldValue1 in oldValue1)
      {
        // Each PspGold is written as its own field-1 entry, i.e. the repeated message field is
        // never packed.
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        // StartSubItem/EndSubItem wrap the nested Write so the writer can emit the length prefix
        // that makes the element length-delimited.
        var subToken = ProtoWriter.StartSubItem((object)fieldValue1, writer);
        Write(fieldValue1, writer);
        ProtoWriter.EndSubItem(subToken, writer);
      }
    }
    // Unknown fields captured by a previous Read are written after the known ones.
    ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
  }
  /// <summary>
  /// Same merge-or-create pattern as the ChibiNetData reader, with a single repeated PspGold field.
  /// </summary>
  private static CollectDatas Read(CollectDatas tryOldInstance, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
          if (tryOldInstance == null) {
            CollectDatas tmp1 = new CollectDatas();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          var list6 = tryOldInstance.list ?? new System.Collections.Generic.List<PspGold>();
          var token8 = reader.FieldNumber;
          do
          {
            var token9 = ProtoReader.StartSubItem(reader);
            // Each element is read into a new PspGold; elements are added in wire order.
            PspGold tmp2 = Read((PspGold)null, reader);
            ProtoReader.EndSubItem(token9, reader);
            list6.Add(tmp2);
          } while (reader.TryReadFieldHeader(token8));
          break;
        default:
          if (tryOldInstance == null) {
            CollectDatas tmp3 = new CollectDatas();
            ProtoReader.NoteObject((object) tmp3, reader);
            tryOldInstance = tmp3;
          }
          reader.AppendExtensionData((IExtensible) tryOldInstance);
          break;
      }
    // An empty CollectDatas message yields a new instance with no list entries.
    if (tryOldInstance == null) {
      CollectDatas tmp4 = new CollectDatas();
      ProtoReader.NoteObject((object) tmp4, reader);
      tryOldInstance = tmp4;
    }
    return tryOldInstance;
  }
  /// <summary>
  /// Serializes CreateParamsData: field 1 as a length-delimited string, field 2 as a varint.
  /// </summary>
  private static void Write(CreateParamsData obj, ProtoWriter writer) {
    if (obj.GetType() != typeof(CreateParamsData)) ThrowUnexpectedSubtype(typeof(CreateParamsData), obj.GetType());
    string fieldValue6 = obj.name;
    // Only null suppresses the name; an empty string is still written, unlike the
    // order/controlCode fields of CultureLandPayData.
    if (fieldValue6 != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(fieldValue6, writer);
    }
    int fieldValue7 = obj.playerId;
    // Zero is treated as the default and omitted, so a reader sees no field 2 and keeps its
    // current playerId.
    if (fieldValue7 != 0) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(fieldValue7, writer);
    }
    ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
  }
  /// <summary>
  /// Reads fields 1 and 2 into a merged or newly created CreateParamsData.
  /// </summary>
  private static CreateParamsData Read(CreateParamsData tryOldInstance, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
          if (tryOldInstance == null) {
            CreateParamsData tmp1 = new CreateParamsData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          string newValue6 = reader.ReadString();
          // A null from ReadString leaves the existing name untouched instead of overwriting it.
          if (newValue6 != null) {
            tryOldInstance.name = newValue6;
          }
          break;
        case 2:
          if (tryOldInstance == null) {
            CreateParamsData tmp1 = new CreateParamsData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.playerId = reader.ReadInt32();
          break;
        default:
          if (tryOldInstance == null) {
            CreateParamsData tmp1 = new CreateParamsData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          reader.AppendExtensionData((IExtensible) tryOldInstance);
          break;
      }
    if (tryOldInstance == null) {
      CreateParamsData tmp0 = new CreateParamsData();
      ProtoReader.NoteObject((object) tmp0, reader);
      tryOldInstance = tmp0;
    }
    return tryOldInstance;
  }
  /// <summary>
  /// Writes awardId and num as varints, each only when non-zero.
  /// </summary>
  private static void Write(CultivateData obj, ProtoWriter writer) {
    if (obj.GetType() != typeof(CultivateData)) ThrowUnexpectedSubtype(typeof(CultivateData), obj.GetType());
    int fieldValue15 = obj.awardId;
    // Example: awardId 0 with num 3 writes just field 2, and reading that back leaves awardId at
    // whatever value the target object already had.
    if (fieldValue15 != 0) {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(fieldValue15, writer);
    }
    int fieldValue16 = obj.num;
    if (fieldValue16 != 0) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(fieldValue16, writer);
    }
    ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
  }
  /// <summary>
  /// Reads awardId and num; missing fields keep the target's current values.
  /// </summary>
  private static CultivateData Read(CultivateData tryOldInstance, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
          if (tryOldInstance == null) {
            CultivateData tmp1 = new CultivateData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.awardId = reader.ReadInt32();
          break;
        case 2:
          if (tryOldInstance == null) {
            CultivateData tmp1 = new CultivateData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.num = reader.ReadInt32();
          break;
        default:
          if (tryOldInstance == null) {
            CultivateData tmp1 = new CultivateData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          reader.AppendExtensionData((IExtensible) tryOldInstance);
          break;
      }
    if (tryOldInstance == null) {
      CultivateData tmp0 = new CultivateData();
      ProtoReader.NoteObject((object) tmp0, reader);
      tryOldInstance = tmp0;
    }
    return tryOldInstance;
  }
  /// <summary>
  /// Serializes two string fields; both null and "" count as absent here.
  /// </summary>
  private static void Write(CultureLandPayData obj, ProtoWriter writer) {
    if (obj.GetType() != typeof(CultureLandPayData)) ThrowUnexpectedSubtype(typeof(CultureLandPayData), obj.GetType());
    string fieldValue17 = obj.order;
    if (fieldValue17 != null) {
      // An empty order is skipped, so after a round trip the reader keeps its previous order value
      // rather than receiving "".
      if (!(fieldValue17 == "")) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        ProtoWriter.WriteString(fieldValue17, writer);
      }
    }
    string fieldValue18 = obj.controlCode;
    if (fieldValue18 != null) {
      if (!(fieldValue18 == "")) {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        ProtoWriter.WriteString(fieldValue18, writer);
      }
    }
    ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
  }
  /// <summary>
  /// Reads order and controlCode; each is assigned only when a non-null string comes back.
  /// </summary>
  private static CultureLandPayData Read(CultureLandPayData tryOldInstance, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
          if (tryOldInstance == null) {
            CultureLandPayData tmp1 = new CultureLandPayData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          string newValue17 = reader.ReadString();
          if (newValue17 != null) {
            tryOldInstance.order = newValue17;
          }
          break;
        case 2:
          if (tryOldInstance == null) {
            CultureLandPayData tmp1 = new CultureLandPayData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          string newValue18 = reader.ReadString();
          if (newValue18 != null) {
            tryOldInstance.controlCode = newValue18;
          }
          break;
        default:
          if (tryOldInstance == null) {
            CultureLandPayData tmp1 = new CultureLandPayData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          reader.AppendExtensionData((IExtensible) tryOldInstance);
          break;
      }
    if (tryOldInstance == null) {
      CultureLandPayData tmp0 = new CultureLandPayData();
      ProtoReader.NoteObject((object) tmp0, reader);
      tryOldInstance = tmp0;
    }
    return tryOldInstance;
  }
  /// <summary>
  /// Writes id and time as varints, each only when non-zero.
  /// </summary>
  private static void Write(DistSelectData obj, ProtoWriter writer) {
    if (obj.GetType() != typeof(DistSelectData)) ThrowUnexpectedSubtype(typeof(DistSelectData), obj.GetType());
    int fieldValue19 = obj.id;
    if (fieldValue19 != 0) {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(fieldValue19, writer);
    }
    int fieldValue20 = obj.time;
    if (fieldValue20 != 0) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(fieldValue20, writer);
    }
    ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
  }
  /// <summary>
  /// Reads id (field 1) and time (field 2); repeats of a field overwrite the previous value.
  /// </summary>
  private static DistSelectData Read(DistSelectData tryOldInstance, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
          if (tryOldInstance == null) {
            DistSelectData tmp1 = new DistSelectData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.id = reader.ReadInt32();
          break;
        case 2:
          if (tryOldInstance == null) {
            DistSelectData tmp1 = new DistSelectData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.time = reader.ReadInt32();
          break;
        default:
          if (tryOldInstance == null) {
            DistSelectData tmp1 = new DistSelectData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          reader.AppendExtensionData((IExtensible) tryOldInstance);
          break;
      }
    if (tryOldInstance == null) {
      DistSelectData tmp0 = new DistSelectData();
      ProtoReader.NoteObject((object) tmp0, reader);
      tryOldInstance = tmp0;
    }
    return tryOldInstance;
  }
  /// <summary>
  /// Writes a key/value pair of ints; a pair of zeros produces no known fields at all.
  /// </summary>
  private static void Write(DoubleIntData obj, ProtoWriter writer) {
    if (obj.GetType() != typeof(DoubleIntData)) ThrowUnexpectedSubtype(typeof(DoubleIntData), obj.GetType());
    int fieldValue21 = obj.key;
    if (fieldValue21 != 0) {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(fieldValue21, writer);
    }
    int fieldValue22 = obj.value;
    if (fieldValue22 != 0) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(fieldValue22, writer);
    }
    ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
  }
  private static DoubleIntData Read(DoubleIntData tryOldInstance, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
          if (tryOldInstance == null) {
            DoubleIntData tmp1 = new DoubleIntData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.key = reader.ReadInt32();
          break;
        case 2:
          if (tryOldInstance == null) {
            DoubleIntData tmp1 = new DoubleIntData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.value = reader.ReadInt32();
          break;
        default:
          if (tryOldInstance == null) {
            DoubleIntData tmp1 = new DoubleIntData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          reader.AppendExtensionData((IExtensible) tryOldInstance);
          break;
      }
    if (tryOldInstance == null) {
      DoubleIntData tmp0 = new DoubleIntData();
      ProtoReader.NoteObject((object) tmp0, reader);
      tryOldInstance = tmp0;
    }
    return tryOldInstance;
  }
  /// <summary>
  /// Same shape as DoubleIntData but both values are 64-bit.
  /// </summary>
  private static void Write(DoubleLongData obj, ProtoWriter writer) {
    if (obj.GetType() != typeof(DoubleLongData)) ThrowUnexpectedSubtype(typeof(DoubleLongData), obj.GetType());
    long fieldValue23 = obj.key;
    // Compared against 0L, the long default; non-zero values go out as 64-bit varints, so negative
    // values take the full ten bytes.
    if (fieldValue23 != 0L) {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt64(fieldValue23, writer);
    }
    long fieldValue24 = obj.value;
    if (fieldValue24 != 0L) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt64(fieldValue24, writer);
    }
    ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
  }
  /// <summary>
  /// Reads the 64-bit key and value with ReadInt64 to match the writer.
  /// </summary>
  private static DoubleLongData Read(DoubleLongData tryOldInstance, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
          if (tryOldInstance == null) {
            DoubleLongData tmp1 = new DoubleLongData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.key = reader.ReadInt64();
          break;
        case 2:
          if (tryOldInstance == null) {
            DoubleLongData tmp1 = new DoubleLongData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.value = reader.ReadInt64();
          break;
        default:
          if (tryOldInstance == null) {
            DoubleLongData tmp1 = new DoubleLongData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          reader.AppendExtensionData((IExtensible) tryOldInstance);
          break;
      }
    if (tryOldInstance == null) {
      DoubleLongData tmp0 = new DoubleLongData();
      ProtoReader.NoteObject((object) tmp0, reader);
      tryOldInstance = tmp0;
    }
    return tryOldInstance;
  }
  /// <summary>
  /// Writes equipList in unpacked form: every long gets its own field-1 header and varint.
  /// </summary>
  private static void Write(EquipAdvancedData obj, ProtoWriter writer) {
    if (obj.GetType() != typeof(EquipAdvancedData)) ThrowUnexpectedSubtype(typeof(EquipAdvancedData), obj.GetType());
    System.Collections.Generic.List<long> oldValue25 = obj.equipList;
    if (oldValue25 != null) {
      // Example: equipList [5, 7] produces two field-1 entries, header+5 then header+7; a null
      // list writes none.
      foreach (var arrayItem9 in oldValue25)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(arrayItem9, writer);
      }
    }
    ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
  }
  /// <summary>
  /// Reads equipList in either encoding, so data written packed or unpacked by another writer both
  /// load.
  /// </summary>
  private static EquipAdvancedData Read(EquipAdvancedData tryOldInstance, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
          if (tryOldInstance == null) {
            EquipAdvancedData tmp1 = new EquipAdvancedData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          var list = tryOldInstance.equipList ?? new System.Collections.Generic.List<long>();
          // A non-String wire type means unpacked entries, each a varint with its own header,
          // consumed in a run like the other repeated fields.
          if (reader.WireType != WireType.String) {
            var token10 = reader.FieldNumber;
            do
            {
              list.Add(reader.ReadInt64());
            } while (reader.TryReadFieldHeader(token10));
          } else {
            // Wire type String on an int64 field means a packed block: one length-prefixed run of
            // varints.
            var token = ProtoReader.StartSubItem(reader);
            // HasSubValue returns false at the end of the packed block; example: a block holding 5
            // then 7 adds both, in that order.
            while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
              list.Add(reader.ReadInt64());
            }
            ProtoReader.EndSubItem(token, reader);
          }
          break;
        default:
          if (tryOldInstance == null) {
            EquipAdvancedData tmp2 = new EquipAdvancedData();
            ProtoReader.NoteObject((object) tmp2, reader);
            tryOldInstance = tmp2;
          }
          reader.AppendExtensionData((IExtensible) tryOldInstance);
          break;
      }
    if (tryOldInstance == null) {
      EquipAdvancedData tmp3 = new EquipAdvancedData();
      ProtoReader.NoteObject((object) tmp3, reader);
      tryOldInstance = tmp3;
    }
    return tryOldInstance;
  }
  /// <summary>
  /// Writes equipId, two flags and money, each omitted when it equals its default.
  /// </summary>
  private static void Write(EquipAdvReturnData obj, ProtoWriter writer) {
    if (obj.GetType() != typeof(EquipAdvReturnData)) ThrowUnexpectedSubtype(typeof(EquipAdvReturnData), obj.GetType());
    long fieldValue26 = obj.equipId;
    // The default for equipId is 1, not 0: a value of 1 is left off the wire, while 0 is written.
    if (fieldValue26 != 1L) {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt64(fieldValue26, writer);
    }
    bool fieldValue27 = obj.isSucc;
    // Booleans are written only when true; false is the omitted default.
    if (fieldValue27) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(fieldValue27, writer);
    }
    bool fieldValue28 = obj.isSave;
    if (fieldValue28) {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(fieldValue28, writer);
    }
    int fieldValue29 = obj.money;
    if (fieldValue29 != 0) {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(fieldValue29, writer);
    }
    ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
  }
  /// <summary>
  /// Reads equipId, isSucc, isSave and money into a merged or newly created EquipAdvReturnData.
  /// </summary>
  private static EquipAdvReturnData Read(EquipAdvReturnData tryOldInstance, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
          if (tryOldInstance == null) {
            EquipAdvReturnData tmp1 = new EquipAdvReturnData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.equipId = reader.ReadInt64();
          break;
        case 2:
          if (tryOldInstance == null) {
            EquipAdvReturnData tmp1 = new EquipAdvReturnData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          // ReadBoolean decodes the varint written by WriteBoolean; an absent field 2 leaves
          // isSucc unchanged.
          tryOldInstance.isSucc = reader.ReadBoolean();
          break;
        case 3:
          if (tryOldInstance == null) {
            EquipAdvReturnData tmp1 = new EquipAdvReturnData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.isSave = reader.ReadBoolean();
          break;
        case 4:
          if (tryOldInstance == null) {
            EquipAdvReturnData tmp1 = new EquipAdvReturnData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          tryOldInstance.money = reader.ReadInt32();
          break;
        default:
          if (tryOldInstance == null) {
            EquipAdvReturnData tmp1 = new EquipAdvReturnData();
            ProtoReader.NoteObject((object) tmp1, reader);
            tryOldInstance = tmp1;
          }
          reader.AppendExtensionData((IExtensible) tryOldInstance);
          break;
      }
    // An empty message still produces a registered instance, so an omitted equipId keeps the value
    // the new object starts with.
    if (tryOldInstance == null) {
      EquipAdvReturnData tmp0 = new EquipAdvReturnData();
      ProtoReader.NoteObject((object) tmp0, reader);
      tryOldInstance = tmp0;
    }
    return tryOldInstance;
  }
}
