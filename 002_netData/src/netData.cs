/*
 * Defines protobuf-net message contracts for character summaries, heroes, levels, chat, a
 * two-sided score contest with rankings and battle results, a payment order pair and per-source
 * gold tallies. Each class maps its properties to fixed wire tags through ProtoMember attributes,
 * and protobuf-net does all reading and writing. Optional scalars are skipped on the wire when
 * they equal their DefaultValue, and repeated fields go through getter-only lists. Nested messages
 * tie the types together: ChatListData holds ChatData, ScoreRankData embeds CharInfoData,
 * ChibiNetData holds ScoreRankData lists, ChibiBattleOverData holds ChibiHeroData and CollectDatas
 * holds PspGold. Every class keeps an extension object, so fields with tags it does not declare
 * survive a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using netData;
namespace netData
{
    /// <summary>
    /// Character summary message; its contract name and tag numbers 1 to 16 form the wire format,
    /// so renumbering or reusing a tag breaks decoding of data written by peers using the current
    /// numbers.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"CharInfoData")]
    [global::System.Serializable]
    public class CharInfoData : IExtensible
    {
        /// <summary>
        /// TwosComplement stores the int as a plain varint, so small positive ids take one or two
        /// bytes, while any negative value is sign-extended and always takes ten bytes; a cid of 0
        /// equals the default and is not written at all.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cid { get; set; }

        /// <summary>
        /// The initializer must match DefaultValue(""): an empty name is skipped when writing, and
        /// a missing field leaves this initial value, so both sides agree that absent means empty
        /// rather than null.
        /// </summary>
        private string _name = "";
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"fightValue", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fightValue { get; set; }

        /// <summary>
        /// Stored as a 64-bit varint, so amounts beyond int range round-trip unchanged; a value of
        /// 0 is omitted from the encoded bytes.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"money", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long money { get; set; }

        [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gold { get; set; }

        [ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerId { get; set; }

        /// <summary>
        /// Read-only and created once, so callers fill it with Add or Clear instead of assigning a
        /// new list; each element is written as its own tag-7 entry, an empty list writes nothing,
        /// and deserializing into an existing instance appends to whatever the list already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<HeroData> _heros = new global::System.Collections.Generic.List<HeroData>();
        [ProtoBuf.ProtoMemberAttribute(7, Name = @"heros", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<HeroData> heros
        {
            get { return _heros; }
        }

        [ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"pveStar", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pveStar { get; set; }

        [ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"titleId1", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int titleId1 { get; set; }

        [ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"titleId2", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int titleId2 { get; set; }

        [ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vip { get; set; }

        [ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name = @"ranking", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ranking { get; set; }

        [ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lv { get; set; }

        /// <summary>
        /// Same pairing as _name: the "" initializer and DefaultValue("") must stay equal, or an
        /// empty union name would be skipped on write and then decode to a different value.
        /// </summary>
        private string _unionName = "";
        [ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name = @"unionName", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string unionName
        {
            get { return _unionName; }
            set { _unionName = value; }
        }

        /// <summary>
        /// Repeated tag 15 filled through the getter, like _heros; element order on the wire
        /// follows list order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CharFashionData> _fashionList = new global::System.Collections.Generic.List<CharFashionData>();
        [ProtoBuf.ProtoMemberAttribute(15, Name = @"fashionList", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<CharFashionData> fashionList
        {
            get { return _fashionList; }
        }

        /// <summary>
        /// Highest tag in this message; a new field needs a tag number not already used here.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name = @"serverId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int serverId { get; set; }

        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, so
        /// re-serializing the object writes them back instead of dropping them; it stays null until
        /// protobuf-net asks for it.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// protobuf-net calls this through IExtensible; with createIfMissing true the helper
        /// creates the extension object in this field on first use, otherwise it can return null
        /// when no unknown fields were seen.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Compact hero record carrying a few headline numbers alongside an optional full HeroData in
    /// tag 6.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"HeroSimpleData")]
    [global::System.Serializable]
    public class HeroSimpleData : IExtensible
    {
        /// <summary>
        /// A 64-bit id, unlike tempId, which is a 32-bit int; changing either type changes how
        /// peers must read the varint.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id { get; set; }

        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"tempId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tempId { get; set; }

        [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int star { get; set; }

        [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lv { get; set; }

        [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"fightValue", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fightValue { get; set; }

        /// <summary>
        /// DefaultValue(null) means a null hero is simply omitted, and a message without tag 6
        /// decodes with hero left null, so readers must check it before use.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"hero", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public HeroData hero { get; set; }

        [ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"awoke", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int awoke { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Level and experience pair; the level defaults to 1, not 0.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"CharLvData")]
    [global::System.Serializable]
    public class CharLvData : IExtensible
    {
        /// <summary>
        /// Initializer and DefaultValue are both 1, so lv = 1 is never written and an absent field
        /// decodes as 1; lv = 0 differs from the default and is written explicitly. If these two
        /// values drifted apart, a level of 1 would be skipped and then decode as whatever the
        /// initializer held.
        /// </summary>
        private int _lv = 1;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }

        /// <summary>
        /// Experience as a 64-bit varint; 0 is left off the wire.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long exp { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One chat entry: channel, sender ids and name, message kind, raw payload bytes, timestamp,
    /// recipient fields and a function type/value pair.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"ChatData")]
    [global::System.Serializable]
    public class ChatData : IExtensible
    {
        /// <summary>
        /// Defaults to 1 through both the initializer and DefaultValue, so channel 1 costs no bytes
        /// and a message without tag 1 reads back as channel 1.
        /// </summary>
        private int _channel = 1;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"channel", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cid { get; set; }

        private string _name = "";
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerId { get; set; }

        /// <summary>
        /// Same default-of-1 pairing as _channel: the field is omitted for type 1 and restored as 1
        /// when missing.
        /// </summary>
        private int _msgType = 1;
        [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"msgType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int msgType
        {
            get { return _msgType; }
            set { _msgType = value; }
        }

        /// <summary>
        /// The payload is kept as raw bytes with no text encoding applied here; a null array is not
        /// written and a message lacking tag 6 leaves msg null.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] msg { get; set; }

        /// <summary>
        /// 64-bit varint; 0 is treated as unset and omitted.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"atTime", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long atTime { get; set; }

        /// <summary>
        /// An empty recipient name is not encoded and comes back as "" rather than null, matching
        /// DefaultValue("").
        /// </summary>
        private string _toName = "";
        [ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"toName", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string toName
        {
            get { return _toName; }
            set { _toName = value; }
        }

        /// <summary>
        /// Recipient ids sit apart from the sender's cid and playerId in tags 2 and 4; a value of 0
        /// is omitted.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"toCid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int toCid { get; set; }

        [ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"functionType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int functionType { get; set; }

        /// <summary>
        /// functionValue is 64-bit while functionType is 32-bit; both are omitted when 0.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name = @"functionValue", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long functionValue { get; set; }

        [ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name = @"toPlayerId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int toPlayerId { get; set; }

        [ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vip { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper whose only field is the repeated chat list, so a batch of ChatData entries can be
    /// sent as one message.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"ChatListData")]
    [global::System.Serializable]
    public class ChatListData : IExtensible
    {
        /// <summary>
        /// Filled through the getter; every ChatData is encoded as a separate tag-1 nested message
        /// in list order, and decoding into an existing instance adds to it rather than replacing
        /// it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChatData> _chatList = new global::System.Collections.Generic.List<ChatData>();
        [ProtoBuf.ProtoMemberAttribute(1, Name = @"chatList", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<ChatData> chatList
        {
            get { return _chatList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #region 比武 ChibiNetData
    /// <summary>
    /// Contest state in one message: own heroes and team, win/loss/streak counts, score, rank,
    /// message lists, left and right side scores and rankings, own and winning side, and a group
    /// number.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"ChibiNetData")]
    [global::System.Serializable]
    public class ChibiNetData : IExtensible
    {
        /// <summary>
        /// Hero list of full HeroData records under tag 1, separate from the single optional
        /// TeamData in tag 2.
        /// </summary>
        private readonly global::System.Collections.Generic.List<HeroData> _heroList = new global::System.Collections.Generic.List<HeroData>();
        [ProtoBuf.ProtoMemberAttribute(1, Name = @"heroList", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<HeroData> heroList
        {
            get { return _heroList; }
        }
        /// <summary>
        /// Nested message that is not written when null; when decoding, a missing tag 2 leaves team
        /// null.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"team", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TeamData team { get; set; }
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"winCnt", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int winCnt { get; set; }
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"loseCnt", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int loseCnt { get; set; }
        [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"streakCnt", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int streakCnt { get; set; }
        [ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score { get; set; }
        [ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"fightValue", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fightValue { get; set; }
        [ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"refBuffFree", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int refBuffFree { get; set; }
        [ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"mateCnt", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mateCnt { get; set; }
        [ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"myRank", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myRank { get; set; }
        /// <summary>
        /// Repeated strings under tag 11: each string becomes its own entry, and an empty list
        /// writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _myMsgList = new global::System.Collections.Generic.List<string>();
        [ProtoBuf.ProtoMemberAttribute(11, Name = @"myMsgList", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<string> myMsgList
        {
            get { return _myMsgList; }
        }
        [ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name = @"buffId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buffId { get; set; }
        [ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name = @"leftScore", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int leftScore { get; set; }
        [ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name = @"rightScore", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rightScore { get; set; }
        /// <summary>
        /// A second independent string list under tag 15, encoded the same way as myMsgList.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _chibiMsgList = new global::System.Collections.Generic.List<string>();
        [ProtoBuf.ProtoMemberAttribute(15, Name = @"chibiMsgList", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<string> chibiMsgList
        {
            get { return _chibiMsgList; }
        }
        /// <summary>
        /// Ranking list for the left side; each ScoreRankData carries its own rank, score and
        /// CharInfoData, so list order is only what the sender chose.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ScoreRankData> _leftRank = new global::System.Collections.Generic.List<ScoreRankData>();
        [ProtoBuf.ProtoMemberAttribute(16, Name = @"leftRank", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<ScoreRankData> leftRank
        {
            get { return _leftRank; }
        }
        /// <summary>
        /// Right-side counterpart of leftRank, matching the leftScore and rightScore pair in tags
        /// 13 and 14.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ScoreRankData> _rightRank = new global::System.Collections.Generic.List<ScoreRankData>();
        [ProtoBuf.ProtoMemberAttribute(17, Name = @"rightRank", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<ScoreRankData> rightRank
        {
            get { return _rightRank; }
        }
        /// <summary>
        /// myCamp and winCamp share an int encoding, so comparing them tells a reader whether its
        /// own side won; both read 0 when absent.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(18, IsRequired = false, Name = @"myCamp", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myCamp { get; set; }
        [ProtoBuf.ProtoMemberAttribute(19, IsRequired = false, Name = @"attackTime", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attackTime { get; set; }
        [ProtoBuf.ProtoMemberAttribute(20, IsRequired = false, Name = @"winCamp", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int winCamp { get; set; }
        /// <summary>
        /// A property named group is allowed here because group is only a contextual keyword in C#.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(21, IsRequired = false, Name = @"group", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int group { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One ranking row: a rank, a full nested character record, a score and a streak count.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"ScoreRankData")]
    [global::System.Serializable]
    public class ScoreRankData : IExtensible
    {
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank { get; set; }
        /// <summary>
        /// Embeds a whole CharInfoData, including its hero and fashion lists, so each row can be
        /// large; null is omitted and reads back null.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"charInfo", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CharInfoData charInfo { get; set; }
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score { get; set; }
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"streakCnt", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int streakCnt { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Battle result carrying a required star value and two hero state lists.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"ChibiBattleOverData")]
    [global::System.Serializable]
    public class ChibiBattleOverData : IExtensible
    {
        /// <summary>
        /// Tag 2 although declared first; protobuf-net works by tag number, not by declaration
        /// order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChibiHeroData> _myHeros = new global::System.Collections.Generic.List<ChibiHeroData>();
        [ProtoBuf.ProtoMemberAttribute(2, Name = @"myHeros", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<ChibiHeroData> myHeros
        {
            get { return _myHeros; }
        }

        private readonly global::System.Collections.Generic.List<ChibiHeroData> _otherHeros = new global::System.Collections.Generic.List<ChibiHeroData>();
        [ProtoBuf.ProtoMemberAttribute(3, Name = @"otherHeros", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<ChibiHeroData> otherHeros
        {
            get { return _otherHeros; }
        }

        /// <summary>
        /// No initializer and no DefaultValue, so the field starts at 0.
        /// </summary>
        private int _star;
        /// <summary>
        /// IsRequired = true makes protobuf-net always write tag 1, even when star is 0, so readers
        /// can tell a zero result from a missing one.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = "star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Per-hero battle state: a required hero id and two optional ints.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"ChibiHeroData")]
    [global::System.Serializable]
    public class ChibiHeroData : IExtensible
    {
        /// <summary>
        /// Required 64-bit id, written even when 0, which keeps each entry in myHeros or otherHeros
        /// tied to a hero.
        /// </summary>
        private long _heroId;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        public long heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        /// <summary>
        /// Both hp and hpMap are optional ints; a value of 0 is not written and reads back as 0, so
        /// zero and absent look alike to the reader.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hp { get; set; }
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"hpMap", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hpMap { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region 积分商场CultureLandPayData
    /// <summary>
    /// Two-string payment message pairing an order string with a control code.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"CultureLandPayData")]
    [global::System.Serializable]
    public class CultureLandPayData : IExtensible
    {
        /// <summary>
        /// Empty string is the default: not written when empty and restored as "" when missing.
        /// </summary>
        private string _order = "";
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"order", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// Uses the same "" initializer and DefaultValue("") pairing, so an empty code is never
        /// sent and never becomes null on read.
        /// </summary>
        private string _controlCode = "";
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"controlCode", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string controlCode
        {
            get { return _controlCode; }
            set { _controlCode = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region 第三方收金币CollectDatas
    /// <summary>
    /// List wrapper so several PspGold entries travel as one message.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"CollectDatas")]
    [global::System.Serializable]
    public class CollectDatas : IExtensible
    {
        //psp:第三方移动小游戏标识，num:第三方移动小游戏收金币数量
        private readonly global::System.Collections.Generic.List<PspGold> _list = new global::System.Collections.Generic.List<PspGold>();

        /// <summary>
        /// Getter-only repeated tag 1; add entries to the existing list, and expect decoding into
        /// an existing object to append rather than replace.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(1, Name = @"list", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<PspGold> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One source-and-amount entry, the string tag 1 paired with an int count in tag 2.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"PspGold")]
    [global::System.Serializable]
    public class PspGold : IExtensible
    {
        /// <summary>
        /// Defaults to "" on both sides of the wire, so an empty identifier is omitted and decodes
        /// as empty.
        /// </summary>
        private string _psp = "";
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"psp", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string psp
        {
            get { return _psp; }
            set { _psp = value; }
        }
        /// <summary>
        /// Signed 32-bit varint; a count of 0 is not written, and a negative count would take ten
        /// bytes.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num { get; set; }
        /// <summary>
        /// Keeps unknown tags from newer senders, as in every other message here.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}
