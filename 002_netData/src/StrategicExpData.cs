/*
 * Carries an id, level and experience triple as protobuf message StrategicExpData, which is the
 * entry type of StrategicData's two lists.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message StrategicExpData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StrategicExpData")]
    public class StrategicExpData : IExtensible
    {
        private IExtension extensionObject;
        private int _id = (int)0;
        private int _lv = (int)0;
        private int _exp = (int)0;
        /// <summary>
        /// id is marked IsRequired and has no DefaultValue, so every serialize writes it, even when
        /// 0, as the two bytes 0x08 0x00; lv and exp are skipped while 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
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
