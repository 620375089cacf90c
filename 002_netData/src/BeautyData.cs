/*
 * Defines the BeautyData protobuf-net message: six optional integers named id, lv, exp, advanced,
 * fightValue and maxLv. Every field starts at 0 and is skipped on write while it stays 0. Unlike
 * BattleHeroData.lv, a level of 0 is the unsent default here, so a level of 1 is written. The
 * class only holds values and relates none of them to another.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BeautyData")]
    public class BeautyData : global::ProtoBuf.IExtensible
    {
        private int _id = (int)0;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _lv = (int)0;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        private int _exp = (int)0;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _advanced = (int)0;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"advanced", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int advanced
        {
            get { return _advanced; }
            set { _advanced = value; }
        }
        private int _fightValue = (int)0;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"fightValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fightValue
        {
            get { return _fightValue; }
            set { _fightValue = value; }
        }
        /// <summary>
        /// maxLv is a separate field with no check against lv. A reader whose message lacks tag 6
        /// leaves maxLv at 0 whatever lv says.
        /// </summary>
        private int _maxLv = (int)0;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"maxLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxLv
        {
            get { return _maxLv; }
            set { _maxLv = value; }
        }
        /// <summary>
        /// This holds fields with undeclared tags, so they survive a round trip through this class.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
