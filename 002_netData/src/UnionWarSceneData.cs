/*
 * Describes a union war scene: a string sceneId, a settleTime, the WarCityData cities, the
 * WarRoadTeamData teams on roads, and a cityId. The two lists are repeated fields owned by the
 * object, and the scalars are optional fields dropped at their defaults.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionWarSceneData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionWarSceneData")]
    public class UnionWarSceneData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// sceneId is a string rather than an int; "" is the default and is not written.
        /// </summary>
        private string _sceneId = "";
        private int _settleTime = (int)0;
        private readonly List<WarCityData> _cityList = new List<WarCityData>();
        private readonly List<WarRoadTeamData> _roadTeams = new List<WarRoadTeamData>();
        private int _cityId = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"sceneId", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string sceneId
        {
            get { return _sceneId; }
            set { _sceneId = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"settleTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int settleTime
        {
            get { return _settleTime; }
            set { _settleTime = value; }
        }
        /// <summary>
        /// cityList (field 3) and roadTeams (field 4) are encoded one element per entry, and
        /// protobuf-net writes them in field order, cities before road teams.
        /// </summary>
        [ProtoMember(3, Name = @"cityList", DataFormat = DataFormat.Default)]
        public List<WarCityData> cityList
        {
            get { return _cityList; }
        }
        [ProtoMember(4, Name = @"roadTeams", DataFormat = DataFormat.Default)]
        public List<WarRoadTeamData> roadTeams
        {
            get { return _roadTeams; }
        }
        /// <summary>
        /// A cityId of 0 is the default and is sent as nothing.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"cityId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
