/*
 * Pairs two ints, cid and pos, with an optional nested CharInfoData message under protobuf-net
 * tags 1 to 3, all as plain get/set properties.
 */
using System;

namespace netData
{
  [global::ProtoBuf.ProtoContract(Name=@"FubenTeamChar")]
  [global::System.Serializable]
  public partial class FubenTeamChar : global::ProtoBuf.IExtensible
  {
    public FubenTeamChar() {}
    
    private int _cid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
    private int _pos = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// The nested message starts null and, with DefaultValue(null), is left off the wire while
    /// null, so readers get null back and must check before using it. The @ lets the keyword char
    /// serve as the property name, while the wire name stays "char".
    /// </summary>
    private CharInfoData _char = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"char", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CharInfoData @char
    {
      get { return _char; }
      set { _char = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
