/*
 * Describes one explore event for protobuf-net: ints and bools for its ids, state and timing, a
 * repeated list of AwardData and an optional nested ExploreSpEventData. ExploreEventListData and
 * ExploreTeamData both hold lists of this type. Every scalar is skipped when it equals its
 * default, so a fresh instance with no awards writes only fields kept from an earlier decode.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message ExploreEventData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ExploreEventData")]
    public class ExploreEventData : IExtensible
    {
        private IExtension extensionObject;
        private int _id = (int)0;
        private int _distId = (int)0;
        private bool _isFinish = false;
        private bool _isCancel = false;
        private int _data = (int)0;
        private int _levelId = (int)0;
        private int _needTimes = (int)0;
        private int _atTime = (int)0;
        private bool _isSpecial = false;
        /// <summary>
        /// Readonly with no setter, so decoding adds each received AwardData to this same list
        /// rather than replacing it; decoding into an instance that already holds items keeps them.
        /// </summary>
        private readonly List<AwardData> _list = new List<AwardData>();
        private ExploreSpEventData _spEventData = null;
        private int _finishTime = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"distId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int distId
        {
            get { return _distId; }
            set { _distId = value; }
        }
        /// <summary>
        /// Bools use the default varint form: true is the single byte 1, and false equals the
        /// default so it is not sent.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"isFinish", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isFinish
        {
            get { return _isFinish; }
            set { _isFinish = value; }
        }
        /// <summary>
        /// isFinish and isCancel are separate fields, so nothing here stops both from being true at
        /// once.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"isCancel", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isCancel
        {
            get { return _isCancel; }
            set { _isCancel = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"data", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int data
        {
            get { return _data; }
            set { _data = value; }
        }
        [ProtoMember(6, IsRequired = false, Name = @"levelId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int levelId
        {
            get { return _levelId; }
            set { _levelId = value; }
        }
        [ProtoMember(7, IsRequired = false, Name = @"needTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int needTimes
        {
            get { return _needTimes; }
            set { _needTimes = value; }
        }
        [ProtoMember(8, IsRequired = false, Name = @"atTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int atTime
        {
            get { return _atTime; }
            set { _atTime = value; }
        }
        [ProtoMember(9, IsRequired = false, Name = @"isSpecial", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isSpecial
        {
            get { return _isSpecial; }
            set { _isSpecial = value; }
        }
        /// <summary>
        /// Without IsRequired or DefaultValue, each AwardData is written as its own length-prefixed
        /// field 10 entry in list order, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(10, Name = @"list", DataFormat = DataFormat.Default)]
        public List<AwardData> list
        {
            get { return _list; }
        }
        /// <summary>
        /// Null is the default, so no spEventData means field 11 is absent and a reader sees null,
        /// not an empty object; check for null before use.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"spEventData", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ExploreSpEventData spEventData
        {
            get { return _spEventData; }
            set { _spEventData = value; }
        }
        /// <summary>
        /// Like atTime, finishTime is a TwosComplement int, so a 0 cannot be told apart from a
        /// field that was never sent.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = @"finishTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int finishTime
        {
            get { return _finishTime; }
            set { _finishTime = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
