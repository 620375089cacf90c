/*
 * Describes a mail summary as an eight-field protobuf message: a required 64-bit id, three
 * optional strings, three optional numbers and a list of AwardData entries. Only the id is always
 * written, and the other scalars drop out at their empty or zero defaults. The award list is
 * get-only and grows by appending decoded entries, each encoded as an embedded AwardData message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace netData {
  [ProtoContract(Name = "MailBasicData")]
  [Serializable]
  public class MailBasicData : IExtensible {
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
    public long id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Starts as the empty string, the same value the DefaultValue attribute declares, so an unset
    /// sender is not written and reads back as empty rather than null. mailTitle and mailText
    /// follow the same rule.
    /// </summary>
    private string _sender = "";
    [ProtoMember(2, IsRequired = false, Name = "sender", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sender {
      get { return _sender; }
      set { _sender = value; }
    }
    private string _mailTitle = "";
    [ProtoMember(3, IsRequired = false, Name = "mailTitle", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mailTitle {
      get { return _mailTitle; }
      set { _mailTitle = value; }
    }
    /// <summary>
    /// Declared as 64-bit, unlike mailRead and mailAttach, so it holds values past the 32-bit
    /// range.
    /// </summary>
    private long _mailTime = default(long);
    [ProtoMember(4, IsRequired = false, Name = "mailTime", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long mailTime {
      get { return _mailTime; }
      set { _mailTime = value; }
    }
    private int _mailRead = default(int);
    [ProtoMember(5, IsRequired = false, Name = "mailRead", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mailRead {
      get { return _mailRead; }
      set { _mailRead = value; }
    }
    private int _mailAttach = default(int);
    [ProtoMember(6, IsRequired = false, Name = "mailAttach", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mailAttach {
      get { return _mailAttach; }
      set { _mailAttach = value; }
    }
    private string _mailText = "";
    [ProtoMember(7, IsRequired = false, Name = "mailText", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mailText {
      get { return _mailText; }
      set { _mailText = value; }
    }
    private readonly List<AwardData> _awardList = new List<AwardData>();
    [ProtoMember(8, Name = "awardList", DataFormat = DataFormat.Default)]
    public List<AwardData> awardList {
      get { return _awardList; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
