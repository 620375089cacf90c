/*
 * Holds a count, a battleing flag, a list of FubenTeamChar entries and three ints helpCnt, teamCid
 * and fbId as a protobuf-net message. It resembles SheZhanQRData without the heros list, but its
 * tags 4 to 6 are assigned differently, so bytes written from one type would not map onto the same
 * members of the other.
 */
using System;
using System.Collections.Generic;

namespace netData
{
  [global::ProtoBuf.ProtoContract(Name=@"TaoFaDZData")]
  [global::System.Serializable]
  public partial class TaoFaDZData : global::ProtoBuf.IExtensible
  {
    public TaoFaDZData() {}
    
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
    /// Readonly list filled in place; deserializing into an existing instance appends to team
    /// rather than replacing it, so a reused instance keeps its earlier entries unless the list is
    /// cleared.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FubenTeamChar> _team = new global::System.Collections.Generic.List<FubenTeamChar>();
    [global::ProtoBuf.ProtoMember(3, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FubenTeamChar> team
    {
      get { return _team; }
    }
  
    private int _helpCnt = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"helpCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int helpCnt
    {
      get { return _helpCnt; }
      set { _helpCnt = value; }
    }
    private int _teamCid = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"teamCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int teamCid
    {
      get { return _teamCid; }
      set { _teamCid = value; }
    }
    /// <summary>
    /// fbId comes last here at tag 6; in SheZhanQRData it is tag 5, the number this type gives to
    /// teamCid.
    /// </summary>
    private int _fbId = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"fbId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
