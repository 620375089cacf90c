/*
 * Protobuf contract that wraps a repeated list of EquipRankData as field 1.
 */
namespace netData {
	using global::Protocol;
	using ProtoBuf;
	using System.Collections.Generic;

	[global::ProtoBuf.ProtoContract(Name=@"RankEquipData")]
	public partial class RankEquipData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts empty, so Read appends to this list. If it is set to null, Write emits no
		/// entries.
		/// </summary>
		private System.Collections.Generic.List<netData.EquipRankData> _list = new System.Collections.Generic.List<netData.EquipRankData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<netData.EquipRankData> list
		{
			get { return _list; }
			set { _list = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
