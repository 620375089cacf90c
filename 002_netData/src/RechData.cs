/*
 * Declares protobuf-net message contracts for RechData entries and shop listings, holding data
 * only. RechListData wraps repeated RechData rows. ShopsData carries three independent repeated
 * lists of ShopData, ShopsLogData and ShopTypeData, the last declared elsewhere, and each ShopData
 * embeds an AwardData and a list of OperateReqData. Unlike the other members, price, realPrice and
 * serverNum start from non-zero defaults, and every member's initializer and DefaultValue must
 * stay equal for values to survive a round trip.
 */
namespace netData
{
	using System;
	using System.ComponentModel;
	using ProtoBuf;
	using System.Collections.Generic;
	
	[Serializable, ProtoContract(Name=@"RechListData")]
	public class RechListData : IExtensible
	{
		/// <summary>
		/// Getter-only repeated field, so it is never null and decoding fills it by adding items;
		/// an empty list writes nothing.
		/// </summary>
		private readonly List<RechData> _list = new List<RechData>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<RechData> list
		{
			get { return _list; }
		}
  
		/// <summary>
		/// Keeps fields with tags this class does not declare so re-serializing the object writes
		/// them back; created lazily through GetExtensionObject.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"RechData")]
	public class RechData : IExtensible
		{
			private int _id = default(int);
			[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int id
			{
				get { return _id; }
				set { _id = value; }
			}
			private int _expGold = default(int);
			[ProtoMember(2, IsRequired = false, Name=@"expGold", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int expGold
			{
				get { return _expGold; }
				set { _expGold = value; }
			}
			private int _type = default(int);
			[ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int type
			{
				get { return _type; }
				set { _type = value; }
			}
			/// <summary>
			/// A bool is encoded as a varint 0 or 1. False matches the default and is left off the
			/// wire, so an absent isOpen reads as false.
			/// </summary>
			private bool _isOpen = default(bool);
			[ProtoMember(4, IsRequired = false, Name=@"isOpen", DataFormat = DataFormat.Default)]
			[DefaultValue(default(bool))]
			public bool isOpen
			{
				get { return _isOpen; }
				set { _isOpen = value; }
			}
			/// <summary>
			/// Times here are int, while ShopData keeps its startTime and endTime as long. Both
			/// encode as varints, so the choice only limits the range each can hold.
			/// </summary>
			private int _startTime = default(int);
			[ProtoMember(5, IsRequired = false, Name=@"startTime", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int startTime
			{
				get { return _startTime; }
				set { _startTime = value; }
			}
			private int _endTime = default(int);
			[ProtoMember(6, IsRequired = false, Name=@"endTime", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int endTime
			{
				get { return _endTime; }
				set { _endTime = value; }
			}
			private bool _showReal = default(bool);
			[ProtoMember(7, IsRequired = false, Name=@"showReal", DataFormat = DataFormat.Default)]
			[DefaultValue(default(bool))]
			public bool showReal
			{
				get { return _showReal; }
				set { _showReal = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

	[Serializable, ProtoContract(Name=@"ShopData")]
	public class ShopData : IExtensible
		{
			private int _id = default(int);
			[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int id
			{
				get { return _id; }
				set { _id = value; }
			}
			/// <summary>
			/// Nested message defaulting to null. Nothing is written when it is null, and it stays
			/// null after decoding if omitted, so callers must check it.
			/// </summary>
			private AwardData _item = null;
			[ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public AwardData item
			{
				get { return _item; }
				set { _item = value; }
			}
			private int _currencyType = default(int);
			[ProtoMember(3, IsRequired = false, Name=@"currencyType", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int currencyType
			{
				get { return _currencyType; }
				set { _currencyType = value; }
			}
			/// <summary>
			/// Defaults to 1 instead of 0, so 1 is the value that goes unsent. A sender's price of
			/// 1 is omitted and the receiver's initializer restores 1, but if this initializer were
			/// changed to 0 while DefaultValue stayed 1, the same message would decode as 0.
			/// </summary>
			private int _price = (int)1;
			[ProtoMember(4, IsRequired = false, Name=@"price", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue((int)1)]
			public int price
			{
				get { return _price; }
				set { _price = value; }
			}
			/// <summary>
			/// Same rule as price: the initializer and DefaultValue are both 1 and must be changed
			/// together.
			/// </summary>
			private int _realPrice = (int)1;
			[ProtoMember(5, IsRequired = false, Name=@"realPrice", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue((int)1)]
			public int realPrice
			{
				get { return _realPrice; }
				set { _realPrice = value; }
			}
			/// <summary>
			/// A long time value, unlike the int times in RechData; zero is the unsent default.
			/// </summary>
			private long _startTime = default(long);
			[ProtoMember(6, IsRequired = false, Name=@"startTime", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(long))]
			public long startTime
			{
				get { return _startTime; }
				set { _startTime = value; }
			}
			private long _endTime = default(long);
			[ProtoMember(7, IsRequired = false, Name=@"endTime", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(long))]
			public long endTime
			{
				get { return _endTime; }
				set { _endTime = value; }
			}
			/// <summary>
			/// Default is -1, so -1 is what gets omitted from the wire. A serverNum of zero is
			/// written explicitly, and any other negative number costs ten bytes under
			/// TwosComplement.
			/// </summary>
			private int _serverNum = (int)-1;
			[ProtoMember(8, IsRequired = false, Name=@"serverNum", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue((int)-1)]
			public int serverNum
			{
				get { return _serverNum; }
				set { _serverNum = value; }
			}
			private int _purchase = default(int);
			[ProtoMember(9, IsRequired = false, Name=@"purchase", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int purchase
			{
				get { return _purchase; }
				set { _purchase = value; }
			}
			private int _refPurchaseTime = default(int);
			[ProtoMember(10, IsRequired = false, Name=@"refPurchaseTime", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int refPurchaseTime
			{
				get { return _refPurchaseTime; }
				set { _refPurchaseTime = value; }
			}
			/// <summary>
			/// Repeated OperateReqData entries under tag 11. The list is getter-only, so it is
			/// never null and decoding fills it by adding items.
			/// </summary>
			private readonly List<OperateReqData> _reqList = new List<OperateReqData>();
			[ProtoMember(11, Name=@"reqList", DataFormat = DataFormat.Default)]
			public List<OperateReqData> reqList
			{
				get { return _reqList; }
			}
  
			private int _type = default(int);
			[ProtoMember(12, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int type
			{
				get { return _type; }
				set { _type = value; }
			}
			/// <summary>
			/// Both flags here default to false and are sent only when true.
			/// </summary>
			private bool _isHot = default(bool);
			[ProtoMember(13, IsRequired = false, Name=@"isHot", DataFormat = DataFormat.Default)]
			[DefaultValue(default(bool))]
			public bool isHot
			{
				get { return _isHot; }
				set { _isHot = value; }
			}
			private bool _isAuto = default(bool);
			[ProtoMember(14, IsRequired = false, Name=@"isAuto", DataFormat = DataFormat.Default)]
			[DefaultValue(default(bool))]
			public bool isAuto
			{
				get { return _isAuto; }
				set { _isAuto = value; }
			}
			private int _order = default(int);
			[ProtoMember(15, IsRequired = false, Name=@"order", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int order
			{
				get { return _order; }
				set { _order = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

	[Serializable, ProtoContract(Name=@"ShopsData")]
	public class ShopsData : IExtensible
	{
		/// <summary>
		/// The three lists are separate repeated fields under tags 1 to 3. The contract itself
		/// holds no link between a ShopsLogData or ShopTypeData entry and any ShopData entry.
		/// </summary>
		private readonly List<ShopData> _list = new List<ShopData>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ShopData> list
		{
			get { return _list; }
		}
  
		private readonly List<ShopsLogData> _logList = new List<ShopsLogData>();
		[ProtoMember(2, Name=@"logList", DataFormat = DataFormat.Default)]
		public List<ShopsLogData> logList
		{
			get { return _logList; }
		}
  
		private readonly List<ShopTypeData> _typeList = new List<ShopTypeData>();
		[ProtoMember(3, Name=@"typeList", DataFormat = DataFormat.Default)]
		public List<ShopTypeData> typeList
		{
			get { return _typeList; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"ShopsLogData")]
	public class ShopsLogData : IExtensible
		{
			/// <summary>
			/// Both members are ints defaulting to zero, so an entry whose id and cnt are zero
			/// serializes to nothing.
			/// </summary>
			private int _id = default(int);
			[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int id
			{
				get { return _id; }
				set { _id = value; }
			}
			private int _cnt = default(int);
			[ProtoMember(2, IsRequired = false, Name=@"cnt", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int cnt
			{
				get { return _cnt; }
				set { _cnt = value; }
			}
			/// <summary>
			/// Same extension slot as the other contracts, keeping unrecognised fields for
			/// re-serialization.
			/// </summary>
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
