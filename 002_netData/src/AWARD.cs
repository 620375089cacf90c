/*
 * Defines two protobuf-net contracts: AwardData, with three optional ints, and AwardListData,
 * which wraps a repeated list of AwardData. The classes hold values only, and the library does all
 * encoding by tag number.
 */
namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AwardData")]
    public class AwardData : global::ProtoBuf.IExtensible
    {
        public AwardData() { }

        private int _tempID = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"tempID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tempID
        {
            get { return _tempID; }
            set { _tempID = value; }
        }
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Unlike the other fields, num starts at 1 and its DefaultValue is also 1, and the two
        /// must stay equal. Today num = 1 is omitted and a missing tag 3 reads back as 1, while num
        /// = 0 is written explicitly. If the attribute said 0, a stored 0 would be dropped and then
        /// read back as 1.
        /// </summary>
        private int _num = 1;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)1)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AwardListData")]
    public class AwardListData : global::ProtoBuf.IExtensible
    {
        public AwardListData() { }

        /// <summary>
        /// The read-only list is appended to on decode. Each AwardData is written as its own
        /// length-delimited submessage under tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<netData.AwardData> _list = new global::System.Collections.Generic.List<netData.AwardData>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<netData.AwardData> list
        {
            get { return _list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
