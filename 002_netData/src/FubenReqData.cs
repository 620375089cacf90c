/*
 * Carries five ints and a name string as one protobuf-net message under tags 1 to 6, each a bare
 * get/set property with no validation. Every member is optional on the wire and omitted while it
 * equals its default, so a receiver cannot tell an explicit 0 or an empty name from an unset one.
 */
using System;

namespace netData
{
  [global::ProtoBuf.ProtoContract(Name=@"FubenReqData")]
  [global::System.Serializable]
  public partial class FubenReqData : global::ProtoBuf.IExtensible
  {
    public FubenReqData() {}
    
    private int _fuben = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"fuben", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fuben
    {
      get { return _fuben; }
      set { _fuben = value; }
    }
    /// <summary>
    /// Starts as an empty string rather than null, matching DefaultValue(""), so an empty name is
    /// skipped on write and a reader gets "" when tag 2 is absent.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _hasCnt = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"hasCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hasCnt
    {
      get { return _hasCnt; }
      set { _hasCnt = value; }
    }
    private int _cid = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
    private int _fightValue = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"fightValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fightValue
    {
      get { return _fightValue; }
      set { _fightValue = value; }
    }
    /// <summary>
    /// playerId is a 32-bit int written as a varint: ids up to 127 fit in one byte, while any
    /// negative value costs ten bytes under TwosComplement.
    /// </summary>
    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
