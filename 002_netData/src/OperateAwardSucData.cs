/*
 * Carries five optional ints as a protobuf-net message: oid, aid, hasIdreceiveTimes, serverTimes
 * and state. The last three share names with fields of OperateAwardData, where they sit under
 * numbers 5, 6 and 10 rather than 3, 4 and 5, so code copying between the two must match fields by
 * name, not by number.
 */
using ProtoBuf;


namespace netData 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OperateAwardSucData")]
    public class OperateAwardSucData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        	
        /// <summary>
        /// An instance whose ints are all zero serializes to an empty message, and reading an empty
        /// message gives back all zeros.
        /// </summary>
        private int _oid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int oid
		{
			get { return _oid; }
			set { _oid = value; }
		}
		        	
        private int _aid = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int aid
		{
			get { return _aid; }
			set { _aid = value; }
		}
		        	
        private int _hasIdreceiveTimes = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hasIdreceiveTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int hasIdreceiveTimes
		{
			get { return _hasIdreceiveTimes; }
			set { _hasIdreceiveTimes = value; }
		}
		        	
        private int _serverTimes = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"serverTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int serverTimes
		{
			get { return _serverTimes; }
			set { _serverTimes = value; }
		}
		        	
        /// <summary>
        /// A state of 0 is never sent, so a receiver cannot tell 0 from a missing field; the class
        /// accepts any int here.
        /// </summary>
        private int _state = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
