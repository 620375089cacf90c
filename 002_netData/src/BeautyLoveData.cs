/*
 * Combines a nested BeautyData, a free count and a list of integer indexes in one protobuf-net
 * message. beauty stays null when its tag is absent, and the list is created with the object, so
 * it is never null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BeautyLoveData")]
    public class BeautyLoveData : global::ProtoBuf.IExtensible
    {
        private BeautyData _beauty = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"beauty", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BeautyData beauty
        {
            get { return _beauty; }
            set { _beauty = value; }
        }
        private int _freeCnt = (int)0;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"freeCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int freeCnt
        {
            get { return _freeCnt; }
            set { _freeCnt = value; }
        }
        /// <summary>
        /// The list is not marked packed, so each index is written as its own tag-3 varint; three
        /// indexes cost three key bytes plus their values. Decoded items are added to this existing
        /// list.
        /// </summary>
        private readonly List<int> _indexList = new List<int>();
        [global::ProtoBuf.ProtoMember(3, Name = @"indexList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> indexList
        {
            get { return _indexList; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
