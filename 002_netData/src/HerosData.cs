/*
 * Sends hero changes as two repeated HeroData lists, addList and updateList, under tags 1 and 2.
 * Both are readonly and filled in place by the serializer. An empty list writes no field, so a
 * message with both lists empty has no fields at all.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace netData
{
    [Serializable, ProtoContract(Name = @"HerosData")]
    public class HerosData : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<HeroData> _addList = new List<HeroData>();
        private readonly List<HeroData> _updateList = new List<HeroData>();
        [ProtoMember(1, Name = @"addList", DataFormat = DataFormat.Default)]
        public List<HeroData> addList
        {
            get { return _addList; }
        }

        [ProtoMember(2, Name = @"updateList", DataFormat = DataFormat.Default)]
        public List<HeroData> updateList
        {
            get { return _updateList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
