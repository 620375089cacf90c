/*
 * Describes one entry as a protobuf-net message with fourteen fields: an int id, a long startTime
 * and endTime, several ints, three lists and a bool. OperateData nests it in two of its lists, and
 * it in turn nests OperateReqData in receiveNeedList and reqList and AwardData in awardList. Each
 * scalar is optional and is skipped on write when it equals its default. The lists are created
 * once and are filled in place on read, so they are never null.
 */
using System.Collections.Generic;
using ProtoBuf;


namespace netData 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OperateAwardData")]
    public class OperateAwardData : global::ProtoBuf.IExtensible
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
        /// startTime and endTime are 64-bit here, unlike the int times of OperateTimeCycleData; the
        /// class does not relate one to the other, so keeping endTime after startTime is up to
        /// whoever sets them.
        /// </summary>
        private long _startTime = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
		public long startTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}
		        	
        private long _endTime = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
		public long endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		        	
        /// <summary>
        /// idreceiveTimes and hasIdreceiveTimes are independent fields 4 and 5; the class keeps no
        /// relation between them, so a hasIdreceiveTimes larger than idreceiveTimes passes through
        /// unchanged.
        /// </summary>
        private int _idreceiveTimes = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"idreceiveTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int idreceiveTimes
		{
			get { return _idreceiveTimes; }
			set { _idreceiveTimes = value; }
		}
		        	
        private int _hasIdreceiveTimes = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hasIdreceiveTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int hasIdreceiveTimes
		{
			get { return _hasIdreceiveTimes; }
			set { _hasIdreceiveTimes = value; }
		}
		        	
        private int _serverTimes = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"serverTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int serverTimes
		{
			get { return _serverTimes; }
			set { _serverTimes = value; }
		}
				
            /// <summary>
            /// The ints are written one tag per element, and each negative entry costs ten bytes
            /// under TwosComplement.
            /// </summary>
            private readonly global::System.Collections.Generic.List<int> _reqValueList = new global::System.Collections.Generic.List<int>();
            [global::ProtoBuf.ProtoMember(7, Name=@"reqValueList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    
        public global::System.Collections.Generic.List<int> reqValueList
            {
                get { return _reqValueList; }
            }
                  		
            /// <summary>
            /// receiveNeedList (field 8) and reqList (field 14) share the OperateReqData type but
            /// are separate lists; swapping their numbers would make a peer built against these
            /// numbers read one list as the other.
            /// </summary>
            private readonly global::System.Collections.Generic.List<netData.OperateReqData> _receiveNeedList = new global::System.Collections.Generic.List<netData.OperateReqData>();
            [global::ProtoBuf.ProtoMember(8, Name=@"receiveNeedList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    
        public global::System.Collections.Generic.List<netData.OperateReqData> receiveNeedList
            {
                get { return _receiveNeedList; }
            }
                  		
            /// <summary>
            /// Each AwardData is written as a nested submessage, and the list order on the wire is
            /// the order after reading.
            /// </summary>
            private readonly global::System.Collections.Generic.List<netData.AwardData> _awardList = new global::System.Collections.Generic.List<netData.AwardData>();
            [global::ProtoBuf.ProtoMember(9, Name=@"awardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    
        public global::System.Collections.Generic.List<netData.AwardData> awardList
            {
                get { return _awardList; }
            }
                  	
        private int _state = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
				
        /// <summary>
        /// The initializer and the DefaultValue are both false, so false is never written and the
        /// receiver falls back on its own false; if the two ever differed, a value equal to the
        /// DefaultValue would be dropped on write and read back as the initializer instead.
        /// </summary>
        private bool _endIsHide = (bool)false;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"endIsHide", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((bool)false)]
		public bool endIsHide
		{
			get { return _endIsHide; }
			set { _endIsHide = value; }
		}
		        	
        /// <summary>
        /// resetCntTime and resetReqTime are 32-bit, unlike the long startTime and endTime above,
        /// so neither can hold a value past int.MaxValue.
        /// </summary>
        private int _resetCntTime = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"resetCntTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int resetCntTime
		{
			get { return _resetCntTime; }
			set { _resetCntTime = value; }
		}
		        	
        private int _resetReqTime = default(int);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"resetReqTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int resetReqTime
		{
			get { return _resetReqTime; }
			set { _resetReqTime = value; }
		}
				
            private readonly global::System.Collections.Generic.List<netData.OperateReqData> _reqList = new global::System.Collections.Generic.List<netData.OperateReqData>();
            [global::ProtoBuf.ProtoMember(14, Name=@"reqList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    
        public global::System.Collections.Generic.List<netData.OperateReqData> reqList
            {
                get { return _reqList; }
            }
		  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
