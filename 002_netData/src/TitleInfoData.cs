/*
 * Pairs an int id with a long atTime as fields 1 and 2. TitleData carries a list of these, and
 * each is encoded as a nested message holding only its non-zero fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TitleInfoData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TitleInfoData")]
    public class TitleInfoData : IExtensible
    {
        private IExtension extensionObject;
        private int _id = (int)0;
        /// <summary>
        /// atTime is a long, so it can exceed int range. TwosComplement writes it as a varint,
        /// which takes one byte for values under 128 and grows with the magnitude.
        /// </summary>
        private long _atTime = (long)0;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"atTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long atTime
        {
            get { return _atTime; }
            set { _atTime = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
