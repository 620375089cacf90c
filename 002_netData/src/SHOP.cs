/*
 * Defines two protobuf-net contracts. ApplePayData holds two optional strings, and PayResultData
 * holds an optional string and an optional int. Both only hold values that the library encodes by
 * tag number; nothing here validates or transforms them.
 */
namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ApplePayData")]
    public class ApplePayData : global::ProtoBuf.IExtensible
    {
        public ApplePayData() { }

        /// <summary>
        /// Strings are written as length-prefixed UTF-8. A value equal to the empty default is not
        /// sent, and an unset field reads back as empty rather than null. The same applies to
        /// password and productId.
        /// </summary>
        private string _receiptData = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"receiptData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string receiptData
        {
            get { return _receiptData; }
            set { _receiptData = value; }
        }
        private string _password = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }
        /// <summary>
        /// Unknown tags land here and are written back out when the object is re-encoded.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PayResultData")]
    public class PayResultData : global::ProtoBuf.IExtensible
    {
        public PayResultData() { }

        private string _productId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"productId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string productId
        {
            get { return _productId; }
            set { _productId = value; }
        }
        /// <summary>
        /// Optional int. A state of 0 is omitted, so a receiver cannot tell an explicit 0 from an
        /// absent field.
        /// </summary>
        private int _state = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Holds unknown fields of a PayResultData so they survive a decode and re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
