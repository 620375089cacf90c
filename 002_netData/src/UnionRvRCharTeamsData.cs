/*
 * Groups several UnionRvRCharTeamData teams under one int type. The team list is field 1 and type
 * is field 2, and protobuf readers accept the fields in either order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionRvRCharTeamsData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionRvRCharTeamsData")]
    public class UnionRvRCharTeamsData : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<UnionRvRCharTeamData> _team = new List<UnionRvRCharTeamData>();
        private int _type = (int)0;
        /// <summary>
        /// Each team goes out as its own length-prefixed field 1 entry.
        /// </summary>
        [ProtoMember(1, Name = @"team", DataFormat = DataFormat.Default)]
        public List<UnionRvRCharTeamData> team
        {
            get { return _team; }
        }
        /// <summary>
        /// A type of 0 writes no bytes, so a message with type 0 and no teams is empty on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
