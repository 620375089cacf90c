/*
 * Protobuf message linking a required heroId to an optional combHeroId. A combHeroId of 0 matches
 * the default and is not serialized, so readers see 0 either way.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace netData
{
    [Serializable, ProtoContract(Name = @"HeroCombSetData")]
    public class HeroCombSetData : IExtensible
    {
        private IExtension extensionObject;
        private long _combHeroId = (long)0;
        /// <summary>
        /// Here tag 1 carries heroId, while in HeroCombData heroId is tag 2; only the tag numbers,
        /// not the names, must match the peer's contract.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        public long heroId { get; set; }

        [DefaultValue((long)0)]
        [ProtoMember(2, IsRequired = false, Name = @"combHeroId", DataFormat = DataFormat.TwosComplement)]
        public long combHeroId
        {
            get { return _combHeroId; }
            set { _combHeroId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
