/*
 * Pairs a position number with a CharInfoData, as a protobuf-net message of two optional fields.
 * Either field left at its default is skipped when written, so an instance with position 0 and no
 * charInfo serializes to zero bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionMemberInfoData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionMemberInfoData")]
    public class UnionMemberInfoData : IExtensible
    {
        private IExtension extensionObject;
        private int _position = (int)0;
        private CharInfoData _charInfo = null;
        /// <summary>
        /// Written as a varint under tag byte 0x08 (field 1, wire type 0); a position of 3 becomes
        /// the bytes 08 03.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"position", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"charInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CharInfoData charInfo
        {
            get { return _charInfo; }
            set { _charInfo = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
