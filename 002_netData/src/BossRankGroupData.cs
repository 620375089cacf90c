/*
 * Groups BossRankData entries under one integer group number as a protobuf-net message. It sits
 * between BossData.rankGroupList and the individual ranking entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace netData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BossRankGroupData")]
    public class BossRankGroupData : global::ProtoBuf.IExtensible
    {
        private int _group = (int)0;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }
        /// <summary>
        /// The list is never null and keeps entries in the order written, each as its own
        /// length-prefixed tag-2 message. An empty group sends only its group number, or nothing if
        /// that number is 0 too.
        /// </summary>
        private readonly List<BossRankData> _rankList = new List<BossRankData>();
        [global::ProtoBuf.ProtoMember(2, Name = @"rankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BossRankData> rankList
        {
            get { return _rankList; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
