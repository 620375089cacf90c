/*
 * Carries four optional signed numbers, two 32-bit and two 64-bit, in one protobuf message. Any
 * that stay zero are left out, so a reader cannot tell an unset field from an explicit zero.
 */
using ProtoBuf;
using System;

namespace netData {
  [ProtoContract(Name = "ItemUseData")]
  [Serializable]
  public class ItemUseData : IExtensible {
    private int _key = default(int);
    [ProtoMember(1, IsRequired = false, Name = "key", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key {
      get { return _key; }
      set { _key = value; }
    }
    private int _num = default(int);
    [ProtoMember(2, IsRequired = false, Name = "num", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num {
      get { return _num; }
      set { _num = value; }
    }
    /// <summary>
    /// Both 64-bit fields use varint encoding. Values up to 127 take one byte, and larger ones grow
    /// by a byte per seven bits, up to ten.
    /// </summary>
    private long _heroId = default(long);
    [ProtoMember(3, IsRequired = false, Name = "heroId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private long _itemKey = default(long);
    [ProtoMember(4, IsRequired = false, Name = "itemKey", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long itemKey {
      get { return _itemKey; }
      set { _itemKey = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
