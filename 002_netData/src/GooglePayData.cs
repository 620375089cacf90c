/*
 * Carries seven strings and one long as a protobuf-net message under tags 1 to 8, each a plain
 * get/set property. Every string starts as "" and is skipped on write while empty, so an absent
 * field and an empty one read back the same. Nothing here checks, parses or links the values; they
 * pass through exactly as assigned.
 */
using System;

namespace netData
{
  [global::ProtoBuf.ProtoContract(Name=@"GooglePayData")]
  [global::System.Serializable]
  public partial class GooglePayData : global::ProtoBuf.IExtensible
  {
    public GooglePayData() {}
    
    /// <summary>
    /// Strings use DataFormat.Default, which writes UTF-8 bytes behind a length prefix; a
    /// 20-character ASCII value costs one tag byte, one length byte and 20 data bytes.
    /// </summary>
    private string _packagename = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"packagename", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string packagename
    {
      get { return _packagename; }
      set { _packagename = value; }
    }
    private string _sku = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"sku", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sku
    {
      get { return _sku; }
      set { _sku = value; }
    }
    private string _purchase = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"purchase", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string purchase
    {
      get { return _purchase; }
      set { _purchase = value; }
    }
    private string _access_token = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"access_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string access_token
    {
      get { return _access_token; }
      set { _access_token = value; }
    }
    private string _orderId = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }
    private string _developerPayload = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"developerPayload", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string developerPayload
    {
      get { return _developerPayload; }
      set { _developerPayload = value; }
    }
    /// <summary>
    /// time is the only numeric member: as a long varint under TwosComplement, 0 is not written at
    /// all, values below 128 take one byte, and each further 7 bits of magnitude add a byte, up to
    /// ten.
    /// </summary>
    private long _time = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// token at tag 8 and access_token at tag 4 are separate fields; nothing here copies one into
    /// the other.
    /// </summary>
    private string _token = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired=false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
