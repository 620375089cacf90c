/*
 * Holds three optional nested messages for protobuf-net: f1, f2 and f3, of types HanShiBKData,
 * TaoFaDZData and SheZhanQRData, plus an int fbType. Any of the three left null is not written and
 * reads back as null, so a receiver must null-check each one.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message FubenData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FubenData")]
    public class FubenData : IExtensible
    {
        private IExtension extensionObject;
        private HanShiBKData _f1 = null;
        private TaoFaDZData _f2 = null;
        private SheZhanQRData _f3 = null;
        /// <summary>
        /// fbType is a separate int field; the code does not tie its value to which of f1, f2 or f3
        /// is set, and any combination may be non-null.
        /// </summary>
        private int _fbType = (int)0;
        [ProtoMember(1, IsRequired = false, Name = @"f1", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public HanShiBKData f1
        {
            get { return _f1; }
            set { _f1 = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"f2", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public TaoFaDZData f2
        {
            get { return _f2; }
            set { _f2 = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"f3", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public SheZhanQRData f3
        {
            get { return _f3; }
            set { _f3 = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"fbType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int fbType
        {
            get { return _fbType; }
            set { _fbType = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
