/*
 * Protobuf contract holding two separate repeated lists: SevenDayData as field 1 and
 * SevenDayServerData as field 2.
 */
namespace netData {
	using global::Protocol;
	using ProtoBuf;
	using System.Collections.Generic;

	[global::ProtoBuf.ProtoContract(Name=@"SevenDayAwardData")]
	public partial class SevenDayAwardData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts empty, not null. Write checks for null anyway, so a null set through the setter
		/// writes no field-1 entries.
		/// </summary>
		private System.Collections.Generic.List<netData.SevenDayData> _dayAwardList = new System.Collections.Generic.List<netData.SevenDayData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"dayAwardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<netData.SevenDayData> dayAwardList
		{
			get { return _dayAwardList; }
			set { _dayAwardList = value; }
		}
		/// <summary>
		/// Field 2 is handled on its own, so either list can be empty or null without affecting the
		/// other.
		/// </summary>
		private System.Collections.Generic.List<netData.SevenDayServerData> _serverAwardList = new System.Collections.Generic.List<netData.SevenDayServerData>();
		[global::ProtoBuf.ProtoMember(2, Name=@"serverAwardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<netData.SevenDayServerData> serverAwardList
		{
			get { return _serverAwardList; }
			set { _serverAwardList = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
