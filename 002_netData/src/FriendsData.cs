/*
 * Holds two lists of FriendData for protobuf-net, friendList in field 1 and requestList in field
 * 2. Both are created up front with no setter, so they are never null, and decoding appends each
 * received entry.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message FriendsData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FriendsData")]
    public class FriendsData : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<FriendData> _friendList = new List<FriendData>();
        private readonly List<FriendData> _requestList = new List<FriendData>();
        /// <summary>
        /// Both lists hold the same type, so only the field number tells which list an encoded
        /// friend belongs to.
        /// </summary>
        [ProtoMember(1, Name = @"friendList", DataFormat = DataFormat.Default)]
        public List<FriendData> friendList
        {
            get { return _friendList; }
        }
        [ProtoMember(2, Name = @"requestList", DataFormat = DataFormat.Default)]
        public List<FriendData> requestList
        {
            get { return _requestList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
