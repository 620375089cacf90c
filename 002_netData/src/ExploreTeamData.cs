/*
 * Bundles a distId, an optional TeamData, two int times and a list of ExploreEventData for
 * protobuf-net. Its fields 1 and 2 match ExploreMapData's int distId and TeamData team, so the
 * first two fields of both messages have the same layout. Scalars at 0 and a null team are not
 * written.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message ExploreTeamData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ExploreTeamData")]
    public class ExploreTeamData : IExtensible
    {
        private IExtension extensionObject;
        private int _distId = (int)0;
        private TeamData _team = null;
        private int _time = (int)0;
        /// <summary>
        /// Readonly and getter-only, so decoding appends each field 4 entry to this list; callers
        /// fill it with Add because a new list cannot be assigned.
        /// </summary>
        private readonly List<ExploreEventData> _eventList = new List<ExploreEventData>();
        private int _exploreTime = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"distId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int distId
        {
            get { return _distId; }
            set { _distId = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"team", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public TeamData team
        {
            get { return _team; }
            set { _team = value; }
        }
        /// <summary>
        /// time and exploreTime are separate fields 3 and 5, and the code keeps no relation between
        /// them.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        [ProtoMember(4, Name = @"eventList", DataFormat = DataFormat.Default)]
        public List<ExploreEventData> eventList
        {
            get { return _eventList; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"exploreTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int exploreTime
        {
            get { return _exploreTime; }
            set { _exploreTime = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
