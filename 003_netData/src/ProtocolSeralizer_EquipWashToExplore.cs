/*
 * Converts several equipment and exploration message types to and from the protocol-buffers wire
 * format, with one static Write or Read overload per type. Each Write rejects subclasses, then
 * emits fields in ascending field-number order, and finally appends any stored extension bytes.
 * Each Read loops over field headers until the reader reports the end of the message. It creates
 * the target object lazily and registers it with the reader, and it keeps unknown fields as
 * extension data. Nested messages are handed to the matching overload inside a length-prefixed
 * sub-item. Repeated number fields are read in both packed and unpacked form.
 */
using System.Collections.Generic;

public sealed partial class ProtocolSeralizer : ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Decodes a WashData message. The result is merged into obj when a non-null instance is passed
  /// in. Fields 1, 3, 4, 6 and 7 are varint integers and fields 2 and 5 are strings. Later
  /// occurrences of a field overwrite earlier ones.
  /// </summary>
  private static netData.EquipData.WashData Read(netData.EquipData.WashData obj, ProtoBuf.ProtoReader reader)
  {
    int field;
    // ReadFieldHeader returns 0 at the end of the message or sub-item, so the loop stops there.
    // Inside a nested read, the sub-item limit set by the caller is what makes it stop.
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          // The instance is created only when the first field arrives. A caller-supplied object is
          // therefore filled in place instead of being replaced.
          if (obj == null)
          {
            obj = new netData.EquipData.WashData();
            // NoteObject registers the new instance with the reader as soon as it exists, before
            // any of its fields are read.
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num1 = reader.ReadInt32();
          obj.attrPos = num1;
          break;
        case 2:
          if (obj == null)
          {
            obj = new netData.EquipData.WashData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          string str1 = reader.ReadString();
          // When ReadString yields null, the assignment is skipped and any value already on obj
          // stays.
          if (str1 != null)
            obj.attrName = str1;
          break;
        case 3:
          if (obj == null)
          {
            obj = new netData.EquipData.WashData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num2 = reader.ReadInt32();
          obj.attrValue = num2;
          break;
        case 4:
          if (obj == null)
          {
            obj = new netData.EquipData.WashData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num3 = reader.ReadInt32();
          obj.star = num3;
          break;
        case 5:
          if (obj == null)
          {
            obj = new netData.EquipData.WashData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          string str2 = reader.ReadString();
          if (str2 != null)
            obj.attrNameRef = str2;
          break;
        case 6:
          if (obj == null)
          {
            obj = new netData.EquipData.WashData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num4 = reader.ReadInt32();
          obj.attrValueRef = num4;
          break;
        case 7:
          if (obj == null)
          {
            obj = new netData.EquipData.WashData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num5 = reader.ReadInt32();
          obj.starRef = num5;
          break;
        default:
          if (obj == null)
          {
            obj = new netData.EquipData.WashData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          // Unknown field numbers are not dropped. Their raw bytes are kept on the IExtensible
          // object, so a later Write can emit them again through AppendExtensionData.
          reader.AppendExtensionData((ProtoBuf.IExtensible) obj);
          break;
      }
    }
    // An empty payload never reaches any case, so the object is created here. The method therefore
    // never returns null.
    if (obj == null)
    {
      obj = new netData.EquipData.WashData();
      ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
    }
    return obj;
  }

  /// <summary>
  /// Encodes an EquipOperateData. Field 1 is always written, while fields 2 to 8 appear only when
  /// they are non-zero. Field 9 is a list written as one entry per element, and extension bytes
  /// follow at the end.
  /// </summary>
  private static void Write(netData.EquipOperateData obj, ProtoBuf.ProtoWriter writer)
  {
    // Only the exact type is accepted. A subclass would carry members this writer does not know
    // about, so ThrowUnexpectedSubtype is raised instead of writing a partial message.
    if (((object) obj).GetType() != typeof (netData.EquipOperateData))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (netData.EquipOperateData), ((object) obj).GetType());
    // equipId is written even when it is zero. For example, equipId 5 encodes as header byte 0x08,
    // which is field 1 shifted left by three with wire type 0, followed by 0x05.
    long equipId = obj.equipId;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt64(equipId, writer);
    long heroId = obj.heroId;
    // Zero is the protobuf default, so leaving it out costs nothing. A reader that finds no field
    // 2 keeps heroId at whatever value the object already had.
    if (heroId != 0L)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt64(heroId, writer);
    }
    long otherHeroId = obj.otherHeroId;
    if (otherHeroId != 0L)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt64(otherHeroId, writer);
    }
    int intenNum = obj.intenNum;
    if (intenNum != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
      // WriteInt32 uses a plain varint, so a negative intenNum such as -1 takes ten bytes on the
      // wire.
      ProtoBuf.ProtoWriter.WriteInt32(intenNum, writer);
    }
    long itemId = obj.itemId;
    if (itemId != 0L)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt64(itemId, writer);
    }
    int itemTempId = obj.itemTempId;
    if (itemTempId != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(itemTempId, writer);
    }
    int itemPos = obj.itemPos;
    if (itemPos != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(itemPos, writer);
    }
    int identId = obj.identId;
    if (identId != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(identId, writer);
    }
    // A null list and an empty list produce the same output: no field 9 at all.
    List<long> equipList = obj.equipList;
    if (equipList != null)
    {
      foreach (long current in equipList)
      {
        // Elements are written unpacked, with one header per value. The values 1 and 2 become 0x48
        // 0x01 0x48 0x02, because field 9 with wire type 0 gives (9<<3)|0 = 0x48.
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(current, writer);
      }
    }
    // Extension data is appended after the known fields, so fields this type does not know about
    // round-trip at the end of the message.
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, writer);
  }

  /// <summary>
  /// Decodes an EquipOperateData, following the same lazy-creation and extension rules as the
  /// WashData reader. Fields 1, 2, 3 and 5 are read as 64-bit values, fields 4, 6, 7 and 8 as
  /// 32-bit values, and field 9 as a repeated 64-bit list.
  /// </summary>
  private static netData.EquipOperateData Read(netData.EquipOperateData obj, ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            obj = new netData.EquipOperateData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          long num1 = reader.ReadInt64();
          obj.equipId = num1;
          break;
        case 2:
          if (obj == null)
          {
            obj = new netData.EquipOperateData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          long num2 = reader.ReadInt64();
          obj.heroId = num2;
          break;
        case 3:
          if (obj == null)
          {
            obj = new netData.EquipOperateData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          long num3 = reader.ReadInt64();
          obj.otherHeroId = num3;
          break;
        case 4:
          if (obj == null)
          {
            obj = new netData.EquipOperateData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num4 = reader.ReadInt32();
          obj.intenNum = num4;
          break;
        case 5:
          if (obj == null)
          {
            obj = new netData.EquipOperateData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          long num5 = reader.ReadInt64();
          obj.itemId = num5;
          break;
        case 6:
          if (obj == null)
          {
            obj = new netData.EquipOperateData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num6 = reader.ReadInt32();
          obj.itemTempId = num6;
          break;
        case 7:
          if (obj == null)
          {
            obj = new netData.EquipOperateData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num7 = reader.ReadInt32();
          obj.itemPos = num7;
          break;
        case 8:
          if (obj == null)
          {
            obj = new netData.EquipOperateData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num8 = reader.ReadInt32();
          obj.identId = num8;
          break;
        case 9:
          if (obj == null)
          {
            obj = new netData.EquipOperateData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          // The list already on obj is reused when present. Otherwise a fresh list is created to
          // collect this run of values.
          List<long> equipList = obj.equipList;
          if (equipList == null)
            equipList = new List<long>();
          // Wire type String (2) means the sender packed the values into one length-delimited
          // block. Any other wire type means each value carries its own header. Both forms must be
          // accepted, because either may appear for a repeated scalar field.
          if (reader.WireType != ProtoBuf.WireType.String)
          {
            // The field number is captured before reading, so TryReadFieldHeader can detect
            // further copies of the same field that directly follow.
            int fieldNumber = reader.FieldNumber;
            do
            {
              // TryReadFieldHeader consumes the next header only when it has the same field
              // number. A different header is left in place for the outer loop. This lets the
              // sequence 0x48 0x01 0x48 0x02 be read as two entries in one pass.
              equipList.Add(reader.ReadInt64());
            }
            while (reader.TryReadFieldHeader(fieldNumber));
          }
          else
          {
            // Here the packed block is being read. StartSubItem limits reading to the block's
            // length prefix, and HasSubValue stays true until those bytes are used up. For
            // example, 0x4A 0x02 0x01 0x02 yields the values 1 and 2.
            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
              equipList.Add(reader.ReadInt64());
            // EndSubItem must receive the token from the matching StartSubItem. It restores the
            // outer message's limits so that the outer loop continues after the block.
            ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
          }
          break;
        default:
          if (obj == null)
          {
            obj = new netData.EquipOperateData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          reader.AppendExtensionData((ProtoBuf.IExtensible) obj);
          break;
      }
    }
    if (obj == null)
    {
      obj = new netData.EquipOperateData();
      ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
    }
    return obj;
  }

  /// <summary>
  /// Encodes an EquipRankData. Each scalar field is skipped at zero, and charInfo is written as an
  /// embedded message when it is non-null.
  /// </summary>
  private static void Write(netData.EquipRankData obj, ProtoBuf.ProtoWriter writer)
  {
    if (((object) obj).GetType() != typeof (netData.EquipRankData))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (netData.EquipRankData), ((object) obj).GetType());
    int rank = obj.rank;
    if (rank != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(rank, writer);
    }
    netData.CharInfoData charInfo = obj.charInfo;
    if (charInfo != null)
    {
      // An embedded message uses wire type String. The header byte for field 2 is therefore
      // (2<<3)|2 = 0x12, and it is followed by a length and then the nested fields.
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
      // StartSubItem reserves the length prefix and returns a token. The nested Write runs between
      // this call and EndSubItem, which fills in the final length. The two calls must stay paired
      // in this order.
      ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem((object) charInfo, writer);
      ProtocolSeralizer.Write(charInfo, writer);
      ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
    }
    int tempId = obj.tempId;
    if (tempId != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(tempId, writer);
    }
    int fightValue = obj.fightValue;
    if (fightValue != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(fightValue, writer);
    }
    long equipId = obj.equipId;
    if (equipId != 0L)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt64(equipId, writer);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, writer);
  }

  /// <summary>
  /// Decodes an EquipRankData. Field 2 is an embedded CharInfoData, and the other fields are varint
  /// numbers.
  /// </summary>
  private static netData.EquipRankData Read(netData.EquipRankData obj, ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            obj = new netData.EquipRankData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num1 = reader.ReadInt32();
          obj.rank = num1;
          break;
        case 2:
          if (obj == null)
          {
            obj = new netData.EquipRankData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          // The existing charInfo is passed to the nested Read. A second occurrence of field 2
          // therefore merges into the same object instead of replacing it, as protobuf requires
          // for embedded messages.
          netData.CharInfoData charInfo1 = obj.charInfo;
          // StartSubItem restricts the nested Read to the embedded length. Without it, that Read's
          // header loop would run on into this message's remaining fields.
          ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
          netData.CharInfoData charInfo2 = ProtocolSeralizer.Read(charInfo1, reader);
          ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
          // The result is assigned only when it is non-null, so a null return leaves the current
          // charInfo in place.
          if (charInfo2 != null)
            obj.charInfo = charInfo2;
          break;
        case 3:
          if (obj == null)
          {
            obj = new netData.EquipRankData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num2 = reader.ReadInt32();
          obj.tempId = num2;
          break;
        case 4:
          if (obj == null)
          {
            obj = new netData.EquipRankData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num3 = reader.ReadInt32();
          obj.fightValue = num3;
          break;
        case 5:
          if (obj == null)
          {
            obj = new netData.EquipRankData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          long num4 = reader.ReadInt64();
          obj.equipId = num4;
          break;
        default:
          if (obj == null)
          {
            obj = new netData.EquipRankData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          reader.AppendExtensionData((ProtoBuf.IExtensible) obj);
          break;
      }
    }
    if (obj == null)
    {
      obj = new netData.EquipRankData();
      ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
    }
    return obj;
  }

  /// <summary>
  /// Encodes an EquipRefineData. equipId is omitted when zero, and each element of equipList gets
  /// its own field-2 header.
  /// </summary>
  private static void Write(netData.EquipRefineData obj, ProtoBuf.ProtoWriter writer)
  {
    if (((object) obj).GetType() != typeof (netData.EquipRefineData))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (netData.EquipRefineData), ((object) obj).GetType());
    long equipId = obj.equipId;
    if (equipId != 0L)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt64(equipId, writer);
    }
    List<long> equipList = obj.equipList;
    if (equipList != null)
    {
      foreach (long current in equipList)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(current, writer);
      }
    }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, writer);
  }

  /// <summary>
  /// Decodes an EquipRefineData. Field 1 is a 64-bit id, and field 2 repeats 64-bit values in
  /// either packed or unpacked form.
  /// </summary>
  private static netData.EquipRefineData Read(netData.EquipRefineData obj, ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            obj = new netData.EquipRefineData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          long num = reader.ReadInt64();
          obj.equipId = num;
          break;
        case 2:
          if (obj == null)
          {
            obj = new netData.EquipRefineData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          List<long> equipList = obj.equipList;
          if (equipList == null)
            equipList = new List<long>();
          // As in the field-9 reader above, wire type String selects the packed path and any other
          // wire type reads consecutive headed values.
          if (reader.WireType != ProtoBuf.WireType.String)
          {
            int fieldNumber = reader.FieldNumber;
            do
            {
              equipList.Add(reader.ReadInt64());
            }
            while (reader.TryReadFieldHeader(fieldNumber));
          }
          else
          {
            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
              equipList.Add(reader.ReadInt64());
            ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
          }
          break;
        default:
          if (obj == null)
          {
            obj = new netData.EquipRefineData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          reader.AppendExtensionData((ProtoBuf.IExtensible) obj);
          break;
      }
    }
    if (obj == null)
    {
      obj = new netData.EquipRefineData();
      ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
    }
    return obj;
  }

  /// <summary>
  /// Encodes an EquipsData. It writes sendType when non-zero, then every addList and updateList
  /// entry as an embedded EquipData, then each delList id as a separate varint. Every list element
  /// gets its own header.
  /// </summary>
  private static void Write(netData.EquipsData obj, ProtoBuf.ProtoWriter writer)
  {
    if (((object) obj).GetType() != typeof (netData.EquipsData))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (netData.EquipsData), ((object) obj).GetType());
    int sendType = obj.sendType;
    if (sendType != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(sendType, writer);
    }
    List<netData.EquipData> addList = obj.addList;
    if (addList != null)
    {
      foreach (netData.EquipData current in addList)
      {
        // Each EquipData element is length-prefixed on its own, so the reader can tell where one
        // element ends and the next begins.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem((object) current, writer);
        ProtocolSeralizer.Write(current, writer);
        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
      }
    }
    List<netData.EquipData> updateList = obj.updateList;
    if (updateList != null)
    {
      foreach (netData.EquipData current in updateList)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem((object) current, writer);
        ProtocolSeralizer.Write(current, writer);
        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
      }
    }
    // delList goes last among the known fields. A null or empty list emits nothing.
    List<long> delList = obj.delList;
    if (delList != null)
    {
      foreach (long current in delList)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(current, writer);
      }
    }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, writer);
  }

  /// <summary>
  /// Decodes an EquipsData. Fields 2 and 3 repeat embedded EquipData messages, and field 4 repeats
  /// 64-bit ids in packed or unpacked form.
  /// </summary>
  private static netData.EquipsData Read(netData.EquipsData obj, ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            obj = new netData.EquipsData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num1 = reader.ReadInt32();
          obj.sendType = num1;
          break;
        case 2:
          if (obj == null)
          {
            obj = new netData.EquipsData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          // Embedded messages cannot be packed, so this case has no wire-type branch. Every entry
          // is read as its own sub-item.
          List<netData.EquipData> addList = obj.addList;
          if (addList == null)
            addList = new List<netData.EquipData>();
          // Capturing the field number lets the do/while loop gather a run of consecutive field-2
          // entries before returning to the outer switch.
          int fieldNumber1 = reader.FieldNumber;
          do
          {
            ProtoBuf.SubItemToken subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(reader);
            // Passing null makes the EquipData reader build a new instance for every element. Each
            // entry in the run is therefore a separate object and is never merged into the
            // previous one.
            netData.EquipData equipData1 = ProtocolSeralizer.Read((netData.EquipData) null, reader);
            ProtoBuf.ProtoReader.EndSubItem(subItemToken1, reader);
            addList.Add(equipData1);
          }
          while (reader.TryReadFieldHeader(fieldNumber1));
          break;
        case 3:
          if (obj == null)
          {
            obj = new netData.EquipsData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          List<netData.EquipData> updateList = obj.updateList;
          if (updateList == null)
            updateList = new List<netData.EquipData>();
          int fieldNumber2 = reader.FieldNumber;
          do
          {
            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
            // Field 3 follows the same pattern as field 2: one fresh EquipData per embedded entry,
            // bounded by its own sub-item token.
            netData.EquipData equipData1 = ProtocolSeralizer.Read((netData.EquipData) null, reader);
            ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
            updateList.Add(equipData1);
          }
          while (reader.TryReadFieldHeader(fieldNumber2));
          break;
        case 4:
          if (obj == null)
          {
            obj = new netData.EquipsData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          List<long> delList = obj.delList;
          if (delList == null)
            delList = new List<long>();
          // delList accepts both encodings, which matches the other repeated number fields in this
          // set of readers.
          if (reader.WireType != ProtoBuf.WireType.String)
          {
            int fieldNumber3 = reader.FieldNumber;
            do
            {
              delList.Add(reader.ReadInt64());
            }
            while (reader.TryReadFieldHeader(fieldNumber3));
          }
          else
          {
            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
              delList.Add(reader.ReadInt64());
            ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
          }
          break;
        default:
          if (obj == null)
          {
            obj = new netData.EquipsData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          reader.AppendExtensionData((ProtoBuf.IExtensible) obj);
          break;
      }
    }
    if (obj == null)
    {
      obj = new netData.EquipsData();
      ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
    }
    return obj;
  }

  /// <summary>
  /// Encodes an EquipShowData, writing cid and equipId only when each is non-zero and then any
  /// extension bytes.
  /// </summary>
  private static void Write(netData.EquipShowData obj, ProtoBuf.ProtoWriter writer)
  {
    if (((object) obj).GetType() != typeof (netData.EquipShowData))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (netData.EquipShowData), ((object) obj).GetType());
    int cid = obj.cid;
    if (cid != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(cid, writer);
    }
    long equipId = obj.equipId;
    if (equipId != 0L)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt64(equipId, writer);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, writer);
  }

  /// <summary>
  /// Decodes an EquipShowData. Field 1 is a 32-bit value and field 2 a 64-bit value, and anything
  /// else is kept as extension data.
  /// </summary>
  private static netData.EquipShowData Read(netData.EquipShowData obj, ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            obj = new netData.EquipShowData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num1 = reader.ReadInt32();
          obj.cid = num1;
          break;
        case 2:
          if (obj == null)
          {
            obj = new netData.EquipShowData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          long num2 = reader.ReadInt64();
          obj.equipId = num2;
          break;
        default:
          if (obj == null)
          {
            obj = new netData.EquipShowData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          reader.AppendExtensionData((ProtoBuf.IExtensible) obj);
          break;
      }
    }
    if (obj == null)
    {
      obj = new netData.EquipShowData();
      ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
    }
    return obj;
  }

  /// <summary>
  /// Encodes an EquipWashOpData. Fields 1 and 2 are always present, field 3 repeats 32-bit values,
  /// and field 4 is written only when true.
  /// </summary>
  private static void Write(netData.EquipWashOpData obj, ProtoBuf.ProtoWriter writer)
  {
    if (((object) obj).GetType() != typeof (netData.EquipWashOpData))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (netData.EquipWashOpData), ((object) obj).GetType());
    long equipId = obj.equipId;
    // Unlike most fields here, equipId and washTempId are written even at zero. The decoded
    // message therefore always contains fields 1 and 2 explicitly.
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt64(equipId, writer);
    int washTempId = obj.washTempId;
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(washTempId, writer);
    List<int> protectList = obj.protectList;
    if (protectList != null)
    {
      foreach (int current in protectList)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(current, writer);
      }
    }
    bool buyMaterial = obj.buyMaterial;
    // false is the protobuf default for a bool, so only true is written, as a single varint 1
    // after header 0x20.
    if (buyMaterial)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteBoolean(buyMaterial, writer);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, writer);
  }

  /// <summary>
  /// Decodes an EquipWashOpData. Field 3 reads 32-bit values in packed or unpacked form, and field
  /// 4 is a bool.
  /// </summary>
  private static netData.EquipWashOpData Read(netData.EquipWashOpData obj, ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            obj = new netData.EquipWashOpData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          long num1 = reader.ReadInt64();
          obj.equipId = num1;
          break;
        case 2:
          if (obj == null)
          {
            obj = new netData.EquipWashOpData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          int num2 = reader.ReadInt32();
          obj.washTempId = num2;
          break;
        case 3:
          if (obj == null)
          {
            obj = new netData.EquipWashOpData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          List<int> protectList = obj.protectList;
          if (protectList == null)
            protectList = new List<int>();
          // Each value in the protectList run is read as a 32-bit integer. A packed block keeps
          // being read until its length runs out.
          if (reader.WireType != ProtoBuf.WireType.String)
          {
            int fieldNumber = reader.FieldNumber;
            do
            {
              protectList.Add(reader.ReadInt32());
            }
            while (reader.TryReadFieldHeader(fieldNumber));
          }
          else
          {
            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
              protectList.Add(reader.ReadInt32());
            ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
          }
          break;
        case 4:
          if (obj == null)
          {
            obj = new netData.EquipWashOpData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          // ReadBoolean takes the varint that follows, so the true written by Write decodes back
          // to true.
          bool flag = reader.ReadBoolean();
          obj.buyMaterial = flag;
          break;
        default:
          if (obj == null)
          {
            obj = new netData.EquipWashOpData();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
          }
          reader.AppendExtensionData((ProtoBuf.IExtensible) obj);
          break;
      }
    }
    if (obj == null)
    {
      obj = new netData.EquipWashOpData();
      ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
    }
    return obj;
  }

  /// <summary>
  /// Encodes an ExploreData as two repeated embedded-message fields. Field 1 holds map entries and
  /// field 2 holds team entries, each written through its own type's Write overload.
  /// </summary>
  private static void Write(netData.ExploreData obj, ProtoBuf.ProtoWriter writer)
  {
    if (((object) obj).GetType() != typeof (netData.ExploreData))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (netData.ExploreData), ((object) obj).GetType());
    // Each distList element becomes a separate field-1 sub-item. A null list emits nothing.
    List<netData.MapDistSelectData> distList = obj.distList;
    if (distList != null)
    {
      foreach (netData.MapDistSelectData current in distList)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem((object) current, writer);
        ProtocolSeralizer.Write(current, writer);
        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
      }
    }
    // discoveryList entries come after all distList entries, which keeps the output in
    // field-number order.
    List<netData.ExploreTeamData> discoveryList = obj.discoveryList;
    if (discoveryList != null)
    {
      foreach (netData.ExploreTeamData current in discoveryList)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem((object) current, writer);
        ProtocolSeralizer.Write(current, writer);
        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
      }
    }
    // Any unknown fields stored on the object are appended after the known ones, as in every other
    // writer here.
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, writer);
  }
}
