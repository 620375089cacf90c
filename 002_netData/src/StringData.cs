using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message StringData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StringData")]
    public class StringData : IExtensible
    {
        private IExtension extensionObject;
        private string _data = "";
        [ProtoMember(1, IsRequired = false, Name = @"data", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string data
        {
            get { return _data; }
            set { _data = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
