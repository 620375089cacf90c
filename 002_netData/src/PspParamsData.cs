/*
 * Carries provider parameters as protobuf message PspParamsData: four strings, two byte arrays and
 * a long timestamp under field numbers 1 to 7. The strings start empty and are left off the wire
 * while empty. The byte arrays start as null and are left off while null, so a reader sees null
 * for a signature or salt that was never sent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message PspParamsData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PspParamsData")]
    public class PspParamsData : IExtensible
    {
        private IExtension extensionObject;
        private string _pspUserName = "";
        private string _psp = "";
        private string _token = "";
        private string _publicKeyUrl = "";
        private byte[] _signature = null;
        private byte[] _salt = null;
        private long _timestamp = (long)0;
        [ProtoMember(1, IsRequired = false, Name = @"pspUserName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string pspUserName
        {
            get { return _pspUserName; }
            set { _pspUserName = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"psp", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string psp
        {
            get { return _psp; }
            set { _psp = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"token", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"publicKeyUrl", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string publicKeyUrl
        {
            get { return _publicKeyUrl; }
            set { _publicKeyUrl = value; }
        }
        /// <summary>
        /// signature and salt travel as length-delimited bytes; the setter keeps the caller's array
        /// reference, so changing that array after assignment changes what is later serialized.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"signature", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        [ProtoMember(6, IsRequired = false, Name = @"salt", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] salt
        {
            get { return _salt; }
            set { _salt = value; }
        }
        /// <summary>
        /// timestamp is a long sent as a varint under tag byte 0x38 (field 7, wire type 0); a value
        /// of 0 is not sent.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"timestamp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
