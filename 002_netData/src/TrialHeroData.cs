/*
 * Holds a long heroId, an int hp and a repeated skill field of HeroSkillData messages as fields 1
 * to 3. TrialData's heros list carries these, so each hero brings its own nested skill list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TrialHeroData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TrialHeroData")]
    public class TrialHeroData : IExtensible
    {
        private IExtension extensionObject;
        private long _heroId = (long)0;
        /// <summary>
        /// hp is a 32-bit int under TwosComplement, so a negative value is sign-extended and takes
        /// ten bytes on the wire.
        /// </summary>
        private int _hp = (int)0;
        /// <summary>
        /// The skill list is never null and has no setter. Decoded entries are appended through the
        /// getter, and an empty list adds no bytes to the hero entry.
        /// </summary>
        private readonly List<HeroSkillData> _skill = new List<HeroSkillData>();
        [ProtoMember(1, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        [ProtoMember(3, Name = @"skill", DataFormat = DataFormat.Default)]
        public List<HeroSkillData> skill
        {
            get { return _skill; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
