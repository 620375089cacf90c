/*
 * Carries one task as protobuf message TaskData: a required id, a state, a finishNum and a
 * repeated list of long progressNum values. It is the entry type of the add and update lists in
 * TasksData.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message TaskData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TaskData")]
    public class TaskData : IExtensible
    {
        private IExtension extensionObject;
        private int _id = (int)0;
        private int _state = (int)0;
        private readonly List<long> _progressNum = new List<long>();
        private int _finishNum = (int)0;
        /// <summary>
        /// id is required and has no DefaultValue, so it is written every time, even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// progressNum is not marked packed, so each long is written with its own tag byte 0x18; a
        /// list [3, 7] becomes 0x18 0x03 0x18 0x07, and list order is kept.
        /// </summary>
        [ProtoMember(3, Name = @"progressNum", DataFormat = DataFormat.TwosComplement)]
        public List<long> progressNum
        {
            get { return _progressNum; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"finishNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int finishNum
        {
            get { return _finishNum; }
            set { _finishNum = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
