/*
 * Describes a friend for protobuf-net: a required int id, name, player and ranking numbers, an
 * online flag, two account strings and a list of the nested TeamHeroData. FriendsData and
 * FriendDataUp both carry this type. id is always written, every other scalar is left off at its
 * default, and pveTeam writes one sub-message per hero. TeamHeroData numbers its own fields from
 * 1, and these do not clash with the outer ones.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message FriendData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FriendData")]
    public class FriendData : IExtensible
    {
        /// <summary>
        /// Holds unknown fields of FriendData only; each TeamHeroData keeps its own.
        /// </summary>
        private IExtension extensionObject;
        private int _id = (int)0;
        private string _name = "";
        private int _playerId = (int)0;
        private int _fightValue = (int)0;
        private int _vip = (int)0;
        /// <summary>
        /// Holds the nested TeamHeroData type declared below; the list is created here and never
        /// reassigned, so decoding appends to it.
        /// </summary>
        private readonly List<FriendData.TeamHeroData> _pveTeam = new List<FriendData.TeamHeroData>();
        private int _rank = (int)0;
        private bool _isOnline = false;
        private string _facebook = "";
        private string _pspAccName = "";
        /// <summary>
        /// Required, so id is written even at 0 and every encoded FriendData carries field 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"fightValue", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int fightValue
        {
            get { return _fightValue; }
            set { _fightValue = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        /// <summary>
        /// Each hero is encoded as a length-prefixed field 6 entry in list order; an empty team
        /// sends nothing.
        /// </summary>
        [ProtoMember(6, Name = @"pveTeam", DataFormat = DataFormat.Default)]
        public List<FriendData.TeamHeroData> pveTeam
        {
            get { return _pveTeam; }
        }
        [ProtoMember(7, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// false is the default and is not sent, so an absent field 8 reads back as false.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"isOnline", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isOnline
        {
            get { return _isOnline; }
            set { _isOnline = value; }
        }
        [ProtoMember(9, IsRequired = false, Name = @"facebook", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string facebook
        {
            get { return _facebook; }
            set { _facebook = value; }
        }
        [ProtoMember(10, IsRequired = false, Name = @"pspAccName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string pspAccName
        {
            get { return _pspAccName; }
            set { _pspAccName = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Nested message whose field numbers start again at 1 in its own scope; heroId and tempID
        /// are required, star defaults to 1 and the rest default to 0.
        /// </summary>
        [Serializable, ProtoContract(Name = @"TeamHeroData")]
        public class TeamHeroData : IExtensible
        {
            private IExtension extensionObject;
            private long _heroId = (long)0;
            private int _tempID = (int)0;
            /// <summary>
            /// star starts at 1, matching DefaultValue(1) below: a star of 1 is not written and an
            /// absent field 3 reads back as 1, while a 0 is sent as a real value.
            /// </summary>
            private int _star = (int)1;
            private int _fightValue = (int)0;
            private int _awoke = (int)0;
            /// <summary>
            /// heroId and tempID are both required, so a hero entry always carries fields 1 and 2
            /// even when they are 0.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
            public long heroId
            {
                get { return _heroId; }
                set { _heroId = value; }
            }
            [ProtoMember(2, IsRequired = true, Name = @"tempID", DataFormat = DataFormat.TwosComplement)]
            public int tempID
            {
                get { return _tempID; }
                set { _tempID = value; }
            }
            [ProtoMember(3, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)1)]
            public int star
            {
                get { return _star; }
                set { _star = value; }
            }
            /// <summary>
            /// This fightValue is the hero's own field 4 and is independent of the outer
            /// FriendData.fightValue, which is field 4 of the parent.
            /// </summary>
            [ProtoMember(4, IsRequired = false, Name = @"fightValue", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int fightValue
            {
                get { return _fightValue; }
                set { _fightValue = value; }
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
    }
}
