/*
 * Defines three protobuf-net message contracts whose encoding and decoding is done entirely by the
 * library. The library drives this from the attributes, not from code here. ActFuncData wraps a
 * repeated list of FuncData entries, and each FuncData holds three optional ints. ActFuncOverData
 * pairs a required int with an optional byte array. The classes only store values, and peers match
 * fields by their tag numbers, so renumbering a ProtoMember breaks compatibility with data already
 * encoded.
 */
namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActFuncData")]
    public class ActFuncData : global::ProtoBuf.IExtensible
    {
        public ActFuncData() { }

        /// <summary>
        /// The list is created once and never replaced. Decoding fills it by adding elements, so
        /// deserializing into an instance that already holds items appends to them. An empty list
        /// writes no bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<netData.FuncData> _list = new global::System.Collections.Generic.List<netData.FuncData>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<netData.FuncData> list
        {
            get { return _list; }
        }

        /// <summary>
        /// Stores fields whose tags this class does not declare, so they survive a decode and
        /// re-encode. GetExtensionObject creates the store only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FuncData")]
    public class FuncData : global::ProtoBuf.IExtensible
    {
        public FuncData() { }

        private int _type = default(int);
        /// <summary>
        /// Optional with a default of 0, which matches the initializer. A zero type is left off the
        /// wire, and a message without tag 1 reads back as 0. The same holds for readyTime and
        /// overTime below.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _readyTime = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"readyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int readyTime
        {
            get { return _readyTime; }
            set { _readyTime = value; }
        }
        private int _overTime = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"overTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int overTime
        {
            get { return _overTime; }
            set { _overTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActFuncOverData")]
    public class ActFuncOverData : global::ProtoBuf.IExtensible
    {
        public ActFuncOverData() { }

        private int _type;
        /// <summary>
        /// Required, so type is written even when it is 0, at a cost of two bytes: key plus a zero
        /// varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// A null param is not written, and a message lacking tag 2 leaves param null. When set,
        /// the bytes go out length-prefixed.
        /// </summary>
        private byte[] _param = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] param
        {
            get { return _param; }
            set { _param = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
