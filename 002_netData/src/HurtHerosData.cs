/*
 * Wraps a list of HurtData entries with one separate aggregate integer. The list is read-only and
 * filled in place by the serializer.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace netData {
  [ProtoContract(Name = "HurtHerosData")]
  [Serializable]
  public class HurtHerosData : IExtensible {
    private readonly List<HurtData> _heros = new List<HurtData>();
    /// <summary>
    /// Each element goes out as its own length-delimited field 1 record, in list order, and an
    /// empty list writes nothing.
    /// </summary>
    [ProtoMember(1, Name = "heros", DataFormat = DataFormat.Default)]
    public List<HurtData> heros {
      get { return _heros; }
    }

    private int _hurtCnt = default(int);
    [ProtoMember(2, IsRequired = false, Name = "hurtCnt", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hurtCnt {
      get { return _hurtCnt; }
      set { _hurtCnt = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
