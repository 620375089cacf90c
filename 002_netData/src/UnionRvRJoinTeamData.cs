/*
 * Lists a team by a headerCid and a charList of int values. Unlike the other lists in these
 * messages, charList holds scalars rather than nested messages.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionRvRJoinTeamData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionRvRJoinTeamData")]
    public class UnionRvRJoinTeamData : IExtensible
    {
        private IExtension extensionObject;
        private int _headerCid = (int)0;
        private readonly List<int> _charList = new List<int>();
        [ProtoMember(1, IsRequired = false, Name = @"headerCid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int headerCid
        {
            get { return _headerCid; }
            set { _headerCid = value; }
        }
        /// <summary>
        /// Not packed: each int is its own tag 0x10 plus a varint, so the list [5, 7] becomes 10 05
        /// 10 07.
        /// </summary>
        [ProtoMember(2, Name = @"charList", DataFormat = DataFormat.TwosComplement)]
        public List<int> charList
        {
            get { return _charList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
