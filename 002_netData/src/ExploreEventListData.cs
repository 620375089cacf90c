/*
 * Wraps a single repeated field of ExploreEventData for protobuf-net; each event is one
 * length-prefixed field 1 entry, so an empty list encodes to nothing.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message ExploreEventListData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ExploreEventListData")]
    public class ExploreEventListData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Never null: the list is created here and only its contents change, including during
        /// decoding.
        /// </summary>
        private readonly List<ExploreEventData> _eventList = new List<ExploreEventData>();
        [ProtoMember(1, Name = @"eventList", DataFormat = DataFormat.Default)]
        public List<ExploreEventData> eventList
        {
            get { return _eventList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
