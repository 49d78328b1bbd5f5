using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the BuyEliteStageConfig table, 2 ints on tags 1 to 2. Every field is written,
    /// zero included.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BuyEliteStageConfig")]
    public class BuyEliteStageConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Cost;

        [ProtoMember(2, IsRequired = true, Name = @"Cost", DataFormat = DataFormat.TwosComplement)]
        public int Cost {
            get { return _Cost; }
            set { _Cost = value; }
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
