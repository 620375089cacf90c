/*
 * Carries three change lists as a protobuf-net message: MailBasicData entries in addList and
 * updateList under fields 1 and 2, and 64-bit ids in delList under field 3. The lists are created
 * with the object and never replaced, so an absent field leaves an empty list, not null.
 */
using System.Collections.Generic;
using ProtoBuf;


namespace netData 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailsData")]
    public class MailsData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

               
            /// <summary>
            /// The read-only field gives the caller and the deserializer one shared instance;
            /// deserializing into an object that already holds entries appends to them rather than
            /// replacing them.
            /// </summary>
            private readonly global::System.Collections.Generic.List<netData.MailBasicData> _addList = new global::System.Collections.Generic.List<netData.MailBasicData>();
            [global::ProtoBuf.ProtoMember(1, Name=@"addList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    
        public global::System.Collections.Generic.List<netData.MailBasicData> addList
            {
                get { return _addList; }
            }
                  
            private readonly global::System.Collections.Generic.List<netData.MailBasicData> _updateList = new global::System.Collections.Generic.List<netData.MailBasicData>();
            [global::ProtoBuf.ProtoMember(2, Name=@"updateList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    
        public global::System.Collections.Generic.List<netData.MailBasicData> updateList
            {
                get { return _updateList; }
            }
                  
            /// <summary>
            /// Ids are TwosComplement varints: an id of 5 takes one byte after its tag, while any
            /// negative id takes ten.
            /// </summary>
            private readonly global::System.Collections.Generic.List<long> _delList = new global::System.Collections.Generic.List<long>();
            [global::ProtoBuf.ProtoMember(3, Name=@"delList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    
        public global::System.Collections.Generic.List<long> delList
            {
                get { return _delList; }
            }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
}
