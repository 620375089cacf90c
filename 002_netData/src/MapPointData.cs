/*
 * Holds a point of three floats, x, y and z, as a protobuf-net message with one optional field
 * each, and keeps unknown fields through the extension object.
 */
using ProtoBuf;


namespace netData 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapPointData")]
    public class MapPointData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        	
        private float _x = default(float);
		/// <summary>
		/// FixedSize writes the float as four raw bytes after the tag: x = 1.5 becomes tag byte
		/// 0x0D followed by the four bytes of the value, while x = 0 matches the DefaultValue, is
		/// left out, and reads back as 0 from the initializer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}
		        	
        private float _y = default(float);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}
		        	
        private float _z = default(float);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
		public float z
		{
			get { return _z; }
			set { _z = value; }
		}
		  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
