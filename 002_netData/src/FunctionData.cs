/*
 * Holds two repeated int fields, openList and functionList, as one protobuf-net message with room
 * for unknown extension fields.
 */
using System;
using System.Collections.Generic;

namespace netData
{
  [global::ProtoBuf.ProtoContract(Name=@"FunctionData")]
  [global::System.Serializable]
  public partial class FunctionData : global::ProtoBuf.IExtensible
  {
    public FunctionData() {}
    
    /// <summary>
    /// The list is readonly and the property has no setter, so protobuf-net adds decoded items to
    /// this same instance and callers change it in place; it is never null. An empty list writes
    /// nothing and reads back empty, and items go out in list order, each as its own tagged varint.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _openList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"openList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> openList
    {
      get { return _openList; }
    }
  
    private readonly global::System.Collections.Generic.List<int> _functionList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"functionList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> functionList
    {
      get { return _functionList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
