/*
 * Holds nine independent int counters that protobuf-net maps to field numbers 1 through 9 of the
 * TimesData message. There is no logic beyond get and set: callers read and write the counters
 * directly, then pass the object to the serializer. Each counter starts at 0, which is also its
 * declared default, so a counter still at 0 is left out of the encoded bytes and reads back as 0.
 * Fields that a peer sends under other numbers are kept in extensionObject and written out again.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TimesData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TimesData")]
    public class TimesData : IExtensible
    {
        /// <summary>
        /// Store for unknown field numbers, created lazily. It stays null until protobuf-net asks
        /// for it with createIfMissing true, so an object that carries only known fields holds no
        /// extra storage.
        /// </summary>
        private IExtension extensionObject;
        private int _buyTiliCnt = (int)0;
        private int _heroFreeTime = (int)0;
        private int _soulExchCnt = (int)0;
        private int _heroBuyCnt = (int)0;
        private int _beautyFreeCnt = (int)0;
        private int _moneyShakeCnt = (int)0;
        private int _moneyCnt = (int)0;
        private int _worshipCnt = (int)0;
        private int _worshipBuyCnt = (int)0;
        /// <summary>
        /// TwosComplement writes the int as a plain varint. A value of 5 costs the tag byte 8
        /// (field 1, varint wire type) plus one byte. Any negative count is sign-extended to 64
        /// bits and takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"buyTiliCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int buyTiliCnt
        {
            get { return _buyTiliCnt; }
            set { _buyTiliCnt = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"heroFreeTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int heroFreeTime
        {
            get { return _heroFreeTime; }
            set { _heroFreeTime = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"soulExchCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int soulExchCnt
        {
            get { return _soulExchCnt; }
            set { _soulExchCnt = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"heroBuyCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int heroBuyCnt
        {
            get { return _heroBuyCnt; }
            set { _heroBuyCnt = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"beautyFreeCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int beautyFreeCnt
        {
            get { return _beautyFreeCnt; }
            set { _beautyFreeCnt = value; }
        }
        [ProtoMember(6, IsRequired = false, Name = @"moneyShakeCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int moneyShakeCnt
        {
            get { return _moneyShakeCnt; }
            set { _moneyShakeCnt = value; }
        }
        [ProtoMember(7, IsRequired = false, Name = @"moneyCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int moneyCnt
        {
            get { return _moneyCnt; }
            set { _moneyCnt = value; }
        }
        [ProtoMember(8, IsRequired = false, Name = @"worshipCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int worshipCnt
        {
            get { return _worshipCnt; }
            set { _worshipCnt = value; }
        }
        [ProtoMember(9, IsRequired = false, Name = @"worshipBuyCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int worshipBuyCnt
        {
            get { return _worshipBuyCnt; }
            set { _worshipBuyCnt = value; }
        }

        /// <summary>
        /// protobuf-net calls this explicit interface member while reading and writing. Passing the
        /// field by ref lets Extensible create the store once and reuse it on later calls.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
