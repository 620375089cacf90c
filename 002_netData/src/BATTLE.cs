/*
 * Defines the protobuf-net contracts for battle data. BattleData is the largest: two required ids,
 * optional ints, strings and floats, and three repeated lists of WaveData. WaveData holds a
 * repeated list of BattleHeroData plus timing and index fields, and BattleEnterData pairs an
 * optional int with its own BattleHeroData list. HanShiBattleData has three optional counters,
 * while TaoFaBattleData and SheZhanBattleData declare no fields. None of the classes contains
 * logic; the library reads and writes every member through its tag number.
 */
namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleData")]
    public class BattleData : global::ProtoBuf.IExtensible
    {
        public BattleData() { }

        /// <summary>
        /// Required long, written on every encode as a varint. An id of 0 still goes out as key
        /// 0x08 followed by one zero byte.
        /// </summary>
        private long _battleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }
        /// <summary>
        /// Also required, so battleType is present even when it is 0.
        /// </summary>
        private int _battleType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battleType
        {
            get { return _battleType; }
            set { _battleType = value; }
        }
        /// <summary>
        /// Optional here, unlike the required ids above. A passId of 0 is not written and reads
        /// back as 0.
        /// </summary>
        private int _passId = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"passId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int passId
        {
            get { return _passId; }
            set { _passId = value; }
        }
        /// <summary>
        /// attTeam, waveTeam and waveEvent all hold WaveData, but under tags 4, 5 and 18, so their
        /// elements never mix on the wire. Each WaveData is a nested length-delimited message,
        /// appended on decode.
        /// </summary>
        private readonly global::System.Collections.Generic.List<netData.WaveData> _attTeam = new global::System.Collections.Generic.List<netData.WaveData>();
        [global::ProtoBuf.ProtoMember(4, Name = @"attTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<netData.WaveData> attTeam
        {
            get { return _attTeam; }
        }

        private readonly global::System.Collections.Generic.List<netData.WaveData> _waveTeam = new global::System.Collections.Generic.List<netData.WaveData>();
        [global::ProtoBuf.ProtoMember(5, Name = @"waveTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<netData.WaveData> waveTeam
        {
            get { return _waveTeam; }
        }

        /// <summary>
        /// The optional ints timeMode, isResurrect, isAuto and playMode are skipped when 0 and read
        /// back as 0 when absent.
        /// </summary>
        private int _timeMode = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"timeMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int timeMode
        {
            get { return _timeMode; }
            set { _timeMode = value; }
        }
        /// <summary>
        /// Stored as an int, so any value passes through unchanged, not just 0 and 1.
        /// </summary>
        private int _isResurrect = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"isResurrect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int isResurrect
        {
            get { return _isResurrect; }
            set { _isResurrect = value; }
        }
        private int _isAuto = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"isAuto", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int isAuto
        {
            get { return _isAuto; }
            set { _isAuto = value; }
        }
        /// <summary>
        /// Strings start as empty rather than null, and DefaultValue matches. An unset winReq is
        /// therefore not written and reads back as an empty string. starReq1, starReq2 and starReq3
        /// follow the same rule.
        /// </summary>
        private string _winReq = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"winReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string winReq
        {
            get { return _winReq; }
            set { _winReq = value; }
        }
        private string _starReq1 = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"starReq1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string starReq1
        {
            get { return _starReq1; }
            set { _starReq1 = value; }
        }
        private string _starReq2 = "";
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"starReq2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string starReq2
        {
            get { return _starReq2; }
            set { _starReq2 = value; }
        }
        private string _starReq3 = "";
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"starReq3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string starReq3
        {
            get { return _starReq3; }
            set { _starReq3 = value; }
        }
        private int _playMode = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"playMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playMode
        {
            get { return _playMode; }
            set { _playMode = value; }
        }
        /// <summary>
        /// FixedSize floats always take four bytes after the key. The value 0 is the default and is
        /// omitted, while a value such as 1.5 costs five bytes in total. movePer, attSpeedPer and
        /// multipleAttr are encoded the same way.
        /// </summary>
        private float _spRecover = default(float);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"spRecover", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float spRecover
        {
            get { return _spRecover; }
            set { _spRecover = value; }
        }
        private float _movePer = default(float);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"movePer", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float movePer
        {
            get { return _movePer; }
            set { _movePer = value; }
        }
        /// <summary>
        /// From tag 16 onward (attSpeedPer, multipleAttr, waveEvent, openEvent, randomNum), the
        /// field key takes two bytes instead of one. A nonzero attSpeedPer therefore costs six
        /// bytes.
        /// </summary>
        private float _attSpeedPer = default(float);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"attSpeedPer", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float attSpeedPer
        {
            get { return _attSpeedPer; }
            set { _attSpeedPer = value; }
        }
        private float _multipleAttr = default(float);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"multipleAttr", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float multipleAttr
        {
            get { return _multipleAttr; }
            set { _multipleAttr = value; }
        }
        /// <summary>
        /// Tag 18 is declared after the float fields. Tags need only be unique within the message,
        /// not follow declaration order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<netData.WaveData> _waveEvent = new global::System.Collections.Generic.List<netData.WaveData>();
        [global::ProtoBuf.ProtoMember(18, Name = @"waveEvent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<netData.WaveData> waveEvent
        {
            get { return _waveEvent; }
        }

        /// <summary>
        /// Encoded as a bool varint: true costs three bytes with its two-byte key, and false is not
        /// written.
        /// </summary>
        private bool _openEvent = default(bool);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"openEvent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool openEvent
        {
            get { return _openEvent; }
            set { _openEvent = value; }
        }
        /// <summary>
        /// The last declared tag. An optional int that is omitted when 0.
        /// </summary>
        private int _randomNum = default(int);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"randomNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int randomNum
        {
            get { return _randomNum; }
            set { _randomNum = value; }
        }
        /// <summary>
        /// Unknown tags received for a BattleData are stored here and written back on re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WaveData")]
    public class WaveData : global::ProtoBuf.IExtensible
    {
        public WaveData() { }

        /// <summary>
        /// Each BattleHeroData is a nested message under tag 1. The list is appended to on decode.
        /// </summary>
        private readonly global::System.Collections.Generic.List<netData.BattleHeroData> _team = new global::System.Collections.Generic.List<netData.BattleHeroData>();
        [global::ProtoBuf.ProtoMember(1, Name = @"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<netData.BattleHeroData> team
        {
            get { return _team; }
        }

        /// <summary>
        /// delayTime and refreshType are optional ints; 0 is left off the wire.
        /// </summary>
        private int _delayTime = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"delayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int delayTime
        {
            get { return _delayTime; }
            set { _delayTime = value; }
        }
        private int _refreshType = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"refreshType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int refreshType
        {
            get { return _refreshType; }
            set { _refreshType = value; }
        }
        /// <summary>
        /// The default is the string "0", not an empty string. Writing "0" sends nothing, and a
        /// missing tag 4 reads back as "0", so the initializer and DefaultValue must stay the same.
        /// </summary>
        private string _refreshValue = "0";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"refreshValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("0")]
        public string refreshValue
        {
            get { return _refreshValue; }
            set { _refreshValue = value; }
        }
        /// <summary>
        /// Repeated unpacked ints, so each index is written with its own tag 5 key. A list of three
        /// small indexes costs six bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _startWaveIndexList = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(5, Name = @"startWaveIndexList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> startWaveIndexList
        {
            get { return _startWaveIndexList; }
        }

        /// <summary>
        /// Defaults to -1, and DefaultValue matches, so -1 is never written and an absent tag 6
        /// reads back as -1. A value of 0 is sent explicitly, and any other negative value takes
        /// ten bytes as a sign-extended varint.
        /// </summary>
        private int _nextWaveIndex = (int)-1;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"nextWaveIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)-1)]
        public int nextWaveIndex
        {
            get { return _nextWaveIndex; }
            set { _nextWaveIndex = value; }
        }
        /// <summary>
        /// Starts at 0 and is omitted when 0.
        /// </summary>
        private int _index = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// Keeps unknown fields of each wave for re-encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleEnterData")]
    public class BattleEnterData : global::ProtoBuf.IExtensible
    {
        public BattleEnterData() {}

        /// <summary>
        /// Optional: a zero passId is not written.
        /// </summary>
        private int _passId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"passId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int passId
        {
            get { return _passId; }
            set { _passId = value; }
        }

        /// <summary>
        /// Holds BattleHeroData directly, without the WaveData wrapper used by BattleData.
        /// </summary>
        private readonly global::System.Collections.Generic.List<netData.BattleHeroData> _defTeam = new global::System.Collections.Generic.List<netData.BattleHeroData>();
        [global::ProtoBuf.ProtoMember(2, Name = @"defTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<netData.BattleHeroData> defTeam
        {
            get { return _defTeam; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HanShiBattleData")]
    public class HanShiBattleData : global::ProtoBuf.IExtensible
    {
        public HanShiBattleData() { }

        /// <summary>
        /// One of three optional counters. A message with all three at 0 encodes to zero bytes.
        /// </summary>
        private int _killBoss = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"killBoss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int killBoss
        {
            get { return _killBoss; }
            set { _killBoss = value; }
        }
        private int _killMonster = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"killMonster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int killMonster
        {
            get { return _killMonster; }
            set { _killMonster = value; }
        }
        private int _contiKill = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"contiKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int contiKill
        {
            get { return _contiKill; }
            set { _contiKill = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so every instance encodes to an empty message. Any tags received are
    /// kept only in the extension object and written back on re-encode.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TaoFaBattleData")]
    public class TaoFaBattleData : global::ProtoBuf.IExtensible
    {
        public TaoFaBattleData() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same shape as TaoFaBattleData: no fields, only the extension store.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SheZhanBattleData")]
    public class SheZhanBattleData : global::ProtoBuf.IExtensible
    {
        public SheZhanBattleData() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
