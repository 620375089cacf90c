/*
 * Bundles three independent lists into one protobuf message: full ItemData records in fields 1 and
 * 2, and bare 64-bit numbers in field 3. All three are get-only and filled by appending. Nothing
 * in this type checks that a value appears in only one list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace netData {
  [ProtoContract(Name = "ItemsData")]
  [Serializable]
  public class ItemsData : IExtensible {
    private readonly List<ItemData> _addList = new List<ItemData>();
    [ProtoMember(1, Name = "addList", DataFormat = DataFormat.Default)]
    public List<ItemData> addList {
      get { return _addList; }
    }

    private readonly List<ItemData> _updateList = new List<ItemData>();
    [ProtoMember(2, Name = "updateList", DataFormat = DataFormat.Default)]
    public List<ItemData> updateList {
      get { return _updateList; }
    }

    private readonly List<long> _delList = new List<long>();
    [ProtoMember(3, Name = "delList", DataFormat = DataFormat.TwosComplement)]
    public List<long> delList {
      get { return _delList; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
