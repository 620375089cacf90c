/*
 * Links a character cid and charName to one hero, given as a HeroSimpleData, and a pos value. All
 * four fields are optional: the ints are dropped at 0, charName at "" and heroInfo at null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionRvRHeroInfo: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionRvRHeroInfo")]
    public class UnionRvRHeroInfo : IExtensible
    {
        private IExtension extensionObject;
        private int _cid = (int)0;
        private string _charName = "";
        private HeroSimpleData _heroInfo = null;
        private int _pos = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"charName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string charName
        {
            get { return _charName; }
            set { _charName = value; }
        }
        /// <summary>
        /// Nested HeroSimpleData under tag 0x1A, length-prefixed; it stays null when the field is
        /// absent on read.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"heroInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public HeroSimpleData heroInfo
        {
            get { return _heroInfo; }
            set { _heroInfo = value; }
        }
        /// <summary>
        /// pos uses TwosComplement, so a negative pos takes ten bytes while values from 1 to 127
        /// take one.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// Unknown fields are kept in extensionObject, which is created only on request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
