/*
 * Gathers optional counters, one boolean and a repeated list of ints into a single seven-field
 * protobuf message. Every scalar defaults to zero or false and is omitted at that value, so a
 * freshly built instance serializes only what awardDays holds. As far as this type goes the fields
 * are independent, and no member reads or checks another.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace netData {
  [ProtoContract(Name = "LoginAwardData")]
  [Serializable]
  public class LoginAwardData : IExtensible {
    private int _loginDay = default(int);
    [ProtoMember(1, IsRequired = false, Name = "loginDay", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int loginDay {
      get { return _loginDay; }
      set { _loginDay = value; }
    }
    /// <summary>
    /// Written unpacked, as one varint field 2 record per element in list order. Duplicates are
    /// kept as given, and decoding adds to this existing list.
    /// </summary>
    private readonly List<int> _awardDays = new List<int>();
    [ProtoMember(2, Name = "awardDays", DataFormat = DataFormat.TwosComplement)]
    public List<int> awardDays {
      get { return _awardDays; }
    }

    private int _signInCnt = default(int);
    [ProtoMember(3, IsRequired = false, Name = "signInCnt", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signInCnt {
      get { return _signInCnt; }
      set { _signInCnt = value; }
    }
    /// <summary>
    /// A false value is omitted, so a reader that receives no field 4 sees false.
    /// </summary>
    private bool _canSignIn = default(bool);
    [ProtoMember(4, IsRequired = false, Name = "canSignIn", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool canSignIn {
      get { return _canSignIn; }
      set { _canSignIn = value; }
    }
    private int _signInTCnt = default(int);
    [ProtoMember(5, IsRequired = false, Name = "signInTCnt", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signInTCnt {
      get { return _signInTCnt; }
      set { _signInTCnt = value; }
    }
    private int _signRound = default(int);
    [ProtoMember(6, IsRequired = false, Name = "signRound", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signRound {
      get { return _signRound; }
      set { _signRound = value; }
    }
    /// <summary>
    /// Tag 7 is the highest here, so any new member needs a tag above 7 to avoid clashing with
    /// existing fields on the wire.
    /// </summary>
    private int _serverOpenDay = default(int);
    [ProtoMember(7, IsRequired = false, Name = "serverOpenDay", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int serverOpenDay {
      get { return _serverOpenDay; }
      set { _serverOpenDay = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
