using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionMemberListData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionMemberListData")]
    public class UnionMemberListData : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<UnionMemberNetData> _list = new List<UnionMemberNetData>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<UnionMemberNetData> list
        {
            get { return _list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
