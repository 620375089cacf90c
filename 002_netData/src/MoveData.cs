/*
 * Pairs an int cid with a MapPointData position as a protobuf-net message, and keeps unknown
 * fields through the extension object.
 */
using ProtoBuf;


namespace netData 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoveData")]
    public class MoveData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        	
        private int _cid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int cid
		{
			get { return _cid; }
			set { _cid = value; }
		}
		        	
        /// <summary>
        /// Starts as null and stays null after reading a message that lacks field 2, so callers
        /// must check it before touching x, y or z; when set, it is written as a length-prefixed
        /// submessage.
        /// </summary>
        private netData.MapPointData _pos = default(netData.MapPointData);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(netData.MapPointData))]
		public netData.MapPointData pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
