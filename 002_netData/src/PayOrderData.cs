/*
 * Carries an order as protobuf message PayOrderData, with an int id under field 1 and a string
 * order under field 2. A value is written only when it differs from its DefaultValue, so each
 * field initializer and its DefaultValue must stay equal for an unsent field to read back the
 * same.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace netData
{
    /// <summary>
    /// Message PayOrderData: the fields, numbers and types that ProtocolSeralizer reads and writes for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PayOrderData")]
    public class PayOrderData : IExtensible
    {
        private IExtension extensionObject;
        private int _id = (int)0;
        private string _order = "";
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"order", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// Stores fields with numbers this class does not declare and creates that store only when
        /// asked, so unknown values can pass through a read and a later write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
