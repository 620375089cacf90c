/*
 * Carries payment parameters as protobuf message PayParamsData, in eight optional fields numbered
 * 1 to 8. A field is skipped on write while it equals its DefaultValue, and a reader that finds it
 * missing keeps the initializer value. So a zero state or an empty psp reads back the same as one
 * that was never sent. Field numbers, not property names, identify the values on the wire.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message PayParamsData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PayParamsData")]
    public class PayParamsData : IExtensible
    {
        /// <summary>
        /// Holds fields this class does not declare, created only when GetExtensionObject is called
        /// with createIfMissing true, so they can be carried through a read and write.
        /// </summary>
        private IExtension extensionObject;
        private double _amount = (double)0.0;
        private string _cporderno = "";
        private string _forderno = "";
        private int _paytime = (int)0;
        private string _psp = "";
        private int _cid = (int)0;
        private int _state = (int)0;
        private int _rechId = (int)0;
        /// <summary>
        /// FixedSize sends the double as a fixed 8-byte value under tag byte 0x09 (field 1, wire
        /// type 1); an amount of exactly 0.0 is not sent at all.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"amount", DataFormat = DataFormat.FixedSize)]
        [DefaultValue((double)0.0)]
        public double amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"cporderno", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string cporderno
        {
            get { return _cporderno; }
            set { _cporderno = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"forderno", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string forderno
        {
            get { return _forderno; }
            set { _forderno = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"paytime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int paytime
        {
            get { return _paytime; }
            set { _paytime = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"psp", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string psp
        {
            get { return _psp; }
            set { _psp = value; }
        }
        [ProtoMember(6, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        [ProtoMember(7, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// rechId uses varint encoding like the other int fields: 300 takes the two bytes 0xAC
        /// 0x02, while any negative value takes ten bytes.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"rechId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rechId
        {
            get { return _rechId; }
            set { _rechId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
