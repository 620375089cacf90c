/*
 * Carries an int type and a list of UnionRvRJoinTeamData; type is omitted at 0 and each team is a
 * separate length-prefixed field 2 entry.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionRvRJoinData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionRvRJoinData")]
    public class UnionRvRJoinData : IExtensible
    {
        private IExtension extensionObject;
        private int _type = (int)0;
        private readonly List<UnionRvRJoinTeamData> _team = new List<UnionRvRJoinTeamData>();
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Get-only list filled in place: a message is built by adding to team, and reading into a
        /// reused instance appends rather than replaces.
        /// </summary>
        [ProtoMember(2, Name = @"team", DataFormat = DataFormat.Default)]
        public List<UnionRvRJoinTeamData> team
        {
            get { return _team; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
