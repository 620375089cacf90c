/*
 * Pairs a 64-bit key with a 32-bit value in a two-field protobuf message, both optional and
 * omitted at zero.
 */
using ProtoBuf;
using System;

namespace netData {
  [ProtoContract(Name = "LongIntData")]
  [Serializable]
  public class LongIntData : IExtensible {
    private long _key = default(long);
    [ProtoMember(1, IsRequired = false, Name = "key", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long key {
      get { return _key; }
      set { _key = value; }
    }
    /// <summary>
    /// The property is named value, so inside its own setter the keyword value is the incoming
    /// argument, and _value = value stores it as expected.
    /// </summary>
    private int _value = default(int);
    [ProtoMember(2, IsRequired = false, Name = "value", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int value {
      get { return _value; }
      set { _value = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
