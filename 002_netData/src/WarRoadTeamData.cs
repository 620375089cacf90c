/*
 * Defines the WarRoadTeamData protobuf-net contract: a long id, a string cid, several int members,
 * a bool and a repeated int list named heros. Member numbers run 1 to 7 and then 9 and 10, so a
 * payload's member 8 lands in the extension object rather than in any property.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message WarRoadTeamData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WarRoadTeamData")]
    public class WarRoadTeamData : IExtensible
    {
        private IExtension extensionObject;
        private long _id = (long)0;
        private string _cid = "";
        private int _speed = (int)0;
        private int _roadId = (int)0;
        /// <summary>
        /// Readonly list with a getter only, so decoded values are added to it. Each int is written
        /// as its own varint member because the ProtoMember doesn't ask for packed encoding.
        /// </summary>
        private readonly List<int> _heros = new List<int>();
        private bool _isFighting = false;
        /// <summary>
        /// raodPer is also the Name given in the ProtoMember below; the wire uses number 7, so
        /// renaming the C# property alone keeps payloads compatible.
        /// </summary>
        private int _raodPer = (int)0;
        private int _fromCity = (int)0;
        private int _toCity = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"cid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"speed", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"roadId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int roadId
        {
            get { return _roadId; }
            set { _roadId = value; }
        }
        /// <summary>
        /// TwosComplement applies to each element: a list of {3, 7} writes two member-5 entries,
        /// each one tag byte plus one value byte.
        /// </summary>
        [ProtoMember(5, Name = @"heros", DataFormat = DataFormat.TwosComplement)]
        public List<int> heros
        {
            get { return _heros; }
        }
        [ProtoMember(6, IsRequired = false, Name = @"isFighting", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isFighting
        {
            get { return _isFighting; }
            set { _isFighting = value; }
        }
        [ProtoMember(7, IsRequired = false, Name = @"raodPer", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int raodPer
        {
            get { return _raodPer; }
            set { _raodPer = value; }
        }
        /// <summary>
        /// Number 8 is skipped between raodPer (7) and fromCity (9); giving 8 to a new member would
        /// change how payloads already carrying it are read.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"fromCity", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int fromCity
        {
            get { return _fromCity; }
            set { _fromCity = value; }
        }
        [ProtoMember(10, IsRequired = false, Name = @"toCity", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int toCity
        {
            get { return _toCity; }
            set { _toCity = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
