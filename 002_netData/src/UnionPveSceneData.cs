/*
 * Wraps the UnionPveMonsterData entries of one union PvE scene in a single repeated field, so a
 * scene with no monsters serializes to zero bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionPveSceneData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionPveSceneData")]
    public class UnionPveSceneData : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<UnionPveMonsterData> _monsterList = new List<UnionPveMonsterData>();
        /// <summary>
        /// Each monster is a length-prefixed entry under tag 0x0A, written in list order.
        /// </summary>
        [ProtoMember(1, Name = @"monsterList", DataFormat = DataFormat.Default)]
        public List<UnionPveMonsterData> monsterList
        {
            get { return _monsterList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
