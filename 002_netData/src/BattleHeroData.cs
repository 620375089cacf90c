/*
 * Defines the protobuf-net message for one hero in battle: its identity, level and star, combat
 * stats, position and facing, four skill lists and hurt modifiers. Each property wraps a private
 * field whose initializer matches its DefaultValue. As a result, a field equal to that default is
 * left off the wire, and a reader that never sees the field still ends with the same value. id and
 * tempID are the only members marked required, and they are written even when zero. Fields with
 * tags this class does not declare are captured by the extension object, so they survive a read
 * followed by a rewrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace netData
{
    /// <summary>
    /// The contract name matters only to schema output; on the wire each member is identified by
    /// the tag number in its ProtoMember attribute. Sender and receiver must therefore agree on
    /// those numbers, not on the property names.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleHeroData")]
    public class BattleHeroData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is the backing field for required tag 1. With no initializer it starts at 0, and
        /// because IsRequired is true a 0 is still sent, as the two bytes 0x08 0x00: the key for
        /// field 1 with wire type 0, then the value.
        /// </summary>
        private long _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Tag 2 is the other required field. Its key byte is 0x10, which is 2 shifted left by 3
        /// with wire type 0, and it is emitted even when the value is zero.
        /// </summary>
        private int _tempID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"tempID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tempID
        {
            get { return _tempID; }
            set { _tempID = value; }
        }
        /// <summary>
        /// Level starts at 1, not 0, and DefaultValue(1) agrees. A level of 1 is omitted on write
        /// and comes back as 1 from the initializer on read, while a level of 0 is written
        /// explicitly. Changing only the initializer or only the attribute would make an omitted
        /// level read back as the wrong number.
        /// </summary>
        private int _lv = 1;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        /// <summary>
        /// star and heroType follow the same rule as lv with a default of 1. A newly constructed
        /// instance therefore holds 1 in all three fields, and none of them is sent until it
        /// differs from 1.
        /// </summary>
        private int _star = 1;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        private int _heroType = 1;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"heroType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int heroType
        {
            get { return _heroType; }
            set { _heroType = value; }
        }
        /// <summary>
        /// The integer stats from maxHp through magicDef default to 0 and are skipped at 0.
        /// TwosComplement means plain varints: a value from 0 to 127 costs one byte after the key,
        /// but any negative value is sign-extended to ten bytes.
        /// </summary>
        private int _maxHp = (int)0;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }
        private int _phyAttack = (int)0;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"phyAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int phyAttack
        {
            get { return _phyAttack; }
            set { _phyAttack = value; }
        }
        private int _phyDef = (int)0;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"phyDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int phyDef
        {
            get { return _phyDef; }
            set { _phyDef = value; }
        }
        private int _magicAttack = (int)0;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"magicAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int magicAttack
        {
            get { return _magicAttack; }
            set { _magicAttack = value; }
        }
        private int _magicDef = (int)0;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"magicDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int magicDef
        {
            get { return _magicDef; }
            set { _magicDef = value; }
        }
        /// <summary>
        /// The float fields use FixedSize, which is wire type 5. A nonzero moveSpeed therefore
        /// always takes 5 bytes: the key 0x5D, which is (11 &lt;&lt; 3) | 5, plus four value bytes.
        /// A value of exactly 0 matches the default and is not written.
        /// </summary>
        private float _moveSpeed = (float)0;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float moveSpeed
        {
            get { return _moveSpeed; }
            set { _moveSpeed = value; }
        }
        private float _attSpeed = (float)0;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"attSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float attSpeed
        {
            get { return _attSpeed; }
            set { _attSpeed = value; }
        }
        private float _attAffect = (float)0;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"attAffect", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float attAffect
        {
            get { return _attAffect; }
            set { _attAffect = value; }
        }
        private float _attRange = (float)0;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"attRange", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float attRange
        {
            get { return _attRange; }
            set { _attRange = value; }
        }
        private float _bulletSpeed = (float)0;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"bulletSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float bulletSpeed
        {
            get { return _bulletSpeed; }
            set { _bulletSpeed = value; }
        }
        /// <summary>
        /// From tag 16 on, the field key no longer fits in one byte. Tag 16 with wire type 0
        /// encodes as 0x80 0x01, so every nonzero value of hit and of each later field carries a
        /// two-byte key.
        /// </summary>
        private int _hit = (int)0;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hit
        {
            get { return _hit; }
            set { _hit = value; }
        }
        private int _dodge = (int)0;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dodge
        {
            get { return _dodge; }
            set { _dodge = value; }
        }
        private int _crit = (int)0;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int crit
        {
            get { return _crit; }
            set { _crit = value; }
        }
        private int _tough = (int)0;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"tough", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tough
        {
            get { return _tough; }
            set { _tough = value; }
        }
        /// <summary>
        /// A null position is not written and reads back as null, because the initializer is null.
        /// Code reading pos or dir from a received message has to handle null when the sender left
        /// them unset.
        /// </summary>
        private MapPointData _pos = null;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MapPointData pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// dir uses the same MapPointData message as pos and follows the same null-when-absent
        /// rule.
        /// </summary>
        private MapPointData _dir = null;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"dir", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MapPointData dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        /// <summary>
        /// These lists are get-only and created with the object, so they are never null.
        /// protobuf-net fills them by adding items to the existing list and writes each element as
        /// its own tag-22 entry in list order. An empty list writes nothing. Deserializing into an
        /// instance that already holds skills adds to them rather than replacing them.
        /// </summary>
        private readonly List<HeroSkillData> _skillList = new List<HeroSkillData>();
        [global::ProtoBuf.ProtoMember(22, Name = @"skillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HeroSkillData> skillList
        {
            get { return _skillList; }
        }

        /// <summary>
        /// passiveList uses the same list handling under tag 23. Passive, attack and halo entries
        /// share the HeroSkillData type, so on the wire they are told apart only by their tag.
        /// </summary>
        private readonly List<HeroSkillData> _passiveList = new List<HeroSkillData>();
        [global::ProtoBuf.ProtoMember(23, Name = @"passiveList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HeroSkillData> passiveList
        {
            get { return _passiveList; }
        }

        private readonly List<HeroSkillData> _attackList = new List<HeroSkillData>();
        [global::ProtoBuf.ProtoMember(24, Name = @"attackList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HeroSkillData> attackList
        {
            get { return _attackList; }
        }

        /// <summary>
        /// mili is a plain integer under tag 25, omitted at 0 like the other counters.
        /// </summary>
        private int _mili = (int)0;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"mili", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mili
        {
            get { return _mili; }
            set { _mili = value; }
        }
        /// <summary>
        /// The name starts as an empty string, and an empty name is not written. A reader that gets
        /// no tag 26 therefore sees an empty string rather than null.
        /// </summary>
        private string _name = ""; 
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _spawnTime = (int)0;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"spawnTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int spawnTime
        {
            get { return _spawnTime; }
            set { _spawnTime = value; }
        }
        private int _own = (int)0;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"own", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int own
        {
            get { return _own; }
            set { _own = value; }
        }
        private int _resurrectTime = (int)0;
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"resurrectTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int resurrectTime
        {
            get { return _resurrectTime; }
            set { _resurrectTime = value; }
        }
        private int _sp = (int)0;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"sp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sp
        {
            get { return _sp; }
            set { _sp = value; }
        }
        /// <summary>
        /// hp is carried separately from maxHp, and nothing in this class keeps it between 0 and
        /// maxHp. Both are omitted at 0, so a hero with zero current hp sends no tag 31 at all.
        /// </summary>
        private int _hp = (int)0;
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        private int _cid = (int)0;
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private int _netWorkType = (int)0;
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"netWorkType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int netWorkType
        {
            get { return _netWorkType; }
            set { _netWorkType = value; }
        }
        /// <summary>
        /// haloList is the fourth HeroSkillData list. Like the others, it exposes the same list
        /// object for the instance's lifetime, so callers add to it rather than assign a new one.
        /// </summary>
        private readonly List<HeroSkillData> _haloList = new List<HeroSkillData>();
        [global::ProtoBuf.ProtoMember(34, Name = @"haloList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HeroSkillData> haloList
        {
            get { return _haloList; }
        }

        /// <summary>
        /// hurt, hurtPer, reduceHurt and reduceHurtPer are independent integers. This class only
        /// carries them and applies none of them, and each is omitted at 0.
        /// </summary>
        private int _hurt = (int)0;
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name = @"hurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hurt
        {
            get { return _hurt; }
            set { _hurt = value; }
        }
        private int _hurtPer = (int)0;
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name = @"hurtPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hurtPer
        {
            get { return _hurtPer; }
            set { _hurtPer = value; }
        }
        private int _reduceHurt = (int)0;
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = @"reduceHurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int reduceHurt
        {
            get { return _reduceHurt; }
            set { _reduceHurt = value; }
        }
        private int _reduceHurtPer = (int)0;
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name = @"reduceHurtPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int reduceHurtPer
        {
            get { return _reduceHurtPer; }
            set { _reduceHurtPer = value; }
        }
        /// <summary>
        /// awoke uses tag 39, the highest here. A new member needs a number not already listed,
        /// because reusing a tag would make peers decode each other's values into the wrong
        /// property.
        /// </summary>
        private int _awoke = (int)0;
        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name = @"awoke", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int awoke
        {
            get { return _awoke; }
            set { _awoke = value; }
        }
        /// <summary>
        /// This field holds fields whose tags this class does not declare, collected during
        /// deserialization, so that writing the object again sends them back out. It stays null
        /// until protobuf-net asks for it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through
        /// IExtensible. Extensible.GetExtensionObject creates the store in extensionObject when
        /// createIfMissing is true. Otherwise it returns what is already there, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
