/*
 * Carries a key and an email as protobuf-net fields 1 and 2; an empty string equals the default
 * and is not written, so "" and an absent field read back the same.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message BindFaceBookData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BindFaceBookData")]
    public class BindFaceBookData : IExtensible
    {
        private IExtension extensionObject;
        private string _key = "";
        private string _email = "";
        /// <summary>
        /// Only the number 1 identifies this field on the wire, so renaming the property keeps old
        /// data readable but changing the number does not.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"email", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
