/*
 * Names one hero by a long heroId, together with a cid and a pos, as three optional varint fields
 * that are omitted at 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionRvRJoinHeroData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionRvRJoinHeroData")]
    public class UnionRvRJoinHeroData : IExtensible
    {
        private IExtension extensionObject;
        private int _cid = (int)0;
        private long _heroId = (long)0;
        private int _pos = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// heroId is a long under tag 0x10; ids up to 2^63 − 1 fit, and an id of 1 encodes as 10
        /// 01.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        /// <summary>
        /// A pos of 0 cannot be told apart from an absent pos on the reader side, since both leave
        /// the initializer value 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
