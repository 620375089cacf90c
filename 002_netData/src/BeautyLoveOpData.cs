/*
 * Holds a protobuf-net message of two optional integers, id and cnt, each omitted while 0. An
 * instance with both at 0 serializes to no bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BeautyLoveOpData")]
    public class BeautyLoveOpData : global::ProtoBuf.IExtensible
    {
        private int _id = (int)0;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// cnt is a plain varint. A count from 0 to 127 takes one byte after the key 0x10, while a
        /// negative count would take ten.
        /// </summary>
        private int _cnt = (int)0;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cnt
        {
            get { return _cnt; }
            set { _cnt = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
