/*
 * Protobuf message pairing a required heroId with one optional equipId, which is left off the wire
 * when 0.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace netData
{
    [Serializable, ProtoContract(Name = @"HeroStarUpData")]
    public class HeroStarUpData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Only one equipId fits in a message; HeroData.upStarEquipList holds full EquipData
        /// entries instead. An equipId of 0 and an absent tag 2 read the same.
        /// </summary>
        private long _equipId = (long)0;
        [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        public long heroId { get; set; }

        [DefaultValue((long)0)]
        [ProtoMember(2, IsRequired = false, Name = @"equipId", DataFormat = DataFormat.TwosComplement)]
        public long equipId
        {
            get { return _equipId; }
            set { _equipId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
