/*
 * Carries a battle-result message: star, pveId, money and experience, a list of awards plus one
 * separate award, taskState, battleType and pvpRankChange. No field is required, so a result
 * holding only default values serializes to zero bytes. taskState is the only scalar whose default
 * is -1 rather than 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleResultData")]
    public class BattleResultData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The star property is declared above its backing field. C# allows that, and protobuf-net
        /// orders members by tag number, so the placement changes nothing on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        private int _star = (int)0;
        private int _pveId = (int)0;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pveId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pveId
        {
            get { return _pveId; }
            set { _pveId = value; }
        }
        private int _money = (int)0;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int money
        {
            get { return _money; }
            set { _money = value; }
        }
        /// <summary>
        /// awardList and award travel under separate tags 4 and 5, so a message can carry both,
        /// either or neither. The list is never null, while award is null unless one was sent.
        /// </summary>
        private readonly List<AwardData> _awardList = new List<AwardData>();
        [global::ProtoBuf.ProtoMember(4, Name = @"awardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AwardData> awardList
        {
            get { return _awardList; }
        }

        private AwardData _award = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AwardData award
        {
            get { return _award; }
            set { _award = value; }
        }
        /// <summary>
        /// taskState is -1 in both the initializer and DefaultValue. So -1 is not written, an
        /// absent tag 6 reads back as -1, and 0 is sent explicitly. Any other negative value is
        /// written as a ten-byte varint.
        /// </summary>
        private int _taskState = (int)-1;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"taskState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(-1)]
        public int taskState
        {
            get { return _taskState; }
            set { _taskState = value; }
        }
        private int _battleType = (int)0;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int battleType
        {
            get { return _battleType; }
            set { _battleType = value; }
        }
        private int _exp = (int)0;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// pvpRankChange can hold either sign. A change of 0 is omitted, while a negative change
        /// such as -3 is sent as a ten-byte varint after the key.
        /// </summary>
        private int _pvpRankChange = (int)0;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"pvpRankChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pvpRankChange
        {
            get { return _pvpRankChange; }
            set { _pvpRankChange = value; }
        }
        /// <summary>
        /// This stores unknown fields the same way as the other messages, so a received result can
        /// be written again without losing them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
