/*
 * Defines the VieLogData protobuf-net contract, a flat record of ten optional scalar members with
 * no nested messages; VieData carries a list of these as its member 6. Each member defaults to 0,
 * the empty string or false, and protobuf-net leaves out any member equal to its default, so a
 * record with only atTime set writes just member 4.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message VieLogData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"VieLogData")]
    public class VieLogData : IExtensible
    {
        /// <summary>
        /// Keeps payload members with numbers outside 1 to 10 so they are written back out on the
        /// next serialise; created lazily through GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;
        private int _otherCid = (int)0;
        private string _otherName = "";
        private int _otherPlayerId = (int)0;
        /// <summary>
        /// The only long member; TwosComplement lets it hold values beyond the int range, such as
        /// 5000000000, in the same varint form.
        /// </summary>
        private long _atTime = (long)0;
        private int _star = (int)0;
        /// <summary>
        /// rank and streakCnt share names with ViePlayerData members but are independent fields of
        /// this record, numbered 6 and 7 here.
        /// </summary>
        private int _rank = (int)0;
        private int _streakCnt = (int)0;
        private int _vip = (int)0;
        /// <summary>
        /// False is the default and is not written, so a reader can't tell an explicit false from a
        /// missing member.
        /// </summary>
        private bool _isDef = false;
        private int _group = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"otherCid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int otherCid
        {
            get { return _otherCid; }
            set { _otherCid = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"otherName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string otherName
        {
            get { return _otherName; }
            set { _otherName = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"otherPlayerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int otherPlayerId
        {
            get { return _otherPlayerId; }
            set { _otherPlayerId = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"atTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long atTime
        {
            get { return _atTime; }
            set { _atTime = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        [ProtoMember(6, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        [ProtoMember(7, IsRequired = false, Name = @"streakCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int streakCnt
        {
            get { return _streakCnt; }
            set { _streakCnt = value; }
        }
        [ProtoMember(8, IsRequired = false, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        [ProtoMember(9, IsRequired = false, Name = @"isDef", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isDef
        {
            get { return _isDef; }
            set { _isDef = value; }
        }
        [ProtoMember(10, IsRequired = false, Name = @"group", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
