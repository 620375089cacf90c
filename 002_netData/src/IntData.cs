/*
 * Wraps a single optional int as a one-field protobuf message. A value of zero is omitted, so the
 * encoded payload is empty and decodes back to zero.
 */
using ProtoBuf;
using System;

namespace netData {
  [ProtoContract(Name = "IntData")]
  [Serializable]
  public class IntData : IExtensible {
    private int _data = default(int);
    [ProtoMember(1, IsRequired = false, Name = "data", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int data {
      get { return _data; }
      set { _data = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
