/*
 * Describes a protobuf-net message that holds a list of nested log entries under field 1 and a
 * single integer under field 2. The log list has no setter, so a serializer fills it in place.
 * count travels on its own and is not derived from the list length. Both this type and the nested
 * one keep unknown wire fields in an extension object, so those fields survive a read-then-write.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace netData {
  [ProtoContract(Name = "HeroTrialData")]
  [Serializable]
  public class HeroTrialData : IExtensible {
    /// <summary>
    /// Nested entry type, serialized as an embedded message. All three of its integers are
    /// optional, so a zero value is left off the wire and reads back as zero.
    /// </summary>
    [ProtoContract(Name = "HeroTrialLogData")]
    [Serializable]
    public class HeroTrialLogData : IExtensible {
      private int _heroId = default(int);
      [ProtoMember(1, IsRequired = false, Name = "heroId", DataFormat = DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int heroId {
        get { return _heroId; }
        set { _heroId = value; }
      }
      private int _type = default(int);
      [ProtoMember(2, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int type {
        get { return _type; }
        set { _type = value; }
      }
      private int _cnt = default(int);
      [ProtoMember(3, IsRequired = false, Name = "cnt", DataFormat = DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int cnt {
        get { return _cnt; }
        set { _cnt = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }
    }

    /// <summary>
    /// Readonly and created up front, so the getter never returns null, and a deserializer appends
    /// decoded entries to this same instance.
    /// </summary>
    private readonly List<HeroTrialLogData> _log = new List<HeroTrialLogData>();
    [ProtoMember(1, Name = "log", DataFormat = DataFormat.Default)]
    public List<HeroTrialLogData> log {
      get { return _log; }
    }

    private int _count = default(int);
    [ProtoMember(2, IsRequired = false, Name = "count", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// Lazily created: when createIfMissing is false the accessor can return null as long as no
    /// unknown field has been stored.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
