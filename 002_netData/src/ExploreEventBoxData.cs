/*
 * Holds three int fields, distId, eventId and consumeType, for protobuf-net. Each is optional with
 * default 0, so a 0 is not written and an absent field reads back as 0; the receiver cannot tell
 * the two apart.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message ExploreEventBoxData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ExploreEventBoxData")]
    public class ExploreEventBoxData : IExtensible
    {
        /// <summary>
        /// Stores unknown field numbers met while decoding; Extensible.GetExtensionObject below
        /// creates it only when asked with createIfMissing.
        /// </summary>
        private IExtension extensionObject;
        private int _distId = (int)0;
        private int _eventId = (int)0;
        private int _consumeType = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"distId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int distId
        {
            get { return _distId; }
            set { _distId = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"eventId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int eventId
        {
            get { return _eventId; }
            set { _eventId = value; }
        }
        /// <summary>
        /// Field number 3 must stay unique inside this message; reusing it for another property
        /// would make old data decode into the wrong member.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"consumeType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int consumeType
        {
            get { return _consumeType; }
            set { _consumeType = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
