/*
 * Defines protobuf-net message contracts for per-character activity counters, seven-day reward
 * entries, scene player lists, dungeon progress records and a RaidersData aggregate; the library
 * reads and writes them through the attributes, and no serialization logic is written here. The
 * messages nest by reference. OperateDData wraps one OperateCharData, which holds CultivateData
 * entries. SevenDayAwardData holds SevenDayData and SevenDayServerData lists, and the latter
 * embeds another SevenDayData. PveData declares its own nested pveLogData and starAwardData.
 * Scalars equal to their DefaultValue are left off the wire. Repeated fields are getter-only lists
 * that the serializer fills in place, and every class keeps an extension slot for fields this
 * contract does not declare.
 */
namespace netData{	
	/// <summary>
	/// The numbers 1 to 12 in the ProtoMember attributes below are the only identity a value has on
	/// the wire. Renaming a property changes nothing in the encoding. Changing or reusing a number
	/// makes peers built from different contracts read values into the wrong fields.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="OperateCharData")]
	[global::System.Serializable]
	public class OperateCharData : global::ProtoBuf.IExtensible{
		/// <summary>
		/// Assigned lazily through GetExtensionObject at the end of the class. While reading,
		/// protobuf-net stores tags it cannot map to a member here and writes them back out on
		/// serialization, so a message passed through this code keeps fields it does not know
		/// about.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Each int here uses TwosComplement, which is a plain varint. A value from 0 to 127 takes
		/// one byte after its one-byte key, and 300 takes two. A negative value such as -1 is
		/// sign-extended and always takes ten bytes.
		/// </summary>
		private int _suggest = default(int);
		private int _suggestTotal = default(int);
		private int _consume = default(int);
		private int _consumeTotal = default(int);
		private int _onlineTime = default(int);
		private int _reloginCnt = default(int);
		private int _fightValue = default(int);
		/// <summary>
		/// Starts as an empty string to match DefaultValue(""), so an unset name is not written,
		/// and a message without tag 8 leaves reqName as "" rather than null.
		/// </summary>
		private string _reqName = "";
		private int _reqNum = default(int);
		/// <summary>
		/// A false hasInvite is not written. A true one costs two bytes: key byte (10 &lt;&lt; 3 |
		/// 0) = 80, then varint 1.
		/// </summary>
		private bool _hasInvite = default(bool);
		/// <summary>
		/// This list is readonly and has no setter, so protobuf-net adds decoded CultivateData
		/// items to this same instance. Merging data into an object that already holds items
		/// appends to them, so a reused instance must be cleared first to avoid duplicates.
		/// </summary>
		private readonly global::System.Collections.Generic.List<netData.CultivateData> _cultivateList = new global::System.Collections.Generic.List<netData.CultivateData>();
		private int _cnt = default(int);
		/// <summary>
		/// The serializer builds instances through this parameterless constructor before applying
		/// tags. Whatever the field initializers set is therefore the value every absent tag leaves
		/// behind.
		/// </summary>
		public OperateCharData(){
		}
		/// <summary>
		/// With IsRequired false and DefaultValue 0, a suggest of 0 is skipped on write. The reader
		/// then keeps the initializer value, also 0, so the round trip is exact. The catch is that
		/// an explicit 0 and a missing field look identical to a peer.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="suggest", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int suggest{
			get{ return _suggest;}
			set{ _suggest=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="suggestTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int suggestTotal{
			get{ return _suggestTotal;}
			set{ _suggestTotal=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="consume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int consume{
			get{ return _consume;}
			set{ _consume=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="consumeTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int consumeTotal{
			get{ return _consumeTotal;}
			set{ _consumeTotal=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="onlineTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int onlineTime{
			get{ return _onlineTime;}
			set{ _onlineTime=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="reloginCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int reloginCnt{
			get{ return _reloginCnt;}
			set{ _reloginCnt=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="fightValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fightValue{
			get{ return _fightValue;}
			set{ _fightValue=value;}
		}
		/// <summary>
		/// The string is written as UTF-8 with a length prefix under tag 8, using
		/// DataFormat.Default, which is the only format strings take.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name="reqName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reqName{
			get{ return _reqName;}
			set{ _reqName=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name="reqNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int reqNum{
			get{ return _reqNum;}
			set{ _reqNum=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name="hasInvite", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool hasInvite{
			get{ return _hasInvite;}
			set{ _hasInvite=value;}
		}

		/// <summary>
		/// Repeated fields carry no IsRequired or DefaultValue. An empty list writes nothing, and
		/// each CultivateData element is written as its own length-delimited entry under tag 11, in
		/// list order.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(11, Name="cultivateList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<netData.CultivateData> cultivateList{
			get {return _cultivateList;}
		}

		/// <summary>
		/// Tag 12 is declared after the list, but field order on the wire follows tag numbers as
		/// protobuf-net writes them, and a reader accepts tags in any order.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name="cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cnt{
			get{ return _cnt;}
			set{ _cnt=value;}
		}
		/// <summary>
		/// Explicit IExtensible implementation, so it is reachable only through the interface. The
		/// ref argument lets Extensible.GetExtensionObject assign extensionObject itself when
		/// createIfMissing is true and no store exists yet.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	//每周操曹保底奖励
	[global::ProtoBuf.ProtoContractAttribute(Name="CultivateData")]
	[global::System.Serializable]
	public class CultivateData : global::ProtoBuf.IExtensible{
		/// <summary>
		/// Element type of OperateCharData.cultivateList. It has two scalar tags and no nested
		/// messages or lists of its own.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// If awardId and num are both 0, the entry encodes as a zero-length sub-message. It still
		/// decodes as one list element, so the element count survives the round trip even though no
		/// scalar bytes are sent.
		/// </summary>
		private int _awardId = default(int);
		private int _num = default(int);
		public CultivateData(){
		}
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int awardId{
			get{ return _awardId;}
			set{ _awardId=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int num{
			get{ return _num;}
			set{ _num=value;}
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	//审批结果
	[global::ProtoBuf.ProtoContractAttribute(Name="approvedData")]
	[global::System.Serializable]
	public class approvedData : global::ProtoBuf.IExtensible{
		/// <summary>
		/// The lowercase ProtoContract Name has no effect on the binary encoding, which uses only
		/// tags 1 and 2. A peer matches this message by position in its parent or by the call that
		/// reads it, not by this name.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		private int _aid = default(int);
		/// <summary>
		/// A result of 0 is never transmitted, because it equals the DefaultValue. Any meaning the
		/// code attaches to 0 is inferred by the receiver from the absence of tag 2.
		/// </summary>
		private int _result = default(int);
		public approvedData(){
		}
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int aid{
			get{ return _aid;}
			set{ _aid=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int result{
			get{ return _result;}
			set{ _result=value;}
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	//七天登录奖励条件
	[global::ProtoBuf.ProtoContractAttribute(Name="SevenDayData")]
	[global::System.Serializable]
	public class SevenDayData : global::ProtoBuf.IExtensible{
		/// <summary>
		/// The same contract is used in two places: as an element of SevenDayAwardData.dayAwardList
		/// and as SevenDayServerData.everyOneAward. Any change to its tags or types affects both.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		private int _id = default(int);
		/// <summary>
		/// Here data is an int under tag 2. SevenDayServerData below uses tag 2 for a string named
		/// data. The two are separate messages and do not clash, but code that copies between them
		/// has to convert the value.
		/// </summary>
		private int _data = default(int);
		private int _serverNum = default(int);
		/// <summary>
		/// Omitted when false. After a read, a missing tag 4 leaves hasGet false, the same as an
		/// explicit false.
		/// </summary>
		private bool _hasGet = default(bool);
		public SevenDayData(){
		}
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id{
			get{ return _id;}
			set{ _id=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="data", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int data{
			get{ return _data;}
			set{ _data=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="serverNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int serverNum{
			get{ return _serverNum;}
			set{ _serverNum=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="hasGet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool hasGet{
			get{ return _hasGet;}
			set{ _hasGet=value;}
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	//七天登录奖励条件(全区服)
	[global::ProtoBuf.ProtoContractAttribute(Name="SevenDayServerData")]
	[global::System.Serializable]
	public class SevenDayServerData : global::ProtoBuf.IExtensible{
		/// <summary>
		/// This message shares field names id, data and hasGet with SevenDayData, but they sit at
		/// different tags: hasGet is 5 here and 4 there. The two types are not wire-compatible with
		/// each other.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		private int _id = default(int);
		/// <summary>
		/// String counterpart of SevenDayData.data. It starts as "" to agree with DefaultValue(""),
		/// so an empty value is not sent and reads back as "".
		/// </summary>
		private string _data = "";
		/// <summary>
		/// The reference starts null, and DefaultValue(null) keeps a null reference off the wire. A
		/// message without tag 3 therefore decodes with everyOneAward still null, and readers must
		/// check for null before using it.
		/// </summary>
		private netData.SevenDayData _everyOneAward = null;
		/// <summary>
		/// Plain varint at tag 4. A cid of 0 is indistinguishable from an absent one.
		/// </summary>
		private int _cid = default(int);
		private bool _hasGet = default(bool);
		public SevenDayServerData(){
		}
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id{
			get{ return _id;}
			set{ _id=value;}
		}
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string data{
			get{ return _data;}
			set{ _data=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="everyOneAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public netData.SevenDayData everyOneAward{
			get{ return _everyOneAward;}
			set{ _everyOneAward=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cid{
			get{ return _cid;}
			set{ _cid=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="hasGet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool hasGet{
			get{ return _hasGet;}
			set{ _hasGet=value;}
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	//七天登录奖励
	[global::ProtoBuf.ProtoContractAttribute(Name="SevenDayAwardData")]
	[global::System.Serializable]
	public class SevenDayAwardData : global::ProtoBuf.IExtensible{
		/// <summary>
		/// Contains only two repeated fields. When both lists are empty, the whole message
		/// serializes to zero bytes and decodes to an instance with two empty lists.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Entries for tags 1 and 2 may arrive interleaved. Each decoded element is appended to the
		/// list its tag names, so each list keeps its own relative order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<netData.SevenDayData> _dayAwardList = new global::System.Collections.Generic.List<netData.SevenDayData>();
		/// <summary>
		/// Elements are SevenDayServerData, each of which may carry its own nested SevenDayData. A
		/// deep copy has to follow that reference as well as the list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<netData.SevenDayServerData> _serverAwardList = new global::System.Collections.Generic.List<netData.SevenDayServerData>();
		public SevenDayAwardData(){
		}

		[global::ProtoBuf.ProtoMemberAttribute(1, Name="dayAwardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<netData.SevenDayData> dayAwardList{
			get {return _dayAwardList;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(2, Name="serverAwardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<netData.SevenDayServerData> serverAwardList{
			get {return _serverAwardList;}
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	//运营活动
	[global::ProtoBuf.ProtoContractAttribute(Name="OperateDData")]
	[global::System.Serializable]
	public class OperateDData : global::ProtoBuf.IExtensible{
		/// <summary>
		/// Pairs a varint id with one optional OperateCharData. All per-character counters sit in
		/// the nested message rather than here.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		private int _id = default(int);
		/// <summary>
		/// When null, tag 2 is omitted. When set, the whole OperateCharData, including its
		/// cultivateList, is written as one length-delimited field.
		/// </summary>
		private netData.OperateCharData _charData = null;
		public OperateDData(){
		}
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id{
			get{ return _id;}
			set{ _id=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="charData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public netData.OperateCharData charData{
			get{ return _charData;}
			set{ _charData=value;}
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	//运营活动集
	[global::ProtoBuf.ProtoContractAttribute(Name="OperatesData")]
	[global::System.Serializable]
	public class OperatesData : global::ProtoBuf.IExtensible{
		/// <summary>
		/// Holds a repeated tag 1 whose element type is netData.OperateData, which is a different
		/// type from OperateDData above. Only the list itself is declared here.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		private readonly global::System.Collections.Generic.List<netData.OperateData> _list = new global::System.Collections.Generic.List<netData.OperateData>();
		public OperatesData(){
		}
		[global::ProtoBuf.ProtoMemberAttribute(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<netData.OperateData> list{
			get {return _list;}
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	//玩家数据
	[global::ProtoBuf.ProtoContractAttribute(Name="PlayerData")]
	[global::System.Serializable]
	public class PlayerData : global::ProtoBuf.IExtensible{
		/// <summary>
		/// Eleven tags. Nine are scalars; pos is a single nested MapPointData reference;
		/// fashionList is a repeated CharFashionData.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		private int _cid = default(int);
		private string _name = "";
		/// <summary>
		/// This is the only field in the file whose initializer is not the type's default. It must
		/// stay equal to the DefaultValue on the lv property.
		/// </summary>
		private int _lv = (int)1;
		/// <summary>
		/// Null by default and omitted when null. A PlayerData read without tag 4 leaves pos null.
		/// </summary>
		private netData.MapPointData _pos = null;
		private int _playerId = default(int);
		private bool _isAuto = default(bool);
		private int _bossInspire = default(int);
		/// <summary>
		/// Two separate scalar tags, 8 and 9, rather than a list, so exactly two title ids fit and
		/// either may be 0 or absent.
		/// </summary>
		private int _titleId1 = default(int);
		private int _titleId2 = default(int);
		private int _vip = default(int);
		/// <summary>
		/// This list is readonly and getter-only, like the other repeated fields in this file, so
		/// decoded CharFashionData items are appended to the existing instance.
		/// </summary>
		private readonly global::System.Collections.Generic.List<netData.CharFashionData> _fashionList = new global::System.Collections.Generic.List<netData.CharFashionData>();
		public PlayerData(){
		}
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cid{
			get{ return _cid;}
			set{ _cid=value;}
		}
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name{
			get{ return _name;}
			set{ _name=value;}
		}

		/// <summary>
		/// Worked case: lv = 1 equals DefaultValue(1), so no tag 3 is written, and the reader's
		/// initializer restores 1. lv = 0 is written explicitly as key 24 followed by varint 0. If
		/// the attribute and the initializer disagreed, level-1 records would decode to the other
		/// value.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue((int)1)]
		public int lv{
			get{ return _lv;}
			set{ _lv=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public netData.MapPointData pos{
			get{ return _pos;}
			set{ _pos=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId{
			get{ return _playerId;}
			set{ _playerId=value;}
		}
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="isAuto", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isAuto{
			get{ return _isAuto;}
			set{ _isAuto=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="bossInspire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bossInspire{
			get{ return _bossInspire;}
			set{ _bossInspire=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name="titleId1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int titleId1{
			get{ return _titleId1;}
			set{ _titleId1=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name="titleId2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int titleId2{
			get{ return _titleId2;}
			set{ _titleId2=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name="vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip{
			get{ return _vip;}
			set{ _vip=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(11, Name="fashionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<netData.CharFashionData> fashionList{
			get {return _fashionList;}
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	//玩家装备及时装数据
	[global::ProtoBuf.ProtoContractAttribute(Name="PlayerFashionData")]
	[global::System.Serializable]
	public class PlayerFashionData : global::ProtoBuf.IExtensible{
		/// <summary>
		/// Carries a single CharFashionData under tag 2, while PlayerData carries a list of them
		/// under tag 11. The two messages have different field numbers for cid's companion data and
		/// cannot be swapped.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		private int _cid = default(int);
		/// <summary>
		/// Null by default; no tag 2 is written when null, and a missing tag leaves it null after
		/// reading.
		/// </summary>
		private netData.CharFashionData _fashion = null;
		public PlayerFashionData(){
		}
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cid{
			get{ return _cid;}
			set{ _cid=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="fashion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public netData.CharFashionData fashion{
			get{ return _fashion;}
			set{ _fashion=value;}
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	//场景角色列表
	[global::ProtoBuf.ProtoContractAttribute(Name="PlayersData")]
	[global::System.Serializable]
	public class PlayersData : global::ProtoBuf.IExtensible{
		/// <summary>
		/// A sceneId together with the PlayerData entries in that scene. Each player is encoded as
		/// a separate length-delimited tag 2 entry.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		private int _sceneId = default(int);
		private readonly global::System.Collections.Generic.List<netData.PlayerData> _playerList = new global::System.Collections.Generic.List<netData.PlayerData>();
		public PlayersData(){
		}
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sceneId{
			get{ return _sceneId;}
			set{ _sceneId=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(2, Name="playerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<netData.PlayerData> playerList{
			get {return _playerList;}
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	//副本结构
	[global::ProtoBuf.ProtoContractAttribute(Name="PveData")]
	[global::System.Serializable]
	public class PveData : global::ProtoBuf.IExtensible{
		/// <summary>
		/// Mixes scalar ids, sweep counters and four repeated fields. Two of those lists use the
		/// nested pveLogData type and one uses the nested starAwardData type.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		private int _pveId = default(int);
		/// <summary>
		/// pveLog (tag 2) and pveEliteLog (tag 9) hold the same element type. The tag alone decides
		/// which list a decoded entry lands in, so swapping the numbers would move entries between
		/// the lists.
		/// </summary>
		private readonly global::System.Collections.Generic.List<netData.PveData.pveLogData> _pveLog = new global::System.Collections.Generic.List<netData.PveData.pveLogData>();
		private int _sweepId = default(int);
		private int _sweepTime = default(int);
		private int _sweepCount = default(int);
		/// <summary>
		/// This is a repeated int without IsPacked, so each value is written with its own key. For
		/// example, [5, 7, 9] becomes 48 5 48 7 48 9, which is six bytes, where key 48 is (6
		/// &lt;&lt; 3 | 0).
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _chapAwardList = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// Elements are nested starAwardData messages, each carrying a chapter id and its own int
		/// list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<netData.PveData.starAwardData> _starAwardList = new global::System.Collections.Generic.List<netData.PveData.starAwardData>();
		private int _eliteId = default(int);
		/// <summary>
		/// Second list of pveLogData, declared separately so entries at tag 9 never mix with
		/// pveLog.
		/// </summary>
		private readonly global::System.Collections.Generic.List<netData.PveData.pveLogData> _pveEliteLog = new global::System.Collections.Generic.List<netData.PveData.pveLogData>();
		public PveData(){
		}
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="pveId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pveId{
			get{ return _pveId;}
			set{ _pveId=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(2, Name="pveLog", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<netData.PveData.pveLogData> pveLog{
			get {return _pveLog;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="sweepId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sweepId{
			get{ return _sweepId;}
			set{ _sweepId=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="sweepTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sweepTime{
			get{ return _sweepTime;}
			set{ _sweepTime=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="sweepCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sweepCount{
			get{ return _sweepCount;}
			set{ _sweepCount=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(6, Name="chapAwardList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> chapAwardList{
			get {return _chapAwardList;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(7, Name="starAwardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<netData.PveData.starAwardData> starAwardList{
			get {return _starAwardList;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name="eliteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int eliteId{
			get{ return _eliteId;}
			set{ _eliteId=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(9, Name="pveEliteLog", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<netData.PveData.pveLogData> pveEliteLog{
			get {return _pveEliteLog;}
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	
		/// <summary>
		/// Nested type, so code outside refers to it as netData.PveData.pveLogData. The contract
		/// Name string does not affect the encoding.
		/// </summary>
		[global::ProtoBuf.ProtoContractAttribute(Name="pveLogData")]
		[global::System.Serializable]
		public class pveLogData : global::ProtoBuf.IExtensible{
			private global::ProtoBuf.IExtension extensionObject;
			private int _pveId = default(int);
			private int _star = default(int);
			private int _cnt = default(int);
			/// <summary>
			/// surplusCnt and cnt are independent varints. Nothing here keeps them consistent with
			/// each other, and each is omitted when 0.
			/// </summary>
			private int _surplusCnt = default(int);
			public pveLogData(){
			}
			[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="pveId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int pveId{
				get{ return _pveId;}
				set{ _pveId=value;}
			}

			[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int star{
				get{ return _star;}
				set{ _star=value;}
			}

			[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int cnt{
				get{ return _cnt;}
				set{ _cnt=value;}
			}

			[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="surplusCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int surplusCnt{
				get{ return _surplusCnt;}
				set{ _surplusCnt=value;}
			}
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
				return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
			}
		}	
		/// <summary>
		/// Nested under PveData and used only by its starAwardList. It pairs chapId with an
		/// unpacked int list.
		/// </summary>
		[global::ProtoBuf.ProtoContractAttribute(Name="starAwardData")]
		[global::System.Serializable]
		public class starAwardData : global::ProtoBuf.IExtensible{
			private global::ProtoBuf.IExtension extensionObject;
			private int _chapId = default(int);
			/// <summary>
			/// This list is unpacked, so each starCnt value costs a one-byte key plus its varint.
			/// An empty list adds nothing to the sub-message.
			/// </summary>
			private readonly global::System.Collections.Generic.List<int> _starCnt = new global::System.Collections.Generic.List<int>();
			public starAwardData(){
			}
			[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="chapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int chapId{
				get{ return _chapId;}
				set{ _chapId=value;}
			}

			[global::ProtoBuf.ProtoMemberAttribute(2, Name="starCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public global::System.Collections.Generic.List<int> starCnt{
				get {return _starCnt;}
			}
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
				return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
			}
		}
	}

	//争霸赛数据
	[global::ProtoBuf.ProtoContractAttribute(Name="RaidersData")]
	[global::System.Serializable]
	public class RaidersData : global::ProtoBuf.IExtensible{
		/// <summary>
		/// Combines counters, four repeated fields and an optional TeamData. Its lists cover
		/// RaidersItem, RaidersCharData, two string lists and CharInfoData.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// defTime and raidersCnt are varints, omitted when 0, and a negative value takes ten
		/// bytes.
		/// </summary>
		private int _defTime = default(int);
		private int _raidersCnt = default(int);
		private readonly global::System.Collections.Generic.List<netData.RaidersItem> _items = new global::System.Collections.Generic.List<netData.RaidersItem>();
		private readonly global::System.Collections.Generic.List<netData.RaidersCharData> _charList = new global::System.Collections.Generic.List<netData.RaidersCharData>();
		/// <summary>
		/// log (tag 5) and syslog (tag 7) are separate string lists. Each string is written as its
		/// own UTF-8, length-prefixed entry, and decoding appends in the order received.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _log = new global::System.Collections.Generic.List<string>();
		/// <summary>
		/// Omitted when 0, so a peer receiving no tag 6 treats the count as 0.
		/// </summary>
		private int _buyRaidersCnt = default(int);
		private readonly global::System.Collections.Generic.List<string> _syslog = new global::System.Collections.Generic.List<string>();
		/// <summary>
		/// Repeated CharInfoData under tag 8, appended in place on read like the other getter-only
		/// lists.
		/// </summary>
		private readonly global::System.Collections.Generic.List<netData.CharInfoData> _enemyList = new global::System.Collections.Generic.List<netData.CharInfoData>();
		/// <summary>
		/// Null by default and omitted when null. A RaidersData read without tag 9 has team null,
		/// so callers must check for null before dereferencing it.
		/// </summary>
		private netData.TeamData _team = null;
		public RaidersData(){
		}
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="defTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defTime{
			get{ return _defTime;}
			set{ _defTime=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="raidersCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int raidersCnt{
			get{ return _raidersCnt;}
			set{ _raidersCnt=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(3, Name="items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<netData.RaidersItem> items{
			get {return _items;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(4, Name="charList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<netData.RaidersCharData> charList{
			get {return _charList;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(5, Name="log", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> log{
			get {return _log;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="buyRaidersCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buyRaidersCnt{
			get{ return _buyRaidersCnt;}
			set{ _buyRaidersCnt=value;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(7, Name="syslog", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> syslog{
			get {return _syslog;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(8, Name="enemyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<netData.CharInfoData> enemyList{
			get {return _enemyList;}
		}

		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name="team", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public netData.TeamData team{
			get{ return _team;}
			set{ _team=value;}
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
