/*
 * Bundles a userid string with a list of AwardData messages for protobuf-net.
 */
using System;
using System.Collections.Generic;

namespace netData
{
  [global::ProtoBuf.ProtoContract(Name=@"GiftAwardData")]
  [global::System.Serializable]
  public partial class GiftAwardData : global::ProtoBuf.IExtensible
  {
    public GiftAwardData() {}
    
    private string _userid;
    /// <summary>
    /// Unlike the optional fields in the other messages, tag 1 is IsRequired=true with no
    /// DefaultValue, so protobuf-net writes it even when it is empty, and the field starts null
    /// rather than "".
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userid
    {
      get { return _userid; }
      set { _userid = value; }
    }
    /// <summary>
    /// Each AwardData is written as its own length-prefixed sub-message under tag 2, in list order;
    /// the list is readonly and filled in place on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardData> _list = new global::System.Collections.Generic.List<AwardData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardData> list
    {
      get { return _list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
