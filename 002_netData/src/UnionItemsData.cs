using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionItemsData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionItemsData")]
    public class UnionItemsData : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<UnionItemData> _list = new List<UnionItemData>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<UnionItemData> list
        {
            get { return _list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
