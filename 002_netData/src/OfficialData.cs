/*
 * Links an int key to a 64-bit heroId as a small protobuf-net message; both fields are optional
 * and are dropped on write when 0.
 */
using ProtoBuf;


namespace netData 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfficialData")]
    public class OfficialData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        	
        private int _key = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int key
		{
			get { return _key; }
			set { _key = value; }
		}
		        	
        /// <summary>
        /// Under TwosComplement a long becomes a varint of up to ten bytes; a heroId of 0 is never
        /// written, so the receiver's initializer supplies the 0.
        /// </summary>
        private long _heroId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
		public long heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
