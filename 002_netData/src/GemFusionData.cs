/*
 * Wraps a single repeated int field, dataList, as a protobuf-net message.
 */
using System;
using System.Collections.Generic;

namespace netData
{
  [global::ProtoBuf.ProtoContract(Name=@"GemFusionData")]
  [global::System.Serializable]
  public partial class GemFusionData : global::ProtoBuf.IExtensible
  {
    public GemFusionData() {}
    
    /// <summary>
    /// Readonly reference, so deserialization appends into this list; duplicates and order are kept
    /// exactly as sent, since a List does no de-duplication.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _dataList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"dataList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> dataList
    {
      get { return _dataList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
