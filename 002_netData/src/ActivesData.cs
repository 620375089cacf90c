/*
 * Defines the ActivesData protobuf-net contract: two required int counters, two repeated lists of
 * nested ActiveData entries, and a repeated list of IntData items. Unlike the optional counters of
 * AchievesData, totalCount and tempCount carry no DefaultValue and are required, so both are
 * written on every encode. ActiveData pairs a required id with an optional int. The library
 * performs all encoding and decoding from the attributes.
 */
namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivesData")]
    public class ActivesData : global::ProtoBuf.IExtensible
    {
        public ActivesData() { }

        /// <summary>
        /// Required with no DefaultValue, so 0 is still sent. That adds two bytes, key 0x08 and
        /// value 0x00, to every message even when the count is zero. tempCount behaves the same way
        /// under tag 2.
        /// </summary>
        private int _totalCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"totalCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }
        private int _tempCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"tempCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tempCount
        {
            get { return _tempCount; }
            set { _tempCount = value; }
        }
        /// <summary>
        /// addList and updateList share an element type but use tags 3 and 4, so the wire keeps
        /// them apart. Decoding appends to each existing list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<netData.ActivesData.ActiveData> _addList = new global::System.Collections.Generic.List<netData.ActivesData.ActiveData>();
        [global::ProtoBuf.ProtoMember(3, Name = @"addList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<netData.ActivesData.ActiveData> addList
        {
            get { return _addList; }
        }

        private readonly global::System.Collections.Generic.List<netData.ActivesData.ActiveData> _updateList = new global::System.Collections.Generic.List<netData.ActivesData.ActiveData>();
        [global::ProtoBuf.ProtoMember(4, Name = @"updateList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<netData.ActivesData.ActiveData> updateList
        {
            get { return _updateList; }
        }

        /// <summary>
        /// Each IntData element is written as a length-delimited submessage under tag 5. An empty
        /// list adds no bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<netData.IntData> _awardList = new global::System.Collections.Generic.List<netData.IntData>();
        [global::ProtoBuf.ProtoMember(5, Name = @"awardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<netData.IntData> awardList
        {
            get { return _awardList; }
        }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActiveData")]
        public class ActiveData : global::ProtoBuf.IExtensible
        {
            public ActiveData() { }

            private int _id;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            /// <summary>
            /// Here finishNum is an int, whereas the field of the same name in
            /// AchievesData.AchieveData is a long. Both encode as varints, and 0 is omitted.
            /// </summary>
            private int _finishNum = default(int);
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"finishNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int finishNum
            {
                get { return _finishNum; }
                set { _finishNum = value; }
            }
            /// <summary>
            /// Keeps unknown fields of each entry so they are written back when the entry is
            /// re-encoded.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
