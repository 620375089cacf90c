/*
 * Pairs a required heroId with a star value in a protobuf message; star is skipped on write when
 * it is 0.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace netData
{
    [Serializable, ProtoContract(Name = @"HeroStarData")]
    public class HeroStarData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// star defaults to 0 here, whereas HeroData.star starts at 1, so a missing tag decodes
        /// differently in the two types.
        /// </summary>
        private int _star = (int)0;
        [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        public long heroId { get; set; }

        [DefaultValue((int)0)]
        [ProtoMember(2, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
