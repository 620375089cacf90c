/*
 * Defines the WifiPlayerData protobuf-net contract, a player record with int members, a name and a
 * HeroData list, which WifiData carries as its repeated member 1. Four int members are marked
 * IsRequired, so protobuf-net writes them even when they are 0. The name is written only when it
 * differs from the empty string.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message WifiPlayerData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WifiPlayerData")]
    public class WifiPlayerData : IExtensible
    {
        private IExtension extensionObject;
        private int _cid = (int)0;
        private string _name = "";
        private int _lv = (int)0;
        private int _fightValue = (int)0;
        private int _playerId = (int)0;
        /// <summary>
        /// HeroData is a separate message type; each list entry is written as its own
        /// length-prefixed member 6.
        /// </summary>
        private readonly List<HeroData> _heros = new List<HeroData>();
        /// <summary>
        /// With IsRequired and no DefaultValue, cid is always written: a cid of 0 still costs a tag
        /// byte and a zero byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        public int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [ProtoMember(3, IsRequired = true, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        [ProtoMember(4, IsRequired = true, Name = @"fightValue", DataFormat = DataFormat.TwosComplement)]
        public int fightValue
        {
            get { return _fightValue; }
            set { _fightValue = value; }
        }
        [ProtoMember(5, IsRequired = true, Name = @"playerId", DataFormat = DataFormat.TwosComplement)]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        [ProtoMember(6, Name = @"heros", DataFormat = DataFormat.Default)]
        public List<HeroData> heros
        {
            get { return _heros; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
