/*
 * Defines the unionPveOverCharData protobuf-net contract, a name with a long hurt value, used as
 * the entries of unionPveOverData.charList.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message unionPveOverCharData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"unionPveOverCharData")]
    public class unionPveOverCharData : IExtensible
    {
        private IExtension extensionObject;
        private string _name = "";
        /// <summary>
        /// A long, so totals above the int range still fit. Zero is the default and isn't written,
        /// so an entry with hurt 0 and an empty name encodes as an empty message.
        /// </summary>
        private long _hurt = (long)0;
        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"hurt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long hurt
        {
            get { return _hurt; }
            set { _hurt = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
