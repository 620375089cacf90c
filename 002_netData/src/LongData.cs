/*
 * Wraps one optional 64-bit signed number as a single-field protobuf message. Zero is not written,
 * and a negative value takes the full ten varint bytes.
 */
using ProtoBuf;
using System;

namespace netData {
  [ProtoContract(Name = "LongData")]
  [Serializable]
  public class LongData : IExtensible {
    private long _data = default(long);
    [ProtoMember(1, IsRequired = false, Name = "data", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long data {
      get { return _data; }
      set { _data = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
