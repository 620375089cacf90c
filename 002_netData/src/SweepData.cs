/*
 * Carries a sweep request as protobuf message SweepData, with an int pveId and an int times count.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message SweepData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SweepData")]
    public class SweepData : IExtensible
    {
        private IExtension extensionObject;
        private int _pveId = (int)0;
        /// <summary>
        /// times starts at 1 and its DefaultValue is also 1, so a count of 1 is not written and a
        /// reader that gets no times field keeps 1; a count of 0 differs from the default and is
        /// sent as 0x10 0x00.
        /// </summary>
        private int _times = (int)1;
        [ProtoMember(1, IsRequired = false, Name = @"pveId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int pveId
        {
            get { return _pveId; }
            set { _pveId = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)1)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
