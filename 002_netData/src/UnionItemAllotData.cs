/*
 * Carries three int fields, itemId, type and cid, numbered 1 to 3, as plain storage. A message
 * whose three fields are all 0 encodes to zero bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionItemAllotData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionItemAllotData")]
    public class UnionItemAllotData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// itemId and type share their names and numbers 1 and 2 with UnionItemData, and only
        /// numbers matter on the wire. Reading this message's bytes as the other would therefore
        /// yield field 3 as num instead of cid.
        /// </summary>
        private int _itemId = (int)0;
        private int _type = (int)0;
        private int _cid = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
