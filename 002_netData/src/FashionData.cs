/*
 * Describes one fashion entry for protobuf-net, a long id, an int tempId and an int addTime;
 * FashionsData carries lists of it. Each field is skipped at 0 and reads back as 0 when absent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message FashionData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FashionData")]
    public class FashionData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Unlike CharFashionData, which also has a long id and an int tempId, nothing here is
        /// required, so an entry with id 0 sends no id field at all.
        /// </summary>
        private long _id = (long)0;
        private int _tempId = (int)0;
        private int _addTime = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"tempId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int tempId
        {
            get { return _tempId; }
            set { _tempId = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"addTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int addTime
        {
            get { return _addTime; }
            set { _addTime = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
