/*
 * Holds seven int counters and four bool flags as one protobuf-net message, each a plain get/set
 * property over a private field that starts at its type's default. The serializer matches fields
 * by their ProtoMember tags 1 to 11, not by property names, so both ends of the wire agree only
 * while the tags stay stable. No property checks its input or affects another, so any link between
 * the f2/f3 counts and their flags lives in the code that fills and reads the message.
 */
using System;

namespace netData
{
  [global::ProtoBuf.ProtoContract(Name=@"FubenCntData")]
  [global::System.Serializable]
  public partial class FubenCntData : global::ProtoBuf.IExtensible
  {
    public FubenCntData() {}
    
    private int _f1_cnt = default(int);
    /// <summary>
    /// IsRequired=false plus a DefaultValue of 0 makes protobuf-net skip the field while it holds
    /// 0, and a reader that finds it absent keeps the initializer's 0. TwosComplement writes a
    /// plain varint: 5 takes one byte, 300 takes two, and any negative count takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"f1_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int f1_cnt
    {
      get { return _f1_cnt; }
      set { _f1_cnt = value; }
    }
    private int _f2_cnt = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"f2_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int f2_cnt
    {
      get { return _f2_cnt; }
      set { _f2_cnt = value; }
    }
    private int _f3_cnt = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"f3_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int f3_cnt
    {
      get { return _f3_cnt; }
      set { _f3_cnt = value; }
    }
    private int _f2_helpCnt = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"f2_helpCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int f2_helpCnt
    {
      get { return _f2_helpCnt; }
      set { _f2_helpCnt = value; }
    }
    private int _f3_helpCnt = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"f3_helpCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int f3_helpCnt
    {
      get { return _f3_helpCnt; }
      set { _f3_helpCnt = value; }
    }
    private bool _f2_battleing = false;
    /// <summary>
    /// Bools go out as a varint 0 or 1, and false is the declared default, so only true reaches the
    /// wire; an absent tag 6 reads back as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"f2_battleing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool f2_battleing
    {
      get { return _f2_battleing; }
      set { _f2_battleing = value; }
    }
    private bool _f2_helpbattleing = false;
    [global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"f2_helpbattleing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool f2_helpbattleing
    {
      get { return _f2_helpbattleing; }
      set { _f2_helpbattleing = value; }
    }
    private bool _f3_battleing = false;
    [global::ProtoBuf.ProtoMember(8, IsRequired=false, Name=@"f3_battleing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool f3_battleing
    {
      get { return _f3_battleing; }
      set { _f3_battleing = value; }
    }
    private bool _f3_helpbattleing = false;
    [global::ProtoBuf.ProtoMember(9, IsRequired=false, Name=@"f3_helpbattleing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool f3_helpbattleing
    {
      get { return _f3_helpbattleing; }
      set { _f3_helpbattleing = value; }
    }
    private int _trial_cnt = default(int);
    /// <summary>
    /// Tags 10 and 11 come after the flags rather than next to the other counts; a new member must
    /// take an unused tag, because a reused number would be read by older peers as a different
    /// member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired=false, Name=@"trial_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trial_cnt
    {
      get { return _trial_cnt; }
      set { _trial_cnt = value; }
    }
    private int _hero_trial_cnt = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired=false, Name=@"hero_trial_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hero_trial_cnt
    {
      get { return _hero_trial_cnt; }
      set { _hero_trial_cnt = value; }
    }
    /// <summary>
    /// Stores fields whose tags this class does not declare, so unknown data from a newer peer
    /// survives a read and rewrite; it stays null until the serializer asks for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through IExtensible; createIfMissing lets
    /// the store be created on the first unknown field rather than on every instance.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
