/*
 * Holds two repeated int fields, openList and guideList, as a protobuf-net message with the same
 * shape as FunctionData but its own contract name.
 */
using System;
using System.Collections.Generic;

namespace netData
{
  [global::ProtoBuf.ProtoContract(Name=@"GuideData")]
  [global::System.Serializable]
  public partial class GuideData : global::ProtoBuf.IExtensible
  {
    public GuideData() {}
    
    private readonly global::System.Collections.Generic.List<int> _openList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"openList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> openList
    {
      get { return _openList; }
    }
  
    /// <summary>
    /// guideList is tag 2; the readonly list is filled in place and is never null. Because
    /// protobuf-net merges into existing lists, reading into an instance that already holds items
    /// appends to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _guideList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"guideList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> guideList
    {
      get { return _guideList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
