/*
 * Pairs an int type with a repeated int list as fields 1 and 2, with no logic of its own.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionExamineData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionExamineData")]
    public class UnionExamineData : IExtensible
    {
        private IExtension extensionObject;
        private int _type = (int)0;
        /// <summary>
        /// The int list uses TwosComplement and is not marked packed, so protobuf-net writes each
        /// element with its own tag. Three values below 128 cost six bytes. Reading appends to any
        /// entries already present.
        /// </summary>
        private readonly List<int> _list = new List<int>();
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(2, Name = @"list", DataFormat = DataFormat.TwosComplement)]
        public List<int> list
        {
            get { return _list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
