/*
 * Carries a talent as protobuf message TalentData: an id, a repeated list of TalentAttrData, and
 * an optional HeroSkillData message that stays null when it is not sent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TalentData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TalentData")]
    public class TalentData : IExtensible
    {
        private IExtension extensionObject;
        private int _id = (int)0;
        /// <summary>
        /// attrList is readonly and get-only, so decoded entries are appended to it; merging data
        /// into an instance that already holds entries adds to them instead of replacing them.
        /// </summary>
        private readonly List<TalentAttrData> _attrList = new List<TalentAttrData>();
        private HeroSkillData _skill = null;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, Name = @"attrList", DataFormat = DataFormat.Default)]
        public List<TalentAttrData> attrList
        {
            get { return _attrList; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"skill", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public HeroSkillData skill
        {
            get { return _skill; }
            set { _skill = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
