/*
 * Defines protobuf-net message contracts in the netData namespace: plain property bags that hold
 * data and do nothing else. Each class maps its properties to numbered wire tags through
 * ProtoMember attributes, and protobuf-net uses those tags to turn instances into protobuf bytes
 * and back. Messages nest: BossHurtRankData holds BBRankGroupData entries, and each of those holds
 * BBRankData rows. BossListData, BossHurtData and ChangeSceneData embed BossData or MapPointData
 * messages. Every class implements IExtensible, so fields with tags it does not declare survive a
 * read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;


namespace netData
{
  /// <summary>
  /// The Name given to ProtoContract is the message name protobuf-net reports, for example in a
  /// generated schema. The bytes themselves carry only tag numbers, so peers stay compatible as
  /// long as tags and field types match.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BossListData")]
  public class BossListData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is created once and has no setter. protobuf-net fills a get-only list by adding
    /// each decoded element to this instance, so a decoded message never has a null list. Reading
    /// into an object that already holds entries appends to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BossData> _bossList = new global::System.Collections.Generic.List<BossData>();
    /// <summary>
    /// Tag 1 is repeated: each BossData is written as its own length-delimited entry under tag 1,
    /// and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"bossList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BossData> bossList
    {
      get { return _bossList; }
    }
  
    private int _bossIndex = default(int);
    /// <summary>
    /// For a non-required field, protobuf-net omits the value when it equals DefaultValue, so a
    /// bossIndex of 0 adds no bytes. A reader that finds tag 2 missing leaves the field at its
    /// initializer, so the initializer must stay equal to the DefaultValue. TwosComplement is a
    /// plain varint, so a negative value costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bossIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossIndex
    {
      get { return _bossIndex; }
      set { _bossIndex = value; }
    }
    /// <summary>
    /// Holds unknown fields captured while reading. It stays null until protobuf-net asks for it
    /// with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Delegates to Extensible.GetExtensionObject, which creates the store in the referenced field
    /// on demand. Later calls reuse the same store, and its contents are written back out on
    /// serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BossHurtData")]
  public class BossHurtData : global::ProtoBuf.IExtensible
  {
    private int _per80Cid = default(int);
    /// <summary>
    /// Changing any tag number in this class, or swapping TwosComplement for ZigZag, changes the
    /// bytes produced. Every peer must therefore use the same numbering and formats.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"per80Cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int per80Cid
    {
      get { return _per80Cid; }
      set { _per80Cid = value; }
    }
  
    private int _per50Cid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"per50Cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int per50Cid
    {
      get { return _per50Cid; }
      set { _per50Cid = value; }
    }
  
    private int _killBossCid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"killBossCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int killBossCid
    {
      get { return _killBossCid; }
      set { _killBossCid = value; }
    }
  
    /// <summary>
    /// A null bossInfo equals its DefaultValue of null and is left out of the output. When tag 4 is
    /// present, a BossData is created and read from the nested bytes. Callers must therefore handle
    /// null after decoding a message that lacked the field.
    /// </summary>
    private BossData _bossInfo = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BossData bossInfo
    {
      get { return _bossInfo; }
      set { _bossInfo = value; }
    }
  
    /// <summary>
    /// Strings start as "" rather than null, and "" equals the DefaultValue, so an empty value is
    /// skipped when writing. A decoded message without tag 5 yields "".
    /// </summary>
    private string _per80Name = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"per80Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string per80Name
    {
      get { return _per80Name; }
      set { _per80Name = value; }
    }
  
    private string _per50Name = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"per50Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string per50Name
    {
      get { return _per50Name; }
      set { _per50Name = value; }
    }
  
    private string _killBossName = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"killBossName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string killBossName
    {
      get { return _killBossName; }
      set { _killBossName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BossHurtRankData")]
  public class BossHurtRankData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This is the outer level of a three-level structure: each BBRankGroupData entry carries its
    /// own list of BBRankData rows. Every level relies on the same append-on-read behaviour of
    /// get-only lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BBRankGroupData> _groupList = new global::System.Collections.Generic.List<BBRankGroupData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"groupList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BBRankGroupData> groupList
    {
      get { return _groupList; }
    }
  
    /// <summary>
    /// Declared long, so a value above int.MaxValue, such as 3,000,000,000, keeps its full range.
    /// The hurt field in BBRankData is also long.
    /// </summary>
    private long _myHurt = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myHurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long myHurt
    {
      get { return _myHurt; }
      set { _myHurt = value; }
    }
  
    private int _worshipCnt = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"worshipCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int worshipCnt
    {
      get { return _worshipCnt; }
      set { _worshipCnt = value; }
    }
  
    /// <summary>
    /// This group and the group of each BBRankGroupData entry are separate fields on separate
    /// messages, and nothing in this class keeps them consistent.
    /// </summary>
    private int _group = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int group
    {
      get { return _group; }
      set { _group = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BBRankGroupData")]
  public class BBRankGroupData : global::ProtoBuf.IExtensible
  {
    private int _group = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int group
    {
      get { return _group; }
      set { _group = value; }
    }
  
    /// <summary>
    /// Same get-only list pattern as groupList. Rows decode in the order they were written, because
    /// protobuf keeps the order of repeated entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BBRankData> _list = new global::System.Collections.Generic.List<BBRankData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BBRankData> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BBRankData")]
  public class BBRankData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Like every int in these classes, cid uses TwosComplement, so zero is omitted and values from
    /// 1 to 127 take one byte.
    /// </summary>
    private int _cid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
  
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
  
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
  
    private long _hurt = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hurt
    {
      get { return _hurt; }
      set { _hurt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Four int fields with tags 1 to 4; only crit departs from a zero default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyMoneyData")]
  public class BuyMoneyData : global::ProtoBuf.IExtensible
  {
    private int _shakeCnt = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shakeCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shakeCnt
    {
      get { return _shakeCnt; }
      set { _shakeCnt = value; }
    }
  
    private int _buyCnt = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyCnt
    {
      get { return _buyCnt; }
      set { _buyCnt = value; }
    }
  
    private int _money = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
  
    /// <summary>
    /// crit is the one field in these classes whose initializer and DefaultValue are not zero or
    /// empty. Both are 1, so a crit of 1 is not written, and a reader missing tag 4 keeps the
    /// initializer's 1. Setting crit to 0 does emit tag 4, so 0 round-trips as 0. If the
    /// initializer and DefaultValue were changed apart, an unwritten 1 would decode as the new
    /// initializer instead.
    /// </summary>
    private int _crit = (int)1;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)1)]
    public int crit
    {
      get { return _crit; }
      set { _crit = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeSceneData")]
  public class ChangeSceneData : global::ProtoBuf.IExtensible
  {
    private int _sceneId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sceneId
    {
      get { return _sceneId; }
      set { _sceneId = value; }
    }
  
    /// <summary>
    /// pos follows the same null-means-absent rule as bossInfo. A message sent without a position
    /// carries only sceneId, and the receiver sees pos as null.
    /// </summary>
    private MapPointData _pos = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MapPointData pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
