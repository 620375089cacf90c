/*
 * Defines the message classes that protobuf-net reads from and writes to the protocol buffers wire
 * format for this program's network traffic. Each class maps its public properties to numbered
 * fields, and those numbers, not the property names, identify the data on the wire. Outer classes
 * such as SortLv, GoodsTypeDatas, AdminUserData and AdminUnionListData hold lists or single
 * instances of inner classes, so one serialize call writes the whole tree as nested
 * length-delimited messages. Every class also keeps an extension object that carries unknown
 * fields through a read and a later write.
 */
namespace netData
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using ProtoBuf;


	#region "Messages"

	/// <summary>
	/// Carries a count plus a repeated list of SliceData entries; field 1 is a plain int and field
	/// 2 holds the nested messages.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SortLv")]
	public class SortLv : ProtoBuf.IExtensible
	{
		/// <summary>
		/// Created lazily by protobuf-net to hold fields whose tag numbers this class does not
		/// declare, so re-serializing a decoded message writes those fields back out instead of
		/// dropping them.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// The initializer and DefaultValue(0) must agree: protobuf-net skips writing a value equal
		/// to the declared default, and a reader then keeps the initializer, so a mismatch would
		/// change the value on a round trip.
		/// </summary>
		private int _playerNum = (int)0;
		/// <summary>
		/// TwosComplement writes a plain varint, so the key byte for field 1 is (1 &lt;&lt; 3) | 0
		/// = 0x08 and 300 follows as two bytes, while a negative int is sign-extended and always
		/// takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int playerNum
		{
			get { return _playerNum; }
			set { _playerNum = value; }
		}
		/// <summary>
		/// There is no setter, so protobuf-net fills this list by adding items through the getter;
		/// deserializing into an instance that already holds items appends to them rather than
		/// replacing them.
		/// </summary>
		private readonly System.Collections.Generic.List<SliceData> _dataList = new System.Collections.Generic.List<SliceData>();
		/// <summary>
		/// Each element goes out as its own length-delimited record with key (2 &lt;&lt; 3) | 2 =
		/// 0x12, and an empty list writes nothing, so an empty list and an absent field read back
		/// the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"dataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<SliceData> dataList
		{
			get { return _dataList; }
		}

		/// <summary>
		/// Explicit IExtensible member that protobuf-net calls to store and fetch unknown fields;
		/// when createIfMissing is false and nothing was stored it can return null rather than
		/// allocating.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Element type of SortLv.dataList: a pair of ints, each omitted from the output when it is 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SliceData")]
	public class SliceData : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// A slice value of 0 produces no bytes for this field; a reader that finds no field 1
		/// leaves the initializer's 0 in place.
		/// </summary>
		private int _slice = (int)0;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"slice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int slice
		{
			get { return _slice; }
			set { _slice = value; }
		}
		/// <summary>
		/// Field 2 is independent of field 1 on the wire, so either can be absent while the other
		/// is present.
		/// </summary>
		private int _result = (int)0;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Wrapper whose only content is a repeated list of GoodsTypeData, so a whole set travels as
	/// one message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoodsTypeDatas")]
	public class GoodsTypeDatas : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Filled by appending through the getter; the tag number 1 is what peers depend on, so
		/// renaming the property is harmless but renumbering breaks decoding.
		/// </summary>
		private readonly System.Collections.Generic.List<GoodsTypeData> _goodDataList = new System.Collections.Generic.List<GoodsTypeData>();
		[global::ProtoBuf.ProtoMemberAttribute(1, Name=@"goodDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<GoodsTypeData> goodDataList
		{
			get { return _goodDataList; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Three optional fields, two ints and a string, each dropped from the output when it equals
	/// its declared default.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoodsTypeData")]
	public class GoodsTypeData : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Renumbering any field here makes old payloads decode into the wrong property or into the
		/// extension object.
		/// </summary>
		private int _otype = (int)0;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"otype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int otype
		{
			get { return _otype; }
			set { _otype = value; }
		}
		private int _typeId = (int)0;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"typeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int typeId
		{
			get { return _typeId; }
			set { _typeId = value; }
		}
		/// <summary>
		/// An empty string equals the DefaultValue and is not written, so an empty name and a
		/// missing field are indistinguishable after decoding.
		/// </summary>
		private string _typeName = "";
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"typeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string typeName
		{
			get { return _typeName; }
			set { _typeName = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request message with two required ints followed by optional filters; reqType and cid are
	/// written even when zero, the rest only when they differ from their defaults.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdminReqInfo")]
	public class AdminReqInfo : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// IsRequired makes protobuf-net write this field on every serialize, so a value of 0 still
		/// appears on the wire as key 0x08 followed by 0x00.
		/// </summary>
		private int _cid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cid
		{
			get { return _cid; }
			set { _cid = value; }
		}
		private int _reqType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reqType
		{
			get { return _reqType; }
			set { _reqType = value; }
		}
		/// <summary>
		/// The optional fields from here on carry DefaultValue attributes matching their
		/// initializers, which keeps omitted fields and zero values equal after decoding.
		/// </summary>
		private int _dataType = (int)0;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dataType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int dataType
		{
			get { return _dataType; }
			set { _dataType = value; }
		}
		/// <summary>
		/// A null name is never written, and after decoding it reads back as the initializer's
		/// empty string rather than null.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _slv = (int)0;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"slv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int slv
		{
			get { return _slv; }
			set { _slv = value; }
		}
		private int _elv = (int)0;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"elv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int elv
		{
			get { return _elv; }
			set { _elv = value; }
		}
		/// <summary>
		/// The long is also a plain varint, so 0L is skipped entirely and any negative id costs ten
		/// bytes.
		/// </summary>
		private long _equipId = (long)0L;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0L)]
		public long equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Wrapper for a repeated list of ChatData messages under field 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdminChatData")]
	public class AdminChatData : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Read-only reference: callers add and remove items on this instance, and protobuf-net
		/// appends decoded items to it.
		/// </summary>
		private readonly System.Collections.Generic.List<ChatData> _chatList = new System.Collections.Generic.List<ChatData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"chatList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<ChatData> chatList
		{
			get { return _chatList; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Response-style message combining one required int, three independent repeated lists and one
	/// optional nested message, so any subset of the lists can be empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdminUserData")]
	public class AdminUserData : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Written even when 0 because IsRequired is set.
		/// </summary>
		private int _reqType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reqType
		{
			get { return _reqType; }
			set { _reqType = value; }
		}
		/// <summary>
		/// Fields 2, 3 and 4 are separate repeated fields; records of one list never mix with
		/// another since each carries its own tag number.
		/// </summary>
		private readonly System.Collections.Generic.List<AdminItemData> _itemsList = new System.Collections.Generic.List<AdminItemData>();
		[global::ProtoBuf.ProtoMember(2, Name=@"itemsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<AdminItemData> itemsList
		{
			get { return _itemsList; }
		}
	
		private readonly System.Collections.Generic.List<AdminEquipData> _equipsList = new System.Collections.Generic.List<AdminEquipData>();
		[global::ProtoBuf.ProtoMember(3, Name=@"equipsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<AdminEquipData> equipsList
		{
			get { return _equipsList; }
		}
	
		private readonly System.Collections.Generic.List<AdminHeroData> _herosList = new System.Collections.Generic.List<AdminHeroData>();
		[global::ProtoBuf.ProtoMember(4, Name=@"herosList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<AdminHeroData> herosList
		{
			get { return _herosList; }
		}
	
		/// <summary>
		/// When null the nested message is omitted; when set it is written as a length-delimited
		/// record under tag 5, even if all of its own fields are at their defaults.
		/// </summary>
		private EquipData _equipData = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"equipData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public EquipData equipData
		{
			get { return _equipData; }
			set { _equipData = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Every field is required, so all four are written on every serialize regardless of value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdminItemData")]
	public class AdminItemData : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Id is a long while the other three fields are ints; on the wire both are varints, so
		/// widening an int field to long stays decodable, but narrowing can truncate.
		/// </summary>
		private long _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _tempId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tempId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tempId
		{
			get { return _tempId; }
			set { _tempId = value; }
		}
		private int _itemNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemNum
		{
			get { return _itemNum; }
			set { _itemNum = value; }
		}
		private int _ctTime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ctTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ctTime
		{
			get { return _ctTime; }
			set { _ctTime = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Seven required ints and longs, all written on every serialize even when zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdminEquipData")]
	public class AdminEquipData : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Same tag layout for id and tempId as AdminItemData and AdminHeroData, but the three are
		/// separate message types and are not interchangeable beyond those first two fields.
		/// </summary>
		private long _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _tempId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tempId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tempId
		{
			get { return _tempId; }
			set { _tempId = value; }
		}
		private int _fightVal;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"fightVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fightVal
		{
			get { return _fightVal; }
			set { _fightVal = value; }
		}
		private int _intenLv;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"intenLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int intenLv
		{
			get { return _intenLv; }
			set { _intenLv = value; }
		}
		private int _refineLv;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"refineLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int refineLv
		{
			get { return _refineLv; }
			set { _refineLv = value; }
		}
		private int _washNum;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"washNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int washNum
		{
			get { return _washNum; }
			set { _washNum = value; }
		}
		private int _ctTime;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ctTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ctTime
		{
			get { return _ctTime; }
			set { _ctTime = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Seven required numeric fields, written on every serialize.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdminHeroData")]
	public class AdminHeroData : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		private long _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _tempId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tempId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tempId
		{
			get { return _tempId; }
			set { _tempId = value; }
		}
		private int _lv;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private int _fightVal;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"fightVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fightVal
		{
			get { return _fightVal; }
			set { _fightVal = value; }
		}
		private int _star;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		/// <summary>
		/// Stored as an int rather than a bool, so any int value round-trips unchanged and the code
		/// reading it decides what each value means.
		/// </summary>
		private int _isBt;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"isBt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int isBt
		{
			get { return _isBt; }
			set { _isBt = value; }
		}
		private int _ctTime;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ctTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ctTime
		{
			get { return _ctTime; }
			set { _ctTime = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Fifteen optional fields, each skipped when equal to its default, so a mostly empty record
	/// costs only a few bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdminUnionNetData")]
	public class AdminUnionNetData : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// A zero id is not sent; a receiver cannot tell it apart from a missing id.
		/// </summary>
		private long _id = (long)0L;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0L)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _shortName = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"shortName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string shortName
		{
			get { return _shortName; }
			set { _shortName = value; }
		}
		private int _lv = (int)0;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private int _memeberNum = (int)0;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"memeberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int memeberNum
		{
			get { return _memeberNum; }
			set { _memeberNum = value; }
		}
		private int _fightValue = (int)0;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fightValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int fightValue
		{
			get { return _fightValue; }
			set { _fightValue = value; }
		}
		private int _headId = (int)0;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"headId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int headId
		{
			get { return _headId; }
			set { _headId = value; }
		}
		private string _headName = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"headName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string headName
		{
			get { return _headName; }
			set { _headName = value; }
		}
		/// <summary>
		/// Long money fields and int build-value fields use the same varint encoding, but an int
		/// field decoded from a value beyond int range would not keep that value, so widening the
		/// field type needs both ends changed together.
		/// </summary>
		private long _money = (long)0L;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0L)]
		public long money
		{
			get { return _money; }
			set { _money = value; }
		}
		private long _tMoney = (long)0L;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"tMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0L)]
		public long tMoney
		{
			get { return _tMoney; }
			set { _tMoney = value; }
		}
		private int _buildValue = (int)0;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"buildValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int buildValue
		{
			get { return _buildValue; }
			set { _buildValue = value; }
		}
		private int _tBuildValue = (int)0;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"tBuildValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int tBuildValue
		{
			get { return _tBuildValue; }
			set { _tBuildValue = value; }
		}
		private int _examineNum = (int)0;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"examineNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int examineNum
		{
			get { return _examineNum; }
			set { _examineNum = value; }
		}
		private int _eventNum = (int)0;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"eventNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int eventNum
		{
			get { return _eventNum; }
			set { _eventNum = value; }
		}
		/// <summary>
		/// Zero is the default and is omitted like every other numeric field here.
		/// </summary>
		private int _createTime = (int)0;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int createTime
		{
			get { return _createTime; }
			set { _createTime = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Filter message whose fields are all optional; any left at default is not sent, so a receiver
	/// sees 0 or an empty string for an unset filter.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdminUnionCond")]
	public class AdminUnionCond : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _lv = (int)0;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		/// <summary>
		/// stime and etime are independent fields, so one can be sent without the other.
		/// </summary>
		private int _stime = (int)0;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int stime
		{
			get { return _stime; }
			set { _stime = value; }
		}
		private int _etime = (int)0;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"etime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int etime
		{
			get { return _etime; }
			set { _etime = value; }
		}
		private int _sort = (int)0;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int sort
		{
			get { return _sort; }
			set { _sort = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Wrapper for a repeated list of AdminUnionNetData records.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdminUnionListData")]
	public class AdminUnionListData : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		private readonly System.Collections.Generic.List<AdminUnionNetData> _list = new System.Collections.Generic.List<AdminUnionNetData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<AdminUnionNetData> list
		{
			get { return _list; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Holds a required function name, an optional payload byte array, a success flag that defaults
	/// to true and an optional sign string.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApcData")]
	public class ApcData : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Required with no initializer, so a new instance starts with null here until the caller
		/// sets it.
		/// </summary>
		private string _functionName;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"functionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string functionName
		{
			get { return _functionName; }
			set { _functionName = value; }
		}
		/// <summary>
		/// A null array is not written; a non-null array goes out as length-delimited bytes under
		/// tag 2.
		/// </summary>
		private byte[] _bytes = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bytes", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public byte[] bytes
		{
			get { return _bytes; }
			set { _bytes = value; }
		}
		/// <summary>
		/// Because the default is true, only false reaches the wire: isSucc = false adds key 0x18
		/// and 0x00, while true adds nothing and the reader falls back to the initializer's true.
		/// </summary>
		private bool _isSucc = true;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isSucc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(true)]
		public bool isSucc
		{
			get { return _isSucc; }
			set { _isSucc = value; }
		}
		/// <summary>
		/// The default is an empty string, so an unset sign costs no bytes and reads back as empty.
		/// </summary>
		private string _sign = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string sign
		{
			get { return _sign; }
			set { _sign = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Four optional fields: a byte payload, a string key, a long time and an int cid, each omitted
	/// at its default.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApcAdminData")]
	public class ApcAdminData : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Same null-means-absent rule as ApcData.bytes, but here the payload sits at tag 1 instead
		/// of tag 2, so the two classes cannot decode each other's bytes.
		/// </summary>
		private byte[] _bytes = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bytes", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public byte[] bytes
		{
			get { return _bytes; }
			set { _bytes = value; }
		}
		private string _key = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string key
		{
			get { return _key; }
			set { _key = value; }
		}
		/// <summary>
		/// A long varint; 0L is the default and is not written.
		/// </summary>
		private long _time = (long)0L;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0L)]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		private int _cid = (int)0;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int cid
		{
			get { return _cid; }
			set { _cid = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries a required name and an optional int; a playerId of 0 is not sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateParamsData")]
	public class CreateParamsData : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Required and without an initializer, so it is null until set.
		/// </summary>
		private string _name;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Reads back as 0 when absent because the initializer and DefaultValue agree.
		/// </summary>
		private int _playerId = (int)0;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(0)]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	#endregion
}
