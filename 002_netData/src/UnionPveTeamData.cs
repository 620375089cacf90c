/*
 * Pairs a headCid with the CharInfoData records of a team, as a protobuf-net message; headCid is
 * omitted when 0 and the team list is written element by element.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionPveTeamData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionPveTeamData")]
    public class UnionPveTeamData : IExtensible
    {
        private IExtension extensionObject;
        private int _headCid = (int)0;
        private readonly List<CharInfoData> _team = new List<CharInfoData>();
        [ProtoMember(1, IsRequired = false, Name = @"headCid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int headCid
        {
            get { return _headCid; }
            set { _headCid = value; }
        }
        /// <summary>
        /// Field 2 entries use tag 0x12; decoding appends to the list created with the object,
        /// which no setter can replace.
        /// </summary>
        [ProtoMember(2, Name = @"team", DataFormat = DataFormat.Default)]
        public List<CharInfoData> team
        {
            get { return _team; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
