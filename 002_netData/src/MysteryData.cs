/*
 * Describes one record as a protobuf-net message: an int id, two int lists and three more int
 * scalars, numbered 1 to 6 in declaration order. Scalars equal to 0 are omitted on write and read
 * back as 0, because each initializer matches its DefaultValue. The two lists are fixed instances
 * that the deserializer fills, so they are empty, not null, when their fields are absent.
 */
using System.Collections.Generic;
using ProtoBuf;


namespace netData 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MysteryData")]
    public class MysteryData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        	
        private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
				
            /// <summary>
            /// The list is repeated but not packed: each element is written with its own tag, so
            /// three ids cost three tags plus three varints, and they are read back in the same
            /// order.
            /// </summary>
            private readonly global::System.Collections.Generic.List<int> _itemList = new global::System.Collections.Generic.List<int>();
            [global::ProtoBuf.ProtoMember(2, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    
        public global::System.Collections.Generic.List<int> itemList
            {
                get { return _itemList; }
            }
                  	
        /// <summary>
        /// Any value other than 0 is sent, including negatives, which TwosComplement stores in ten
        /// bytes; a receiver cannot tell an explicit 0 from an absent field.
        /// </summary>
        private int _surplusTime = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"surplusTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int surplusTime
		{
			get { return _surplusTime; }
			set { _surplusTime = value; }
		}
		        	
        private int _refCnt = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"refCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int refCnt
		{
			get { return _refCnt; }
			set { _refCnt = value; }
		}
				
            private readonly global::System.Collections.Generic.List<int> _saleList = new global::System.Collections.Generic.List<int>();
            [global::ProtoBuf.ProtoMember(5, Name=@"saleList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    
        public global::System.Collections.Generic.List<int> saleList
            {
                get { return _saleList; }
            }
                  	
        /// <summary>
        /// rareItem is a single int at field 6, separate from the two lists; like the other scalars
        /// it is omitted when 0.
        /// </summary>
        private int _rareItem = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rareItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int rareItem
		{
			get { return _rareItem; }
			set { _rareItem = value; }
		}
		  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
