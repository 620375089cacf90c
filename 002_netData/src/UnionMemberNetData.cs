/*
 * Carries the per-member record of a union: an embedded UnionMemberData, counters such as
 * contribution, rank and the worship figures, a salary flag, and a repeated shopLimitLog of
 * DoubleIntData entries. The scalar fields are optional and are left out of the output while they
 * equal their declared defaults, so a reader that finds one absent keeps the field initializer
 * value. The list is get-only and created with the object, so the serializer adds decoded entries
 * to it rather than replacing it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionMemberNetData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionMemberNetData")]
    public class UnionMemberNetData : IExtensible
    {
        private IExtension extensionObject;
        private UnionMemberData _memberData = null;
        private int _position = (int)0;
        private int _contribution = (int)0;
        private int _tContribution = (int)0;
        private int _rank = (int)0;
        private bool _getSalary = false;
        private int _worshipTime = (int)0;
        private int _worshipCnt = (int)0;
        private readonly List<DoubleIntData> _shopLimitLog = new List<DoubleIntData>();
        /// <summary>
        /// Nested message, length-prefixed under tag 0x0A; when null nothing is written, and a
        /// reader that finds no field 1 leaves it null.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"memberData", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public UnionMemberData memberData
        {
            get { return _memberData; }
            set { _memberData = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"position", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"contribution", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int contribution
        {
            get { return _contribution; }
            set { _contribution = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"tContribution", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int tContribution
        {
            get { return _tContribution; }
            set { _tContribution = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// Encoded as a varint 0 or 1 under tag 0x30 (field 6); false is the default and is not
        /// emitted.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"getSalary", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool getSalary
        {
            get { return _getSalary; }
            set { _getSalary = value; }
        }
        [ProtoMember(7, IsRequired = false, Name = @"worshipTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int worshipTime
        {
            get { return _worshipTime; }
            set { _worshipTime = value; }
        }
        [ProtoMember(8, IsRequired = false, Name = @"worshipCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int worshipCnt
        {
            get { return _worshipCnt; }
            set { _worshipCnt = value; }
        }
        /// <summary>
        /// Has no DefaultValue and is not packed: each DoubleIntData goes out as its own
        /// length-prefixed entry under field 9, in list order, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(9, Name = @"shopLimitLog", DataFormat = DataFormat.Default)]
        public List<DoubleIntData> shopLimitLog
        {
            get { return _shopLimitLog; }
        }

        /// <summary>
        /// Lets protobuf-net keep fields with unknown numbers in extensionObject so they survive a
        /// read and rewrite; the store is created only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
