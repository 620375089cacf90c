/*
 * Protobuf message naming a hero and one of its skills, with an int succRate. skillId and succRate
 * are omitted from the output when 0, while heroId is always written.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace netData
{
    [Serializable, ProtoContract(Name = @"HeroSkillOpData")]
    public class HeroSkillOpData : IExtensible
    {
        private IExtension extensionObject;
        private int _skillId = (int)0;
        private int _succRate = (int)0;
        [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        public long heroId { get; set; }

        [DefaultValue((int)0)]
        [ProtoMember(2, IsRequired = false, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        /// <summary>
        /// succRate is a plain int with no scale or range checked here; any value, negative ones
        /// included, is written as a varint.
        /// </summary>
        [DefaultValue((int)0)]
        [ProtoMember(3, IsRequired = false, Name = @"succRate", DataFormat = DataFormat.TwosComplement)]
        public int succRate
        {
            get { return _succRate; }
            set { _succRate = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
