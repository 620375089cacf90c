/*
 * Describes one equipment slot on a hero as a protobuf message. The required pos names the slot,
 * and equipId, tempId and an optional nested EquipData describe what fills it. HeroData.equipList
 * and HeroEuqipSetData.ChangeData.equipList both carry lists of it.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace netData
{
    [Serializable, ProtoContract(Name = @"HeroEquipData")]
    public class HeroEquipData : IExtensible
    {
        private IExtension extensionObject;
        private long _equipId = (long)0;
        private int _tempId = (int)0;
        private EquipData _equip = null;
        /// <summary>
        /// pos is always written, so slot 0 still appears on the wire, whereas equipId and tempId
        /// are dropped when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        public int pos { get; set; }

        [DefaultValue((long)0)]
        [ProtoMember(2, IsRequired = false, Name = @"equipId", DataFormat = DataFormat.TwosComplement)]
        public long equipId
        {
            get { return _equipId; }
            set { _equipId = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(3, IsRequired = false, Name = @"tempId", DataFormat = DataFormat.TwosComplement)]
        public int tempId
        {
            get { return _tempId; }
            set { _tempId = value; }
        }
        /// <summary>
        /// A null equip matches DefaultValue(null) and is skipped on write. A reader that sees no
        /// tag 4 leaves equip null, so callers must check it before use.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name = @"equip", DataFormat = DataFormat.Default)]
        public EquipData equip
        {
            get { return _equip; }
            set { _equip = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
