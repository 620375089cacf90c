/*
 * Holds a repeated 64-bit field as a one-field protobuf message. The list is created with the
 * instance, cannot be swapped out, and grows by appending decoded values.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace netData {
  [ProtoContract(Name = "LongDatas")]
  [Serializable]
  public class LongDatas : IExtensible {
    private readonly List<long> _datas = new List<long>();
    [ProtoMember(1, Name = "datas", DataFormat = DataFormat.TwosComplement)]
    public List<long> datas {
      get { return _datas; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
