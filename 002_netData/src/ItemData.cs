/*
 * Describes one item as a protobuf message with three required numbers and one optional flag. The
 * required numbers are always written, even at zero, while the flag is omitted when false.
 */
using ProtoBuf;
using System;

namespace netData {
  [ProtoContract(Name = "ItemData")]
  [Serializable]
  public class ItemData : IExtensible {
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
    public long id {
      get { return _id; }
      set { _id = value; }
    }
    private int _tempId;
    [ProtoMember(2, IsRequired = true, Name = "tempId", DataFormat = DataFormat.TwosComplement)]
    public int tempId {
      get { return _tempId; }
      set { _tempId = value; }
    }
    /// <summary>
    /// Required with no initializer, so a fresh instance encodes itemNum 0 explicitly rather than
    /// leaving it out, and the same holds for id and tempId.
    /// </summary>
    private int _itemNum;
    [ProtoMember(3, IsRequired = true, Name = "itemNum", DataFormat = DataFormat.TwosComplement)]
    public int itemNum {
      get { return _itemNum; }
      set { _itemNum = value; }
    }
    /// <summary>
    /// Optional with a false default, so an unlocked item costs no bytes for this field and reads
    /// back as false.
    /// </summary>
    private bool _isLock = default(bool);
    [ProtoMember(4, IsRequired = false, Name = "isLock", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isLock {
      get { return _isLock; }
      set { _isLock = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
