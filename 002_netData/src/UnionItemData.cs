/*
 * Describes one item with int itemId, type, num and myOrder and a repeated string reqList, under
 * field numbers 1 to 5. UnionItemsData carries a list of these. The class stores values only and
 * keeps no link between num and the size of reqList.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionItemData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionItemData")]
    public class UnionItemData : IExtensible
    {
        private IExtension extensionObject;
        private int _itemId = (int)0;
        private int _type = (int)0;
        private int _num = (int)0;
        /// <summary>
        /// reqList is created with the object and is never null. Each string is sent as its own
        /// tag-4 entry, and decoded strings are appended in order. Reading into a filled instance
        /// adds to what is already there.
        /// </summary>
        private readonly List<string> _reqList = new List<string>();
        /// <summary>
        /// myOrder follows the list at field 5. At 0 it is omitted, so a reader cannot tell 0 apart
        /// from no value.
        /// </summary>
        private int _myOrder = (int)0;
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
        [ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        [ProtoMember(4, Name = @"reqList", DataFormat = DataFormat.Default)]
        public List<string> reqList
        {
            get { return _reqList; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"myOrder", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int myOrder
        {
            get { return _myOrder; }
            set { _myOrder = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
