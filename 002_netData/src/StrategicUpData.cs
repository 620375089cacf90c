/*
 * Carries three ints, id, itemId and num, as protobuf message StrategicUpData under field numbers
 * 1, 2 and 3. All three are optional, default to 0 and are not written while 0, so an all-zero
 * instance serializes to an empty message apart from any stored extension fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message StrategicUpData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StrategicUpData")]
    public class StrategicUpData : IExtensible
    {
        private IExtension extensionObject;
        private int _id = (int)0;
        private int _itemId = (int)0;
        private int _num = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        /// <summary>
        /// A num of 5 is written as 0x18 0x05, the tag for field 3 with wire type 0 followed by the
        /// varint value.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
