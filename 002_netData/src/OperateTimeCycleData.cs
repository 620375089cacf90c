/*
 * Holds three int times and a bool as a protobuf-net message, and serves as the element type of
 * OperateData.dayList.
 */
using ProtoBuf;


namespace netData 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OperateTimeCycleData")]
    public class OperateTimeCycleData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        	
        /// <summary>
        /// These times are 32-bit, unlike the long times on OperateData and OperateAwardData, so
        /// they top out at int.MaxValue, 2147483647; a value of 0 is omitted on write.
        /// </summary>
        private int _startTime = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int startTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}
		        	
        private int _endTime = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		        	
        private int _noticeTime = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"noticeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int noticeTime
		{
			get { return _noticeTime; }
			set { _noticeTime = value; }
		}
				
        /// <summary>
        /// The field name and the false default match OperateAwardData.endIsHide, but here it is
        /// field 4 rather than 11; only true reaches the wire, as the byte 1 after tag byte 0x20.
        /// </summary>
        private bool _endIsHide = (bool)false;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"endIsHide", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((bool)false)]
		public bool endIsHide
		{
			get { return _endIsHide; }
			set { _endIsHide = value; }
		}
		  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
