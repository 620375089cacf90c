using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message FloatData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FloatData")]
    public class FloatData : IExtensible
    {
        private IExtension extensionObject;
        private float _data = (float)0;
        [ProtoMember(1, IsRequired = false, Name = @"data", DataFormat = DataFormat.FixedSize)]
        [DefaultValue((float)0)]
        public float data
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
