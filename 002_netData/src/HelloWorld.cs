/*
 * Defines protobuf-net message contracts for equipment records, equipment operation requests and
 * replies, and map exploration selections. Each class is a plain property bag that protobuf-net
 * writes and reads by the tag numbers in its ProtoMember attributes, so the wire layout depends on
 * those numbers and not on the C# names. Larger messages carry smaller ones: EquipsData holds
 * lists of EquipData, which nests GemData, AttrData and WashData; EquipAttrChange nests GemInfo
 * and WashInfo; ExploreData holds MapDistSelectData, which holds DistSelectData lists. Every class
 * implements IExtensible and keeps fields it does not recognise in a private extension object, so
 * those fields survive a decode and re-encode.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using ProtoBuf.Meta;
using System.ComponentModel; 
namespace netData
{
	/// <summary>
	/// A pair of ints at tags 1 and 2, both optional with default 0. Members equal to their
	/// DefaultValue are not written, so (0, 0) encodes to zero bytes and (5, 0) writes only tag 1.
	/// Renumbering either tag breaks reading of data already encoded with this contract.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"DoubleIntData")]
	public  class DoubleIntData : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// The initializer matches the DefaultValue attribute, so a new instance and a decoded
		/// message that lacked tag 1 hold the same 0.
		/// </summary>
		private int _key = default(int);
		/// <summary>
		/// TwosComplement is the plain varint encoding: 300 takes two bytes, but -1 takes ten
		/// because a negative int is sign-extended to 64 bits before encoding. Switching to ZigZag
		/// would shorten negatives but changes the wire format for existing data.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int key
		{
			get { return _key; }
			set { _key = value; }
		}
		private int _value = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		/// <summary>
		/// Null until protobuf-net needs it. It is filled only through the ref call below and holds
		/// any unrecognised fields met while decoding.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so it is reachable only through an IExtensible
		/// reference. With createIfMissing false it can return null when nothing was stored; with
		/// true, Extensible creates the object and stores it back through the ref.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The same layout as DoubleIntData with 64-bit members. Because int and long both use
	/// sign-extended varints, bytes written by DoubleIntData decode here to the same values,
	/// negatives included. Reading this message as DoubleIntData truncates any value outside the
	/// int range.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"DoubleLongData")]
	public  class DoubleLongData : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Starts at 0 to match its DefaultValue, so an absent tag 1 and a fresh instance agree.
		/// </summary>
		private long _key = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long key
		{
			get { return _key; }
			set { _key = value; }
		}
		private long _value = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long value
		{
			get { return _value; }
			set { _value = value; }
		}
		private IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Tags 1 and 2 are required and always written, even when zero. Tags 3, 4, 7 and 9 are
	/// optional and skipped while 0. Tags 5, 6 and 8 are repeated nested messages exposed through
	/// getter-only lists.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"EquipData")]
	public  class EquipData : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Required, so an id of 0 still costs a tag byte and a value byte instead of being
		/// skipped.
		/// </summary>
		private long _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _tempID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"tempID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tempID
		{
			get { return _tempID; }
			set { _tempID = value; }
		}
		/// <summary>
		/// Optional with default 0; a level of 0 is omitted, and a receiver reads the missing field
		/// back as 0, so omitting it loses nothing.
		/// </summary>
		private int _intenLv = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"intenLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int intenLv
		{
			get { return _intenLv; }
			set { _intenLv = value; }
		}
		private int _fightValue = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"fightValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fightValue
		{
			get { return _fightValue; }
			set { _fightValue = value; }
		}
		/// <summary>
		/// The list is created with the instance and never replaced. Decoding appends into it, so
		/// merging a message into an instance that already holds gems adds to them rather than
		/// replacing them. An empty list writes nothing and reads back as empty, never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GemData> _gemList = new global::System.Collections.Generic.List<GemData>();
		[global::ProtoBuf.ProtoMember(5, Name = @"gemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GemData> gemList
		{
			get { return _gemList; }
		}
  
		/// <summary>
		/// Each element is written as its own length-delimited AttrData under tag 6, in list order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<AttrData> _appraiseAttr = new global::System.Collections.Generic.List<AttrData>();
		[global::ProtoBuf.ProtoMember(6, Name = @"appraiseAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<AttrData> appraiseAttr
		{
			get { return _appraiseAttr; }
		}
  
		/// <summary>
		/// Optional 64-bit value; 0 is omitted, so an EquipData with heroId 0 and one without the
		/// field decode alike.
		/// </summary>
		private long _heroId = default(long);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		/// <summary>
		/// Holds WashData elements under tag 8; like the other lists it is filled by appending
		/// during decoding.
		/// </summary>
		private readonly global::System.Collections.Generic.List<WashData> _washAttr = new global::System.Collections.Generic.List<WashData>();
		[global::ProtoBuf.ProtoMember(8, Name = @"washAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WashData> washAttr
		{
			get { return _washAttr; }
		}
  
		/// <summary>
		/// Tag 9 follows the list tags; tag numbers need not match the order in which properties
		/// appear.
		/// </summary>
		private int _refineLv = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"refineLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int refineLv
		{
			get { return _refineLv; }
			set { _refineLv = value; }
		}
		private IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  
		/// <summary>
		/// Nested message with two required fields, tags 1 and 2. attrName has no initializer, so
		/// it is null on a fresh instance, unlike WashData.attrName which starts as an empty
		/// string; code reading a newly built AttrData must allow for null.
		/// </summary>
		[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"AttrData")]
		public  class AttrData : global::ProtoBuf.IExtensible
		{
			
			private int _attrPos;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"attrPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int attrPos
			{
				get { return _attrPos; }
				set { _attrPos = value; }
			}
			/// <summary>
			/// Required string with no default, written even when empty.
			/// </summary>
			private string _attrName;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"attrName", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string attrName
			{
				get { return _attrName; }
				set { _attrName = value; }
			}
			/// <summary>
			/// Optional; values of 0 are skipped on the wire.
			/// </summary>
			private int _attrValue = default(int);
			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"attrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int attrValue
			{
				get { return _attrValue; }
				set { _attrValue = value; }
			}
			/// <summary>
			/// Optional and independent of attrValue; nothing here checks one against the other.
			/// </summary>
			private int _attrMax = default(int);
			[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"attrMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int attrMax
			{
				get { return _attrMax; }
				set { _attrMax = value; }
			}
			private IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	  
		/// <summary>
		/// Both fields are required varints, so each gem entry writes tags 1 and 2 even when both
		/// are 0, about four bytes for small values.
		/// </summary>
		[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"GemData")]
		public  class GemData : global::ProtoBuf.IExtensible
		{
			
			private int _gemPos;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gemPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int gemPos
			{
				get { return _gemPos; }
				set { _gemPos = value; }
			}
			private int _tempId;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"tempId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int tempId
			{
				get { return _tempId; }
				set { _tempId = value; }
			}
			private IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	  
		/// <summary>
		/// Every field is optional. Strings default to "" and ints to 0, so an all-default WashData
		/// encodes as an empty nested message. Tags 5 to 7 form a second set parallel to tags 2 to
		/// 4.
		/// </summary>
		[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"WashData")]
		public  class WashData : global::ProtoBuf.IExtensible
		{
			
			private int _attrPos = default(int);
			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"attrPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int attrPos
			{
				get { return _attrPos; }
				set { _attrPos = value; }
			}
			/// <summary>
			/// Starts as "" to match DefaultValue(""), so an empty name is not written and an
			/// absent tag 2 reads back as "" rather than null.
			/// </summary>
			private string _attrName = "";
			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attrName", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string attrName
			{
				get { return _attrName; }
				set { _attrName = value; }
			}
			private int _attrValue = default(int);
			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"attrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int attrValue
			{
				get { return _attrValue; }
				set { _attrValue = value; }
			}
			private int _star = default(int);
			[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int star
			{
				get { return _star; }
				set { _star = value; }
			}
			/// <summary>
			/// Separate tag from attrName; setting one does not affect the other.
			/// </summary>
			private string _attrNameRef = "";
			[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"attrNameRef", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string attrNameRef
			{
				get { return _attrNameRef; }
				set { _attrNameRef = value; }
			}
			/// <summary>
			/// Tag 6, defaulting to 0 like attrValue at tag 3.
			/// </summary>
			private int _attrValueRef = default(int);
			[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"attrValueRef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int attrValueRef
			{
				get { return _attrValueRef; }
				set { _attrValueRef = value; }
			}
			/// <summary>
			/// Tag 7, the counterpart of star at tag 4; 0 is omitted.
			/// </summary>
			private int _starRef = default(int);
			[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"starRef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int starRef
			{
				get { return _starRef; }
				set { _starRef = value; }
			}
			private IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	  
	}

	/// <summary>
	/// A single repeated list of 64-bit ids at tag 1. Without IsPacked, each element gets its own
	/// tag byte: [7, 9] encodes as four bytes, tag, 7, tag, 9.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"EquipAdvancedData")]
	public  class EquipAdvancedData : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Getter-only and created once, so callers fill it with Add; decoding appends into the
		/// same instance.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _equipList = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(1, Name = @"equipList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> equipList
		{
			get { return _equipList; }
		}
  
		private IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A reply message whose members are all optional. equipId is the only member whose default is
	/// not zero.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"EquipAdvReturnData")]
	public  class EquipAdvReturnData : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Default 1 means an equipId of 1 is not written and a reader fills 1 when tag 1 is
		/// absent, while 0 differs from the default and is written. Example: equipId 1 with isSucc
		/// true encodes as only tag 2 and the byte 1, two bytes.
		/// </summary>
		private long _equipId = 1L;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(1L)]
		public long equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		/// <summary>
		/// Booleans encode as varint 0 or 1; false equals the default and is omitted.
		/// </summary>
		private bool _isSucc = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isSucc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isSucc
		{
			get { return _isSucc; }
			set { _isSucc = value; }
		}
		/// <summary>
		/// Independent of isSucc; both flags can be set in any combination.
		/// </summary>
		private bool _isSave = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isSave", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isSave
		{
			get { return _isSave; }
			set { _isSave = value; }
		}
		/// <summary>
		/// Optional int; a negative amount would take ten bytes under TwosComplement.
		/// </summary>
		private int _money = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int money
		{
			get { return _money; }
			set { _money = value; }
		}
		private IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// cid (int) and eid (long) are required and always written; the other fields are optional, and
	/// the two lists use the nested GemInfo and WashInfo types rather than EquipData's nested
	/// types.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"EquipAttrChange")]
	public  class EquipAttrChange : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Required int at tag 1, written even when 0.
		/// </summary>
		private int _cid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cid
		{
			get { return _cid; }
			set { _cid = value; }
		}
		/// <summary>
		/// Required and 64-bit, unlike cid, so values beyond the int range fit here.
		/// </summary>
		private long _eid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"eid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long eid
		{
			get { return _eid; }
			set { _eid = value; }
		}
		private int _intenLv = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"intenLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int intenLv
		{
			get { return _intenLv; }
			set { _intenLv = value; }
		}
		/// <summary>
		/// Optional; 0 is skipped. No counterpart to this field exists in EquipData.
		/// </summary>
		private int _washLv = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"washLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int washLv
		{
			get { return _washLv; }
			set { _washLv = value; }
		}
		/// <summary>
		/// Holds GemInfo, not EquipData.GemData; the two nested types are distinct C# classes even
		/// though both use tag 1 for gemPos.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GemInfo> _gemList = new global::System.Collections.Generic.List<GemInfo>();
		[global::ProtoBuf.ProtoMember(5, Name = @"gemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GemInfo> gemList
		{
			get { return _gemList; }
		}
  
		/// <summary>
		/// Elements are WashInfo, which shares tags 1 to 4 with WashData but lacks tags 5 to 7.
		/// </summary>
		private readonly global::System.Collections.Generic.List<WashInfo> _washAttr = new global::System.Collections.Generic.List<WashInfo>();
		[global::ProtoBuf.ProtoMember(6, Name = @"washAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WashInfo> washAttr
		{
			get { return _washAttr; }
		}
  
		/// <summary>
		/// Tag 7 here, whereas EquipData uses tag 9 for its refineLv, so the two messages cannot be
		/// read as each other.
		/// </summary>
		private int _refineLv = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"refineLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int refineLv
		{
			get { return _refineLv; }
			set { _refineLv = value; }
		}
		private IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  
		/// <summary>
		/// Two required varints at tags 1 and 2, the same wire layout as EquipData.GemData. Bytes
		/// of one decode as the other, with the second field landing in isKill or tempId
		/// respectively.
		/// </summary>
		[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"GemInfo")]
		public  class GemInfo : global::ProtoBuf.IExtensible
		{
			
			private int _gemPos;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gemPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int gemPos
			{
				get { return _gemPos; }
				set { _gemPos = value; }
			}
			/// <summary>
			/// Declared as int, not bool, so any integer value round-trips unchanged.
			/// </summary>
			private int _isKill;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int isKill
			{
				get { return _isKill; }
				set { _isKill = value; }
			}
			private IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	  
		/// <summary>
		/// Fields 1 to 4 match WashData's tags and defaults. Decoding a WashData into WashInfo
		/// drops nothing: tags 5 to 7 are kept in the extension object and written back on
		/// re-encode.
		/// </summary>
		[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"WashInfo")]
		public  class WashInfo : global::ProtoBuf.IExtensible
		{
			
			private int _attrPos = default(int);
			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"attrPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int attrPos
			{
				get { return _attrPos; }
				set { _attrPos = value; }
			}
			/// <summary>
			/// Initialized to "" so it equals its DefaultValue and an empty name is not written.
			/// </summary>
			private string _attrName = "";
			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attrName", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string attrName
			{
				get { return _attrName; }
				set { _attrName = value; }
			}
			private int _attrValue = default(int);
			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"attrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int attrValue
			{
				get { return _attrValue; }
				set { _attrValue = value; }
			}
			private int _star = default(int);
			[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int star
			{
				get { return _star; }
				set { _star = value; }
			}
			private IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	  
	}

	/// <summary>
	/// Only equipId at tag 1 is required; the other eight members are optional with 0 defaults or
	/// are a list, so an instance with only equipId set encodes as that single field.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"EquipOperateData")]
	public  class EquipOperateData : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Required here, while EquipRefineData declares its equipId optional.
		/// </summary>
		private long _equipId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		/// <summary>
		/// Optional; 0 is omitted and reads back as 0.
		/// </summary>
		private long _heroId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		/// <summary>
		/// Separate from heroId at tag 2; both may be set in one message.
		/// </summary>
		private long _otherHeroId = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"otherHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long otherHeroId
		{
			get { return _otherHeroId; }
			set { _otherHeroId = value; }
		}
		/// <summary>
		/// Optional count; 0 costs no bytes.
		/// </summary>
		private int _intenNum = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"intenNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int intenNum
		{
			get { return _intenNum; }
			set { _intenNum = value; }
		}
		/// <summary>
		/// 64-bit id, optional with default 0.
		/// </summary>
		private long _itemId = default(long);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		/// <summary>
		/// Tag 6, an int independent of itemId at tag 5.
		/// </summary>
		private int _itemTempId = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"itemTempId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemTempId
		{
			get { return _itemTempId; }
			set { _itemTempId = value; }
		}
		/// <summary>
		/// Optional position; 0 is not written, so 0 and absent are indistinguishable to a reader.
		/// </summary>
		private int _itemPos = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"itemPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemPos
		{
			get { return _itemPos; }
			set { _itemPos = value; }
		}
		/// <summary>
		/// Optional int at tag 8 with default 0.
		/// </summary>
		private int _identId = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"identId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int identId
		{
			get { return _identId; }
			set { _identId = value; }
		}
		/// <summary>
		/// Repeated and unpacked at tag 9; each id is written with its own tag, and decoding
		/// appends to this list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _equipList = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(9, Name = @"equipList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> equipList
		{
			get { return _equipList; }
		}
  
		private IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// equipId is optional with default 0, so an id of 0 is omitted. equipList is a separate
	/// repeated field at tag 2 filled by appending.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"EquipRefineData")]
	public  class EquipRefineData : global::ProtoBuf.IExtensible
	{
		
		private long _equipId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		/// <summary>
		/// Each element takes its own tag byte plus its varint, since IsPacked is not set.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _equipList = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(2, Name = @"equipList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> equipList
		{
			get { return _equipList; }
		}
  
		private IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Batch message for equipment changes. addList and updateList carry full EquipData messages
	/// while delList carries only ids. With sendType 0 and all three lists empty, the message
	/// encodes to zero bytes.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"EquipsData")]
	public  class EquipsData : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Optional int; 0 is not written, so 0 and absent read the same.
		/// </summary>
		private int _sendType = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sendType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sendType
		{
			get { return _sendType; }
			set { _sendType = value; }
		}
		/// <summary>
		/// Tag 2; each EquipData is written as a length-delimited nested message, including its
		/// required id and tempID.
		/// </summary>
		private readonly global::System.Collections.Generic.List<EquipData> _addList = new global::System.Collections.Generic.List<EquipData>();
		[global::ProtoBuf.ProtoMember(2, Name = @"addList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipData> addList
		{
			get { return _addList; }
		}
  
		/// <summary>
		/// Same element type as addList but a different tag, so a receiver tells the two apart only
		/// by tag number.
		/// </summary>
		private readonly global::System.Collections.Generic.List<EquipData> _updateList = new global::System.Collections.Generic.List<EquipData>();
		[global::ProtoBuf.ProtoMember(3, Name = @"updateList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipData> updateList
		{
			get { return _updateList; }
		}
  
		/// <summary>
		/// Plain 64-bit ids, not EquipData, at tag 4.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _delList = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(4, Name = @"delList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> delList
		{
			get { return _delList; }
		}
  
		private IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Two optional fields with 0 defaults; an instance with both set to 0 encodes to nothing.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"EquipShowData")]
	public  class EquipShowData : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// int here, matching EquipAttrChange.cid's type but optional rather than required.
		/// </summary>
		private int _cid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cid
		{
			get { return _cid; }
			set { _cid = value; }
		}
		private long _equipId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		private IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// equipId and washTempId are required and always written; protectList is a repeated int list
	/// and buyMaterial is an optional flag.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"EquipWashOpData")]
	public  class EquipWashOpData : global::ProtoBuf.IExtensible
	{
		
		private long _equipId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		/// <summary>
		/// Required int at tag 2, written even when 0.
		/// </summary>
		private int _washTempId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"washTempId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int washTempId
		{
			get { return _washTempId; }
			set { _washTempId = value; }
		}
		/// <summary>
		/// Unpacked repeated ints at tag 3; an empty list writes nothing and reads back as an empty
		/// list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _protectList = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name = @"protectList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> protectList
		{
			get { return _protectList; }
		}
  
		/// <summary>
		/// Optional bool; false is the default and is omitted.
		/// </summary>
		private bool _buyMaterial = default(bool);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"buyMaterial", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool buyMaterial
		{
			get { return _buyMaterial; }
			set { _buyMaterial = value; }
		}
		private IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Two repeated nested-message lists at tags 1 and 2, each filled by appending during decoding.
	/// An ExploreData with both lists empty encodes to zero bytes.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"ExploreData")]
	public  class ExploreData : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Elements are MapDistSelectData, which carry their own distList of DistSelectData; the
		/// same property name thus appears at two nesting levels with different element types.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MapDistSelectData> _distList = new global::System.Collections.Generic.List<MapDistSelectData>();
		[global::ProtoBuf.ProtoMember(1, Name = @"distList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MapDistSelectData> distList
		{
			get { return _distList; }
		}
  
		/// <summary>
		/// Tag 2; each element is encoded as a length-delimited ExploreTeamData message.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ExploreTeamData> _discoveryList = new global::System.Collections.Generic.List<ExploreTeamData>();
		[global::ProtoBuf.ProtoMember(2, Name = @"discoveryList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ExploreTeamData> discoveryList
		{
			get { return _discoveryList; }
		}
  
		private IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A map id with a list of DistSelectData entries. mapId is optional, so 0 is omitted.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"MapDistSelectData")]
	public  class MapDistSelectData : global::ProtoBuf.IExtensible
	{
		
		private int _mapId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mapId
		{
			get { return _mapId; }
			set { _mapId = value; }
		}
		/// <summary>
		/// Getter-only list created with the instance; decoding appends, so reusing an instance for
		/// Merge adds entries to those already present.
		/// </summary>
		private readonly global::System.Collections.Generic.List<DistSelectData> _distList = new global::System.Collections.Generic.List<DistSelectData>();
		[global::ProtoBuf.ProtoMember(2, Name = @"distList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<DistSelectData> distList
		{
			get { return _distList; }
		}
  
		private IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
