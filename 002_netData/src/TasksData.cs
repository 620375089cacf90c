/*
 * Carries a batch of task changes as protobuf message TasksData: whole TaskData records to add,
 * whole records to update, and bare int values to delete. All three lists are get-only and filled
 * in place.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TasksData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TasksData")]
    public class TasksData : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<TaskData> _addList = new List<TaskData>();
        private readonly List<TaskData> _updateList = new List<TaskData>();
        private readonly List<int> _delList = new List<int>();
        [ProtoMember(1, Name = @"addList", DataFormat = DataFormat.Default)]
        public List<TaskData> addList
        {
            get { return _addList; }
        }
        [ProtoMember(2, Name = @"updateList", DataFormat = DataFormat.Default)]
        public List<TaskData> updateList
        {
            get { return _updateList; }
        }
        /// <summary>
        /// delList holds plain ints written unpacked, one tag byte 0x18 each; the values 4 and 9
        /// become 0x18 0x04 0x18 0x09.
        /// </summary>
        [ProtoMember(3, Name = @"delList", DataFormat = DataFormat.TwosComplement)]
        public List<int> delList
        {
            get { return _delList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
