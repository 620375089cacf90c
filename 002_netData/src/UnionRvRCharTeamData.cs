/*
 * Describes one RvR team: a headerCid, the members as UnionRvRTeamCharData, an isSelf flag, and
 * the UnionRvRHeroInfo entries for the team. Both lists are get-only and repeated, while the int
 * and the bool are optional and skipped at their defaults.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionRvRCharTeamData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionRvRCharTeamData")]
    public class UnionRvRCharTeamData : IExtensible
    {
        private IExtension extensionObject;
        private int _headerCid = (int)0;
        private readonly List<UnionRvRTeamCharData> _charList = new List<UnionRvRTeamCharData>();
        private bool _isSelf = false;
        private readonly List<UnionRvRHeroInfo> _heros = new List<UnionRvRHeroInfo>();
        [ProtoMember(1, IsRequired = false, Name = @"headerCid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int headerCid
        {
            get { return _headerCid; }
            set { _headerCid = value; }
        }
        /// <summary>
        /// Field 2 and field 4 are independent lists; nothing in this class keeps charList and
        /// heros at the same length or in matching order.
        /// </summary>
        [ProtoMember(2, Name = @"charList", DataFormat = DataFormat.Default)]
        public List<UnionRvRTeamCharData> charList
        {
            get { return _charList; }
        }
        /// <summary>
        /// isSelf is written only when true, as tag 0x18 followed by 01.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"isSelf", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isSelf
        {
            get { return _isSelf; }
            set { _isSelf = value; }
        }
        [ProtoMember(4, Name = @"heros", DataFormat = DataFormat.Default)]
        public List<UnionRvRHeroInfo> heros
        {
            get { return _heros; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
