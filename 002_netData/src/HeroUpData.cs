/*
 * Carries a 64-bit id paired with an optional integer as a two-field protobuf message, with
 * unknown fields held in the extension object for round-tripping.
 */
using ProtoBuf;
using System;

namespace netData {
  [ProtoContract(Name = "HeroUpData")]
  [Serializable]
  public class HeroUpData : IExtensible {
    private long _heroId;
    /// <summary>
    /// Marked required, so it is written even when zero, unlike lv, which is skipped at its zero
    /// default.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = "heroId", DataFormat = DataFormat.TwosComplement)]
    public long heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _lv = default(int);
    [ProtoMember(2, IsRequired = false, Name = "lv", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lv {
      get { return _lv; }
      set { _lv = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
