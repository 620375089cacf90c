/*
 * Protobuf contract that pairs rank (field 1) with a nested CharInfoData (field 2), which is
 * optional and has no default value of its own.
 */
namespace netData {
	using global::Protocol;
	using System.ComponentModel;
	using ProtoBuf;

	[global::ProtoBuf.ProtoContract(Name=@"RankCharData")]
	public partial class RankCharData : global::ProtoBuf.IExtensible
	{
		private int _rank = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		/// <summary>
		/// Null means absent: Write leaves out field 2, and Read leaves it null unless the message
		/// carries one.
		/// </summary>
		private netData.CharInfoData _charInfo = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"charInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public netData.CharInfoData charInfo
		{
			get { return _charInfo; }
			set { _charInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


}
