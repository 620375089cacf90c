/*
 * Describes one hero as a protobuf-net message: two required identifiers, twenty-two optional
 * scalar stats and counters, and eight repeated lists of ints or of other messages such as
 * HeroEquipData, HeroSkillData, HeroCombData, EquipData and TalentData. Each scalar sits in a
 * backing field initialized to the same value as its DefaultValue attribute. The serializer
 * therefore skips any field still at its default, and a reader that sees no such field keeps that
 * same value. The lists are readonly with getters only, so deserialization appends into them.
 * HerosData groups these objects into added and updated lists.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    [Serializable, ProtoContract(Name = @"HeroData")]
    public class HeroData : IExtensible
    {
        /// <summary>
        /// Holds fields with tags this contract does not declare, so they survive a decode and
        /// re-encode.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// lv starts at 1, matching DefaultValue(1), so a level-1 hero sends no tag 3 and the
        /// reader's initializer restores 1. If only one of the two were changed, for example the
        /// initializer to 0, an omitted field would decode as 0 although 1 was sent.
        /// </summary>
        private int _lv = (int)1;
        private long _exp = (long)0;
        /// <summary>
        /// star also starts at 1 for the same reason as lv; a hero with star 1 is written without
        /// tag 5.
        /// </summary>
        private int _star = (int)1;
        private int _fightValue = (int)0;
        private int _maxHp = (int)0;
        private int _phyAttack = (int)0;
        private int _phyDef = (int)0;
        private int _magicAttack = (int)0;
        private int _magicDef = (int)0;
        private int _moveSpeed = (int)0;
        private int _attSpeed = (int)0;
        private int _attRange = (int)0;
        private int _hit = (int)0;
        private int _dodge = (int)0;
        private int _crit = (int)0;
        private int _tough = (int)0;
        /// <summary>
        /// isLock false is the default and is not written; only a locked hero carries tag 19.
        /// </summary>
        private bool _isLock = false;
        /// <summary>
        /// Every list field is created once here and never reassigned; protobuf-net reaches it
        /// through the getter and adds decoded items to it.
        /// </summary>
        private readonly List<HeroEquipData> _equipList = new List<HeroEquipData>();
        private readonly List<HeroSkillData> _skillList = new List<HeroSkillData>();
        private readonly List<HeroCombData> _combList = new List<HeroCombData>();
        /// <summary>
        /// passiveList and innateList reuse HeroSkillData, so each entry has the same required
        /// skillId and the same lv, cd and upLogList fields as skillList.
        /// </summary>
        private readonly List<HeroSkillData> _passiveList = new List<HeroSkillData>();
        private readonly List<HeroSkillData> _innateList = new List<HeroSkillData>();
        private readonly List<int> _innateCarryList = new List<int>();
        /// <summary>
        /// Holds full EquipData messages, unlike HeroStarUpData, which names a single piece of
        /// equipment by equipId.
        /// </summary>
        private readonly List<EquipData> _upStarEquipList = new List<EquipData>();
        /// <summary>
        /// hp is tag 27 and defaults to 0 on its own; no code here keeps it within maxHp.
        /// </summary>
        private int _hp = (int)0;
        private readonly List<TalentData> _talentList = new List<TalentData>();
        private int _talentPoint = (int)0;
        private int _talentResetCnt = (int)0;
        private int _awoke = (int)0;
        private int _position = (int)0;
        /// <summary>
        /// Required: id is always written, even when 0. Like tempID, it has no backing field and so
        /// starts at 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public long id { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"tempID", DataFormat = DataFormat.TwosComplement)]
        public int tempID { get; set; }

        [DefaultValue((int)1)]
        [ProtoMember(3, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        [DefaultValue((long)0)]
        [ProtoMember(4, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        [DefaultValue((int)1)]
        [ProtoMember(5, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        /// <summary>
        /// fightValue and the stat fields below all default to 0, so a freshly built hero sends
        /// only the values that were actually set.
        /// </summary>
        [DefaultValue((int)0)]
        [ProtoMember(6, IsRequired = false, Name = @"fightValue", DataFormat = DataFormat.TwosComplement)]
        public int fightValue
        {
            get { return _fightValue; }
            set { _fightValue = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(7, IsRequired = false, Name = @"maxHp", DataFormat = DataFormat.TwosComplement)]
        public int maxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(8, IsRequired = false, Name = @"phyAttack", DataFormat = DataFormat.TwosComplement)]
        public int phyAttack
        {
            get { return _phyAttack; }
            set { _phyAttack = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(9, IsRequired = false, Name = @"phyDef", DataFormat = DataFormat.TwosComplement)]
        public int phyDef
        {
            get { return _phyDef; }
            set { _phyDef = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(10, IsRequired = false, Name = @"magicAttack", DataFormat = DataFormat.TwosComplement)]
        public int magicAttack
        {
            get { return _magicAttack; }
            set { _magicAttack = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(11, IsRequired = false, Name = @"magicDef", DataFormat = DataFormat.TwosComplement)]
        public int magicDef
        {
            get { return _magicDef; }
            set { _magicDef = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(12, IsRequired = false, Name = @"moveSpeed", DataFormat = DataFormat.TwosComplement)]
        public int moveSpeed
        {
            get { return _moveSpeed; }
            set { _moveSpeed = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(13, IsRequired = false, Name = @"attSpeed", DataFormat = DataFormat.TwosComplement)]
        public int attSpeed
        {
            get { return _attSpeed; }
            set { _attSpeed = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(14, IsRequired = false, Name = @"attRange", DataFormat = DataFormat.TwosComplement)]
        public int attRange
        {
            get { return _attRange; }
            set { _attRange = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(15, IsRequired = false, Name = @"hit", DataFormat = DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit; }
            set { _hit = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(16, IsRequired = false, Name = @"dodge", DataFormat = DataFormat.TwosComplement)]
        public int dodge
        {
            get { return _dodge; }
            set { _dodge = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(17, IsRequired = false, Name = @"crit", DataFormat = DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit; }
            set { _crit = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(18, IsRequired = false, Name = @"tough", DataFormat = DataFormat.TwosComplement)]
        public int tough
        {
            get { return _tough; }
            set { _tough = value; }
        }
        [DefaultValue(false)]
        [ProtoMember(19, IsRequired = false, Name = @"isLock", DataFormat = DataFormat.Default)]
        public bool isLock
        {
            get { return _isLock; }
            set { _isLock = value; }
        }
        /// <summary>
        /// Each HeroEquipData in the list is written as its own length-delimited entry under tag
        /// 20; an empty list writes nothing.
        /// </summary>
        [ProtoMember(20, Name = @"equipList", DataFormat = DataFormat.Default)]
        public List<HeroEquipData> equipList
        {
            get { return _equipList; }
        }

        [ProtoMember(21, Name = @"skillList", DataFormat = DataFormat.Default)]
        public List<HeroSkillData> skillList
        {
            get { return _skillList; }
        }

        [ProtoMember(22, Name = @"combList", DataFormat = DataFormat.Default)]
        public List<HeroCombData> combList
        {
            get { return _combList; }
        }

        [ProtoMember(23, Name = @"passiveList", DataFormat = DataFormat.Default)]
        public List<HeroSkillData> passiveList
        {
            get { return _passiveList; }
        }

        [ProtoMember(24, Name = @"innateList", DataFormat = DataFormat.Default)]
        public List<HeroSkillData> innateList
        {
            get { return _innateList; }
        }

        /// <summary>
        /// Plain ints under tag 25. Since IsPacked is not set, each element is written as its own
        /// tagged varint, e.g. three items give three tag-25 fields.
        /// </summary>
        [ProtoMember(25, Name = @"innateCarryList", DataFormat = DataFormat.TwosComplement)]
        public List<int> innateCarryList
        {
            get { return _innateCarryList; }
        }

        [ProtoMember(26, Name = @"upStarEquipList", DataFormat = DataFormat.Default)]
        public List<EquipData> upStarEquipList
        {
            get { return _upStarEquipList; }
        }

        [DefaultValue((int)0)]
        [ProtoMember(27, IsRequired = false, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        /// <summary>
        /// Talent entries are nested TalentData messages; talentPoint and talentResetCnt below are
        /// separate counters that this class does not derive from the list.
        /// </summary>
        [ProtoMember(28, Name = @"talentList", DataFormat = DataFormat.Default)]
        public List<TalentData> talentList
        {
            get { return _talentList; }
        }

        [DefaultValue((int)0)]
        [ProtoMember(29, IsRequired = false, Name = @"talentPoint", DataFormat = DataFormat.TwosComplement)]
        public int talentPoint
        {
            get { return _talentPoint; }
            set { _talentPoint = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(30, IsRequired = false, Name = @"talentResetCnt", DataFormat = DataFormat.TwosComplement)]
        public int talentResetCnt
        {
            get { return _talentResetCnt; }
            set { _talentResetCnt = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(31, IsRequired = false, Name = @"awoke", DataFormat = DataFormat.TwosComplement)]
        public int awoke
        {
            get { return _awoke; }
            set { _awoke = value; }
        }
        /// <summary>
        /// position is the highest tag, 32; a new field would need an unused tag number to stay
        /// compatible with older readers.
        /// </summary>
        [DefaultValue((int)0)]
        [ProtoMember(32, IsRequired = false, Name = @"position", DataFormat = DataFormat.TwosComplement)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Same lazy extension hook as the other messages; unknown tags read into this hero are
            // stored here.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
