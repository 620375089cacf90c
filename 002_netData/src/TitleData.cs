/*
 * Carries two int ids under field numbers 1 and 3, and a repeated field 2 of nested TitleInfoData
 * messages, each written as its own length-delimited entry. The numbers, not the member order, set
 * the wire layout, so titleId2 can follow the list in the class.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TitleData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TitleData")]
    public class TitleData : IExtensible
    {
        private IExtension extensionObject;
        private int _titleId = (int)0;
        /// <summary>
        /// The list is created with the object and has no setter. protobuf-net appends decoded
        /// entries through the getter, so deserializing into an object that already holds entries
        /// adds to them rather than replacing them. An empty list writes nothing.
        /// </summary>
        private readonly List<TitleInfoData> _list = new List<TitleInfoData>();
        private int _titleId2 = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"titleId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int titleId
        {
            get { return _titleId; }
            set { _titleId = value; }
        }
        [ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
        public List<TitleInfoData> list
        {
            get { return _list; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"titleId2", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int titleId2
        {
            get { return _titleId2; }
            set { _titleId2 = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
