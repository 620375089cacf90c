/*
 * Carries the state of one chapter under field numbers 1 to 8: int chapter, pveId, bossId and
 * resetCnt, long bossHp and bossMaxHp, the bool isOver, and a repeated string log. The class only
 * stores these values. No check here keeps bossHp within bossMaxHp or ties isOver to either one,
 * so those rules rest with whatever code fills the message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionChapterData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionChapterData")]
    public class UnionChapterData : IExtensible
    {
        private IExtension extensionObject;
        private int _chapter = (int)0;
        private int _pveId = (int)0;
        private int _bossId = (int)0;
        /// <summary>
        /// Both hp values are long, so totals above int range still encode compactly. For example,
        /// 3,000,000,000 becomes one varint of five value bytes after its tag.
        /// </summary>
        private long _bossHp = (long)0;
        private long _bossMaxHp = (long)0;
        /// <summary>
        /// isOver false is the default and is not written, so a reader cannot tell a false value
        /// from an absent one.
        /// </summary>
        private bool _isOver = false;
        /// <summary>
        /// Each log string is written as its own length-delimited entry with tag 7, in list order.
        /// Reading appends entries in the order received, and an empty list writes nothing.
        /// </summary>
        private readonly List<string> _log = new List<string>();
        /// <summary>
        /// resetCnt sits at field 8, after the list. Its place in the class has no effect on the
        /// tag it is written with.
        /// </summary>
        private int _resetCnt = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"chapter", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int chapter
        {
            get { return _chapter; }
            set { _chapter = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"pveId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int pveId
        {
            get { return _pveId; }
            set { _pveId = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"bossId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int bossId
        {
            get { return _bossId; }
            set { _bossId = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"bossHp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long bossHp
        {
            get { return _bossHp; }
            set { _bossHp = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"bossMaxHp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long bossMaxHp
        {
            get { return _bossMaxHp; }
            set { _bossMaxHp = value; }
        }
        [ProtoMember(6, IsRequired = false, Name = @"isOver", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isOver
        {
            get { return _isOver; }
            set { _isOver = value; }
        }
        [ProtoMember(7, Name = @"log", DataFormat = DataFormat.Default)]
        public List<string> log
        {
            get { return _log; }
        }
        [ProtoMember(8, IsRequired = false, Name = @"resetCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int resetCnt
        {
            get { return _resetCnt; }
            set { _resetCnt = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
