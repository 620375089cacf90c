/*
 * Carries three lists for protobuf-net: FashionData entries in addList and updateList, and long
 * ids in delList. All are getter-only and created up front, so they are never null and decoding
 * appends to them.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message FashionsData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FashionsData")]
    public class FashionsData : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<FashionData> _addList = new List<FashionData>();
        private readonly List<FashionData> _updateList = new List<FashionData>();
        private readonly List<long> _delList = new List<long>();
        [ProtoMember(1, Name = @"addList", DataFormat = DataFormat.Default)]
        public List<FashionData> addList
        {
            get { return _addList; }
        }
        [ProtoMember(2, Name = @"updateList", DataFormat = DataFormat.Default)]
        public List<FashionData> updateList
        {
            get { return _updateList; }
        }
        /// <summary>
        /// Each long is written with its own field 3 tag as a plain varint because IsPacked is not
        /// set; an empty delList adds nothing.
        /// </summary>
        [ProtoMember(3, Name = @"delList", DataFormat = DataFormat.TwosComplement)]
        public List<long> delList
        {
            get { return _delList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
