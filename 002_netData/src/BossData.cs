/*
 * Describes a boss as a protobuf-net message: name, current and maximum hp, a hurt total, myRank,
 * worshipLv, two timers, identifiers, charNum and a list of ranking groups. Data nests from
 * BossData to BossRankGroupData, each with a group number and its BossRankData list. Each
 * BossRankData in turn carries a CharInfoData with hurt and rank values. All members are optional.
 * Scalars are omitted at 0, name is omitted as an empty string, and the group list writes nothing
 * when empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BossData")]
    public class BossData : global::ProtoBuf.IExtensible
    {
        private string _name = ""; 
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// bossHp, bossMaxHp and hurt are long rather than int, so values above 2,147,483,647 fit.
        /// They are still varints, so small values stay small; for example, 300 takes two bytes,
        /// 0xAC 0x02, after the key.
        /// </summary>
        private long _bossHp = (long)0;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"bossHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long bossHp
        {
            get { return _bossHp; }
            set { _bossHp = value; }
        }
        private long _bossMaxHp = (long)0;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"bossMaxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long bossMaxHp
        {
            get { return _bossMaxHp; }
            set { _bossMaxHp = value; }
        }
        private int _worshipLv = (int)0;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"worshipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int worshipLv
        {
            get { return _worshipLv; }
            set { _worshipLv = value; }
        }
        /// <summary>
        /// This hurt total and each BossRankData.hurt are separate fields. Nothing in these classes
        /// sums one into the other.
        /// </summary>
        private long _hurt = (long)0;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"hurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long hurt
        {
            get { return _hurt; }
            set { _hurt = value; }
        }
        private int _myRank = (int)0;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myRank
        {
            get { return _myRank; }
            set { _myRank = value; }
        }
        /// <summary>
        /// Groups are nested messages under tag 7, each written as a length-prefixed entry in list
        /// order. Decoded groups are added to this existing list, so reading into a reused instance
        /// keeps the earlier groups as well.
        /// </summary>
        private readonly List<BossRankGroupData> _rankGroupList = new List<BossRankGroupData>();
        [global::ProtoBuf.ProtoMember(7, Name = @"rankGroupList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BossRankGroupData> rankGroupList
        {
            get { return _rankGroupList; }
        }

        /// <summary>
        /// reviveTime and limitTime are plain integers with no unit fixed by this class. Both
        /// default to 0 and are omitted at 0.
        /// </summary>
        private int _reviveTime = (int)0;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"reviveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int reviveTime
        {
            get { return _reviveTime; }
            set { _reviveTime = value; }
        }
        private int _limitTime = (int)0;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"limitTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int limitTime
        {
            get { return _limitTime; }
            set { _limitTime = value; }
        }
        private int _bossId = (int)0;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"bossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bossId
        {
            get { return _bossId; }
            set { _bossId = value; }
        }
        /// <summary>
        /// This group value and BossRankGroupData.group are distinct fields. Nothing here ties one
        /// to the other or to the contents of rankGroupList.
        /// </summary>
        private int _group = (int)0;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }
        private int _bossIndex = (int)0;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"bossIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bossIndex
        {
            get { return _bossIndex; }
            set { _bossIndex = value; }
        }
        /// <summary>
        /// charNum is an optional integer under tag 13, omitted at 0.
        /// </summary>
        private int _charNum = (int)0;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"charNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int charNum
        {
            get { return _charNum; }
            set { _charNum = value; }
        }
        /// <summary>
        /// This keeps fields with unknown tags so that rewriting a received boss message preserves
        /// them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
