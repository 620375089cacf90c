/*
 * Batches equipment changes as a protobuf message. changeList holds ChangeData entries, each
 * pairing a required id with the HeroEquipData slots to apply. Both lists are readonly and filled
 * in place by the serializer, so an empty changeList sends no tag 1 at all.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace netData
{
    [Serializable, ProtoContract(Name = @"HeroEuqipSetData")]
    public class HeroEuqipSetData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Deserializing into an existing instance adds to this list rather than clearing it first.
        /// </summary>
        private readonly List<HeroEuqipSetData.ChangeData> _changeList = new List<HeroEuqipSetData.ChangeData>();
        [ProtoMember(1, Name = @"changeList", DataFormat = DataFormat.Default)]
        public List<HeroEuqipSetData.ChangeData> changeList
        {
            get { return _changeList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Nested message type: tag 1 is the required id and tag 2 the repeated equipList, numbered
        /// independently of the outer class's tags.
        /// </summary>
        [Serializable, ProtoContract(Name = @"ChangeData")]
        public class ChangeData : IExtensible
        {
            private IExtension extensionObject;
            /// <summary>
            /// Each slot entry carries its own required pos, so one ChangeData can describe several
            /// slots of the same id.
            /// </summary>
            private readonly List<HeroEquipData> _equipList = new List<HeroEquipData>();
            [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
            public long id { get; set; }

            [ProtoMember(2, Name = @"equipList", DataFormat = DataFormat.Default)]
            public List<HeroEquipData> equipList
            {
                get { return _equipList; }
            }

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
    }

}
