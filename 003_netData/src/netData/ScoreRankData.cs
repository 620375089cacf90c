/*
 * Protobuf contract for one score ranking entry: rank, a nested CharInfoData, score and streakCnt
 * as fields 1 to 4.
 */
namespace netData {
	using global::Protocol;
	using System.ComponentModel;
	using ProtoBuf;

	[global::ProtoBuf.ProtoContract(Name=@"ScoreRankData")]
	public partial class ScoreRankData : global::ProtoBuf.IExtensible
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
		/// Null means absent: Write leaves out field 2, and Read assigns it only when the nested
		/// Read returns an object.
		/// </summary>
		private netData.CharInfoData _charInfo = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"charInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public netData.CharInfoData charInfo
		{
			get { return _charInfo; }
			set { _charInfo = value; }
		}
		private int _score = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		/// <summary>
		/// Field 4 is a varint skipped at zero. Negative values are allowed by the int type but
		/// cost ten bytes each under TwosComplement.
		/// </summary>
		private int _streakCnt = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"streakCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int streakCnt
		{
			get { return _streakCnt; }
			set { _streakCnt = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


}
