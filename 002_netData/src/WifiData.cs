using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message WifiData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WifiData")]
    public class WifiData : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<WifiPlayerData> _playerList = new List<WifiPlayerData>();
        [ProtoMember(1, Name = @"playerList", DataFormat = DataFormat.Default)]
        public List<WifiPlayerData> playerList
        {
            get { return _playerList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
