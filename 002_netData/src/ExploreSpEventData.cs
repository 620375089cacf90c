/*
 * Carries a long heroId and the ints skillId and getHeroId for protobuf-net; ExploreEventData
 * holds one as its optional spEventData. All three default to 0, are skipped at 0 and read back as
 * 0 when absent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message ExploreSpEventData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ExploreSpEventData")]
    public class ExploreSpEventData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// heroId is a 64-bit varint of up to ten bytes, while getHeroId in field 3 is a 32-bit
        /// int, so a value above 2147483647 cannot be stored there.
        /// </summary>
        private long _heroId = (long)0;
        private int _skillId = (int)0;
        private int _getHeroId = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"getHeroId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int getHeroId
        {
            get { return _getHeroId; }
            set { _getHeroId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
