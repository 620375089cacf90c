/*
 * Pairs a string with an int in a two-field protobuf message, both optional.
 */
using ProtoBuf;
using System;

namespace netData {
  [ProtoContract(Name = "InvitedData")]
  [Serializable]
  public class InvitedData : IExtensible {
    /// <summary>
    /// Starts as an empty string rather than null, and because that matches the declared default,
    /// an empty key is left off the wire and reads back as empty.
    /// </summary>
    private string _key = "";
    [ProtoMember(1, IsRequired = false, Name = "key", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string key {
      get { return _key; }
      set { _key = value; }
    }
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
