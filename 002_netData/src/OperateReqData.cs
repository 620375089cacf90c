/*
 * Holds one record as a protobuf-net message: an int reqType, two int values and a string carried
 * under the wire name operator. OperateData and OperateAwardData use it as a list element.
 */
using ProtoBuf;


namespace netData 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OperateReqData")]
    public class OperateReqData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        	
        private int _reqType = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int reqType
		{
			get { return _reqType; }
			set { _reqType = value; }
		}
		        	
        private int _value = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		        	
        private string _operator = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"operator", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
		public string @operator
		{
			get { return _operator; }
			set { _operator = value; }
		}
		        	
        /// <summary>
        /// value2 sits at field 4, after the string at field 3; the class ties it to no rule with
        /// value, and a negative value2 costs ten bytes under TwosComplement.
        /// </summary>
        private int _value2 = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"value2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
		public int value2
		{
			get { return _value2; }
			set { _value2 = value; }
		}
		  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
