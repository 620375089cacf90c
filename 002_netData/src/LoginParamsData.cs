/*
 * Carries login parameters for protobuf-net: seven strings, among them userName, password, token
 * and session, and two ints, reLogin and pspType; BindData nests one as its params field. Every
 * field is optional, so an empty string or a 0 is left off the wire and an absent field reads back
 * as the initializer value. Strings are sent as UTF-8 with a length prefix, as protobuf strings
 * are.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message LoginParamsData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"LoginParamsData")]
    public class LoginParamsData : IExtensible
    {
        /// <summary>
        /// Keeps fields with numbers other than 1 to 9, so they survive a decode and re-encode
        /// through this class.
        /// </summary>
        private IExtension extensionObject;
        private string _userName = "";
        private string _password = "";
        private string _psp = "";
        private string _token = "";
        private string _session = "";
        /// <summary>
        /// reLogin and pspType are ints rather than bools, so they can hold any value; 0 is the
        /// default and is not sent.
        /// </summary>
        private int _reLogin = (int)0;
        private string _version = "";
        private string _deviceId = "";
        private int _pspType = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"userName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"password", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"psp", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string psp
        {
            get { return _psp; }
            set { _psp = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"token", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"session", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(6, IsRequired = false, Name = @"reLogin", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reLogin
        {
            get { return _reLogin; }
            set { _reLogin = value; }
        }
        /// <summary>
        /// version travels as text in field 7, and an empty string is not sent.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"version", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        [ProtoMember(8, IsRequired = false, Name = @"deviceId", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string deviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }
        /// <summary>
        /// pspType in field 9 is a separate int from the psp string in field 3, and the code does
        /// not keep the two in step.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"pspType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int pspType
        {
            get { return _pspType; }
            set { _pspType = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
