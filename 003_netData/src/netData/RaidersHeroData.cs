/*
 * Defines the RaidersHeroData and RaidersItem protobuf contracts, which hold plain int values.
 * Their ProtoMember numbers, 1 to 5 and 1 to 3, must match the numbers used by the matching Read
 * and Write overloads in ProtocolSeralizer. Both implement IExtensible, keeping unknown fields in
 * an extension object so they survive a read and rewrite.
 */
namespace netData {
	using global::Protocol;
	using System.ComponentModel;
	using ProtoBuf;

	[global::ProtoBuf.ProtoContract(Name=@"RaidersHeroData")]
	public partial class RaidersHeroData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// TwosComplement means a plain varint, so a negative value takes ten bytes on the wire. A
		/// DefaultValue of 0 matches the serializer, which skips zero.
		/// </summary>
		private int _heroId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		private int _star = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		private int _pos = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private int _lv = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private int _awoke = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awoke", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int awoke
		{
			get { return _awoke; }
			set { _awoke = value; }
		}
		/// <summary>
		/// Holds unknown fields. It stays null until GetExtensionObject is called with
		/// createIfMissing true, which creates it through Extensible.GetExtensionObject.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	[global::ProtoBuf.ProtoContract(Name=@"RaidersItem")]
	public partial class RaidersItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Field 1 of RaidersItem; like num and rate, it is a varint left off the wire when zero.
		/// </summary>
		private int _tempId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tempId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int tempId
		{
			get { return _tempId; }
			set { _tempId = value; }
		}
		private int _num = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private int _rate = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rate
		{
			get { return _rate; }
			set { _rate = value; }
		}
		/// <summary>
		/// Extension store for RaidersItem, filled by AppendExtensionData in Read and written back
		/// by Write.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
