/*
 * Pairs a slot position with a hero id in a small protobuf message. The required pos is always
 * written, even at 0, while heroId is omitted when it is 0.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace netData
{
    [Serializable, ProtoContract(Name = @"HeroCombData")]
    public class HeroCombData : IExtensible
    {
        private IExtension extensionObject;
        private long _heroId = (long)0;
        /// <summary>
        /// pos has no backing field or DefaultValue, so it starts at the C# default of 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        public int pos { get; set; }

        [DefaultValue((long)0)]
        [ProtoMember(2, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        public long heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
