/*
 * Holds a count, a battleing flag, a list of FubenTeamChar entries, a list of HeroSimpleData and
 * three ints fbId, helpCnt and teamCid as one protobuf-net message. The scalars are optional and
 * skipped at their defaults, and both lists are readonly and filled in place when read. No member
 * enforces a team size, a slot order or any link between teamCid and the entries of team.
 */
using System;
using System.Collections.Generic;

namespace netData
{
  [global::ProtoBuf.ProtoContract(Name=@"SheZhanQRData")]
  [global::System.Serializable]
  public partial class SheZhanQRData : global::ProtoBuf.IExtensible
  {
    public SheZhanQRData() {}
    
    private int _cnt = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cnt
    {
      get { return _cnt; }
      set { _cnt = value; }
    }
    private bool _battleing = false;
    [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"battleing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool battleing
    {
      get { return _battleing; }
      set { _battleing = value; }
    }
    /// <summary>
    /// Each FubenTeamChar carries its own pos, so list order need not match slot order; an entry
    /// whose nested char is null is still written as a sub-message holding only its ints.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FubenTeamChar> _team = new global::System.Collections.Generic.List<FubenTeamChar>();
    [global::ProtoBuf.ProtoMember(3, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FubenTeamChar> team
    {
      get { return _team; }
    }
  
    /// <summary>
    /// heros is independent of team: nothing here ties a HeroSimpleData entry to a FubenTeamChar,
    /// and the two lists may differ in length.
    /// </summary>
    private readonly global::System.Collections.Generic.List<HeroSimpleData> _heros = new global::System.Collections.Generic.List<HeroSimpleData>();
    [global::ProtoBuf.ProtoMember(4, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HeroSimpleData> heros
    {
      get { return _heros; }
    }
  
    private int _fbId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"fbId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fbId
    {
      get { return _fbId; }
      set { _fbId = value; }
    }
    private int _helpCnt = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"helpCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int helpCnt
    {
      get { return _helpCnt; }
      set { _helpCnt = value; }
    }
    /// <summary>
    /// teamCid is tag 7 here, while TaoFaDZData puts a member of the same name at tag 5; the names
    /// match, but the tag numbers the wire actually uses do not.
    /// </summary>
    private int _teamCid = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"teamCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int teamCid
    {
      get { return _teamCid; }
      set { _teamCid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
