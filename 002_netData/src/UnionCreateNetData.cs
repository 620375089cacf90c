/*
 * Carries an int type and two strings, name and shortName, as fields 1 to 3. The class enforces no
 * length or content rule on either string, so values pass through exactly as set.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message UnionCreateNetData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnionCreateNetData")]
    public class UnionCreateNetData : IExtensible
    {
        private IExtension extensionObject;
        private int _type = (int)0;
        /// <summary>
        /// Strings are UTF-8 encoded and length-prefixed. A string equal to its default is left
        /// out. A null assigned through the setter is also skipped on write, so after a round trip
        /// it comes back as the initial value rather than null.
        /// </summary>
        private string _name = "";
        private string _shortName = "";
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"shortName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string shortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
