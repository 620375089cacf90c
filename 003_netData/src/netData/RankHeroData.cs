/*
 * Protobuf contract that wraps a repeated list of HeroRankData as field 1.
 */
namespace netData {
	using global::Protocol;
	using ProtoBuf;
	using System.Collections.Generic;

	[global::ProtoBuf.ProtoContract(Name=@"RankHeroData")]
	public partial class RankHeroData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts empty, so Read appends to this list. If it is set to null, Write emits no
		/// entries.
		/// </summary>
		private System.Collections.Generic.List<netData.HeroRankData> _list = new System.Collections.Generic.List<netData.HeroRankData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<netData.HeroRankData> list
		{
			get { return _list; }
			set { _list = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
