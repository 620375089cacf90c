using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionRvRHerosInfo: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionRvRHerosInfo")]
    public class UnionRvRHerosInfo : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<UnionRvRHeroInfo> _heros = new List<UnionRvRHeroInfo>();
        [ProtoMember(1, Name = @"heros", DataFormat = DataFormat.Default)]
        public List<UnionRvRHeroInfo> heros
        {
            get { return _heros; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
