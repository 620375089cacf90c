/*
 * Holds a repeated int field as a one-field protobuf message. The list always exists, is never
 * replaced, and collects decoded values by appending them in wire order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace netData {
  [ProtoContract(Name = "IntListData")]
  [Serializable]
  public class IntListData : IExtensible {
    private readonly List<int> _list = new List<int>();
    [ProtoMember(1, Name = "list", DataFormat = DataFormat.TwosComplement)]
    public List<int> list {
      get { return _list; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
