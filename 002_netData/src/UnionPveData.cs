/*
 * Carries a union PvE state: a chapter number, an id in teamCid, the FubenTeamChar entries of a
 * team and a timeLeft value. The three ints are optional and dropped at zero, while team is a
 * repeated field written one element at a time.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionPveData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionPveData")]
    public class UnionPveData : IExtensible
    {
        private IExtension extensionObject;
        private int _chapter = (int)0;
        private int _teamCid = (int)0;
        private readonly List<FubenTeamChar> _team = new List<FubenTeamChar>();
        private int _timeLeft = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"chapter", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int chapter
        {
            get { return _chapter; }
            set { _chapter = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"teamCid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int teamCid
        {
            get { return _teamCid; }
            set { _teamCid = value; }
        }
        /// <summary>
        /// Get-only list: protobuf-net adds each decoded FubenTeamChar to the existing instance, so
        /// the list ends up in the order the entries appeared on the wire.
        /// </summary>
        [ProtoMember(3, Name = @"team", DataFormat = DataFormat.Default)]
        public List<FubenTeamChar> team
        {
            get { return _team; }
        }
        /// <summary>
        /// A timeLeft of 0 is not written, so a reader cannot tell zero apart from an absent field.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"timeLeft", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int timeLeft
        {
            get { return _timeLeft; }
            set { _timeLeft = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
