/*
 * Describes one configured entry as a protobuf-net message of 29 fields, numbered 1 to 29 in
 * declaration order. It roots a small tree: its lists hold OperateTimeCycleData, OperateAwardData,
 * OperateAttrData and OperateReqData entries, charData is a single optional OperateCharData, and
 * each OperateAwardData nests further OperateReqData. Scalars are written only when they differ
 * from their DefaultValue, strings default to empty, and every list is a fixed instance that the
 * deserializer fills in place. Fields from a peer that the class does not declare are kept in the
 * extension object.
 */
using System.Collections.Generic;
using ProtoBuf;


namespace netData 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OperateData")]
    public class OperateData : global::ProtoBuf.IExtensible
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
        /// Unlike most ints here, operateType starts at 1 with a DefaultValue of 1, so 1 is the
        /// value left off the wire: an entry with operateType 1 omits field 2 and the receiver's
        /// initializer restores 1, while operateType 0 is written explicitly as a varint 0.
        /// </summary>
        private int _operateType = (int)1;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"operateType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)1)]
		public int operateType
		{
			get { return _operateType; }
			set { _operateType = value; }
		}
		        	
        /// <summary>
        /// startTime, endTime and noticeTime are 64-bit varints; the class keeps no order among
        /// them, so a noticeTime after endTime, or an endTime before startTime, passes through
        /// unchanged.
        /// </summary>
        private long _startTime = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
		public long startTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}
		        	
        private long _endTime = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
		public long endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		        	
        private long _noticeTime = default(long);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"noticeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
		public long noticeTime
		{
			get { return _noticeTime; }
			set { _noticeTime = value; }
		}
				
            /// <summary>
            /// Each OperateTimeCycleData carries its own 32-bit start, end and notice times and an
            /// endIsHide flag, separate from the 64-bit times above; entries keep their wire order.
            /// </summary>
            private readonly global::System.Collections.Generic.List<netData.OperateTimeCycleData> _dayList = new global::System.Collections.Generic.List<netData.OperateTimeCycleData>();
            [global::ProtoBuf.ProtoMember(6, Name=@"dayList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    
        public global::System.Collections.Generic.List<netData.OperateTimeCycleData> dayList
            {
                get { return _dayList; }
            }
                  	
        /// <summary>
        /// Like operateType, timeStyle defaults to 1 rather than 0, so 1 is omitted on write;
        /// changing the initializer or the DefaultValue alone would make an omitted field read back
        /// as a value other than the one sent.
        /// </summary>
        private int _timeStyle = (int)1;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"timeStyle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)1)]
		public int timeStyle
		{
			get { return _timeStyle; }
			set { _timeStyle = value; }
		}
		        	
        /// <summary>
        /// An empty string matches the DefaultValue and is not written; each of the six text fields
        /// from tab to descImg, and name, is sent as length-prefixed UTF-8 only when non-empty.
        /// </summary>
        private string _tab = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"tab", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
		public string tab
		{
			get { return _tab; }
			set { _tab = value; }
		}
		        	
        private string _tabImg = "";
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"tabImg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
		public string tabImg
		{
			get { return _tabImg; }
			set { _tabImg = value; }
		}
		        	
        private string _title = "";
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		        	
        private string _titleImg = "";
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"titleImg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
		public string titleImg
		{
			get { return _titleImg; }
			set { _titleImg = value; }
		}
		        	
        private string _desc = "";
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}
		        	
        private string _descImg = "";
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"descImg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
		public string descImg
		{
			get { return _descImg; }
			set { _descImg = value; }
		}
				
        /// <summary>
        /// The explicit (int)0 equals default(int), so 0 is the omitted value here just as for the
        /// other ints.
        /// </summary>
        private int _awardType = (int)0;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)0)]
		public int awardType
		{
			get { return _awardType; }
			set { _awardType = value; }
		}
		        	
        private int _awardSelectNum = default(int);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"awardSelectNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int awardSelectNum
		{
			get { return _awardSelectNum; }
			set { _awardSelectNum = value; }
		}
				
            /// <summary>
            /// awardList and invitedAwardList share the OperateAwardData type under fields 16 and
            /// 27; they are filled independently on read, and nothing here stops the same award id
            /// from appearing in both.
            /// </summary>
            private readonly global::System.Collections.Generic.List<netData.OperateAwardData> _awardList = new global::System.Collections.Generic.List<netData.OperateAwardData>();
            [global::ProtoBuf.ProtoMember(16, Name=@"awardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    
        public global::System.Collections.Generic.List<netData.OperateAwardData> awardList
            {
                get { return _awardList; }
            }
                  		
            /// <summary>
            /// Each OperateAttrData holds only an int id and is written as a nested submessage; an
            /// entry with id 0 becomes an empty submessage but still counts as one element after
            /// reading.
            /// </summary>
            private readonly global::System.Collections.Generic.List<netData.OperateAttrData> _attrAwardList = new global::System.Collections.Generic.List<netData.OperateAttrData>();
            [global::ProtoBuf.ProtoMember(17, Name=@"attrAwardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    
        public global::System.Collections.Generic.List<netData.OperateAttrData> attrAwardList
            {
                get { return _attrAwardList; }
            }
                  	
        /// <summary>
        /// A bool under DataFormat.Default is a one-byte varint, and only true is written, since
        /// false equals the default.
        /// </summary>
        private bool _hot = default(bool);
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"hot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
		public bool hot
		{
			get { return _hot; }
			set { _hot = value; }
		}
		        	
        private int _order = default(int);
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int order
		{
			get { return _order; }
			set { _order = value; }
		}
		        	
        /// <summary>
        /// delayTime is a 64-bit varint like the three times above and is omitted when 0.
        /// </summary>
        private long _delayTime = default(long);
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"delayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
		public long delayTime
		{
			get { return _delayTime; }
			set { _delayTime = value; }
		}
				
            /// <summary>
            /// cycleList and reqTypeList are unpacked repeated ints: [1, 2, 3] is written as three
            /// separate tag-and-varint pairs under one field number and read back in that order;
            /// the tag for field 21 alone takes two bytes, since 21 × 8 = 168 does not fit a
            /// one-byte varint.
            /// </summary>
            private readonly global::System.Collections.Generic.List<int> _cycleList = new global::System.Collections.Generic.List<int>();
            [global::ProtoBuf.ProtoMember(21, Name=@"cycleList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    
        public global::System.Collections.Generic.List<int> cycleList
            {
                get { return _cycleList; }
            }
                  	
        private int _tempId = default(int);
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"tempId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int tempId
		{
			get { return _tempId; }
			set { _tempId = value; }
		}
				
            private readonly global::System.Collections.Generic.List<int> _reqTypeList = new global::System.Collections.Generic.List<int>();
            [global::ProtoBuf.ProtoMember(23, Name=@"reqTypeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    
        public global::System.Collections.Generic.List<int> reqTypeList
            {
                get { return _reqTypeList; }
            }
                  		
        /// <summary>
        /// Both the initializer and the DefaultValue are null, so charData stays null unless the
        /// sender wrote field 24, and callers must check for null before use.
        /// </summary>
        private netData.OperateCharData _charData = null;
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"charData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
		public netData.OperateCharData charData
		{
			get { return _charData; }
			set { _charData = value; }
		}
		        	
        private string _name = "";
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
				
            /// <summary>
            /// openReqList reuses OperateReqData, the type held by receiveNeedList and reqList in
            /// OperateAwardData, but it belongs to the whole entry rather than to one award.
            /// </summary>
            private readonly global::System.Collections.Generic.List<netData.OperateReqData> _openReqList = new global::System.Collections.Generic.List<netData.OperateReqData>();
            [global::ProtoBuf.ProtoMember(26, Name=@"openReqList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    
        public global::System.Collections.Generic.List<netData.OperateReqData> openReqList
            {
                get { return _openReqList; }
            }
                  		
            private readonly global::System.Collections.Generic.List<netData.OperateAwardData> _invitedAwardList = new global::System.Collections.Generic.List<netData.OperateAwardData>();
            [global::ProtoBuf.ProtoMember(27, Name=@"invitedAwardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    
        public global::System.Collections.Generic.List<netData.OperateAwardData> invitedAwardList
            {
                get { return _invitedAwardList; }
            }
                  	
        /// <summary>
        /// sign and rechId are plain optional ints; the explicit (int)0 on rechId equals
        /// default(int), so 0 is omitted for both.
        /// </summary>
        private int _sign = default(int);
		[global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int sign
		{
			get { return _sign; }
			set { _sign = value; }
		}
				
        private int _rechId = (int)0;
		[global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"rechId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)0)]
		public int rechId
		{
			get { return _rechId; }
			set { _rechId = value; }
		}
		  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
