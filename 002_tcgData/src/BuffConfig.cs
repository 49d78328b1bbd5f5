using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the BuffConfig table, 1 int on tag 1. Every field is written, zero included.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BuffConfig")]
    public class BuffConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
