public sealed partial class ProtocolSeralizer : ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Fills a PveData from the reader's current message and returns it, creating one when obj is
  /// null. Each field header that is read selects a case by its field number. The loop ends when
  /// ReadFieldHeader returns zero or less, which marks the end of the message or sub-item. Cases 2,
  /// 7 and 9 recurse into the nested Read overloads for their element types.
  /// </summary>
  private static netData.PveData Read(netData.PveData obj, global::ProtoBuf.ProtoReader reader){
    int num;
    // Headers can arrive in any order and a field can repeat. A later scalar value for the same
    // field number overwrites the earlier one: two field-1 headers carrying 3 and then 5 leave
    // pveId at 5.
    while ((num = reader.ReadFieldHeader()) > 0) {
      int value;
switch(num){
        case 1:
{
// The object is created on the first field, so a caller passing null gets a fresh instance.
// NoteObject registers that instance with the reader before any of its fields are filled. Every
// case repeats this check because any field may come first.
if (obj == null) {
    netData.PveData __obj = new netData.PveData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
// ReadInt32 decodes the varint payload. The value local holds the decoded number here, and in the
// repeated cases it holds the field number instead.
value = reader.ReadInt32();
obj.pveId = value;
}
break;
}
        case 2:
{
if (obj == null) {
    netData.PveData __obj = new netData.PveData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
// Repeated message field: the current list is taken from the object, and a new list stands in when
// it is null.
global::System.Collections.Generic.List<netData.PveData.pveLogData> __v = obj.pveLog;
if (__v == null) {
__v = new global::System.Collections.Generic.List<netData.PveData.pveLogData>();}
// The field number is saved so that the do-while below keeps taking entries while the next header
// carries the same number. A different number ends the loop and leaves that header for the outer
// ReadFieldHeader.
value = reader.FieldNumber;
do {
// Each element is a length-delimited sub-message. StartSubItem limits the reader to the element's
// bytes, Read with a null target builds a new pveLogData, and EndSubItem must run before the next
// header is read so that the reader resumes after the element.
var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
var item = Read((netData.PveData.pveLogData) null, reader);
global::ProtoBuf.ProtoReader.EndSubItem(token, reader); __v.Add( item);
} while (reader.TryReadFieldHeader(value));
break;
}
        case 3:
{
if (obj == null) {
    netData.PveData __obj = new netData.PveData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.sweepId = value;
}
break;
}
        case 4:
{
if (obj == null) {
    netData.PveData __obj = new netData.PveData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.sweepTime = value;
}
break;
}
        case 5:
{
if (obj == null) {
    netData.PveData __obj = new netData.PveData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.sweepCount = value;
}
break;
}
        case 6:
{
if (obj == null) {
    netData.PveData __obj = new netData.PveData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
// chapAwardList is a repeated int field, read by the branch below that accepts both the packed and
// the unpacked encoding.
global::System.Collections.Generic.List<int> __v = obj.chapAwardList;
if (__v == null) {
__v = new global::System.Collections.Generic.List<int>();}
// WireType.String marks a packed block: one header, a length, then back-to-back varints. Values
// are read until HasSubValue reports that the block is used up. For example, the values 1, 2 and 3
// arrive as a single block holding three varints.
if (reader.WireType == ProtoBuf.WireType.String) {
    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
     var item = reader.ReadInt32();
        __v.Add( item);
}
    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
} else {
    // Unpacked form: each value carries its own header with this field number, so values are read
    // one per header until a header with another number appears.
    value = reader.FieldNumber;
    do {
        __v.Add(reader.ReadInt32());
    } while (reader.TryReadFieldHeader(value));
}
break;
}
        case 7:
{
if (obj == null) {
    netData.PveData __obj = new netData.PveData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
global::System.Collections.Generic.List<netData.PveData.starAwardData> __v = obj.starAwardList;
if (__v == null) {
__v = new global::System.Collections.Generic.List<netData.PveData.starAwardData>();}
value = reader.FieldNumber;
do {
var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
// starAwardData elements go through their own Read overload, inside the same
// StartSubItem/EndSubItem bracketing as the log entries in case 2.
var item = Read((netData.PveData.starAwardData) null, reader);
global::ProtoBuf.ProtoReader.EndSubItem(token, reader); __v.Add( item);
} while (reader.TryReadFieldHeader(value));
break;
}
        case 8:
{
if (obj == null) {
    netData.PveData __obj = new netData.PveData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.eliteId = value;
}
break;
}
        case 9:
{
if (obj == null) {
    netData.PveData __obj = new netData.PveData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
// pveEliteLog uses the same element type and the same reading path as pveLog in case 2, only under
// field number 9.
global::System.Collections.Generic.List<netData.PveData.pveLogData> __v = obj.pveEliteLog;
if (__v == null) {
__v = new global::System.Collections.Generic.List<netData.PveData.pveLogData>();}
value = reader.FieldNumber;
do {
var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
var item = Read((netData.PveData.pveLogData) null, reader);
global::ProtoBuf.ProtoReader.EndSubItem(token, reader); __v.Add( item);
} while (reader.TryReadFieldHeader(value));
break;
}
        default:
{
if (obj == null) {
    netData.PveData __obj = new netData.PveData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
// Unknown field numbers are kept rather than dropped. AppendExtensionData stores the raw field on
// the object, and ProtoWriter.AppendExtensionData in the matching Write emits it again.
reader.AppendExtensionData(obj); break;
}
}
    }
// Reached when the message had no fields at all, such as an empty sub-item. Creating the object
// here means this method never returns null.
if (obj == null) {
    netData.PveData __obj = new netData.PveData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
    return obj;
  }
  /// <summary>
  /// Serializes a pveLogData as four varint fields numbered 1 to 4. The exact-type check throws for
  /// any subclass, because only the declared type's fields would be written here.
  /// </summary>
  private static void Write(netData.PveData.pveLogData obj, global::ProtoBuf.ProtoWriter writer){if (obj.GetType() != typeof (netData.PveData.pveLogData)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.PveData.pveLogData), obj.GetType()); }
// Zero values are skipped, so a field equal to 0 produces no bytes, and on reading an absent field
// leaves the member as the new object holds it. For example, pveId 7, star 0, cnt 2 and surplusCnt
// 0 write only fields 1 and 3.
int __v = obj.pveId;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
__v = obj.star;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
__v = obj.cnt;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
__v = obj.surplusCnt;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
    // Re-emits, after the known fields, any unknown fields that the matching Read captured in its
    // default case.
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// Reads pveLogData fields 1 to 4 as varints. It follows the PveData reader: the object is
  /// created on first need, unknown fields are captured, and an empty message still returns a new
  /// instance.
  /// </summary>
  private static netData.PveData.pveLogData Read(netData.PveData.pveLogData obj, global::ProtoBuf.ProtoReader reader){
    int num;
    while ((num = reader.ReadFieldHeader()) > 0) {
      int value;
switch(num){
        case 1:
{
if (obj == null) {
    netData.PveData.pveLogData __obj = new netData.PveData.pveLogData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.pveId = value;
}
break;
}
        case 2:
{
if (obj == null) {
    netData.PveData.pveLogData __obj = new netData.PveData.pveLogData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.star = value;
}
break;
}
        case 3:
{
if (obj == null) {
    netData.PveData.pveLogData __obj = new netData.PveData.pveLogData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.cnt = value;
}
break;
}
        case 4:
{
if (obj == null) {
    netData.PveData.pveLogData __obj = new netData.PveData.pveLogData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.surplusCnt = value;
}
break;
}
        default:
{
if (obj == null) {
    netData.PveData.pveLogData __obj = new netData.PveData.pveLogData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
reader.AppendExtensionData(obj); break;
}
}
    }
if (obj == null) {
    netData.PveData.pveLogData __obj = new netData.PveData.pveLogData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
    return obj;
  }
  /// <summary>
  /// Writes a starAwardData: chapId as field 1 when it is nonzero, then starCnt as repeated field
  /// 2.
  /// </summary>
  private static void Write(netData.PveData.starAwardData obj, global::ProtoBuf.ProtoWriter writer){if (obj.GetType() != typeof (netData.PveData.starAwardData)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.PveData.starAwardData), obj.GetType()); }
int __v = obj.chapId;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
// Each list entry gets its own field-2 header, which is the unpacked form. Zeros inside the list
// are still written, unlike scalar fields, so the list 0, 3 yields two entries. A null list writes
// nothing.
global::System.Collections.Generic.List<int> list = obj.starCnt;
    if (list != null) {
        for (var i = 0; i < list.Count; i++) {
            int item = list[i];
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32((int) item, writer);
        }
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// Reads a starAwardData. Field 2 accepts both the packed and the unpacked int encoding, so it
  /// loads the unpacked output of the Write above as well as packed data.
  /// </summary>
  private static netData.PveData.starAwardData Read(netData.PveData.starAwardData obj, global::ProtoBuf.ProtoReader reader){
    int num;
    while ((num = reader.ReadFieldHeader()) > 0) {
      int value;
switch(num){
        case 1:
{
if (obj == null) {
    netData.PveData.starAwardData __obj = new netData.PveData.starAwardData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.chapId = value;
}
break;
}
        case 2:
{
if (obj == null) {
    netData.PveData.starAwardData __obj = new netData.PveData.starAwardData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
global::System.Collections.Generic.List<int> __v = obj.starCnt;
if (__v == null) {
__v = new global::System.Collections.Generic.List<int>();}
// Packed branch: a single length-delimited block of consecutive varints, read until HasSubValue
// reports no more.
if (reader.WireType == ProtoBuf.WireType.String) {
    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
     var item = reader.ReadInt32();
        __v.Add( item);
}
    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
} else {
    value = reader.FieldNumber;
    do {
        __v.Add(reader.ReadInt32());
    } while (reader.TryReadFieldHeader(value));
}
break;
}
        default:
{
if (obj == null) {
    netData.PveData.starAwardData __obj = new netData.PveData.starAwardData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
reader.AppendExtensionData(obj); break;
}
}
    }
if (obj == null) {
    netData.PveData.starAwardData __obj = new netData.PveData.starAwardData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
    return obj;
  }
  /// <summary>
  /// Writes a RaidersCharData in field order 1 to 7, with field 5 holding nested RaidersHeroData
  /// messages.
  /// </summary>
  private static void Write(netData.RaidersCharData obj, global::ProtoBuf.ProtoWriter writer){if (obj.GetType() != typeof (netData.RaidersCharData)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.RaidersCharData), obj.GetType()); }
int __v = obj.cid;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
// The name is left out both when it is null and when it is empty. After a round trip an empty name
// therefore comes back as whatever the new object holds.
string __uv = obj.name;
 if (__uv != null) {
  if (__uv != (string) "")  {
  ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);        ProtoBuf.ProtoWriter.WriteString((string) __uv, writer);     }}
__v = obj.type;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
__v = obj.fightValue;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
// Each hero is framed as a length-delimited sub-message under field 5. StartSubItem and EndSubItem
// bracket the nested Write so that the hero's body is written with its length prefix.
global::System.Collections.Generic.List<netData.RaidersHeroData> list = obj.heros;
    if (list != null) {
        for (var i = 0; i < list.Count; i++) {
            netData.RaidersHeroData item = list[i];
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            var t = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoBuf.ProtoWriter.EndSubItem(t, writer);
        }
    }
__v = obj.vip;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
__v = obj.rate;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// Reads a RaidersCharData. Heroes are read one element at a time through the RaidersHeroData
  /// reader, and unknown fields go to extension data.
  /// </summary>
  private static netData.RaidersCharData Read(netData.RaidersCharData obj, global::ProtoBuf.ProtoReader reader){
    int num;
    while ((num = reader.ReadFieldHeader()) > 0) {
      int value;
switch(num){
        case 1:
{
if (obj == null) {
    netData.RaidersCharData __obj = new netData.RaidersCharData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.cid = value;
}
break;
}
        case 2:
{
if (obj == null) {
    netData.RaidersCharData __obj = new netData.RaidersCharData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
    // A null string from the reader does not overwrite the current name.
    string tmp = reader.ReadString();
    if (tmp != null) {
        obj.name = tmp;
    }
}
break;
}
        case 3:
{
if (obj == null) {
    netData.RaidersCharData __obj = new netData.RaidersCharData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.type = value;
}
break;
}
        case 4:
{
if (obj == null) {
    netData.RaidersCharData __obj = new netData.RaidersCharData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.fightValue = value;
}
break;
}
        case 5:
{
if (obj == null) {
    netData.RaidersCharData __obj = new netData.RaidersCharData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
global::System.Collections.Generic.List<netData.RaidersHeroData> __v = obj.heros;
if (__v == null) {
__v = new global::System.Collections.Generic.List<netData.RaidersHeroData>();}
value = reader.FieldNumber;
do {
var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
// Heroes come one per field-5 header. Adjacent field-5 entries are taken in this inner loop, and
// entries that are not adjacent reach this case again on a later pass of the outer loop.
var item = Read((netData.RaidersHeroData) null, reader);
global::ProtoBuf.ProtoReader.EndSubItem(token, reader); __v.Add( item);
} while (reader.TryReadFieldHeader(value));
break;
}
        case 6:
{
if (obj == null) {
    netData.RaidersCharData __obj = new netData.RaidersCharData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.vip = value;
}
break;
}
        case 7:
{
if (obj == null) {
    netData.RaidersCharData __obj = new netData.RaidersCharData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.rate = value;
}
break;
}
        default:
{
if (obj == null) {
    netData.RaidersCharData __obj = new netData.RaidersCharData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
reader.AppendExtensionData(obj); break;
}
}
    }
if (obj == null) {
    netData.RaidersCharData __obj = new netData.RaidersCharData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
    return obj;
  }
  /// <summary>
  /// Writes a RaidersData in field order 1 to 9: two counts, three repeated message lists, two
  /// repeated string lists, a purchase count and an optional TeamData sub-message.
  /// </summary>
  private static void Write(netData.RaidersData obj, global::ProtoBuf.ProtoWriter writer){if (obj.GetType() != typeof (netData.RaidersData)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.RaidersData), obj.GetType()); }
int __v = obj.defTime;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
__v = obj.raidersCnt;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
// Message lists are written with one header per element. A null list and an empty list both
// produce no bytes, so a reader cannot tell them apart.
global::System.Collections.Generic.List<netData.RaidersItem> list = obj.items;
    if (list != null) {
        for (var i = 0; i < list.Count; i++) {
            netData.RaidersItem item = list[i];
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            var t = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoBuf.ProtoWriter.EndSubItem(t, writer);
        }
    }
global::System.Collections.Generic.List<netData.RaidersCharData> list2 = obj.charList;
    if (list2 != null) {
        for (var i = 0; i < list2.Count; i++) {
            netData.RaidersCharData item = list2[i];
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            var t = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoBuf.ProtoWriter.EndSubItem(t, writer);
        }
    }
// Log strings are written one per field-5 header without the empty-string check used for the name
// in RaidersCharData, so empty entries keep their place in the list.
global::System.Collections.Generic.List<string> list3 = obj.log;
    if (list3 != null) {
        for (var i = 0; i < list3.Count; i++) {
            string item = (string) list3[i];
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString((string) item, writer);
        }
    }
__v = obj.buyRaidersCnt;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
global::System.Collections.Generic.List<string> list4 = obj.syslog;
    if (list4 != null) {
        for (var i = 0; i < list4.Count; i++) {
            string item = (string) list4[i];
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString((string) item, writer);
        }
    }
global::System.Collections.Generic.List<netData.CharInfoData> list5 = obj.enemyList;
    if (list5 != null) {
        for (var i = 0; i < list5.Count; i++) {
            netData.CharInfoData item = list5[i];
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
            var t = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoBuf.ProtoWriter.EndSubItem(t, writer);
        }
    }
// The team is written only when it is not null. There is no default check as for the int fields,
// so any non-null team produces a field-9 header.
netData.TeamData __uv = obj.team;
 if (__uv != null) {
  ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
  var t= ProtoBuf.ProtoWriter.StartSubItem(__uv, writer); Write(__uv, writer);  ProtoBuf.ProtoWriter.EndSubItem(t, writer); }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// Reads a RaidersData. Fields 3, 4 and 8 recurse into the element readers, fields 5 and 7
  /// collect strings, and field 9 reads into the existing team.
  /// </summary>
  private static netData.RaidersData Read(netData.RaidersData obj, global::ProtoBuf.ProtoReader reader){
    int num;
    while ((num = reader.ReadFieldHeader()) > 0) {
      int value;
switch(num){
        case 1:
{
if (obj == null) {
    netData.RaidersData __obj = new netData.RaidersData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.defTime = value;
}
break;
}
        case 2:
{
if (obj == null) {
    netData.RaidersData __obj = new netData.RaidersData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.raidersCnt = value;
}
break;
}
        case 3:
{
if (obj == null) {
    netData.RaidersData __obj = new netData.RaidersData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
global::System.Collections.Generic.List<netData.RaidersItem> __v = obj.items;
if (__v == null) {
__v = new global::System.Collections.Generic.List<netData.RaidersItem>();}
value = reader.FieldNumber;
do {
var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
var item = Read((netData.RaidersItem) null, reader);
global::ProtoBuf.ProtoReader.EndSubItem(token, reader); __v.Add( item);
} while (reader.TryReadFieldHeader(value));
break;
}
        case 4:
{
if (obj == null) {
    netData.RaidersData __obj = new netData.RaidersData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
// charList entries are RaidersCharData sub-messages, each with its own hero list, read through the
// RaidersCharData reader in this class.
global::System.Collections.Generic.List<netData.RaidersCharData> __v = obj.charList;
if (__v == null) {
__v = new global::System.Collections.Generic.List<netData.RaidersCharData>();}
value = reader.FieldNumber;
do {
var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
var item = Read((netData.RaidersCharData) null, reader);
global::ProtoBuf.ProtoReader.EndSubItem(token, reader); __v.Add( item);
} while (reader.TryReadFieldHeader(value));
break;
}
        case 5:
{
if (obj == null) {
    netData.RaidersData __obj = new netData.RaidersData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
global::System.Collections.Generic.List<string> __v = obj.log;
if (__v == null) {
__v = new global::System.Collections.Generic.List<string>();}
// String entries are read one per header with no packed form, matching how the Write side emits
// them.
value = reader.FieldNumber;
do {
    __v.Add(reader.ReadString());
} while (reader.TryReadFieldHeader(value));
break;
}
        case 6:
{
if (obj == null) {
    netData.RaidersData __obj = new netData.RaidersData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
{
value = reader.ReadInt32();
obj.buyRaidersCnt = value;
}
break;
}
        case 7:
{
if (obj == null) {
    netData.RaidersData __obj = new netData.RaidersData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
global::System.Collections.Generic.List<string> __v = obj.syslog;
if (__v == null) {
__v = new global::System.Collections.Generic.List<string>();}
value = reader.FieldNumber;
do {
    __v.Add(reader.ReadString());
} while (reader.TryReadFieldHeader(value));
break;
}
        case 8:
{
if (obj == null) {
    netData.RaidersData __obj = new netData.RaidersData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
// enemyList entries are CharInfoData sub-messages read through their own Read overload, bracketed
// like the other message lists.
global::System.Collections.Generic.List<netData.CharInfoData> __v = obj.enemyList;
if (__v == null) {
__v = new global::System.Collections.Generic.List<netData.CharInfoData>();}
value = reader.FieldNumber;
do {
var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
var item = Read((netData.CharInfoData) null, reader);
global::ProtoBuf.ProtoReader.EndSubItem(token, reader); __v.Add( item);
} while (reader.TryReadFieldHeader(value));
break;
}
        case 9:
{
if (obj == null) {
    netData.RaidersData __obj = new netData.RaidersData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
// The current team is passed to Read as the target rather than null. The Read overloads in this
// class fill a non-null target in place instead of creating a new object.
var team = obj.team; var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
var result = Read(team, reader);
global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
    // obj.team is replaced only by a non-null result, so this case never clears a team that is
    // already set.
    if (result != null) {
        obj.team = result;
    }
break;
}
        default:
{
if (obj == null) {
    netData.RaidersData __obj = new netData.RaidersData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
reader.AppendExtensionData(obj); break;
}
}
    }
if (obj == null) {
    netData.RaidersData __obj = new netData.RaidersData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
    return obj;
  }
  /// <summary>
  /// Writes a RaidersEnemyItemsData, whose only field is repeated field 1: each RaidersItem is
  /// written as a nested sub-message.
  /// </summary>
  private static void Write(netData.RaidersEnemyItemsData obj, global::ProtoBuf.ProtoWriter writer){if (obj.GetType() != typeof (netData.RaidersEnemyItemsData)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.RaidersEnemyItemsData), obj.GetType()); }
global::System.Collections.Generic.List<netData.RaidersItem> list = obj.itemList;
    if (list != null) {
        for (var i = 0; i < list.Count; i++) {
            netData.RaidersItem item = list[i];
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            var t = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoBuf.ProtoWriter.EndSubItem(t, writer);
        }
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// Reads a RaidersEnemyItemsData. Any field other than 1 goes to extension data, and an empty
  /// message still yields a new instance.
  /// </summary>
  private static netData.RaidersEnemyItemsData Read(netData.RaidersEnemyItemsData obj, global::ProtoBuf.ProtoReader reader){
    int num;
    while ((num = reader.ReadFieldHeader()) > 0) {
      int value;
switch(num){
        case 1:
{
if (obj == null) {
    netData.RaidersEnemyItemsData __obj = new netData.RaidersEnemyItemsData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
global::System.Collections.Generic.List<netData.RaidersItem> __v = obj.itemList;
if (__v == null) {
__v = new global::System.Collections.Generic.List<netData.RaidersItem>();}
value = reader.FieldNumber;
do {
var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
var item = Read((netData.RaidersItem) null, reader);
global::ProtoBuf.ProtoReader.EndSubItem(token, reader); __v.Add( item);
} while (reader.TryReadFieldHeader(value));
break;
}
        default:
{
if (obj == null) {
    netData.RaidersEnemyItemsData __obj = new netData.RaidersEnemyItemsData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
reader.AppendExtensionData(obj); break;
}
}
    }
if (obj == null) {
    netData.RaidersEnemyItemsData __obj = new netData.RaidersEnemyItemsData();
    ProtoBuf.ProtoReader.NoteObject(__obj, reader);
    obj = __obj;
}
    return obj;
  }
  /// <summary>
  /// Writes a RaidersHeroData as five varint fields numbered 1 to 5 and omits each one that is
  /// zero. For example, heroId 12, star 3, pos 0, lv 0 and awoke 0 write only fields 1 and 2.
  /// </summary>
  private static void Write(netData.RaidersHeroData obj, global::ProtoBuf.ProtoWriter writer){if (obj.GetType() != typeof (netData.RaidersHeroData)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(netData.RaidersHeroData), obj.GetType()); }
int __v = obj.heroId;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
__v = obj.star;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
__v = obj.pos;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
__v = obj.lv;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
__v = obj.awoke;    if (__v != default(int))     {
  ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);        ProtoBuf.ProtoWriter.WriteInt32((int) __v, writer);     }
    // Unknown fields captured on read are appended last, so data that passes through a read and a
    // write keeps them.
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
  }
}
