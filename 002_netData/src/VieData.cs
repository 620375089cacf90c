/*
 * Defines the VieData protobuf-net contract and three nested contracts: ShopLogData, VieHeroData
 * and ViePlayerData. A VieData payload carries scalar counters and a list of ViePlayerData
 * entries, each holding its own VieHeroData list. It also carries a ShopLogData list, a list of
 * the separate VieLogData message and an optional TeamData message. Each class keeps its state in
 * private fields behind plain properties and computes nothing; protobuf-net reads and writes them
 * by ProtoMember number, not by property name. Each class also implements IExtensible, so members
 * with undeclared numbers are kept instead of dropped.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message VieData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"VieData")]
    public class VieData : IExtensible
    {
        /// <summary>
        /// Holds payload members whose numbers this class doesn't declare; it stays null until
        /// GetExtensionObject is asked to create it.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Field initialisers match the DefaultValue attributes below. A member absent from the
        /// payload therefore reads back as 0, and protobuf-net can skip writing a member that still
        /// equals 0.
        /// </summary>
        private int _rank = (int)0;
        private int _vieCount = (int)0;
        private int _vieBuyCount = (int)0;
        /// <summary>
        /// The list fields are readonly and their properties have no setter, so deserialising adds
        /// decoded entries to the list this instance already holds; decoding into a filled instance
        /// appends rather than replaces.
        /// </summary>
        private readonly List<VieData.ViePlayerData> _playerList = new List<VieData.ViePlayerData>();
        private readonly List<VieData.ShopLogData> _shopLogList = new List<VieData.ShopLogData>();
        private readonly List<VieLogData> _logList = new List<VieLogData>();
        private int _score = (int)0;
        /// <summary>
        /// Null means no team. With DefaultValue(null), nothing is written for member 8 while it is
        /// null, and a payload without it leaves the property null, so readers check before use.
        /// </summary>
        private TeamData _kuafuTeam = null;
        private int _group = (int)0;
        private int _centerPvpNum = (int)0;
        /// <summary>
        /// TwosComplement writes an int as a plain varint, so small non-negative values take one or
        /// two bytes while any negative value takes ten.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"vieCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int vieCount
        {
            get { return _vieCount; }
            set { _vieCount = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"vieBuyCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int vieBuyCount
        {
            get { return _vieBuyCount; }
            set { _vieBuyCount = value; }
        }
        /// <summary>
        /// Repeated members carry no IsRequired or DefaultValue; an empty list writes nothing and
        /// reads back as the empty list made by the field initialiser.
        /// </summary>
        [ProtoMember(4, Name = @"playerList", DataFormat = DataFormat.Default)]
        public List<VieData.ViePlayerData> playerList
        {
            get { return _playerList; }
        }
        [ProtoMember(5, Name = @"shopLogList", DataFormat = DataFormat.Default)]
        public List<VieData.ShopLogData> shopLogList
        {
            get { return _shopLogList; }
        }
        [ProtoMember(6, Name = @"logList", DataFormat = DataFormat.Default)]
        public List<VieLogData> logList
        {
            get { return _logList; }
        }
        [ProtoMember(7, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        /// <summary>
        /// DataFormat.Default on a class-typed member writes TeamData as a length-prefixed nested
        /// message.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"kuafuTeam", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public TeamData kuafuTeam
        {
            get { return _kuafuTeam; }
            set { _kuafuTeam = value; }
        }
        [ProtoMember(9, IsRequired = false, Name = @"group", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }
        [ProtoMember(10, IsRequired = false, Name = @"centerPvpNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int centerPvpNum
        {
            get { return _centerPvpNum; }
            set { _centerPvpNum = value; }
        }

        /// <summary>
        /// Explicit interface implementation, so this is reached only through an IExtensible
        /// reference. Extensible.GetExtensionObject returns the stored extension, creating it only
        /// when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Nesting only scopes the C# name; on the wire each entry is a length-prefixed message
        /// whose member numbers start again at 1, independent of VieData's numbers.
        /// </summary>
        [Serializable, ProtoContract(Name = @"ShopLogData")]
        public class ShopLogData : IExtensible
        {
            /// <summary>
            /// Each nested class has its own extension slot, so unknown members are kept per entry.
            /// </summary>
            private IExtension extensionObject;
            private int _id = (int)0;
            private int _count = (int)0;
            [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int count
            {
                get { return _count; }
                set { _count = value; }
            }

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }

        /// <summary>
        /// Held in each ViePlayerData.heros list. All five int members default to 0, so an entry
        /// with every member at 0 serialises to an empty message body.
        /// </summary>
        [Serializable, ProtoContract(Name = @"VieHeroData")]
        public class VieHeroData : IExtensible
        {
            private IExtension extensionObject;
            private int _heroId = (int)0;
            private int _star = (int)0;
            private int _pos = (int)0;
            private int _lv = (int)0;
            private int _awoke = (int)0;
            [ProtoMember(1, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int heroId
            {
                get { return _heroId; }
                set { _heroId = value; }
            }
            [ProtoMember(2, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int star
            {
                get { return _star; }
                set { _star = value; }
            }
            [ProtoMember(3, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int pos
            {
                get { return _pos; }
                set { _pos = value; }
            }
            [ProtoMember(4, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int lv
            {
                get { return _lv; }
                set { _lv = value; }
            }
            [ProtoMember(5, IsRequired = false, Name = @"awoke", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int awoke
            {
                get { return _awoke; }
                set { _awoke = value; }
            }

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }

        /// <summary>
        /// One entry of VieData.playerList. Its score member (11) is a separate field from
        /// VieData.score (7), and it carries its own nested heros list.
        /// </summary>
        [Serializable, ProtoContract(Name = @"ViePlayerData")]
        public class ViePlayerData : IExtensible
        {
            private IExtension extensionObject;
            private int _ranking = (int)0;
            /// <summary>
            /// Defaults to the empty string rather than null, matching DefaultValue(""), so an
            /// entry without member 2 reads back as "" and an empty name is not written.
            /// </summary>
            private string _name = "";
            private int _type = (int)0;
            private int _fightValue = (int)0;
            private readonly List<VieData.VieHeroData> _heros = new List<VieData.VieHeroData>();
            /// <summary>
            /// False equals the DefaultValue and is not written; only true travels on the wire.
            /// </summary>
            private bool _canVie = false;
            private int _formationId = (int)0;
            private int _streakCnt = (int)0;
            private int _vip = (int)0;
            private int _cid = (int)0;
            private int _score = (int)0;
            [ProtoMember(1, IsRequired = false, Name = @"ranking", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int ranking
            {
                get { return _ranking; }
                set { _ranking = value; }
            }
            [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }
            [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            [ProtoMember(4, IsRequired = false, Name = @"fightValue", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int fightValue
            {
                get { return _fightValue; }
                set { _fightValue = value; }
            }
            [ProtoMember(5, Name = @"heros", DataFormat = DataFormat.Default)]
            public List<VieData.VieHeroData> heros
            {
                get { return _heros; }
            }
            [ProtoMember(6, IsRequired = false, Name = @"canVie", DataFormat = DataFormat.Default)]
            [DefaultValue(false)]
            public bool canVie
            {
                get { return _canVie; }
                set { _canVie = value; }
            }
            [ProtoMember(7, IsRequired = false, Name = @"formationId", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int formationId
            {
                get { return _formationId; }
                set { _formationId = value; }
            }
            [ProtoMember(8, IsRequired = false, Name = @"streakCnt", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int streakCnt
            {
                get { return _streakCnt; }
                set { _streakCnt = value; }
            }
            [ProtoMember(9, IsRequired = false, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int vip
            {
                get { return _vip; }
                set { _vip = value; }
            }
            [ProtoMember(10, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int cid
            {
                get { return _cid; }
                set { _cid = value; }
            }
            [ProtoMember(11, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int score
            {
                get { return _score; }
                set { _score = value; }
            }

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
    }
}
