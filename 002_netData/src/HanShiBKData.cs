/*
 * Combines five ints (cnt, money, contiKill, myRank, fbId), a battleing flag and a list of
 * RankCharData entries in one protobuf-net message. Every scalar is optional and left out while it
 * is 0 or false, and the list is written entry by entry. The members are independent: myRank is
 * not derived from rankList, so keeping the two consistent is up to whoever fills the message.
 */
using System;
using System.Collections.Generic;

namespace netData
{
  [global::ProtoBuf.ProtoContract(Name=@"HanShiBKData")]
  [global::System.Serializable]
  public partial class HanShiBKData : global::ProtoBuf.IExtensible
  {
    public HanShiBKData() {}
    
    private int _cnt = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cnt
    {
      get { return _cnt; }
      set { _cnt = value; }
    }
    private int _money = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    private int _contiKill = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"contiKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int contiKill
    {
      get { return _contiKill; }
      set { _contiKill = value; }
    }
    /// <summary>
    /// Tag 4 sits between the scalars; member order in the class does not affect decoding, since
    /// protobuf-net matches fields by number. Each RankCharData goes out as a length-prefixed
    /// sub-message, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankCharData> _rankList = new global::System.Collections.Generic.List<RankCharData>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankCharData> rankList
    {
      get { return _rankList; }
    }
  
    /// <summary>
    /// A false flag is never written, so on the receiving side an absent tag 5 and an explicit
    /// false look identical.
    /// </summary>
    private bool _battleing = false;
    [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"battleing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool battleing
    {
      get { return _battleing; }
      set { _battleing = value; }
    }
    /// <summary>
    /// A myRank of 0 is omitted like any other default, so a reader cannot tell rank 0 from an
    /// unset rank.
    /// </summary>
    private int _myRank = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }
    private int _fbId = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"fbId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fbId
    {
      get { return _fbId; }
      set { _fbId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
