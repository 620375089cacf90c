/*
 * Groups UnionRvRJoinHeroData entries under one cid. The cid is optional and skipped at 0, and
 * heros is a repeated field of nested messages.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionRvRJoinHerosData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionRvRJoinHerosData")]
    public class UnionRvRJoinHerosData : IExtensible
    {
        private IExtension extensionObject;
        private int _cid = (int)0;
        private readonly List<UnionRvRJoinHeroData> _heros = new List<UnionRvRJoinHeroData>();
        /// <summary>
        /// Each hero entry carries its own cid as well; this class does not compare the two.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// Entries use tag 0x12 and keep their list order.
        /// </summary>
        [ProtoMember(2, Name = @"heros", DataFormat = DataFormat.Default)]
        public List<UnionRvRJoinHeroData> heros
        {
            get { return _heros; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
