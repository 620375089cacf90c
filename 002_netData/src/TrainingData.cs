/*
 * Describes one entry in six flat fields: two long hero ids, fHero and tHero, then int time, pos,
 * timeType and exp as fields 3 to 6. Callers fill the properties and hand the object to
 * protobuf-net. The serializer emits only the fields that differ from 0 and keeps unknown field
 * numbers in extensionObject for the return trip.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TrainingData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TrainingData")]
    public class TrainingData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// fHero and tHero are 64-bit, the same width as heroId in TrialHeroData, so ids from
        /// either message can be compared without conversion.
        /// </summary>
        private long _fHero = (long)0;
        private long _tHero = (long)0;
        /// <summary>
        /// time is an int, unlike the long atTime in TitleInfoData. A value read back as 0 cannot
        /// be told apart from a field the sender left out, since both decode to the default.
        /// </summary>
        private int _time = (int)0;
        private int _pos = (int)0;
        private int _timeType = (int)0;
        private int _exp = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"fHero", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long fHero
        {
            get { return _fHero; }
            set { _fHero = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"tHero", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long tHero
        {
            get { return _tHero; }
            set { _tHero = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"timeType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int timeType
        {
            get { return _timeType; }
            set { _timeType = value; }
        }
        [ProtoMember(6, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int exp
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
