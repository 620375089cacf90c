/*
 * Holds one ranking entry as a protobuf-net message: a nested CharInfoData, a long hurt value and
 * an integer rank. charData is null when tag 1 is absent. hurt is long, so values beyond the int
 * range fit, and it is omitted at 0 like rank.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BossRankData")]
    public class BossRankData : global::ProtoBuf.IExtensible
    {
        private CharInfoData _charData = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"charData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CharInfoData charData
        {
            get { return _charData; }
            set { _charData = value; }
        }
        private long _hurt = (long)0;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long hurt
        {
            get { return _hurt; }
            set { _hurt = value; }
        }
        /// <summary>
        /// An entry with rank 0 sends no tag 3. A reader therefore cannot tell an unsent rank from
        /// a rank of 0.
        /// </summary>
        private int _rank = (int)0;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// This preserves fields with undeclared tags across a read and rewrite.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
