/*
 * Carries strategic state as protobuf message StrategicData: two ints, a bool and two repeated
 * StrategicExpData lists. The lists are get-only and created with the object. A reader adds
 * decoded entries to those existing instances, and callers fill them with Add instead of assigning
 * new lists.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message StrategicData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StrategicData")]
    public class StrategicData : IExtensible
    {
        private IExtension extensionObject;
        private int _fatigue = (int)0;
        /// <summary>
        /// Each entry is written as its own length-delimited field 2 record; an empty list writes
        /// nothing, and a reader leaves it empty rather than null.
        /// </summary>
        private readonly List<StrategicExpData> _armyList = new List<StrategicExpData>();
        private readonly List<StrategicExpData> _strategicList = new List<StrategicExpData>();
        private bool _canUse = false;
        private int _clearTime = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"fatigue", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int fatigue
        {
            get { return _fatigue; }
            set { _fatigue = value; }
        }
        [ProtoMember(2, Name = @"armyList", DataFormat = DataFormat.Default)]
        public List<StrategicExpData> armyList
        {
            get { return _armyList; }
        }
        [ProtoMember(3, Name = @"strategicList", DataFormat = DataFormat.Default)]
        public List<StrategicExpData> strategicList
        {
            get { return _strategicList; }
        }
        /// <summary>
        /// canUse goes out as varint 1 only when true; false equals DefaultValue and is omitted.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"canUse", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool canUse
        {
            get { return _canUse; }
            set { _canUse = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"clearTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int clearTime
        {
            get { return _clearTime; }
            set { _clearTime = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
