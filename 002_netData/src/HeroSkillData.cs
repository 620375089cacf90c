/*
 * Protobuf message for a single skill: a required skillId, optional lv and cd that are omitted at
 * 0, and a repeated bool list. HeroData uses it for its skill, passive and innate lists.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    [Serializable, ProtoContract(Name = @"HeroSkillData")]
    public class HeroSkillData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// lv here defaults to 0, unlike HeroData.lv, which defaults to 1.
        /// </summary>
        private int _lv = (int)0;
        private int _cd = (int)0;

        /// <summary>
        /// Each bool goes out as its own tagged field, since IsPacked is not set. The list is
        /// readonly, and deserialization appends to it.
        /// </summary>
        private readonly List<bool> _upLogList = new List<bool>();
        [ProtoMember(1, IsRequired = true, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
        public int skillId { get; set; }

        [DefaultValue((int)0)]
        [ProtoMember(2, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(3, IsRequired = false, Name = @"cd", DataFormat = DataFormat.TwosComplement)]
        public int cd
        {
            get { return _cd; }
            set { _cd = value; }
        }
        [ProtoMember(4, Name = @"upLogList", DataFormat = DataFormat.Default)]
        public List<bool> upLogList
        {
            get { return _upLogList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
