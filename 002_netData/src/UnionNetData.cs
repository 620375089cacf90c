/*
 * Describes one union as sent over the wire: id and names, level, member count, fight value, rank,
 * headName, a nested UnionMemberNetData in myData, and money, build, shop, boss, chapter and PvE
 * counters. All twenty fields are optional or repeated, so any field left at its default costs no
 * bytes. The two lists are read-only fields exposed through getters; callers fill them with Add,
 * and deserialization appends into them. Because myData reuses UnionMemberNetData, this message
 * also nests that record's own shopLimitLog.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionNetData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionNetData")]
    public class UnionNetData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// The long id uses TwosComplement, which is a plain varint: a positive id of 300 takes two
        /// bytes (AC 02) after tag 0x08, while any negative id takes ten.
        /// </summary>
        private long _id = (long)0;
        /// <summary>
        /// Strings start as empty rather than null, matching DefaultValue(""), so an empty name is
        /// never written and a reader that sees no field 2 still gets "" instead of null.
        /// </summary>
        private string _name = "";
        private string _shortName = "";
        private int _lv = (int)0;
        private int _memeberNum = (int)0;
        private int _fightValue = (int)0;
        private int _rank = (int)0;
        private string _headName = "";
        /// <summary>
        /// Null by default; when set it is written as a nested UnionMemberNetData, length-prefixed
        /// under field 9 (tag 0x4A).
        /// </summary>
        private UnionMemberNetData _myData = null;
        private string _notice = "";
        private long _money = (long)0;
        private int _buildValue = (int)0;
        /// <summary>
        /// Separate from the shopLimitLog inside myData; the two lists are serialized
        /// independently, under field 13 here and under field 9 in the nested message.
        /// </summary>
        private readonly List<DoubleIntData> _shopLimitLog = new List<DoubleIntData>();
        private int _examineNum = (int)0;
        private int _faith = (int)0;
        private int _bossTime = (int)0;
        private readonly List<UnionChapterData> _chapterData = new List<UnionChapterData>();
        private int _pveCnt = (int)0;
        private int _allotCnt = (int)0;
        private bool _enrollRvR = false;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"shortName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string shortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"memeberNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int memeberNum
        {
            get { return _memeberNum; }
            set { _memeberNum = value; }
        }
        [ProtoMember(6, IsRequired = false, Name = @"fightValue", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int fightValue
        {
            get { return _fightValue; }
            set { _fightValue = value; }
        }
        [ProtoMember(7, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        [ProtoMember(8, IsRequired = false, Name = @"headName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string headName
        {
            get { return _headName; }
            set { _headName = value; }
        }
        [ProtoMember(9, IsRequired = false, Name = @"myData", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public UnionMemberNetData myData
        {
            get { return _myData; }
            set { _myData = value; }
        }
        [ProtoMember(10, IsRequired = false, Name = @"notice", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        /// <summary>
        /// money is a long with default 0; values beyond the int range still fit the varint
        /// encoding, for example 5,000,000,000 takes five bytes.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"money", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long money
        {
            get { return _money; }
            set { _money = value; }
        }
        [ProtoMember(12, IsRequired = false, Name = @"buildValue", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int buildValue
        {
            get { return _buildValue; }
            set { _buildValue = value; }
        }
        [ProtoMember(13, Name = @"shopLimitLog", DataFormat = DataFormat.Default)]
        public List<DoubleIntData> shopLimitLog
        {
            get { return _shopLimitLog; }
        }
        [ProtoMember(14, IsRequired = false, Name = @"examineNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int examineNum
        {
            get { return _examineNum; }
            set { _examineNum = value; }
        }
        [ProtoMember(15, IsRequired = false, Name = @"faith", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int faith
        {
            get { return _faith; }
            set { _faith = value; }
        }
        /// <summary>
        /// Field 16 is the first here whose tag needs two bytes: (16 &lt;&lt; 3) | 0 = 128, encoded
        /// as 80 01.
        /// </summary>
        [ProtoMember(16, IsRequired = false, Name = @"bossTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int bossTime
        {
            get { return _bossTime; }
            set { _bossTime = value; }
        }
        /// <summary>
        /// Each UnionChapterData is a separate field 17 entry; since the list is never replaced,
        /// decoding into an object that already holds chapters adds to them.
        /// </summary>
        [ProtoMember(17, Name = @"chapterData", DataFormat = DataFormat.Default)]
        public List<UnionChapterData> chapterData
        {
            get { return _chapterData; }
        }
        [ProtoMember(18, IsRequired = false, Name = @"pveCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int pveCnt
        {
            get { return _pveCnt; }
            set { _pveCnt = value; }
        }
        [ProtoMember(19, IsRequired = false, Name = @"allotCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int allotCnt
        {
            get { return _allotCnt; }
            set { _allotCnt = value; }
        }
        /// <summary>
        /// Field 20 is a varint bool; true is written as the tag bytes A0 01 followed by 01, and
        /// false writes nothing.
        /// </summary>
        [ProtoMember(20, IsRequired = false, Name = @"enrollRvR", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool enrollRvR
        {
            get { return _enrollRvR; }
            set { _enrollRvR = value; }
        }

        /// <summary>
        /// Same extension hook as the other messages: unknown field numbers read from the wire are
        /// kept in extensionObject and written back when the object is serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
