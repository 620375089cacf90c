/*
 * Carries the result of a sweep as protobuf message SweepResultData: money and exp ints plus an
 * optional nested AwardData message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message SweepResultData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SweepResultData")]
    public class SweepResultData : IExtensible
    {
        private IExtension extensionObject;
        private int _money = (int)0;
        /// <summary>
        /// award starts as null and is written only when set, as a length-delimited nested message
        /// under field 2; a reader that gets no field 2 leaves it null, so code that reads award
        /// has to handle null.
        /// </summary>
        private AwardData _award = null;
        private int _exp = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"money", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int money
        {
            get { return _money; }
            set { _money = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"award", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public AwardData award
        {
            get { return _award; }
            set { _award = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
