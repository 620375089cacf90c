using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message npcListData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"npcListData")]
    public class npcListData : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<npcData> _npcList = new List<npcData>();
        [ProtoMember(1, Name = @"npcList", DataFormat = DataFormat.Default)]
        public List<npcData> npcList
        {
            get { return _npcList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
