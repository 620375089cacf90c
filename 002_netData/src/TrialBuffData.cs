/*
 * Holds a buffId and its lv as fields 1 and 2. TrialData keeps a list of these, and each one is
 * written as a nested message containing only its non-zero fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TrialBuffData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TrialBuffData")]
    public class TrialBuffData : IExtensible
    {
        private IExtension extensionObject;
        private int _buffId = (int)0;
        /// <summary>
        /// A pair with both buffId and lv at 0 encodes as an empty nested message, yet it still
        /// counts as one entry in the buffs list after reading.
        /// </summary>
        private int _lv = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"buffId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int buffId
        {
            get { return _buffId; }
            set { _buffId = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
