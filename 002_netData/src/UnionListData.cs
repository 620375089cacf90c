/*
 * Holds two repeated fields: field 1 of nested UnionNetData messages and field 2 of long values.
 * Neither has a setter, so both are always present and start empty.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionListData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionListData")]
    public class UnionListData : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<UnionNetData> _list = new List<UnionNetData>();
        /// <summary>
        /// The long list is unpacked TwosComplement, so each value is written with its own tag
        /// byte. A value of 1,000 costs one tag byte plus two varint bytes. Decoded values are
        /// appended to existing entries.
        /// </summary>
        private readonly List<long> _examineList = new List<long>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<UnionNetData> list
        {
            get { return _list; }
        }
        [ProtoMember(2, Name = @"examineList", DataFormat = DataFormat.TwosComplement)]
        public List<long> examineList
        {
            get { return _examineList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
