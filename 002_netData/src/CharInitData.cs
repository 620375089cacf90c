/*
 * Describes, for the protobuf-net serializer, the message that carries a character's starting
 * state. It holds numbered fields of ints, longs, bools and strings, plus nested messages and
 * repeated lists. The serializer finds each member through its ProtoMember attribute and reads and
 * writes the public property, which stores the value in the private field beside it. Each optional
 * scalar starts at the value its DefaultValue attribute names, so a value left at that default is
 * skipped on write and reads back unchanged. The list properties have only getters over lists
 * created with the object, so decoding adds items to them rather than replacing them. Field
 * numbers this class does not declare are kept in the extension object at the end.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace netData
{
    /// <summary>
    /// The contract name is the message name protobuf-net uses when it produces a schema from this
    /// type. The Serializable attribute is separate and only marks the type for the .NET runtime's
    /// own serialization.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CharInitData")]
    public class CharInitData : IExtensible
    {
        /// <summary>
        /// Public parameterless constructor, which protobuf-net uses to create an instance before
        /// it fills fields from the stream. Every list field is already allocated by its
        /// initializer at that point.
        /// </summary>
        public CharInitData() {}

        /// <summary>
        /// Field 1 has IsRequired true, so it is written on every serialize, even when it is 0,
        /// unlike the optional ints below, which are dropped at 0. TwosComplement means a plain
        /// varint: 5 takes one byte, but any negative value, for example -1, is sign-extended to 64
        /// bits and takes ten bytes.
        /// </summary>
        private int _uid;
        [ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// Required like uid, so a zero cid still goes on the wire as the tag byte (2 &lt;&lt; 3) |
        /// 0 = 0x10 followed by the value byte 0x00, two bytes in all.
        /// </summary>
        private int _cid;
        [ProtoMember(2, IsRequired = true, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        public int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// The only required string. Its backing field has no initializer, so it is null until set,
        /// whereas the optional strings below start as the empty string that matches their
        /// DefaultValue.
        /// </summary>
        private string _name;
        [ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Optional string, written as UTF-8 with a length prefix. The initializer and DefaultValue
        /// are both the empty string, so an empty resCode is left off the wire, and a message
        /// without field 4 decodes to "" rather than null.
        /// </summary>
        private string _resCode = "";
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"resCode", DataFormat = DataFormat.Default)]
        public string resCode
        {
            get { return _resCode; }
            set { _resCode = value; }
        }
        /// <summary>
        /// This is the pattern for every optional int in the class. DefaultValue(0) equals the
        /// initializer, so a 0 costs no bytes and an absent field reads back as 0. A reader
        /// therefore cannot tell an explicit 0 from a missing field.
        /// </summary>
        private int _vip = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private int _minor = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"minor", DataFormat = DataFormat.TwosComplement)]
        public int minor
        {
            get { return _minor; }
            set { _minor = value; }
        }
        private int _type = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(7, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _groupId = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(8, IsRequired = false, Name = @"groupId", DataFormat = DataFormat.TwosComplement)]
        public int groupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }
        /// <summary>
        /// Long varint with no zigzag step. For example, 300 is encoded after the tag as the two
        /// bytes 0xAC 0x02, while any negative amount again takes ten bytes.
        /// </summary>
        private long _money = 0L;
        [global::System.ComponentModel.DefaultValue(0L)]
        [ProtoMember(9, IsRequired = false, Name = @"money", DataFormat = DataFormat.TwosComplement)]
        public long money
        {
            get { return _money; }
            set { _money = value; }
        }
        private long _gold = 0L;
        [global::System.ComponentModel.DefaultValue(0L)]
        [ProtoMember(10, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        public long gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private int _tili = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(11, IsRequired = false, Name = @"tili", DataFormat = DataFormat.TwosComplement)]
        public int tili
        {
            get { return _tili; }
            set { _tili = value; }
        }
        private int _sceneId = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(12, IsRequired = false, Name = @"sceneId", DataFormat = DataFormat.TwosComplement)]
        public int sceneId
        {
            get { return _sceneId; }
            set { _sceneId = value; }
        }
        private int _playerId = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(13, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.TwosComplement)]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        /// <summary>
        /// Repeated message field with only a getter. protobuf-net reaches the list through the
        /// getter and appends each decoded HeroData, so merging a stream into an existing object
        /// adds to the heroes already present rather than replacing them. An empty list writes
        /// nothing, and decoding a message without field 14 leaves an empty list, not null.
        /// </summary>
        private readonly List<netData.HeroData> _heroList = new List<netData.HeroData>();
        [ProtoMember(14, Name = @"heroList", DataFormat = DataFormat.Default)]
        public List<netData.HeroData> heroList
        {
            // Returns the same list instance for the object's whole lifetime, because the backing
            // field is readonly. Callers change contents through this reference.
            get { return _heroList; }
        }

        /// <summary>
        /// Nested message, written as a length-prefixed sub-message. With DefaultValue(null), a
        /// null team is not written at all, and a decoded message that lacks field 15 leaves it
        /// null, so readers must check it before use.
        /// </summary>
        private netData.TeamData _team = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(15, IsRequired = false, Name = @"team", DataFormat = DataFormat.Default)]
        public netData.TeamData team
        {
            get { return _team; }
            set { _team = value; }
        }
        /// <summary>
        /// Fields numbered above 15 need a two-byte tag. For field 16 as a length-delimited entry
        /// the tag is (16 &lt;&lt; 3) | 2 = 130, which as a varint is 0x82 0x01. That tag is
        /// repeated before every ItemData in the list.
        /// </summary>
        private readonly List<netData.ItemData> _itemList = new List<netData.ItemData>();
        [ProtoMember(16, Name = @"itemList", DataFormat = DataFormat.Default)]
        public List<netData.ItemData> itemList
        {
            get { return _itemList; }
        }
        private readonly List<netData.EquipData> _equipList = new List<netData.EquipData>();
        [ProtoMember(17, Name = @"equipList", DataFormat = DataFormat.Default)]
        public List<netData.EquipData> equipList
        {
            get { return _equipList; }
        }

        /// <summary>
        /// Follows the same nullable rule as team. Every optional sub-message field in this class
        /// starts null and stays null when its number is absent from the stream.
        /// </summary>
        private netData.PveData _pve = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(18, IsRequired = false, Name = @"pve", DataFormat = DataFormat.Default)]
        public netData.PveData pve
        {
            get { return _pve; }
            set { _pve = value; }
        }
        /// <summary>
        /// Like heroList, this is a getter-only list that decoding fills by appending. Because
        /// there is no setter to swap in another list, callers add or clear entries through the
        /// returned reference.
        /// </summary>
        private readonly List<netData.TaskData> _taskList = new List<netData.TaskData>();
        [ProtoMember(19, Name = @"taskList", DataFormat = DataFormat.Default)]
        public List<netData.TaskData> taskList
        {
            get { return _taskList; }
        }

        private netData.MapPointData _pos = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(20, IsRequired = false, Name = @"pos", DataFormat = DataFormat.Default)]
        public netData.MapPointData pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _merit = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(21, IsRequired = false, Name = @"merit", DataFormat = DataFormat.TwosComplement)]
        public int merit
        {
            get { return _merit; }
            set { _merit = value; }
        }
        private int _heroSoul = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(22, IsRequired = false, Name = @"heroSoul", DataFormat = DataFormat.TwosComplement)]
        public int heroSoul
        {
            get { return _heroSoul; }
            set { _heroSoul = value; }
        }
        private netData.LoginAwardData _loginAward = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(23, IsRequired = false, Name = @"loginAward", DataFormat = DataFormat.Default)]
        public netData.LoginAwardData loginAward
        {
            get { return _loginAward; }
            set { _loginAward = value; }
        }
        private int _heroFreeTime = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(24, IsRequired = false, Name = @"heroFreeTime", DataFormat = DataFormat.TwosComplement)]
        public int heroFreeTime
        {
            get { return _heroFreeTime; }
            set { _heroFreeTime = value; }
        }
        private int _soulExchCnt = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(25, IsRequired = false, Name = @"soulExchCnt", DataFormat = DataFormat.TwosComplement)]
        public int soulExchCnt
        {
            get { return _soulExchCnt; }
            set { _soulExchCnt = value; }
        }
        private int _heroBuyCnt = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(26, IsRequired = false, Name = @"heroBuyCnt", DataFormat = DataFormat.TwosComplement)]
        public int heroBuyCnt
        {
            get { return _heroBuyCnt; }
            set { _heroBuyCnt = value; }
        }
        /// <summary>
        /// Optional bool. false is the default and is omitted; true is written as the tag plus the
        /// single varint byte 1.
        /// </summary>
        private bool _haveMail = false;
        [global::System.ComponentModel.DefaultValue(false)]
        [ProtoMember(27, IsRequired = false, Name = @"haveMail", DataFormat = DataFormat.Default)]
        public bool haveMail
        {
            get { return _haveMail; }
            set { _haveMail = value; }
        }
        private bool _haveFriend = false;
        [global::System.ComponentModel.DefaultValue(false)]
        [ProtoMember(28, IsRequired = false, Name = @"haveFriend", DataFormat = DataFormat.Default)]
        public bool haveFriend
        {
            get { return _haveFriend; }
            set { _haveFriend = value; }
        }
        /// <summary>
        /// beautyId (field 29) and beautyList (field 30) travel independently. Nothing in this
        /// class checks that the id appears among the listed entries.
        /// </summary>
        private int _beautyId = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(29, IsRequired = false, Name = @"beautyId", DataFormat = DataFormat.TwosComplement)]
        public int beautyId
        {
            get { return _beautyId; }
            set { _beautyId = value; }
        }
        private readonly List<netData.BeautyData> _beautyList = new List<netData.BeautyData>();
        [ProtoMember(30, Name = @"beautyList", DataFormat = DataFormat.Default)]
        public List<netData.BeautyData> beautyList
        {
            get { return _beautyList; }
        }
        private int _beautyFreeCnt = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(31, IsRequired = false, Name = @"beautyFreeCnt", DataFormat = DataFormat.TwosComplement)]
        public int beautyFreeCnt
        {
            get { return _beautyFreeCnt; }
            set { _beautyFreeCnt = value; }
        }
        private int _moneyShakeCnt = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(32, IsRequired = false, Name = @"moneyShakeCnt", DataFormat = DataFormat.TwosComplement)]
        public int moneyShakeCnt
        {
            get { return _moneyShakeCnt; }
            set { _moneyShakeCnt = value; }
        }
        private int _moneyCnt = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(33, IsRequired = false, Name = @"moneyCnt", DataFormat = DataFormat.TwosComplement)]
        public int moneyCnt
        {
            get { return _moneyCnt; }
            set { _moneyCnt = value; }
        }
        private netData.ActivesData _active = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(34, IsRequired = false, Name = @"active", DataFormat = DataFormat.Default)]
        public netData.ActivesData active
        {
            get { return _active; }
            set { _active = value; }
        }
        private netData.FunctionData _function = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(35, IsRequired = false, Name = @"function", DataFormat = DataFormat.Default)]
        public netData.FunctionData function
        {
            get { return _function; }
            set { _function = value; }
        }
        private netData.GuideData _guide = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(36, IsRequired = false, Name = @"guide", DataFormat = DataFormat.Default)]
        public netData.GuideData guide
        {
            get { return _guide; }
            set { _guide = value; }
        }
        /// <summary>
        /// Optional int with default 0, like vip. The setter does no range check, so any int,
        /// including a negative one, is stored and sent as given.
        /// </summary>
        private int _lv = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(37, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        /// <summary>
        /// Long varint. A value below 128 takes one byte after the tag, and larger values grow by
        /// one byte per 7 bits. A negative value takes ten bytes.
        /// </summary>
        private long _exp = 0L;
        [global::System.ComponentModel.DefaultValue(0L)]
        [ProtoMember(38, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _selectHero = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(39, IsRequired = false, Name = @"selectHero", DataFormat = DataFormat.TwosComplement)]
        public int selectHero
        {
            get { return _selectHero; }
            set { _selectHero = value; }
        }
        private netData.TitleData _title = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(40, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        public netData.TitleData title
        {
            get { return _title; }
            set { _title = value; }
        }
        private int _pvpRank = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(41, IsRequired = false, Name = @"pvpRank", DataFormat = DataFormat.TwosComplement)]
        public int pvpRank
        {
            get { return _pvpRank; }
            set { _pvpRank = value; }
        }
        private netData.ActFuncData _actFunc = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(42, IsRequired = false, Name = @"actFunc", DataFormat = DataFormat.Default)]
        public netData.ActFuncData actFunc
        {
            get { return _actFunc; }
            set { _actFunc = value; }
        }
        /// <summary>
        /// The value is a nested CharInfoData, not a CharInitData. It is null when field 43 is
        /// absent, like the other optional sub-messages.
        /// </summary>
        private netData.CharInfoData _weekBossKiller = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(43, IsRequired = false, Name = @"weekBossKiller", DataFormat = DataFormat.Default)]
        public netData.CharInfoData weekBossKiller
        {
            get { return _weekBossKiller; }
            set { _weekBossKiller = value; }
        }
        private int _worshipCnt = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(44, IsRequired = false, Name = @"worshipCnt", DataFormat = DataFormat.TwosComplement)]
        public int worshipCnt
        {
            get { return _worshipCnt; }
            set { _worshipCnt = value; }
        }
        private int _worshipBuyCnt = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(45, IsRequired = false, Name = @"worshipBuyCnt", DataFormat = DataFormat.TwosComplement)]
        public int worshipBuyCnt
        {
            get { return _worshipBuyCnt; }
            set { _worshipBuyCnt = value; }
        }
        private int _greenSoul = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(46, IsRequired = false, Name = @"greenSoul", DataFormat = DataFormat.TwosComplement)]
        public int greenSoul
        {
            get { return _greenSoul; }
            set { _greenSoul = value; }
        }
        private int _blueSoul = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(47, IsRequired = false, Name = @"blueSoul", DataFormat = DataFormat.TwosComplement)]
        public int blueSoul
        {
            get { return _blueSoul; }
            set { _blueSoul = value; }
        }
        private int _purpleSoul = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(48, IsRequired = false, Name = @"purpleSoul", DataFormat = DataFormat.TwosComplement)]
        public int purpleSoul
        {
            get { return _purpleSoul; }
            set { _purpleSoul = value; }
        }
        private int _orangeSoul = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(49, IsRequired = false, Name = @"orangeSoul", DataFormat = DataFormat.TwosComplement)]
        public int orangeSoul
        {
            get { return _orangeSoul; }
            set { _orangeSoul = value; }
        }
        private bool _hasShop = false;
        [global::System.ComponentModel.DefaultValue(false)]
        [ProtoMember(50, IsRequired = false, Name = @"hasShop", DataFormat = DataFormat.Default)]
        public bool hasShop
        {
            get { return _hasShop; }
            set { _hasShop = value; }
        }
        private bool _hasOpAward = false;
        [global::System.ComponentModel.DefaultValue(false)]
        [ProtoMember(51, IsRequired = false, Name = @"hasOpAward", DataFormat = DataFormat.Default)]
        public bool hasOpAward
        {
            get { return _hasOpAward; }
            set { _hasOpAward = value; }
        }
        private bool _isJoinChibi = false;
        [global::System.ComponentModel.DefaultValue(false)]
        [ProtoMember(52, IsRequired = false, Name = @"isJoinChibi", DataFormat = DataFormat.Default)]
        public bool isJoinChibi
        {
            get { return _isJoinChibi; }
            set { _isJoinChibi = value; }
        }
        private long _goldRech = 0L;
        [global::System.ComponentModel.DefaultValue(0L)]
        [ProtoMember(53, IsRequired = false, Name = @"goldRech", DataFormat = DataFormat.TwosComplement)]
        public long goldRech
        {
            get { return _goldRech; }
            set { _goldRech = value; }
        }
        private bool _firstRechAward = false;
        [global::System.ComponentModel.DefaultValue(false)]
        [ProtoMember(54, IsRequired = false, Name = @"firstRechAward", DataFormat = DataFormat.Default)]
        public bool firstRechAward
        {
            get { return _firstRechAward; }
            set { _firstRechAward = value; }
        }
        /// <summary>
        /// Repeated int without IsPacked, so each entry is written with its own tag. The tag for
        /// field 55 is 440, which takes two varint bytes (0xB8 0x03). Three entries 1, 2 and 3
        /// therefore take 3 × (2 + 1) = 9 bytes. Negative entries take ten bytes each for the value
        /// alone.
        /// </summary>
        private readonly List<int> _vipAwardList = new List<int>();
        [ProtoMember(55, Name = @"vipAwardList", DataFormat = DataFormat.TwosComplement)]
        public List<int> vipAwardList
        {
            get { return _vipAwardList; }
        }

        private netData.TimesData _times = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(56, IsRequired = false, Name = @"times", DataFormat = DataFormat.Default)]
        public netData.TimesData times
        {
            get { return _times; }
            set { _times = value; }
        }
        private readonly List<netData.TrainingData> _trainingList = new List<netData.TrainingData>();
        [ProtoMember(57, Name = @"trainingList", DataFormat = DataFormat.Default)]
        public List<netData.TrainingData> trainingList
        {
            get { return _trainingList; }
        }
        private readonly List<netData.OfficialData> _officialList = new List<netData.OfficialData>();
        [ProtoMember(58, Name = @"officialList", DataFormat = DataFormat.Default)]
        public List<netData.OfficialData> officialList
        {
            get { return _officialList; }
        }
        /// <summary>
        /// Optional string with the same empty-string default as resCode. The two are separate
        /// fields, 4 and 59, and decode independently of each other.
        /// </summary>
        private string _reqCode = "";
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(59, IsRequired = false, Name = @"reqCode", DataFormat = DataFormat.Default)]
        public string reqCode
        {
            get { return _reqCode; }
            set { _reqCode = value; }
        }
        private netData.IosFuncData _iosFunc = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(60, IsRequired = false, Name = @"iosFunc", DataFormat = DataFormat.Default)]
        public netData.IosFuncData iosFunc
        {
            get { return _iosFunc; }
            set { _iosFunc = value; }
        }
        private int _hero10FreeTime = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(61, IsRequired = false, Name = @"hero10FreeTime", DataFormat = DataFormat.TwosComplement)]
        public int hero10FreeTime
        {
            get { return _hero10FreeTime; }
            set { _hero10FreeTime = value; }
        }
        private netData.StrategicData _strategic = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(62, IsRequired = false, Name = @"strategic", DataFormat = DataFormat.Default)]
        public netData.StrategicData strategic
        {
            get { return _strategic; }
            set { _strategic = value; }
        }
        private netData.ExploreData _explore = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(63, IsRequired = false, Name = @"explore", DataFormat = DataFormat.Default)]
        public netData.ExploreData explore
        {
            get { return _explore; }
            set { _explore = value; }
        }
        /// <summary>
        /// Optional long whose default is 0. A zero unionId is not sent, so a zero value and an
        /// absent field look the same to a reader.
        /// </summary>
        private long _unionId = 0L;
        [global::System.ComponentModel.DefaultValue(0L)]
        [ProtoMember(64, IsRequired = false, Name = @"unionId", DataFormat = DataFormat.TwosComplement)]
        public long unionId
        {
            get { return _unionId; }
            set { _unionId = value; }
        }
        /// <summary>
        /// Repeated long, unpacked like vipAwardList. Each id carries its own two-byte tag, and an
        /// empty list sends nothing.
        /// </summary>
        private readonly List<long> _unionExamineList = new List<long>();
        [ProtoMember(65, Name = @"unionExamineList", DataFormat = DataFormat.TwosComplement)]
        public List<long> unionExamineList
        {
            get { return _unionExamineList; }
        }

        private int _unionQuit = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(66, IsRequired = false, Name = @"unionQuit", DataFormat = DataFormat.TwosComplement)]
        public int unionQuit
        {
            get { return _unionQuit; }
            set { _unionQuit = value; }
        }
        /// <summary>
        /// Like unionId, an empty unionName is not sent. A reader gets "" whether the sender left
        /// it empty or omitted field 67.
        /// </summary>
        private string _unionName = "";
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(67, IsRequired = false, Name = @"unionName", DataFormat = DataFormat.Default)]
        public string unionName
        {
            get { return _unionName; }
            set { _unionName = value; }
        }
        /// <summary>
        /// fashionList holds FashionData under field 68, and fashionEquip below holds
        /// CharFashionData under field 69. This class does not link the two lists.
        /// </summary>
        private readonly List<netData.FashionData> _fashionList = new List<netData.FashionData>();
        [ProtoMember(68, Name = @"fashionList", DataFormat = DataFormat.Default)]
        public List<netData.FashionData> fashionList
        {
            get { return _fashionList; }
        }
        private readonly List<netData.CharFashionData> _fashionEquip = new List<netData.CharFashionData>();
        [ProtoMember(69, Name = @"fashionEquip", DataFormat = DataFormat.Default)]
        public List<netData.CharFashionData> fashionEquip
        {
            get { return _fashionEquip; }
        }
        private bool _canKuafuPvp = false;
        [global::System.ComponentModel.DefaultValue(false)]
        [ProtoMember(70, IsRequired = false, Name = @"canKuafuPvp", DataFormat = DataFormat.Default)]
        public bool canKuafuPvp
        {
            get { return _canKuafuPvp; }
            set { _canKuafuPvp = value; }
        }
        private readonly List<netData.ChatData> _chatList = new List<netData.ChatData>();
        [ProtoMember(71, Name = @"chatList", DataFormat = DataFormat.Default)]
        public List<netData.ChatData> chatList
        {
            get { return _chatList; }
        }

        private netData.AchievesData _achieve = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(72, IsRequired = false, Name = @"achieve", DataFormat = DataFormat.Default)]
        public netData.AchievesData achieve
        {
            get { return _achieve; }
            set { _achieve = value; }
        }
        private string _pspUserName = "";
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(73, IsRequired = false, Name = @"pspUserName", DataFormat = DataFormat.Default)]
        public string pspUserName
        {
            get { return _pspUserName; }
            set { _pspUserName = value; }
        }
        private string _facebook = "";
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(74, IsRequired = false, Name = @"facebook", DataFormat = DataFormat.Default)]
        public string facebook
        {
            get { return _facebook; }
            set { _facebook = value; }
        }
        private int _pveFightValue = 0;
        [global::System.ComponentModel.DefaultValue(0)]
        [ProtoMember(75, IsRequired = false, Name = @"pveFightValue", DataFormat = DataFormat.TwosComplement)]
        public int pveFightValue
        {
            get { return _pveFightValue; }
            set { _pveFightValue = value; }
        }
        /// <summary>
        /// Last declared field, number 76, and no field number is used twice. A new member needs an
        /// unused number, because changing an existing number or type changes what peers decode
        /// from the same bytes.
        /// </summary>
        private readonly List<netData.OperateData> _loginOperateList = new List<netData.OperateData>();
        [ProtoMember(76, Name = @"loginOperateList", DataFormat = DataFormat.Default)]
        public List<netData.OperateData> loginOperateList
        {
            get { return _loginOperateList; }
        }
        /// <summary>
        /// Holds fields whose numbers this class has no member for. protobuf-net keeps their raw
        /// data here while reading and writes it back on serialize, so those fields survive a round
        /// trip through this type.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation, so it can only be reached through the interface.
        /// The Extensible helper creates the backing object on first use when createIfMissing is
        /// true; otherwise it may return null if nothing was stored.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
