/*
 * Carries hero-purchase state as a protobuf-net message: a repeated list of nested HeroTypeData
 * entries plus three integer counters. The outer and nested classes follow the same pattern. Each
 * scalar has a backing field whose initializer matches its DefaultValue attribute, so a value
 * equal to that default is left off the wire, and a reader that finds no such field still ends up
 * with the same value. Fields with undeclared tags are kept through the IExtensible hook.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    [Serializable, ProtoContract(Name = @"HeroBuyData")]
    public class HeroBuyData : IExtensible
    {
        /// <summary>
        /// Filled lazily by Extensible.GetExtensionObject; it holds fields whose tags this contract
        /// does not declare, so they can be written back out.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Readonly and exposed through a getter only, so protobuf-net adds decoded entries into
        /// this existing list. Deserializing into an instance that already has items appends to
        /// them rather than replacing them.
        /// </summary>
        private readonly List<HeroBuyData.HeroTypeData> _list = new List<HeroBuyData.HeroTypeData>();
        private int _buyCnt = (int)0;
        private int _buyFreeTime = (int)0;
        private int _buy10FreeTime = (int)0;
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<HeroBuyData.HeroTypeData> list
        {
            get { return _list; }
        }

        /// <summary>
        /// A buyCnt of 0 equals the declared default and is not serialized. A negative value is
        /// written as a ten-byte varint under TwosComplement.
        /// </summary>
        [DefaultValue((int)0)]
        [ProtoMember(2, IsRequired = false, Name = @"buyCnt", DataFormat = DataFormat.TwosComplement)]
        public int buyCnt
        {
            get { return _buyCnt; }
            set { _buyCnt = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(3, IsRequired = false, Name = @"buyFreeTime", DataFormat = DataFormat.TwosComplement)]
        public int buyFreeTime
        {
            get { return _buyFreeTime; }
            set { _buyFreeTime = value; }
        }
        [DefaultValue((int)0)]
        [ProtoMember(4, IsRequired = false, Name = @"buy10FreeTime", DataFormat = DataFormat.TwosComplement)]
        public int buy10FreeTime
        {
            get { return _buy10FreeTime; }
            set { _buy10FreeTime = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Passing the field by ref lets the helper create the extension object on first
            // demand, when createIfMissing is true, and store it back here.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Nested message type; its tags 1 to 5 are numbered independently of the outer class's
        /// tags.
        /// </summary>
        [Serializable, ProtoContract(Name = @"HeroTypeData")]
        public class HeroTypeData : IExtensible
        {
            private IExtension extensionObject;
            private int _type = (int)0;
            private int _id = (int)0;
            private int _num = (int)0;
            private int _star = (int)0;
            private bool _change = false;
            [DefaultValue((int)0)]
            [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            [DefaultValue((int)0)]
            [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            [DefaultValue((int)0)]
            [ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
            public int num
            {
                get { return _num; }
                set { _num = value; }
            }
            [DefaultValue((int)0)]
            [ProtoMember(4, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
            public int star
            {
                get { return _star; }
                set { _star = value; }
            }
            /// <summary>
            /// A false change flag is omitted from the output, so only true travels on the wire.
            /// </summary>
            [DefaultValue(false)]
            [ProtoMember(5, IsRequired = false, Name = @"change", DataFormat = DataFormat.Default)]
            public bool change
            {
                get { return _change; }
                set { _change = value; }
            }

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
    }

}
