/*
 * Holds a bind request for protobuf-net: a key, a nested LoginParamsData and a gid, each mapped to
 * its field number. A field equal to its default (an empty string or null) is left off the wire. A
 * missing field reads back as the initializer value.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message BindData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BindData")]
    public class BindData : IExtensible
    {
        /// <summary>
        /// Keeps field numbers this class does not declare, so a decode followed by an encode
        /// writes them back out.
        /// </summary>
        private IExtension extensionObject;
        private string _key = "";
        private LoginParamsData _params = null;
        private string _gid = "";
        [ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"params", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public LoginParamsData @params
        {
            get { return _params; }
            set { _params = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"gid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string gid
        {
            get { return _gid; }
            set { _gid = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
