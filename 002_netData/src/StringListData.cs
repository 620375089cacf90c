using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message StringListData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StringListData")]
    public class StringListData : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<string> _list = new List<string>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<string> list
        {
            get { return _list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
