/*
 * Carries two hero line-ups as protobuf message TeamData, named pveTeam and pvpTeam. Each is a
 * repeated list of the nested TeamHeroData message, which pairs a heroId with a pos. The lists are
 * get-only, so both callers and readers fill them in place.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TeamData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TeamData")]
    public class TeamData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// An empty list writes nothing, so an empty pveTeam and one never sent look the same to a
        /// reader.
        /// </summary>
        private readonly List<TeamData.TeamHeroData> _pveTeam = new List<TeamData.TeamHeroData>();
        private readonly List<TeamData.TeamHeroData> _pvpTeam = new List<TeamData.TeamHeroData>();
        [ProtoMember(1, Name = @"pveTeam", DataFormat = DataFormat.Default)]
        public List<TeamData.TeamHeroData> pveTeam
        {
            get { return _pveTeam; }
        }
        [ProtoMember(2, Name = @"pvpTeam", DataFormat = DataFormat.Default)]
        public List<TeamData.TeamHeroData> pvpTeam
        {
            get { return _pvpTeam; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// TeamHeroData is its own message, named TeamHeroData, with its own extension store;
        /// nesting it in TeamData only scopes the C# name.
        /// </summary>
        [Serializable, ProtoContract(Name = @"TeamHeroData")]
        public class TeamHeroData : IExtensible
        {
            private IExtension extensionObject;
            private long _heroId = (long)0;
            private int _pos = (int)0;
            /// <summary>
            /// heroId is required and written each time; pos is skipped while 0, so a hero at pos 0
            /// with heroId 12 sends only 0x08 0x0C.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
            public long heroId
            {
                get { return _heroId; }
                set { _heroId = value; }
            }
            [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int pos
            {
                get { return _pos; }
                set { _pos = value; }
            }

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
    }
}
