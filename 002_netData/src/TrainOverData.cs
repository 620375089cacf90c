/*
 * Carries a long key and two int values, value and changeLv, as fields 1 to 3 of TrainOverData. It
 * has no behavior: any of the three left at 0 is omitted on write and restored as 0 on read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TrainOverData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TrainOverData")]
    public class TrainOverData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// key is 64-bit while fields 2 and 3 carry only 32-bit values, so a key above int range is
        /// read intact but could not be stored in value or changeLv.
        /// </summary>
        private long _key = (long)0;
        private int _value = (int)0;
        private int _changeLv = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// The property is named value, so inside its setter the keyword value means the incoming
        /// argument, which is stored in _value.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"changeLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int changeLv
        {
            get { return _changeLv; }
            set { _changeLv = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
