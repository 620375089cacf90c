/*
 * Groups four boolean flags into one protobuf message, each optional and encoded as a varint of 0
 * or 1. Three flags default to false and one defaults to true.
 */
using ProtoBuf;
using System;

namespace netData {
  [ProtoContract(Name = "IosFuncData")]
  [Serializable]
  public class IosFuncData : IExtensible {
    private bool _giftFunc = default(bool);
    [ProtoMember(1, IsRequired = false, Name = "giftFunc", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool giftFunc {
      get { return _giftFunc; }
      set { _giftFunc = value; }
    }
    private bool _rankFunc = default(bool);
    [ProtoMember(2, IsRequired = false, Name = "rankFunc", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool rankFunc {
      get { return _rankFunc; }
      set { _rankFunc = value; }
    }
    private bool _signFunc = default(bool);
    [ProtoMember(3, IsRequired = false, Name = "signFunc", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool signFunc {
      get { return _signFunc; }
      set { _signFunc = value; }
    }
    /// <summary>
    /// Defaults to true in both the initializer and the DefaultValue attribute, and the two must
    /// agree. A true value is then omitted when writing, and a message without field 4 reads back
    /// as true. If only one of them changed, a false written by one side could read back as true,
    /// or the reverse.
    /// </summary>
    private bool _adShowFunc = true;
    [ProtoMember(4, IsRequired = false, Name = "adShowFunc", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(true)]
    public bool adShowFunc {
      get { return _adShowFunc; }
      set { _adShowFunc = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
