/*
 * Describes one union member as seven scalar fields numbered 1 to 7: int cid, lv, fightValue,
 * time, playerId and vip, plus a string name. UnionExamineListData wraps a list of these. Each
 * entry carries only the fields that differ from their defaults, and unknown numbers are kept per
 * instance.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionMemberData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionMemberData")]
    public class UnionMemberData : IExtensible
    {
        private IExtension extensionObject;
        private int _cid = (int)0;
        /// <summary>
        /// name is written as UTF-8 with a length prefix. A null assigned here is skipped on write
        /// and reads back as the initial value.
        /// </summary>
        private string _name = "";
        private int _lv = (int)0;
        /// <summary>
        /// fightValue is a 32-bit int, so it holds at most 2,147,483,647. In C#'s default unchecked
        /// arithmetic, a sum beyond that wraps before it reaches this field, and the negative
        /// result then takes ten bytes on the wire.
        /// </summary>
        private int _fightValue = (int)0;
        /// <summary>
        /// time is an int like the time in TrainingData, not a long like atTime in TitleInfoData.
        /// </summary>
        private int _time = (int)0;
        private int _playerId = (int)0;
        private int _vip = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"fightValue", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int fightValue
        {
            get { return _fightValue; }
            set { _fightValue = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        [ProtoMember(6, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        [ProtoMember(7, IsRequired = false, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }

        /// <summary>
        /// The extension store belongs to each instance, so unknown fields on one member entry are
        /// not shared with the other entries in the same list.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
