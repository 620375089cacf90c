/*
 * Carries a talent operation as protobuf message TalentOpData: a long heroId plus talentId, opType
 * and targetId ints. heroId is required and always written, while the three ints are optional and
 * omitted while 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TalentOpData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TalentOpData")]
    public class TalentOpData : IExtensible
    {
        private IExtension extensionObject;
        private long _heroId = (long)0;
        private int _talentId = (int)0;
        private int _opType = (int)0;
        private int _targetId = (int)0;
        /// <summary>
        /// heroId is a long, so ids beyond the int range fit; as a varint it takes one byte for
        /// values up to 127 and up to ten bytes for large or negative values.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        public long heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"talentId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int talentId
        {
            get { return _talentId; }
            set { _talentId = value; }
        }
        /// <summary>
        /// No range is checked here: the setter accepts any int, including negative ones, and
        /// writes it unchanged.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"opType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int opType
        {
            get { return _opType; }
            set { _opType = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"targetId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int targetId
        {
            get { return _targetId; }
            set { _targetId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
