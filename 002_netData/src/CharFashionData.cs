/*
 * Pairs a required int pos with an optional long id and int tempId for protobuf-net. pos is
 * written even when it is 0, while id and tempId are dropped at 0 and read back as 0 when absent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message CharFashionData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CharFashionData")]
    public class CharFashionData : IExtensible
    {
        private IExtension extensionObject;
        private int _pos = (int)0;
        private long _id = (long)0;
        private int _tempId = (int)0;
        /// <summary>
        /// IsRequired makes pos written even at 0; with TwosComplement a negative pos such as -1
        /// costs ten varint bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"tempId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int tempId
        {
            get { return _tempId; }
            set { _tempId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
