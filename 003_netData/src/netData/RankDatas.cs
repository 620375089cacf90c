/*
 * Protobuf contract that wraps a repeated list of OneCharData as field 1.
 */
namespace netData {
	using global::Protocol;
	using ProtoBuf;
	using System.Collections.Generic;

	[global::ProtoBuf.ProtoContract(Name=@"RankDatas")]
	public partial class RankDatas : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts as an empty list, not null, so Read appends to it. A null set through the setter
		/// makes Write emit no entries.
		/// </summary>
		private System.Collections.Generic.List<netData.OneCharData> _list = new System.Collections.Generic.List<netData.OneCharData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<netData.OneCharData> list
		{
			get { return _list; }
			set { _list = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
