/*
 * Wraps a list of OfficialData entries as field 1 of a protobuf-net message, and keeps unknown
 * fields through the extension object.
 */
using System.Collections.Generic;
using ProtoBuf;


namespace netData 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfficialsData")]
    public class OfficialsData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

               
            /// <summary>
            /// Each entry is written as its own length-prefixed submessage under field 1; an empty
            /// list writes nothing, and reading a message with no entries still leaves an empty
            /// list here.
            /// </summary>
            private readonly global::System.Collections.Generic.List<netData.OfficialData> _list = new global::System.Collections.Generic.List<netData.OfficialData>();
            [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    
        public global::System.Collections.Generic.List<netData.OfficialData> list
            {
                get { return _list; }
            }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
}
