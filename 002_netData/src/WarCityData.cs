/*
 * Defines the WarCityData protobuf-net contract: five optional members (an int id and state, a
 * long unionId and two strings), each defaulting to 0 or the empty string, with no lists or nested
 * messages.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message WarCityData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WarCityData")]
    public class WarCityData : IExtensible
    {
        private IExtension extensionObject;
        private int _id = (int)0;
        /// <summary>
        /// Held as long, unlike the int id, so values past 2147483647 still round-trip; zero is the
        /// default and is left out when writing.
        /// </summary>
        private long _unionId = (long)0;
        /// <summary>
        /// Here cid is a string, whereas VieLogData and WifiPlayerData declare a member of the same
        /// name as int, so values can't be copied between them without conversion.
        /// </summary>
        private string _cid = "";
        private string _shortName = "";
        private int _state = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"unionId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long unionId
        {
            get { return _unionId; }
            set { _unionId = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"cid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"shortName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string shortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
