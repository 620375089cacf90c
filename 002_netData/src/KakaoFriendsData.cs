/*
 * Carries a list of strings and two int counters, todayCnt and monthCnt, for protobuf-net. The
 * counters are skipped at 0 and read back as 0 when absent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message KakaoFriendsData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"KakaoFriendsData")]
    public class KakaoFriendsData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Each string is its own length-prefixed field 1 entry, and an empty string is still sent
        /// as a zero-length entry, so list order and count survive a round trip.
        /// </summary>
        private readonly List<string> _flist = new List<string>();
        private int _todayCnt = (int)0;
        private int _monthCnt = (int)0;
        [ProtoMember(1, Name = @"flist", DataFormat = DataFormat.Default)]
        public List<string> flist
        {
            get { return _flist; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"todayCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int todayCnt
        {
            get { return _todayCnt; }
            set { _todayCnt = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"monthCnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int monthCnt
        {
            get { return _monthCnt; }
            set { _monthCnt = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
