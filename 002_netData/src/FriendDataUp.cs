/*
 * Carries one friend change for protobuf-net: two optional FriendData messages, addData and
 * addRequestData, and two int ids, delFriendId and delRequestId. Null messages and zero ids are
 * not written, so a reader sees only the parts that were set. Nothing here stops several of them
 * from being set at once.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message FriendDataUp: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FriendDataUp")]
    public class FriendDataUp : IExtensible
    {
        private IExtension extensionObject;
        private FriendData _addData = null;
        private FriendData _addRequestData = null;
        /// <summary>
        /// 0 is the default and is never sent, so a delFriendId of 0 cannot be told apart from an
        /// absent field 3.
        /// </summary>
        private int _delFriendId = (int)0;
        private int _delRequestId = (int)0;
        /// <summary>
        /// The nested FriendData still carries its own required id and is written as a
        /// length-prefixed sub-message.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"addData", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public FriendData addData
        {
            get { return _addData; }
            set { _addData = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"addRequestData", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public FriendData addRequestData
        {
            get { return _addRequestData; }
            set { _addRequestData = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"delFriendId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int delFriendId
        {
            get { return _delFriendId; }
            set { _delFriendId = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"delRequestId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int delRequestId
        {
            get { return _delRequestId; }
            set { _delRequestId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
