/*
 * Reports a hero's id, level and experience as a protobuf message in which every field is
 * optional, unlike HeroData, where id is required.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace netData
{
    [Serializable, ProtoContract(Name = @"HeroLvData")]
    public class HeroLvData : IExtensible
    {
        private IExtension extensionObject;
        private long _id = (long)0;
        /// <summary>
        /// lv starts at 1, and its DefaultValue is also 1, matching HeroData.lv, so level 1 is not
        /// sent and an absent tag 2 decodes as 1.
        /// </summary>
        private int _lv = (int)1;
        private long _exp = (long)0;
        /// <summary>
        /// An id of 0 is omitted like any other default, so a reader cannot tell a zero id from one
        /// that was never set.
        /// </summary>
        [DefaultValue((long)0)]
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        [DefaultValue((int)1)]
        [ProtoMember(2, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        [DefaultValue((long)0)]
        [ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
