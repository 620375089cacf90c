/*
 * Converts hero-related game records to and from the protobuf wire format, using protobuf-net's
 * low-level ProtoReader and ProtoWriter calls. Each Read method loops over field headers and
 * creates its target object on the first header. Each field is dispatched by number into a member.
 * Fields it does not know go to the object's extension data. Each Write method emits fields in
 * ascending number order, skips most scalars that hold their default value, and writes repeated or
 * nested messages as length-prefixed sub-items through the Write overload for the item's type.
 * Extension data is appended last, so unknown fields survive a read-then-write round trip.
 */
using ProtoBuf.Meta;
public sealed partial class ProtocolSeralizer : TypeModel
{
/// <summary>
/// Decodes a HeroCombSetData message and returns it; the reader must already be positioned inside
/// the message, since the loop stops when ReadFieldHeader reports no further field.
/// </summary>
private static netData.HeroCombSetData Read(netData.HeroCombSetData value, ProtoBuf.ProtoReader reader){int field;
// ReadFieldHeader yields the next field number, or 0 at the end of the current message or
// sub-item, which ends the loop.
while ((field = reader.ReadFieldHeader()) > 0)
{
if (field == 1)
{
// The target is only created once a field actually arrives, so a caller passing an existing
// instance has its values overwritten field by field rather than replaced.
if (value == null)
{
netData.HeroCombSetData created = new netData.HeroCombSetData();
// NoteObject registers the new instance with the reader before any member is filled, so the reader
// knows about the object while it is still being populated.
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
// Both ids are read as 64-bit varints; an id absent from the stream leaves whatever the instance
// already holds.
long heroId = reader.ReadInt64();
value.heroId = heroId;
continue;
}
if (field == 2)
{
if (value == null)
{
netData.HeroCombSetData created = new netData.HeroCombSetData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
long combHeroId = reader.ReadInt64();
value.combHeroId = combHeroId;
continue;
}
// Any field number other than 1 or 2 falls through to here instead of failing, keeping the message
// readable when newer fields are added.
if (value == null)
{
netData.HeroCombSetData created = new netData.HeroCombSetData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
// The unread field is stored in the object's extension data, which requires HeroCombSetData to
// implement IExtensible or the cast throws.
reader.AppendExtensionData((ProtoBuf.IExtensible)(object)value);
}
// An empty message, with no fields at all, still produces a fresh instance, so the method never
// returns null.
if (value == null)
{
netData.HeroCombSetData heroCombSetData = new netData.HeroCombSetData();
ProtoBuf.ProtoReader.NoteObject((object)heroCombSetData, reader);
value = heroCombSetData;
}
return value;
}
/// <summary>
/// Encodes a HeroData into the writer; value must not be null, because GetType on null throws
/// before any field is written, and an exact-type check rejects subclasses via
/// ThrowUnexpectedSubtype.
/// </summary>
private static void Write(netData.HeroData value, ProtoBuf.ProtoWriter writer){if (((object)value).GetType() != typeof(netData.HeroData))
{
TypeModel.ThrowUnexpectedSubtype(typeof(netData.HeroData), ((object)value).GetType());
}
// Fields 1 and 2 are written even when zero, so every encoded hero carries an id and tempID
// header; the remaining scalars below are skipped at their defaults.
long id = value.id;
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt64(id, writer);
int tempID = value.tempID;
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(tempID, writer);
// Level is skipped when it equals 1 rather than 0; for example lv 1 emits nothing for field 3,
// while lv 5 emits header 3 followed by varint 5.
int lv = value.lv;
if (lv != 1)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(lv, writer);
}
// Experience is 64-bit, so it uses WriteInt64 and the 0L comparison; all the Int32 stats below are
// skipped only when exactly 0, and negative values are still written.
long exp = value.exp;
if (exp != 0L)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt64(exp, writer);
}
// Like lv, star treats 1 as its default and omits field 5 in that case.
int star = value.star;
if (star != 1)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(star, writer);
}
int fightValue = value.fightValue;
if (fightValue != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(fightValue, writer);
}
int maxHp = value.maxHp;
if (maxHp != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(maxHp, writer);
}
int phyAttack = value.phyAttack;
if (phyAttack != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(phyAttack, writer);
}
int phyDef = value.phyDef;
if (phyDef != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(phyDef, writer);
}
int magicAttack = value.magicAttack;
if (magicAttack != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(magicAttack, writer);
}
int magicDef = value.magicDef;
if (magicDef != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(magicDef, writer);
}
int moveSpeed = value.moveSpeed;
if (moveSpeed != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(moveSpeed, writer);
}
int attSpeed = value.attSpeed;
if (attSpeed != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(attSpeed, writer);
}
int attRange = value.attRange;
if (attRange != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(attRange, writer);
}
int hit = value.hit;
if (hit != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(hit, writer);
}
int dodge = value.dodge;
if (dodge != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(dodge, writer);
}
int crit = value.crit;
if (crit != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(crit, writer);
}
int tough = value.tough;
if (tough != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(tough, writer);
}
// A bool is written only when true; a false isLock produces no bytes, so the reader leaves isLock
// untouched.
bool isLock = value.isLock;
if (isLock)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteBoolean(isLock, writer);
}
// Each repeated message list writes one header per element with the same field number; a null list
// and an empty list both emit nothing.
System.Collections.Generic.List<netData.HeroEquipData> equipList = value.equipList;
if (equipList != null)
{
foreach (netData.HeroEquipData item in equipList)
{
// WireType.String marks a length-delimited payload, which is how nested messages are framed.
ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, writer);
// StartSubItem reserves the length prefix for the nested message; the returned token must be
// handed to EndSubItem after the item's own fields are written so the length can be completed.
ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)item, writer);
// Overload resolution picks the Write method for HeroEquipData, so each element's fields are
// written inside this sub-item.
Write(item, writer);
ProtoBuf.ProtoWriter.EndSubItem(token, writer);
}
}
// Fields 21, 23 and 24 all carry HeroSkillData with identical framing; only the field number tells
// a reader which list an element belongs to.
System.Collections.Generic.List<netData.HeroSkillData> skillList = value.skillList;
if (skillList != null)
{
foreach (netData.HeroSkillData item2 in skillList)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, writer);
ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem((object)item2, writer);
Write(item2, writer);
ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
}
}
System.Collections.Generic.List<netData.HeroCombData> combList = value.combList;
if (combList != null)
{
foreach (netData.HeroCombData item3 in combList)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, writer);
ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem((object)item3, writer);
Write(item3, writer);
ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
}
}
System.Collections.Generic.List<netData.HeroSkillData> passiveList = value.passiveList;
if (passiveList != null)
{
foreach (netData.HeroSkillData item4 in passiveList)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, writer);
ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoWriter.StartSubItem((object)item4, writer);
Write(item4, writer);
ProtoBuf.ProtoWriter.EndSubItem(token4, writer);
}
}
System.Collections.Generic.List<netData.HeroSkillData> innateList = value.innateList;
if (innateList != null)
{
foreach (netData.HeroSkillData item5 in innateList)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, writer);
ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoWriter.StartSubItem((object)item5, writer);
Write(item5, writer);
ProtoBuf.ProtoWriter.EndSubItem(token5, writer);
}
}
// Integers here are written unpacked, one varint with its own field-25 header per element, for
// example [3, 7] becomes header 25, 3, header 25, 7.
System.Collections.Generic.List<int> innateCarryList = value.innateCarryList;
if (innateCarryList != null)
{
foreach (int item6 in innateCarryList)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(item6, writer);
}
}
// Items of type EquipData are framed the same way as the other nested lists, under field 26.
System.Collections.Generic.List<netData.EquipData> upStarEquipList = value.upStarEquipList;
if (upStarEquipList != null)
{
foreach (netData.EquipData item7 in upStarEquipList)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, writer);
ProtoBuf.SubItemToken token6 = ProtoBuf.ProtoWriter.StartSubItem((object)item7, writer);
Write(item7, writer);
ProtoBuf.ProtoWriter.EndSubItem(token6, writer);
}
}
// Field 27 is a scalar placed between two repeated fields, keeping the ascending field order that
// the writes follow.
int hp = value.hp;
if (hp != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(hp, writer);
}
System.Collections.Generic.List<netData.TalentData> talentList = value.talentList;
if (talentList != null)
{
foreach (netData.TalentData item8 in talentList)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.String, writer);
ProtoBuf.SubItemToken token7 = ProtoBuf.ProtoWriter.StartSubItem((object)item8, writer);
Write(item8, writer);
ProtoBuf.ProtoWriter.EndSubItem(token7, writer);
}
}
int talentPoint = value.talentPoint;
if (talentPoint != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(talentPoint, writer);
}
int talentResetCnt = value.talentResetCnt;
if (talentResetCnt != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(talentResetCnt, writer);
}
int awoke = value.awoke;
if (awoke != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(awoke, writer);
}
int position = value.position;
if (position != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(32, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(position, writer);
}
// Unknown fields captured by an earlier read are re-emitted after all known fields.
ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)value, writer);
}
/// <summary>
/// Decodes a HeroData message, dispatching each field number to its member or list, and returns the
/// populated instance, which is never null.
/// </summary>
private static netData.HeroData Read(netData.HeroData value, ProtoBuf.ProtoReader reader){int field;
while ((field = reader.ReadFieldHeader()) > 0)
{
// Each branch ends in continue, so the checks act as a switch and only the final fall-through
// handles unknown numbers.
if (field == 1)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
long id = reader.ReadInt64();
value.id = id;
continue;
}
if (field == 2)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int tempID = reader.ReadInt32();
value.tempID = tempID;
continue;
}
// A missing field 3 leaves lv as it was on the instance; the writer's omission of lv 1 relies on
// that.
if (field == 3)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int lv = reader.ReadInt32();
value.lv = lv;
continue;
}
if (field == 4)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
long exp = reader.ReadInt64();
value.exp = exp;
continue;
}
if (field == 5)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int star = reader.ReadInt32();
value.star = star;
continue;
}
if (field == 6)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int fightValue = reader.ReadInt32();
value.fightValue = fightValue;
continue;
}
if (field == 7)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int maxHp = reader.ReadInt32();
value.maxHp = maxHp;
continue;
}
if (field == 8)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int phyAttack = reader.ReadInt32();
value.phyAttack = phyAttack;
continue;
}
if (field == 9)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int phyDef = reader.ReadInt32();
value.phyDef = phyDef;
continue;
}
if (field == 10)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int magicAttack = reader.ReadInt32();
value.magicAttack = magicAttack;
continue;
}
if (field == 11)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int magicDef = reader.ReadInt32();
value.magicDef = magicDef;
continue;
}
if (field == 12)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int moveSpeed = reader.ReadInt32();
value.moveSpeed = moveSpeed;
continue;
}
if (field == 13)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int attSpeed = reader.ReadInt32();
value.attSpeed = attSpeed;
continue;
}
if (field == 14)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int attRange = reader.ReadInt32();
value.attRange = attRange;
continue;
}
if (field == 15)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int hit = reader.ReadInt32();
value.hit = hit;
continue;
}
if (field == 16)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int dodge = reader.ReadInt32();
value.dodge = dodge;
continue;
}
if (field == 17)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int crit = reader.ReadInt32();
value.crit = crit;
continue;
}
if (field == 18)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int tough = reader.ReadInt32();
value.tough = tough;
continue;
}
if (field == 19)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
// Field 19 arrives only when isLock was true on the writing side.
bool isLock = reader.ReadBoolean();
value.isLock = isLock;
continue;
}
if (field == 20)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
// Decoded items are appended to the list currently held in equipList, or to a new list when that
// member is null.
System.Collections.Generic.List<netData.HeroEquipData> list = value.equipList;
if (list == null)
{
list = new System.Collections.Generic.List<netData.HeroEquipData>();
}
// The current field number is captured so the loop can keep consuming consecutive entries that
// repeat it.
int fieldNumber = reader.FieldNumber;
// Each pass reads one length-delimited element; TryReadFieldHeader consumes the next header only
// if it carries the same number, otherwise it leaves it for the outer loop.
do
{
ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
// Passing null makes the element reader create a fresh HeroEquipData for every entry rather than
// merging into an earlier one.
netData.HeroEquipData item = Read((netData.HeroEquipData)null, reader);
ProtoBuf.ProtoReader.EndSubItem(token, reader);
list.Add(item);
}
while (reader.TryReadFieldHeader(fieldNumber));
continue;
}
if (field == 21)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
System.Collections.Generic.List<netData.HeroSkillData> list2 = value.skillList;
if (list2 == null)
{
list2 = new System.Collections.Generic.List<netData.HeroSkillData>();
}
// Same repeated-element pattern as field 20, but for HeroSkillData under field 21.
int fieldNumber2 = reader.FieldNumber;
do
{
ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
netData.HeroSkillData item = Read((netData.HeroSkillData)null, reader);
ProtoBuf.ProtoReader.EndSubItem(token2, reader);
list2.Add(item);
}
while (reader.TryReadFieldHeader(fieldNumber2));
continue;
}
if (field == 22)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
System.Collections.Generic.List<netData.HeroCombData> list3 = value.combList;
if (list3 == null)
{
list3 = new System.Collections.Generic.List<netData.HeroCombData>();
}
int fieldNumber3 = reader.FieldNumber;
do
{
ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
netData.HeroCombData item = Read((netData.HeroCombData)null, reader);
ProtoBuf.ProtoReader.EndSubItem(token3, reader);
list3.Add(item);
}
while (reader.TryReadFieldHeader(fieldNumber3));
continue;
}
if (field == 23)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
System.Collections.Generic.List<netData.HeroSkillData> list4 = value.passiveList;
if (list4 == null)
{
list4 = new System.Collections.Generic.List<netData.HeroSkillData>();
}
int fieldNumber4 = reader.FieldNumber;
do
{
ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(reader);
netData.HeroSkillData item = Read((netData.HeroSkillData)null, reader);
ProtoBuf.ProtoReader.EndSubItem(token4, reader);
list4.Add(item);
}
while (reader.TryReadFieldHeader(fieldNumber4));
continue;
}
if (field == 24)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
System.Collections.Generic.List<netData.HeroSkillData> list5 = value.innateList;
if (list5 == null)
{
list5 = new System.Collections.Generic.List<netData.HeroSkillData>();
}
int fieldNumber5 = reader.FieldNumber;
do
{
ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoReader.StartSubItem(reader);
netData.HeroSkillData item = Read((netData.HeroSkillData)null, reader);
ProtoBuf.ProtoReader.EndSubItem(token5, reader);
list5.Add(item);
}
while (reader.TryReadFieldHeader(fieldNumber5));
continue;
}
if (field == 25)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
System.Collections.Generic.List<int> list6 = value.innateCarryList;
if (list6 == null)
{
list6 = new System.Collections.Generic.List<int>();
}
// Field 25 accepts two encodings: individual varints with their own headers, or a single packed,
// length-delimited block.
if (reader.WireType != ProtoBuf.WireType.String)
{
// Unpacked form: one integer per header, continuing while the next header is also field 25.
int fieldNumber6 = reader.FieldNumber;
do
{
list6.Add(reader.ReadInt32());
}
while (reader.TryReadFieldHeader(fieldNumber6));
}
else
{
// Packed form: the integers sit back to back inside one sub-item, and HasSubValue stays true until
// its length is used up.
ProtoBuf.SubItemToken token6 = ProtoBuf.ProtoReader.StartSubItem(reader);
while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
{
list6.Add(reader.ReadInt32());
}
ProtoBuf.ProtoReader.EndSubItem(token6, reader);
}
continue;
}
if (field == 26)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
System.Collections.Generic.List<netData.EquipData> list7 = value.upStarEquipList;
if (list7 == null)
{
list7 = new System.Collections.Generic.List<netData.EquipData>();
}
// EquipData elements are decoded under field 26 with the same loop as the other message lists.
int fieldNumber7 = reader.FieldNumber;
do
{
ProtoBuf.SubItemToken token7 = ProtoBuf.ProtoReader.StartSubItem(reader);
netData.EquipData item = Read((netData.EquipData)null, reader);
ProtoBuf.ProtoReader.EndSubItem(token7, reader);
list7.Add(item);
}
while (reader.TryReadFieldHeader(fieldNumber7));
continue;
}
if (field == 27)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int hp = reader.ReadInt32();
value.hp = hp;
continue;
}
if (field == 28)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
// TalentData elements under field 28 follow the same repeated sub-item loop.
System.Collections.Generic.List<netData.TalentData> list8 = value.talentList;
if (list8 == null)
{
list8 = new System.Collections.Generic.List<netData.TalentData>();
}
int fieldNumber8 = reader.FieldNumber;
do
{
ProtoBuf.SubItemToken token8 = ProtoBuf.ProtoReader.StartSubItem(reader);
netData.TalentData item = Read((netData.TalentData)null, reader);
ProtoBuf.ProtoReader.EndSubItem(token8, reader);
list8.Add(item);
}
while (reader.TryReadFieldHeader(fieldNumber8));
continue;
}
if (field == 29)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int talentPoint = reader.ReadInt32();
value.talentPoint = talentPoint;
continue;
}
if (field == 30)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int talentResetCnt = reader.ReadInt32();
value.talentResetCnt = talentResetCnt;
continue;
}
if (field == 31)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int awoke = reader.ReadInt32();
value.awoke = awoke;
continue;
}
if (field == 32)
{
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int position = reader.ReadInt32();
value.position = position;
continue;
}
// Field numbers outside 1 to 32 are kept as extension data so that Write can emit them again.
if (value == null)
{
netData.HeroData created = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
reader.AppendExtensionData((ProtoBuf.IExtensible)(object)value);
}
// A message with no fields yields a new HeroData instead of null.
if (value == null)
{
netData.HeroData heroData = new netData.HeroData();
ProtoBuf.ProtoReader.NoteObject((object)heroData, reader);
value = heroData;
}
return value;
}
/// <summary>
/// Encodes a HeroEquipData, with the same exact-type check and non-null requirement as the other
/// writers.
/// </summary>
private static void Write(netData.HeroEquipData value, ProtoBuf.ProtoWriter writer){if (((object)value).GetType() != typeof(netData.HeroEquipData))
{
TypeModel.ThrowUnexpectedSubtype(typeof(netData.HeroEquipData), ((object)value).GetType());
}
// The slot position in field 1 is always written, even when 0; the other fields are skipped at 0
// or null.
int pos = value.pos;
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(pos, writer);
long equipId = value.equipId;
if (equipId != 0L)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt64(equipId, writer);
}
int tempId = value.tempId;
if (tempId != 0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(tempId, writer);
}
// The nested EquipData is optional; when null, no field-4 header is written.
netData.EquipData equip = value.equip;
if (equip != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)equip, writer);
Write(equip, writer);
ProtoBuf.ProtoWriter.EndSubItem(token, writer);
}
ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)value, writer);
}
/// <summary>
/// Decodes a HeroEquipData, merging a nested field 4 into any equipment object the instance already
/// holds.
/// </summary>
private static netData.HeroEquipData Read(netData.HeroEquipData value, ProtoBuf.ProtoReader reader){int field;
while ((field = reader.ReadFieldHeader()) > 0)
{
if (field == 1)
{
if (value == null)
{
netData.HeroEquipData created = new netData.HeroEquipData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int pos = reader.ReadInt32();
value.pos = pos;
continue;
}
if (field == 2)
{
if (value == null)
{
netData.HeroEquipData created = new netData.HeroEquipData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
long equipId = reader.ReadInt64();
value.equipId = equipId;
continue;
}
if (field == 3)
{
if (value == null)
{
netData.HeroEquipData created = new netData.HeroEquipData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
int tempId = reader.ReadInt32();
value.tempId = tempId;
continue;
}
// A repeated field 4 in the stream merges into the same equip object rather than creating a new
// one each time.
if (field == 4)
{
if (value == null)
{
netData.HeroEquipData created = new netData.HeroEquipData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
// The existing nested object is passed to its reader, so fields present in the stream overwrite
// its members while absent ones keep their earlier values.
netData.EquipData existing = value.equip;
ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
netData.EquipData read = Read(existing, reader);
ProtoBuf.ProtoReader.EndSubItem(token, reader);
// The nested reader returns an instance even for an empty payload, so equip is set after any
// field-4 sub-item.
if (read != null)
{
value.equip = read;
}
continue;
}
// Any other field number is kept as extension data.
if (value == null)
{
netData.HeroEquipData created = new netData.HeroEquipData();
ProtoBuf.ProtoReader.NoteObject((object)created, reader);
value = created;
}
reader.AppendExtensionData((ProtoBuf.IExtensible)(object)value);
}
// As in the other readers, an empty message still produces an instance.
if (value == null)
{
netData.HeroEquipData heroEquipData = new netData.HeroEquipData();
ProtoBuf.ProtoReader.NoteObject((object)heroEquipData, reader);
value = heroEquipData;
}
return value;
}
/// <summary>
/// Encodes a HeroEuqipSetData, whose only known content is the changeList entries in field 1.
/// </summary>
private static void Write(netData.HeroEuqipSetData value, ProtoBuf.ProtoWriter writer){if (((object)value).GetType() != typeof(netData.HeroEuqipSetData))
{
TypeModel.ThrowUnexpectedSubtype(typeof(netData.HeroEuqipSetData), ((object)value).GetType());
}
// Elements of the nested ChangeData type are written one per field-1 header; a null or empty list
// writes nothing before the extension data.
System.Collections.Generic.List<netData.HeroEuqipSetData.ChangeData> changeList = value.changeList;
if (changeList != null)
{
foreach (netData.HeroEuqipSetData.ChangeData item in changeList)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)item, writer);
// Resolves to the Write overload for HeroEuqipSetData.ChangeData, which fills the sub-item opened
// just above.
Write(item, writer);
ProtoBuf.ProtoWriter.EndSubItem(token, writer);
}
}
// Extension data goes after the list, matching the order used by the other writers.
ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)value, writer);
}
}
