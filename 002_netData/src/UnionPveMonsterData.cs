/*
 * Describes one monster in a union PvE scene: its id, current and maximum hp as longs, and a flag
 * for whether it is in battle. Every field is optional with a zero or false default and is omitted
 * while it holds that default.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionPveMonsterData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionPveMonsterData")]
    public class UnionPveMonsterData : IExtensible
    {
        private IExtension extensionObject;
        private int _id = (int)0;
        private long _hp = (long)0;
        private long _maxHp = (long)0;
        private bool _isbattleing = false;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// hp and maxHp are encoded as plain varints; a hp of 0 is not sent, and the reader keeps
        /// its initial 0, which gives the same value.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"maxHp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long maxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }
        /// <summary>
        /// Bool under tag 0x20 (field 4); only true produces bytes.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"isbattleing", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isbattleing
        {
            get { return _isbattleing; }
            set { _isbattleing = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
