/*
 * Protobuf message naming a hero by its required heroId, plus two optional int ids, innId and
 * obInnId, each omitted from the output when 0.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace netData
{
    [Serializable, ProtoContract(Name = @"HeroInnOpData")]
    public class HeroInnOpData : IExtensible
    {
        private IExtension extensionObject;
        private int _innId = (int)0;
        private int _obInnId = (int)0;
        /// <summary>
        /// heroId is a long while the other two ids are ints. All three encode as varints under
        /// TwosComplement, so small values stay short on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        public long heroId { get; set; }

        [DefaultValue((int)0)]
        [ProtoMember(2, IsRequired = false, Name = @"innId", DataFormat = DataFormat.TwosComplement)]
        public int innId
        {
            get { return _innId; }
            set { _innId = value; }
        }
        /// <summary>
        /// obInnId has its own backing field and tag 3; nothing here relates its value to innId.
        /// </summary>
        [DefaultValue((int)0)]
        [ProtoMember(3, IsRequired = false, Name = @"obInnId", DataFormat = DataFormat.TwosComplement)]
        public int obInnId
        {
            get { return _obInnId; }
            set { _obInnId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
