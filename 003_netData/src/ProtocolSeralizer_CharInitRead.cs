/*
 * Decodes one CharInitData protobuf message from a protobuf-net ProtoReader, as part of the
 * ProtocolSeralizer type model. A loop pulls field headers until the reader reports the end of the
 * current message. A switch sends each field number to a read of the matching kind: varint
 * integers and flags, strings, single nested messages, repeated nested messages or repeated
 * integers. Nested bodies are decoded by the class's other Read overloads, each wrapped in a
 * StartSubItem and EndSubItem pair. The reader's position and its stack of open sub-items are the
 * state every step shares, so each open must be closed in order.
 */
using System;
using ProtoBuf.Meta;
using ProtoBuf;
using System.Collections.Generic;
using netData;

public sealed partial class ProtocolSeralizer : TypeModel
{
    /// <summary>
    /// Reads one CharInitData from source, storing into value when one is given, by calling
    /// protobuf-net's reader directly so no code is generated at run time. The case numbers are the
    /// wire field numbers shared with the sender; renumbering a case decodes a field into the wrong
    /// member. Kinds by field: strings 3, 4, 59, 67, 73, 74; 64-bit integers 9, 10, 38, 53, 64;
    /// booleans 27, 28, 50, 51, 52, 54, 70; lists of messages 14, 16, 17, 19, 30, 57, 58, 68, 69,
    /// 71, 76; lists of integers 55 and 65; single nested messages as listed at field 15; all
    /// others are 32-bit integers.
    /// </summary>
    private static netData.CharInitData Read(netData.CharInitData value, ProtoBuf.ProtoReader source)
    {
        // fieldNumber keeps only the number from each header. The wire type from the same header
        // stays on source as source.WireType, which the reads below and the checks at fields 55
        // and 65 depend on. A header is the varint (number << 3) | wireType. Field 1 as a varint
        // therefore arrives as the single byte 08. Any field from 16 up needs two bytes: for
        // example 16 << 3 | 2 = 130 is written 82 01.
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message. For a nested call, that is
        // the end of the sub-item the caller opened. Fields may come in any order. A scalar that
        // appears twice keeps the last value read.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // Every case ends in continue, which goes back to the loop condition to read the next
            // header. No case falls through or breaks out, so the method leaves the loop only when
            // ReadFieldHeader returns 0 or a read throws.
            switch (fieldNumber)
            {
                // Field 1 carries uid as a varint under header (1 << 3) | 0 = 8, the byte 08. A
                // uid of 300 then follows as AC 02, since 0x2C + (0x02 << 7) = 44 + 256 = 300.
                case 1:
                    // value is created lazily, on the first field. A caller that passes an
                    // existing instance has the incoming fields stored into it, and keeps every
                    // member the message does not carry. NoteObject registers the new instance
                    // with the reader before anything is stored in it. Every case repeats this
                    // step because any field may be the first to arrive.
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    // The read moves source past the value's bytes before the assignment, so the
                    // next ReadFieldHeader starts on the following field.
                    int temp = (int)source.ReadInt32();
                	value.uid = temp;
                    continue;
                // cid has the same shape as uid: header (2 << 3) | 0 = 16, the byte 10, then one
                // varint.
                case 2:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int cid = (int)source.ReadInt32();
                	value.cid = cid;
                    continue;
                // name is length-delimited. Its header is (3 << 3) | 2 = 26, the byte 1A, followed
                // by a varint byte count and then that many UTF-8 bytes. A two-letter ASCII name
                // therefore takes 1A 02 and two more bytes.
                case 3:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    // ReadString consumes the length prefix and the bytes it counts in one call,
                    // leaving source at the next header.
                    string name = source.ReadString();
                    // The string is stored only when ReadString gives a non-null result, so a null
                    // leaves any earlier name in place. Fields 4, 59, 67, 73 and 74 use the same
                    // guard.
                    if (name != null)
                    {
                        value.name = name;
                    }
                    continue;
                // resCode uses the same layout as name under header (4 << 3) | 2 = 34, the byte
                // 22.
                case 4:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    string resCode = source.ReadString();
                    if (resCode != null)
                    {
                        value.resCode = resCode;
                    }
                    continue;
                // Fields 5 to 8, like the other plain int cases, each read one value and overwrite
                // the member. None of them checks a range, so any int the reader yields is stored
                // as is.
                case 5:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int vip = (int)source.ReadInt32();
                	value.vip = vip;
                    continue;
                case 6:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int minor = (int)source.ReadInt32();
                	value.minor = minor;
                    continue;
                case 7:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int type = (int)source.ReadInt32();
                	value.type = type;
                    continue;
                case 8:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int groupId = (int)source.ReadInt32();
                	value.groupId = groupId;
                    continue;
                // Field 9's header is (9 << 3) | 0 = 72, the byte 48. A 64-bit varint of up to ten
                // bytes follows it.
                case 9:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    // money is read with ReadInt64 because the member is a long. A 32-bit read
                    // could not hold an amount such as 3000000000, which is above 2147483647. The
                    // same holds for gold, exp, goldRech and unionId.
                    long money = (long)source.ReadInt64();
                	value.money = money;
                    continue;
                // gold is stored like money, with no guard. A zero on the wire therefore sets the
                // member to zero rather than leaving an earlier amount; only an absent field
                // leaves it as it was.
                case 10:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    long gold = (long)source.ReadInt64();
                	value.gold = gold;
                    continue;
                case 11:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int tili = (int)source.ReadInt32();
                	value.tili = tili;
                    continue;
                case 12:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int sceneId = (int)source.ReadInt32();
                	value.sceneId = sceneId;
                    continue;
                case 13:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int playerId = (int)source.ReadInt32();
                	value.playerId = playerId;
                    continue;
                // heroList is the first repeated message field. Its entries are length-delimited
                // under header (14 << 3) | 2 = 114, the byte 72. A run of three heroes appears as
                // three such headers, each followed by its own length and body.
                case 14:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    // Starts from the list already on value, so entries read here follow any the
                    // instance held before.
                    var heroList = value.heroList;
                    // When the instance has no list yet, an empty one is made so the do/while
                    // below always has somewhere to Add. A list that already holds entries is not
                    // cleared.
                    if (heroList == null)
                    {
                        heroList = new List<netData.HeroData>();
                    }
                    // source.FieldNumber is still 14 here, taken from the header that chose this
                    // case.
                    int num = source.FieldNumber;
                    // The do/while reads a run of back-to-back entries for this field.
                    // TryReadFieldHeader only advances when the next header has the same field
                    // number num; any other header is left for the outer loop. Entries of field 14
                    // split by another field therefore pass through this case more than once. Each
                    // entry is read with null as its starting instance, so entries are never
                    // merged with one another.
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source); netData.HeroData item = Read((netData.HeroData)null, source); ProtoBuf.ProtoReader.EndSubItem(token, source); heroList.Add(item);} while (source.TryReadFieldHeader(num));
                    // After continue, the outer ReadFieldHeader picks up whatever header ended the
                    // run, so a field lying between two runs of heroes is still read.
                    continue;
                // team is a single nested message under header (15 << 3) | 2 = 122, the byte 7A.
                // Its value is a byte count followed by the TeamData body.
                case 15:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    // The current team, which may be null, is fetched before the sub-item opens so
                    // it can be handed to the nested Read as its starting instance.
                    var team = value.team;
                    // StartSubItem opens the length-prefixed body of the nested message and
                    // returns a token that only the matching EndSubItem closes. While it is open,
                    // the nested Read sees the end of that body as the end of its message, so it
                    // stops before the fields of this record.
                    ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The current team is passed in, not null, so the nested Read starts from the
                    // existing instance. The list entries above pass null instead.
                    netData.TeamData teamData = Read(team, source);
                    // EndSubItem must come after the nested Read and take that call's own token.
                    // It moves the reader's limit back out to this message's body. Without it,
                    // this loop would stop at the end of the team's body as if this record had
                    // ended.
                    ProtoBuf.ProtoReader.EndSubItem(token4, source);
                    // The result replaces team only when non-null, so a null result leaves the
                    // earlier value in place. The other single nested fields (18, 20, 23, 34, 35,
                    // 36, 40, 42, 43, 56, 60, 62, 63, 72) keep this same order: open, read, close,
                    // then assign.
                    if (teamData != null)
                    {
                        value.team = teamData;
                    }
                    continue;
                // itemList is read like heroList. Its header (16 << 3) | 2 = 130 is the first one
                // that needs two bytes, 82 01.
                case 16:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var itemList = value.itemList;
                    if (itemList == null)
                    {
                        itemList = new List<netData.ItemData>();
                    }
                    int num2 = source.FieldNumber;
                    // Each ItemData gets its own token2 pair inside the loop body. Every entry's
                    // length prefix is therefore opened and closed before the next header is
                    // tried.
                    do {ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source); netData.ItemData item = Read((netData.ItemData)null, source); ProtoBuf.ProtoReader.EndSubItem(token2, source); itemList.Add(item);} while (source.TryReadFieldHeader(num2));
                    continue;
                // equipList repeats the heroList pattern under header (17 << 3) | 2 = 138, written
                // 8A 01.
                case 17:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var equipList = value.equipList;
                    if (equipList == null)
                    {
                        equipList = new List<netData.EquipData>();
                    }
                    int num3 = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(source); netData.EquipData item = Read((netData.EquipData)null, source); ProtoBuf.ProtoReader.EndSubItem(token3, source); equipList.Add(item);} while (source.TryReadFieldHeader(num3));
                    continue;
                // pve arrives under header (18 << 3) | 2 = 146, written 92 01. Because pve is
                // fetched fresh from value each time, a second occurrence of field 18 is read into
                // the instance the first one produced.
                case 18:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var pve = value.pve;
                    ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoReader.StartSubItem(source);
                    netData.PveData pveData = Read(pve, source);
                    ProtoBuf.ProtoReader.EndSubItem(token5, source);
                    if (pveData != null)
                    {
                        value.pve = pveData;
                    }
                    continue;
                // taskList uses header (19 << 3) | 2 = 154, written 9A 01. Each nested result is
                // added exactly as returned, with no null check, unlike the single nested fields.
                case 19:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var taskList = value.taskList;
                    if (taskList == null)
                    {
                        taskList = new List<netData.TaskData>();
                    }
                    int num4 = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token6 = ProtoBuf.ProtoReader.StartSubItem(source); netData.TaskData item = Read((netData.TaskData)null, source); ProtoBuf.ProtoReader.EndSubItem(token6, source); taskList.Add(item);} while (source.TryReadFieldHeader(num4));
                    continue;
                // pos is read as MapPointData under header (20 << 3) | 2 = 162, written A2 01.
                case 20:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var pos = value.pos;
                    ProtoBuf.SubItemToken token7 = ProtoBuf.ProtoReader.StartSubItem(source);
                    netData.MapPointData mapPointData = Read(pos, source);
                    ProtoBuf.ProtoReader.EndSubItem(token7, source);
                    if (mapPointData != null)
                    {
                        value.pos = mapPointData;
                    }
                    continue;
                // Fields 21, 22 and 24 to 26 are plain 32-bit varints. As with every int case, a 0
                // on the wire is stored, so only an absent field leaves the member untouched.
                case 21:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int merit = (int)source.ReadInt32();
                	value.merit = merit;
                    continue;
                case 22:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int heroSoul = (int)source.ReadInt32();
                	value.heroSoul = heroSoul;
                    continue;
                // loginAward is decoded by the LoginAwardData reader. The field numbers inside its
                // body belong to that reader alone, so a field 1 inside it does not touch uid
                // here.
                case 23:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var loginAward = value.loginAward;
                    ProtoBuf.SubItemToken token8 = ProtoBuf.ProtoReader.StartSubItem(source);
                    netData.LoginAwardData loginAwardData = Read(loginAward, source);
                    ProtoBuf.ProtoReader.EndSubItem(token8, source);
                    if (loginAwardData != null)
                    {
                        value.loginAward = loginAwardData;
                    }
                    continue;
                case 24:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int heroFreeTime = (int)source.ReadInt32();
                	value.heroFreeTime = heroFreeTime;
                    continue;
                case 25:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int soulExchCnt = (int)source.ReadInt32();
                	value.soulExchCnt = soulExchCnt;
                    continue;
                case 26:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int heroBuyCnt = (int)source.ReadInt32();
                	value.heroBuyCnt = heroBuyCnt;
                    continue;
                // haveMail's header is (27 << 3) | 0 = 216, written D8 01. A true flag follows as
                // the single byte 01, making three bytes in all.
                case 27:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    // Flags arrive as varints: 0 reads as false and 1 as true.
                    bool haveMail = (bool)source.ReadBoolean();
                	value.haveMail = haveMail;
                    continue;
                case 28:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    bool haveFriend = (bool)source.ReadBoolean();
                	value.haveFriend = haveFriend;
                    continue;
                case 29:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int beautyId = (int)source.ReadInt32();
                	value.beautyId = beautyId;
                    continue;
                // beautyList follows the heroList pattern under header (30 << 3) | 2 = 242,
                // written F2 01.
                case 30:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var beautyList = value.beautyList;
                    if (beautyList == null)
                    {
                        beautyList = new List<netData.BeautyData>();
                    }
                    int num5 = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token9 = ProtoBuf.ProtoReader.StartSubItem(source); netData.BeautyData item = Read((netData.BeautyData)null, source); ProtoBuf.ProtoReader.EndSubItem(token9, source); beautyList.Add(item);} while (source.TryReadFieldHeader(num5));
                    continue;
                // beautyFreeCnt, moneyShakeCnt and moneyCnt in fields 31 to 33 are independent
                // 32-bit varints. Their order on the wire does not matter.
                case 31:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int beautyFreeCnt = (int)source.ReadInt32();
                	value.beautyFreeCnt = beautyFreeCnt;
                    continue;
                case 32:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int moneyShakeCnt = (int)source.ReadInt32();
                	value.moneyShakeCnt = moneyShakeCnt;
                    continue;
                case 33:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int moneyCnt = (int)source.ReadInt32();
                	value.moneyCnt = moneyCnt;
                    continue;
                // active, function and guide in fields 34 to 36 are three separate nested
                // messages. Each has its own token and is closed before the next header is read.
                case 34:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var active = value.active;
                    ProtoBuf.SubItemToken token10 = ProtoBuf.ProtoReader.StartSubItem(source);
                    netData.ActivesData activeData = Read(active, source);
                    ProtoBuf.ProtoReader.EndSubItem(token10, source);
                    if (activeData != null)
                    {
                        value.active = activeData;
                    }
                    continue;
                case 35:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var function = value.function;
                    ProtoBuf.SubItemToken token11 = ProtoBuf.ProtoReader.StartSubItem(source);
                    netData.FunctionData functionData = Read(function, source);
                    ProtoBuf.ProtoReader.EndSubItem(token11, source);
                    if (functionData != null)
                    {
                        value.function = functionData;
                    }
                    continue;
                case 36:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var guide = value.guide;
                    ProtoBuf.SubItemToken token12 = ProtoBuf.ProtoReader.StartSubItem(source);
                    netData.GuideData guideData = Read(guide, source);
                    ProtoBuf.ProtoReader.EndSubItem(token12, source);
                    if (guideData != null)
                    {
                        value.guide = guideData;
                    }
                    continue;
                // lv is a 32-bit varint, while exp in field 38 is read with ReadInt64. They are
                // independent fields, and nothing here derives one from the other.
                case 37:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int lv = (int)source.ReadInt32();
                	value.lv = lv;
                    continue;
                case 38:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    long exp = (long)source.ReadInt64();
                	value.exp = exp;
                    continue;
                case 39:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int selectHero = (int)source.ReadInt32();
                	value.selectHero = selectHero;
                    continue;
                // title uses header (40 << 3) | 2 = 322, written C2 02, since 322 = 2 * 128 + 66
                // and 66 | 0x80 = 0xC2.
                case 40:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var title = value.title;
                    ProtoBuf.SubItemToken token13 = ProtoBuf.ProtoReader.StartSubItem(source);
                    netData.TitleData titleData = Read(title, source);
                    ProtoBuf.ProtoReader.EndSubItem(token13, source);
                    if (titleData != null)
                    {
                        value.title = titleData;
                    }
                    continue;
                // pvpRank is a plain int. Like the other counters, it is overwritten on each
                // occurrence.
                case 41:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int pvpRank = (int)source.ReadInt32();
                	value.pvpRank = pvpRank;
                    continue;
                // actFunc is read by the ActFuncData reader into the existing instance, if there
                // is one.
                case 42:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var actFunc = value.actFunc;
                    ProtoBuf.SubItemToken token14 = ProtoBuf.ProtoReader.StartSubItem(source);
                    netData.ActFuncData actFuncData = Read(actFunc, source);
                    ProtoBuf.ProtoReader.EndSubItem(token14, source);
                    if (actFuncData != null)
                    {
                        value.actFunc = actFuncData;
                    }
                    continue;
                // weekBossKiller arrives under header (43 << 3) | 2 = 346, written DA 02.
                case 43:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var weekBossKiller = value.weekBossKiller;
                    ProtoBuf.SubItemToken token15 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // Field 43 is decoded with the CharInfoData reader, so its body follows that
                    // type's layout.
                    netData.CharInfoData charInfoData = Read(weekBossKiller, source);
                    ProtoBuf.ProtoReader.EndSubItem(token15, source);
                    if (charInfoData != null)
                    {
                        value.weekBossKiller = charInfoData;
                    }
                    continue;
                // Fields 44 to 49 are six plain ints. Each case writes only its own member, so
                // they may arrive in any order or be absent.
                case 44:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int worshipCnt = (int)source.ReadInt32();
                	value.worshipCnt = worshipCnt;
                    continue;
                case 45:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int worshipBuyCnt = (int)source.ReadInt32();
                	value.worshipBuyCnt = worshipBuyCnt;
                    continue;
                case 46:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int greenSoul = (int)source.ReadInt32();
                	value.greenSoul = greenSoul;
                    continue;
                case 47:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int blueSoul = (int)source.ReadInt32();
                	value.blueSoul = blueSoul;
                    continue;
                case 48:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int purpleSoul = (int)source.ReadInt32();
                	value.purpleSoul = purpleSoul;
                    continue;
                case 49:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int orangeSoul = (int)source.ReadInt32();
                	value.orangeSoul = orangeSoul;
                    continue;
                // hasShop with the value true is the three bytes 90 03 01: header (50 << 3) | 0 =
                // 400 is the varint 90 03, and the flag follows.
                case 50:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    bool hasShop = (bool)source.ReadBoolean();
                	value.hasShop = hasShop;
                    continue;
                case 51:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    bool hasOpAward = (bool)source.ReadBoolean();
                	value.hasOpAward = hasOpAward;
                    continue;
                case 52:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    bool isJoinChibi = (bool)source.ReadBoolean();
                	value.isJoinChibi = isJoinChibi;
                    continue;
                // goldRech is a 64-bit varint under header (53 << 3) | 0 = 424, written A8 03.
                case 53:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    long goldRech = (long)source.ReadInt64();
                	value.goldRech = goldRech;
                    continue;
                // firstRechAward is a flag like haveMail. Its value is stored even when false, so
                // a false on the wire clears an earlier true.
                case 54:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    bool firstRechAward = (bool)source.ReadBoolean();
                	value.firstRechAward = firstRechAward;
                    continue;
                // vipAwardList is the only repeated 32-bit field. The branch below is chosen from
                // the wire type of the header that selected this case.
                case 55:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var vipAwardList = value.vipAwardList;
                    if (vipAwardList == null)
                    {
                        vipAwardList = new List<int>();
                    }
                    // Repeated integers may arrive in either encoding, and both branches must
                    // stay. Wire type String means the values are packed into one length-prefixed
                    // block of varints. Otherwise each value has its own field header. Example for
                    // the values 3 and 7: unpacked is B8 03 03 B8 03 07, because the header (55 <<
                    // 3) | 0 = 440 is the varint B8 03. Packed is BA 03 02 03 07: the header (55
                    // << 3) | 2 = 442, then a length of 2, then the two varints.
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        // num6 is 55, the number each following header is tested against.
                        int num6 = source.FieldNumber;
                        do
                        {
                            // Each pass reads one varint right after its header. In B8 03 03 B8 03
                            // 07, the first pass reads 3, TryReadFieldHeader consumes the second
                            // B8 03, and the second pass reads 7.
                            vipAwardList.Add(source.ReadInt32());
                        }
                        while (source.TryReadFieldHeader(num6));
                    }
                    else
                    {
                        // Here StartSubItem bounds the packed block of varints, not a message
                        // body. Its token must reach the EndSubItem below even when the block is
                        // empty.
                        ProtoBuf.SubItemToken token16 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // HasSubValue stays true until the packed block's length is used up. The
                        // Variant argument says each element is a varint. A block of length 0 adds
                        // nothing.
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                        {
                            // For BA 03 02 03 07, the token bounds the two bytes after the length
                            // 02. This loop adds 3, then 7, and then HasSubValue finds the block
                            // used up.
                            vipAwardList.Add(source.ReadInt32());
                        }
                        // Closing the token returns the reader's limit to this message's body,
                        // ready for the next header.
                        ProtoBuf.ProtoReader.EndSubItem(token16, source);
                    }
                    continue;
                // times uses header (56 << 3) | 2 = 450, written C2 03, and is read by the
                // TimesData reader.
                case 56:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var times = value.times;
                    ProtoBuf.SubItemToken token17 = ProtoBuf.ProtoReader.StartSubItem(source);
                    netData.TimesData timesData = Read(times, source);
                    ProtoBuf.ProtoReader.EndSubItem(token17, source);
                    if (timesData != null)
                    {
                        value.times = timesData;
                    }
                    continue;
                // trainingList and officialList in fields 57 and 58 both follow the heroList
                // pattern, each with its own element type and reader.
                case 57:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var trainingList = value.trainingList;
                    if (trainingList == null)
                    {
                        trainingList = new List<netData.TrainingData>();
                    }
                    int num7 = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token18 = ProtoBuf.ProtoReader.StartSubItem(source); netData.TrainingData item = Read((netData.TrainingData)null, source); ProtoBuf.ProtoReader.EndSubItem(token18, source); trainingList.Add(item);} while (source.TryReadFieldHeader(num7));
                    continue;
                case 58:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var officialList = value.officialList;
                    if (officialList == null)
                    {
                        officialList = new List<netData.OfficialData>();
                    }
                    int num8 = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token19 = ProtoBuf.ProtoReader.StartSubItem(source); netData.OfficialData item = Read((netData.OfficialData)null, source); ProtoBuf.ProtoReader.EndSubItem(token19, source); officialList.Add(item);} while (source.TryReadFieldHeader(num8));
                    continue;
                // reqCode is a string under header (59 << 3) | 2 = 474, written DA 03. It uses the
                // same null guard as name.
                case 59:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    string reqCode = source.ReadString();
                    if (reqCode != null)
                    {
                        value.reqCode = reqCode;
                    }
                    continue;
                // iosFunc is a single nested IosFuncData, opened, read and closed with token20.
                case 60:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var iosFunc = value.iosFunc;
                    ProtoBuf.SubItemToken token20 = ProtoBuf.ProtoReader.StartSubItem(source);
                    netData.IosFuncData iosFuncData = Read(iosFunc, source);
                    ProtoBuf.ProtoReader.EndSubItem(token20, source);
                    if (iosFuncData != null)
                    {
                        value.iosFunc = iosFuncData;
                    }
                    continue;
                // hero10FreeTime is a plain 32-bit varint, separate from heroFreeTime in field 24.
                case 61:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int hero10FreeTime = (int)source.ReadInt32();
                	value.hero10FreeTime = hero10FreeTime;
                    continue;
                // strategic and explore in fields 62 and 63 are single nested messages, each read
                // into its current instance.
                case 62:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var strategic = value.strategic;
                    ProtoBuf.SubItemToken token21 = ProtoBuf.ProtoReader.StartSubItem(source);
                    netData.StrategicData strategicData = Read(strategic, source);
                    ProtoBuf.ProtoReader.EndSubItem(token21, source);
                    if (strategicData != null)
                    {
                        value.strategic = strategicData;
                    }
                    continue;
                case 63:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var explore = value.explore;
                    ProtoBuf.SubItemToken token22 = ProtoBuf.ProtoReader.StartSubItem(source);
                    netData.ExploreData exploreData = Read(explore, source);
                    ProtoBuf.ProtoReader.EndSubItem(token22, source);
                    if (exploreData != null)
                    {
                        value.explore = exploreData;
                    }
                    continue;
                // unionId is a long under header (64 << 3) | 0 = 512, written 80 04, since 512 = 4
                // * 128 with low bits 0.
                case 64:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    long unionId = (long)source.ReadInt64();
                	value.unionId = unionId;
                    continue;
                // Unpacked entries of field 65 carry header 520, written 88 04. A packed block
                // carries header 522, written 8A 04.
                case 65:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var unionExamineList = value.unionExamineList;
                    if (unionExamineList == null)
                    {
                        unionExamineList = new List<long>();
                    }
                    // Field 65 accepts the same two encodings as field 55, with 64-bit elements
                    // read by ReadInt64. In packed form each element is still a varint, which
                    // matches the Variant check.
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        // num9 is 65, the number each following header is tested against.
                        int num9 = source.FieldNumber;
                        do
                        {
                            // Each element goes through ReadInt64, so a value above 2147483647,
                            // such as 5000000000, is kept whole.
                            unionExamineList.Add(source.ReadInt64());
                        }
                        while (source.TryReadFieldHeader(num9));
                    }
                    else
                    {
                        ProtoBuf.SubItemToken token23 = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                        {
                            // Each pass reads one 64-bit varint from the packed block until its
                            // byte count is used up.
                            unionExamineList.Add(source.ReadInt64());
                        }
                        // The token closes the packed block and returns the reader to this
                        // message's body.
                        ProtoBuf.ProtoReader.EndSubItem(token23, source);
                    }
                    continue;
                // unionQuit is a plain 32-bit varint.
                case 66:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int unionQuit = (int)source.ReadInt32();
                	value.unionQuit = unionQuit;
                    continue;
                // unionName is a string under header (67 << 3) | 2 = 538, written 9A 04, guarded
                // against null like name.
                case 67:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    string unionName = source.ReadString();
                    if (unionName != null)
                    {
                        value.unionName = unionName;
                    }
                    continue;
                // fashionList holds FashionData entries read under header (68 << 3) | 2 = 546,
                // written A2 04.
                case 68:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var fashionList = value.fashionList;
                    if (fashionList == null)
                    {
                        fashionList = new List<netData.FashionData>();
                    }
                    int num10 = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token24 = ProtoBuf.ProtoReader.StartSubItem(source); netData.FashionData item = Read((netData.FashionData)null, source); ProtoBuf.ProtoReader.EndSubItem(token24, source); fashionList.Add(item);} while (source.TryReadFieldHeader(num10));
                    continue;
                // fashionEquip holds CharFashionData entries, a different element type and reader
                // from fashionList.
                case 69:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var fashionEquip = value.fashionEquip;
                    if (fashionEquip == null)
                    {
                        fashionEquip = new List<netData.CharFashionData>();
                    }
                    int num11 = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token25 = ProtoBuf.ProtoReader.StartSubItem(source); netData.CharFashionData item = Read((netData.CharFashionData)null, source); ProtoBuf.ProtoReader.EndSubItem(token25, source); fashionEquip.Add(item);} while (source.TryReadFieldHeader(num11));
                    continue;
                // canKuafuPvp is a flag under header (70 << 3) | 0 = 560, written B0 04.
                case 70:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    bool canKuafuPvp = (bool)source.ReadBoolean();
                	value.canKuafuPvp = canKuafuPvp;
                    continue;
                // chatList follows the heroList pattern with ChatData entries.
                case 71:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var chatList = value.chatList;
                    if (chatList == null)
                    {
                        chatList = new List<netData.ChatData>();
                    }
                    int num12 = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token26 = ProtoBuf.ProtoReader.StartSubItem(source); netData.ChatData item = Read((netData.ChatData)null, source); ProtoBuf.ProtoReader.EndSubItem(token26, source); chatList.Add(item);} while (source.TryReadFieldHeader(num12));
                    continue;
                // achieve is read by the AchievesData reader and assigned only when the result is
                // non-null.
                case 72:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var achieve = value.achieve;
                    ProtoBuf.SubItemToken token27 = ProtoBuf.ProtoReader.StartSubItem(source);
                    netData.AchievesData achievesData = Read(achieve, source);
                    ProtoBuf.ProtoReader.EndSubItem(token27, source);
                    if (achievesData != null)
                    {
                        value.achieve = achievesData;
                    }
                    continue;
                // pspUserName and facebook in fields 73 and 74 are strings, each guarded against
                // null like name.
                case 73:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    string pspUserName = source.ReadString();
                    if (pspUserName != null)
                    {
                        value.pspUserName = pspUserName;
                    }
                    continue;
                case 74:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    string facebook = source.ReadString();
                    if (facebook != null)
                    {
                        value.facebook = facebook;
                    }
                    continue;
                // pveFightValue is a plain 32-bit varint under header (75 << 3) | 0 = 600, written
                // D8 04.
                case 75:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    int pveFightValue = (int)source.ReadInt32();
                	value.pveFightValue = pveFightValue;
                    continue;
                // loginOperateList is the last repeated field, under header (76 << 3) | 2 = 610,
                // written E2 04, since 610 = 4 * 128 + 98 and 98 | 0x80 = 0xE2.
                case 76:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    var loginOperateList = value.loginOperateList;
                    if (loginOperateList == null)
                    {
                        loginOperateList = new List<netData.OperateData>();
                    }
                    int num13 = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token28 = ProtoBuf.ProtoReader.StartSubItem(source); netData.OperateData item = Read((netData.OperateData)null, source); ProtoBuf.ProtoReader.EndSubItem(token28, source); loginOperateList.Add(item);} while (source.TryReadFieldHeader(num13));
                    continue;
                // Reached for any number above 76 and for any other number the switch has no case
                // for.
                default:
                    if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
                    // Any field number without a case lands here. AppendExtensionData keeps that
                    // field's raw bytes on value instead of dropping them, which is why value must
                    // exist before this call. To decode a new field into a member, rather than
                    // only carry it, add a case for it.
                    source.AppendExtensionData(value);
                    continue;
            }
        }
        // An empty body never enters a case. This line makes the method always return a non-null
        // instance, so a zero-length message yields a CharInitData holding only its defaults.
        if (value == null) {netData.CharInitData created = new netData.CharInitData(); ProtoBuf.ProtoReader.NoteObject((object)created, source); value = (netData.CharInitData)created;}
        // The returned instance is the caller's own object when one was passed, and otherwise the
        // one created here and noted with the reader.
        return value;
    }
}
