/*
 * Defines the unionPveOverData protobuf-net contract: two long boss values, an int result and a
 * repeated list of unionPveOverCharData entries. The class holds the numbers as sent and computes
 * nothing from them; any relation between bossHp and bossMaxHp is up to the code that fills or
 * reads it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message unionPveOverData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"unionPveOverData")]
    public class unionPveOverData : IExtensible
    {
        private IExtension extensionObject;
        private long _bossHp = (long)0;
        private long _bossMaxHp = (long)0;
        private int _result = (int)0;
        /// <summary>
        /// Get-only readonly list: decoding adds each member-4 entry in payload order, so the list
        /// keeps the order the sender wrote.
        /// </summary>
        private readonly List<unionPveOverCharData> _charList = new List<unionPveOverCharData>();
        [ProtoMember(1, IsRequired = false, Name = @"bossHp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long bossHp
        {
            get { return _bossHp; }
            set { _bossHp = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"bossMaxHp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long bossMaxHp
        {
            get { return _bossMaxHp; }
            set { _bossMaxHp = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        [ProtoMember(4, Name = @"charList", DataFormat = DataFormat.Default)]
        public List<unionPveOverCharData> charList
        {
            get { return _charList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
