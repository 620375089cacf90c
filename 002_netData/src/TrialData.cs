/*
 * Gathers the state of one trial in a single message. It holds the int counters score, phase,
 * wave, killNum, chapId, cnt and passPhase, the bool battleing, and three repeated fields of
 * nested TrialHeroData, TrialBuffData and RankCharData messages. Field numbers 1 to 11 set the
 * wire order, and since all are below 16, each tag fits in one byte. protobuf-net fills the three
 * lists through their getters, and scalars equal to their defaults are skipped on write.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TrialData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TrialData")]
    public class TrialData : IExtensible
    {
        private IExtension extensionObject;
        private int _score = (int)0;
        private int _phase = (int)0;
        private int _wave = (int)0;
        /// <summary>
        /// Each list is created with the object and has no setter, so it is never null. Reading
        /// into an instance that already holds entries appends the decoded ones after them, so the
        /// lists must be cleared first if their contents are to be replaced.
        /// </summary>
        private readonly List<TrialHeroData> _heros = new List<TrialHeroData>();
        private readonly List<TrialBuffData> _buffs = new List<TrialBuffData>();
        /// <summary>
        /// The members of RankCharData are not declared in this class; protobuf-net encodes each
        /// element through that type's own contract.
        /// </summary>
        private readonly List<RankCharData> _rankList = new List<RankCharData>();
        private int _killNum = (int)0;
        private int _chapId = (int)0;
        private int _cnt = (int)0;
        /// <summary>
        /// battleing uses DataFormat.Default and is written as a varint 0 or 1. false matches the
        /// default and is not sent, so a reader sees false both when the sender set it false and
        /// when the field was absent.
        /// </summary>
        private bool _battleing = false;
        private int _passPhase = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"phase", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int phase
        {
            get { return _phase; }
            set { _phase = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"wave", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int wave
        {
            get { return _wave; }
            set { _wave = value; }
        }
        [ProtoMember(4, Name = @"heros", DataFormat = DataFormat.Default)]
        public List<TrialHeroData> heros
        {
            get { return _heros; }
        }
        [ProtoMember(5, Name = @"buffs", DataFormat = DataFormat.Default)]
        public List<TrialBuffData> buffs
        {
            get { return _buffs; }
        }
        [ProtoMember(6, Name = @"rankList", DataFormat = DataFormat.Default)]
        public List<RankCharData> rankList
        {
            get { return _rankList; }
        }
        [ProtoMember(7, IsRequired = false, Name = @"killNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int killNum
        {
            get { return _killNum; }
            set { _killNum = value; }
        }
        [ProtoMember(8, IsRequired = false, Name = @"chapId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int chapId
        {
            get { return _chapId; }
            set { _chapId = value; }
        }
        [ProtoMember(9, IsRequired = false, Name = @"cnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cnt
        {
            get { return _cnt; }
            set { _cnt = value; }
        }
        [ProtoMember(10, IsRequired = false, Name = @"battleing", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool battleing
        {
            get { return _battleing; }
            set { _battleing = value; }
        }
        [ProtoMember(11, IsRequired = false, Name = @"passPhase", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int passPhase
        {
            get { return _passPhase; }
            set { _passPhase = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
