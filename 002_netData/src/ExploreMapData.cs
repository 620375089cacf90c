/*
 * Pairs an int distId with an optional nested TeamData for protobuf-net. A null team writes no
 * field 2 and reads back as null; a distId of 0 is likewise omitted.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message ExploreMapData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ExploreMapData")]
    public class ExploreMapData : IExtensible
    {
        private IExtension extensionObject;
        private int _distId = (int)0;
        private TeamData _team = null;
        [ProtoMember(1, IsRequired = false, Name = @"distId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int distId
        {
            get { return _distId; }
            set { _distId = value; }
        }
        /// <summary>
        /// TeamData is encoded as a length-prefixed sub-message, and its own defaults decide what
        /// goes inside.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"team", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public TeamData team
        {
            get { return _team; }
            set { _team = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
