/*
 * Carries one hero's team view as protobuf message TeamHeroInfoData, with a required tempID, hp
 * and maxHp ints, and a long id.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TeamHeroInfoData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TeamHeroInfoData")]
    public class TeamHeroInfoData : IExtensible
    {
        private IExtension extensionObject;
        private int _tempID = (int)0;
        private int _hp = (int)0;
        private int _maxHp = (int)0;
        private long _id = (long)0;
        /// <summary>
        /// tempID is required and written every time, even when 0; hp, maxHp and id are skipped
        /// while 0, so a hero with 0 hp sends no hp field and reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"tempID", DataFormat = DataFormat.TwosComplement)]
        public int tempID
        {
            get { return _tempID; }
            set { _tempID = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"maxHp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int maxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }
        /// <summary>
        /// id is field 4 and is a long, unlike tempID; as a varint, values below 128 take one byte,
        /// so an id of 100 is sent as 0x20 0x64.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
