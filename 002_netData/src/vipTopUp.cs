/*
 * Defines the vipTopUp protobuf-net contract: a required int money, an optional int mode and a
 * repeated string list named roles.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message vipTopUp: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"vipTopUp")]
    public class vipTopUp : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// money is IsRequired with no DefaultValue, so it is written even when 0, unlike mode,
        /// which is left out at 0.
        /// </summary>
        private int _money = (int)0;
        private int _mode = (int)0;
        /// <summary>
        /// Each string in roles is written as its own length-prefixed member 3; an empty list
        /// writes nothing.
        /// </summary>
        private readonly List<string> _roles = new List<string>();
        [ProtoMember(1, IsRequired = true, Name = @"money", DataFormat = DataFormat.TwosComplement)]
        public int money
        {
            get { return _money; }
            set { _money = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"mode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        [ProtoMember(3, Name = @"roles", DataFormat = DataFormat.Default)]
        public List<string> roles
        {
            get { return _roles; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
