/*
 * Protobuf contract for a ranking result: a repeated RankCharData list as field 1 plus myRank,
 * value and centerPvpNum as int fields 2 to 4, each with 0 as default.
 */
namespace netData {
	using global::Protocol;
	using System.ComponentModel;
	using ProtoBuf;
	using System.Collections.Generic;

	[global::ProtoBuf.ProtoContract(Name=@"RankInfoData")]
	public partial class RankInfoData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts as an empty list. Read appends to it, so passing the same instance to a second
		/// Read adds the new entries after the old ones.
		/// </summary>
		private System.Collections.Generic.List<netData.RankCharData> _list = new System.Collections.Generic.List<netData.RankCharData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<netData.RankCharData> list
		{
			get { return _list; }
			set { _list = value; }
		}
		private int _myRank = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int myRank
		{
			get { return _myRank; }
			set { _myRank = value; }
		}
		/// <summary>
		/// Backs field 3. Inside the setter, value is the incoming argument and _value is the
		/// stored field.
		/// </summary>
		private int _value = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		/// <summary>
		/// Field 4, written only when non-zero, like the other ints here.
		/// </summary>
		private int _centerPvpNum = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"centerPvpNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int centerPvpNum
		{
			get { return _centerPvpNum; }
			set { _centerPvpNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
