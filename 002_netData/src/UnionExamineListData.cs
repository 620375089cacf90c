using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionExamineListData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionExamineListData")]
    public class UnionExamineListData : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<UnionMemberData> _list = new List<UnionMemberData>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<UnionMemberData> list
        {
            get { return _list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
