/*
 * Defines a flat protobuf message of four signed numbers, three 32-bit and one 64-bit, each
 * optional with a zero default. It is the element type of the heros list in HurtHerosData, where
 * each instance is encoded as an embedded message.
 */
using ProtoBuf;
using System;

namespace netData {
  [ProtoContract(Name = "HurtData")]
  [Serializable]
  public class HurtData : IExtensible {
    private int _hurt = default(int);
    /// <summary>
    /// TwosComplement means plain varint encoding: a negative value such as -1 costs ten bytes on
    /// the wire, whereas zero is omitted entirely.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = "hurt", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hurt {
      get { return _hurt; }
      set { _hurt = value; }
    }
    private int _hurtCnt = default(int);
    [ProtoMember(2, IsRequired = false, Name = "hurtCnt", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hurtCnt {
      get { return _hurtCnt; }
      set { _hurtCnt = value; }
    }
    /// <summary>
    /// The only 64-bit member here, so ids beyond the int range fit without truncation.
    /// </summary>
    private long _id = default(long);
    [ProtoMember(3, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id {
      get { return _id; }
      set { _id = value; }
    }
    private int _time = default(int);
    [ProtoMember(4, IsRequired = false, Name = "time", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time {
      get { return _time; }
      set { _time = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
