/*
 * Declares protobuf-net message contracts that carry raid and ranking payloads; the classes hold
 * data only and contain no logic. Container messages wrap repeated rows. RaidersEnemyItemsData
 * holds RaidersItem entries and RaidersCharData nests RaidersHeroData. RankInfoData,
 * RankEquipData, RankHeroData and RankDatas each hold one list of per-row messages, and three of
 * those row types embed a CharInfoData declared elsewhere. Every class follows the same pattern of
 * a private backing field, a tagged property and an extension slot, so protobuf-net can read and
 * write them symmetrically and keep fields it does not recognise.
 */
namespace netData
{
	using System;
	using System.ComponentModel;
	using ProtoBuf;
	using System.Collections.Generic;
	
	/// <summary>
	/// Name sets the message name protobuf-net uses for the contract, for example when producing a
	/// schema. The wire format itself carries only the tag numbers given in each ProtoMember.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RaidersItem")]
	public class RaidersItem : IExtensible
	{
		/// <summary>
		/// The initializer must equal the DefaultValue below. protobuf-net omits a member whose
		/// value equals its declared default, and the reader leaves an absent member at whatever
		/// the constructor set, so the two must agree for a round trip to be exact.
		/// </summary>
		private int _tempId = default(int);
		/// <summary>
		/// Tag 1 is what identifies this value on the wire; renumbering it or reusing a number
		/// within the class breaks compatibility with any peer built from the same contract.
		/// TwosComplement writes a plain varint, so a negative value costs ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"tempId", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int tempId
		{
			get { return _tempId; }
			set { _tempId = value; }
		}
		private int _num = default(int);
		[ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private int _rate = default(int);
		[ProtoMember(3, IsRequired = false, Name=@"rate", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rate
		{
			get { return _rate; }
			set { _rate = value; }
		}
		/// <summary>
		/// Holds fields read from the stream whose tags this class does not declare, so they are
		/// written back out when the object is serialized again. It stays null until protobuf-net
		/// asks for it with createIfMissing set.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Called by protobuf-net. With createIfMissing false it may return null; with true it
		/// allocates the slot in extensionObject on first use.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"RaidersCharData")]
	public class RaidersCharData : IExtensible
	{
		private int _cid = default(int);
		[ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int cid
		{
			get { return _cid; }
			set { _cid = value; }
		}
		/// <summary>
		/// Starts as an empty string, so an absent name reads back as empty rather than null, and
		/// an empty value is left off the wire because it matches DefaultValue.
		/// </summary>
		private string _name = "";
		[ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _type = default(int);
		[ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _fightValue = default(int);
		[ProtoMember(4, IsRequired = false, Name=@"fightValue", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int fightValue
		{
			get { return _fightValue; }
			set { _fightValue = value; }
		}
		/// <summary>
		/// Repeated field exposed without a setter, so protobuf-net adds decoded items to this
		/// existing list. The list is never null, an empty list writes nothing, and merging a
		/// message into an instance that already has entries appends to them.
		/// </summary>
		private readonly List<RaidersHeroData> _heros = new List<RaidersHeroData>();
		/// <summary>
		/// No IsRequired or DefaultValue here because a repeated member is simply omitted when
		/// empty; each RaidersHeroData is written as its own length-delimited nested message under
		/// tag 5.
		/// </summary>
		[ProtoMember(5, Name=@"heros", DataFormat = DataFormat.Default)]
		public List<RaidersHeroData> heros
		{
			get { return _heros; }
		}
  
		private int _vip = default(int);
		[ProtoMember(6, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}
		private int _rate = default(int);
		[ProtoMember(7, IsRequired = false, Name=@"rate", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rate
		{
			get { return _rate; }
			set { _rate = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Element type of RaidersCharData.heros. All five members are ints defaulting to zero, so a
	/// hero whose values are all zero serializes to no bytes at all.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RaidersHeroData")]
	public class RaidersHeroData : IExtensible
	{
		private int _heroId = default(int);
		[ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		private int _star = default(int);
		[ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		private int _pos = default(int);
		[ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private int _lv = default(int);
		[ProtoMember(4, IsRequired = false, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private int _awoke = default(int);
		[ProtoMember(5, IsRequired = false, Name=@"awoke", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int awoke
		{
			get { return _awoke; }
			set { _awoke = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"RaidersEnemyItemsData")]
	public class RaidersEnemyItemsData : IExtensible
	{
		/// <summary>
		/// Only member of RaidersEnemyItemsData. An instance with no items serializes to an empty
		/// payload, and an empty payload decodes to an instance with an empty list.
		/// </summary>
		private readonly List<RaidersItem> _itemList = new List<RaidersItem>();
		[ProtoMember(1, Name=@"itemList", DataFormat = DataFormat.Default)]
		public List<RaidersItem> itemList
		{
			get { return _itemList; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
  [Serializable, ProtoContract(Name=@"RankInfoData")]
  public class RankInfoData : IExtensible
  {
    /// <summary>
    /// Rows of the ranking. myRank, value and centerPvpNum below sit beside the list rather than
    /// inside each row.
    /// </summary>
    private readonly List<RankCharData> _list = new List<RankCharData>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<RankCharData> list
    {
      get { return _list; }
    }
  
    /// <summary>
    /// Zero is the default and is not sent, so a receiver cannot tell an explicit zero from an
    /// absent myRank.
    /// </summary>
    private int _myRank = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"myRank", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }
    private int _value = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }
    private int _centerPvpNum = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"centerPvpNum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int centerPvpNum
    {
      get { return _centerPvpNum; }
      set { _centerPvpNum = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	[Serializable, ProtoContract(Name=@"RankCharData")]
	public class RankCharData : IExtensible
		{
			private int _rank = default(int);
			[ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int rank
			{
				get { return _rank; }
				set { _rank = value; }
			}
			/// <summary>
			/// Nested message defaulting to null. When null, nothing is written for tag 2, and
			/// after decoding it stays null if the sender omitted it, so readers must check it
			/// before use.
			/// </summary>
			private CharInfoData _charInfo = null;
			[ProtoMember(2, IsRequired = false, Name=@"charInfo", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public CharInfoData charInfo
			{
				get { return _charInfo; }
				set { _charInfo = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

	[Serializable, ProtoContract(Name=@"RankEquipData")]
	public class RankEquipData : IExtensible
	{
		private readonly List<EquipRankData> _list = new List<EquipRankData>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<EquipRankData> list
		{
			get { return _list; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"EquipRankData")]
	public class EquipRankData : IExtensible
	{
		private int _rank = default(int);
		[ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private CharInfoData _charInfo = null;
		[ProtoMember(2, IsRequired = false, Name=@"charInfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CharInfoData charInfo
		{
			get { return _charInfo; }
			set { _charInfo = value; }
		}
		private int _tempId = default(int);
		[ProtoMember(3, IsRequired = false, Name=@"tempId", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int tempId
		{
			get { return _tempId; }
			set { _tempId = value; }
		}
		private int _fightValue = default(int);
		[ProtoMember(4, IsRequired = false, Name=@"fightValue", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int fightValue
		{
			get { return _fightValue; }
			set { _fightValue = value; }
		}
		/// <summary>
		/// Declared long, so it holds values outside the int range that the int members of this
		/// class cannot. Both widths use the same varint wire type.
		/// </summary>
		private long _equipId = default(long);
		[ProtoMember(5, IsRequired = false, Name=@"equipId", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"RankHeroData")]
  public class RankHeroData : IExtensible
  {
    private readonly List<HeroRankData> _list = new List<HeroRankData>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<HeroRankData> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	[Serializable, ProtoContract(Name=@"HeroRankData")]
	public class HeroRankData : IExtensible
		{
			private int _rank = default(int);
			[ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int rank
			{
				get { return _rank; }
				set { _rank = value; }
			}
			private CharInfoData _charInfo = null;
			[ProtoMember(2, IsRequired = false, Name=@"charInfo", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public CharInfoData charInfo
			{
				get { return _charInfo; }
				set { _charInfo = value; }
			}
			/// <summary>
			/// Second nested message beside charInfo. Either one may be null independently after
			/// decoding.
			/// </summary>
			private HeroSimpleData _heroInfo = null;
			[ProtoMember(3, IsRequired = false, Name=@"heroInfo", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public HeroSimpleData heroInfo
			{
				get { return _heroInfo; }
				set { _heroInfo = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

	[Serializable, ProtoContract(Name=@"RankDatas")]
  public class RankDatas : IExtensible
  {
    private readonly List<OneCharData> _list = new List<OneCharData>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<OneCharData> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	[Serializable, ProtoContract(Name=@"OneCharData")]
	public class OneCharData : IExtensible
		{
			private int _rank = default(int);
			[ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int rank
			{
				get { return _rank; }
				set { _rank = value; }
			}
			private int _cid = default(int);
			[ProtoMember(2, IsRequired = false, Name=@"cid", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int cid
			{
				get { return _cid; }
				set { _cid = value; }
			}
			private string _name = "";
			[ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
			[DefaultValue("")]
			public string name
			{
				get { return _name; }
				set { _name = value; }
			}
			private int _vip = default(int);
			[ProtoMember(4, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int vip
			{
				get { return _vip; }
				set { _vip = value; }
			}
			/// <summary>
			/// Unlike RankInfoData.value, this one is a long, with zero as its unsent default.
			/// </summary>
			private long _value = default(long);
			[ProtoMember(5, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(long))]
			public long value
			{
				get { return _value; }
				set { _value = value; }
			}
			private int _tempId = default(int);
			[ProtoMember(6, IsRequired = false, Name=@"tempId", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int tempId
			{
				get { return _tempId; }
				set { _tempId = value; }
			}
			/// <summary>
			/// Here heros is a single string under tag 7, not a repeated message list as in
			/// RaidersCharData. The contract imposes no structure on its content.
			/// </summary>
			private string _heros = "";
			[ProtoMember(7, IsRequired = false, Name=@"heros", DataFormat = DataFormat.Default)]
			[DefaultValue("")]
			public string heros
			{
				get { return _heros; }
				set { _heros = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
