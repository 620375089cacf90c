/*
 * Protobuf contract with five int fields and two bool fields, numbered 1 to 7. The numbers match
 * the RechData Read and Write overloads in ProtocolSeralizer, and every field is optional with the
 * type's default.
 */
namespace netData {
	using global::Protocol;
	using System.ComponentModel;
	using ProtoBuf;

	[global::ProtoBuf.ProtoContract(Name=@"RechData")]
	public partial class RechData : global::ProtoBuf.IExtensible
	{
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _expGold = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"expGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int expGold
		{
			get { return _expGold; }
			set { _expGold = value; }
		}
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// DataFormat.Default for a bool is a varint of 0 or 1; since false is the default, only
		/// true is ever written.
		/// </summary>
		private bool _isOpen = default(bool);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isOpen
		{
			get { return _isOpen; }
			set { _isOpen = value; }
		}
		/// <summary>
		/// Like the other ints, a varint of field 5, left off the wire when zero.
		/// </summary>
		private int _startTime = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int startTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}
		private int _endTime = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		/// <summary>
		/// Field 7, a bool written only when true, like isOpen.
		/// </summary>
		private bool _showReal = default(bool);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"showReal", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool showReal
		{
			get { return _showReal; }
			set { _showReal = value; }
		}
		/// <summary>
		/// Extension store for RechData; unknown fields read by Read are written back by Write.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
