/*
 * Defines the AchievesData protobuf-net contract: four optional int counters, two repeated lists
 * of nested AchieveData entries, and two repeated int lists. The addList, updateList, delList and
 * finishList members are independent collections with distinct tags. The receiver decodes each one
 * separately, and nothing in this code links their contents or checks ids across them. AchieveData
 * is a nested contract with a required id, an optional long and an optional bool. All conversion
 * to and from bytes is done by protobuf-net.
 */
namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AchievesData")]
    public class AchievesData : global::ProtoBuf.IExtensible
    {
        public AchievesData() { }

        /// <summary>
        /// An optional counter. A value of 0 is omitted on write, and a missing tag reads back as
        /// 0. The same rule covers tempNumber, totalCount and tempCount.
        /// </summary>
        private int _totalNumber = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"totalNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int totalNumber
        {
            get { return _totalNumber; }
            set { _totalNumber = value; }
        }
        private int _tempNumber = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"tempNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tempNumber
        {
            get { return _tempNumber; }
            set { _tempNumber = value; }
        }
        private int _totalCount = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"totalCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int totalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }
        private int _tempCount = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"tempCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tempCount
        {
            get { return _tempCount; }
            set { _tempCount = value; }
        }
        /// <summary>
        /// Repeated fields here are not packed, so each element carries its own tag 5 key. The list
        /// is never replaced, and decoding appends to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<netData.AchievesData.AchieveData> _addList = new global::System.Collections.Generic.List<netData.AchievesData.AchieveData>();
        [global::ProtoBuf.ProtoMember(5, Name = @"addList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<netData.AchievesData.AchieveData> addList
        {
            get { return _addList; }
        }

        private readonly global::System.Collections.Generic.List<netData.AchievesData.AchieveData> _updateList = new global::System.Collections.Generic.List<netData.AchievesData.AchieveData>();
        [global::ProtoBuf.ProtoMember(6, Name = @"updateList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<netData.AchievesData.AchieveData> updateList
        {
            get { return _updateList; }
        }

        /// <summary>
        /// Each int is a varint. A small positive id such as 5 takes one byte after its key. A
        /// negative value such as -1 takes ten, because TwosComplement sign-extends it to 64 bits.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _delList = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(7, Name = @"delList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> delList
        {
            get { return _delList; }
        }

        private readonly global::System.Collections.Generic.List<int> _finishList = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(8, Name = @"finishList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> finishList
        {
            get { return _finishList; }
        }

        /// <summary>
        /// Declared inside AchievesData, yet its contract name is AchieveData. It keeps its own
        /// extension store, separate from the outer message's.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AchieveData")]
        public class AchieveData : global::ProtoBuf.IExtensible
        {
            public AchieveData() { }

            /// <summary>
            /// Required, so id is always written. An entry whose id is 0 still carries tag 1 with a
            /// zero byte.
            /// </summary>
            private int _id;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            /// <summary>
            /// Encoded as a long varint: values up to 127 take one byte, and each further 7 bits of
            /// magnitude adds another byte.
            /// </summary>
            private long _finishNum = default(long);
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"finishNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(long))]
            public long finishNum
            {
                get { return _finishNum; }
                set { _finishNum = value; }
            }
            /// <summary>
            /// Encoded as varint 0 or 1. False is the default and is not written.
            /// </summary>
            private bool _isGet = default(bool);
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isGet", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(default(bool))]
            public bool isGet
            {
                get { return _isGet; }
                set { _isGet = value; }
            }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Holds unknown fields of the outer message only. Unknown fields inside entries go to each
        /// AchieveData's own store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
