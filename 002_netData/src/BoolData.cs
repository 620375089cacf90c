/*
 * Wraps a single bool as a protobuf-net message. false is the default and is not written, so a
 * false value serializes to an empty message, while true becomes the two bytes 0x08 0x01.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BoolData")]
    public class BoolData : global::ProtoBuf.IExtensible
    {
        private bool _data = (bool)false;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool data
        {
            get { return _data; }
            set { _data = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
