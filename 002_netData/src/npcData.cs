/*
 * Defines the npcData protobuf-net contract, four int members that npcListData carries as its
 * repeated member 1. All four are IsRequired, so each is written even at 0; an entry with every
 * member at 0 still encodes as eight bytes, one tag and one value byte per member.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message npcData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"npcData")]
    public class npcData : IExtensible
    {
        /// <summary>
        /// Collects payload members numbered above 4, which this class doesn't declare.
        /// </summary>
        private IExtension extensionObject;
        private int _posId = (int)0;
        private int _npcId = (int)0;
        private int _monsterId = (int)0;
        private int _state = (int)0;
        /// <summary>
        /// No DefaultValue attribute here; the field initialiser supplies 0 when a payload lacks
        /// the member.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"posId", DataFormat = DataFormat.TwosComplement)]
        public int posId
        {
            get { return _posId; }
            set { _posId = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"npcId", DataFormat = DataFormat.TwosComplement)]
        public int npcId
        {
            get { return _npcId; }
            set { _npcId = value; }
        }
        [ProtoMember(3, IsRequired = true, Name = @"monsterId", DataFormat = DataFormat.TwosComplement)]
        public int monsterId
        {
            get { return _monsterId; }
            set { _monsterId = value; }
        }
        [ProtoMember(4, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
