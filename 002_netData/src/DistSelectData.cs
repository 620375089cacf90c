/*
 * Sends two ints, id and time, as protobuf-net varint fields; either one at 0 is omitted, so an
 * instance with both at 0 and no kept unknown fields encodes to zero bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message DistSelectData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DistSelectData")]
    public class DistSelectData : IExtensible
    {
        private IExtension extensionObject;
        private int _id = (int)0;
        private int _time = (int)0;
        /// <summary>
        /// TwosComplement is a plain varint: 300 takes two bytes, while any negative value takes
        /// ten.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
