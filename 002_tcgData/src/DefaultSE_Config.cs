using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the DefaultSE_Config table, 2 ints on tags 1 to 2. Every field is written, zero
    /// included.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DefaultSE_Config")]
    public class DefaultSE_Config : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _SE_ID;

        [ProtoMember(2, IsRequired = true, Name = @"SE_ID", DataFormat = DataFormat.TwosComplement)]
        public int SE_ID {
            get { return _SE_ID; }
            set { _SE_ID = value; }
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
