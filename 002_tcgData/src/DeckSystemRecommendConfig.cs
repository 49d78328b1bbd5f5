using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the DeckSystemRecommendConfig table, 3 ints and 1 string on tags 1 to 4. Ints are
    /// always written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DeckSystemRecommendConfig")]
    public class DeckSystemRecommendConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _JobID;

        [ProtoMember(2, IsRequired = true, Name = @"JobID", DataFormat = DataFormat.TwosComplement)]
        public int JobID {
            get { return _JobID; }
            set { _JobID = value; }
        }
        private int _DeckId;

        [ProtoMember(3, IsRequired = true, Name = @"DeckId", DataFormat = DataFormat.TwosComplement)]
        public int DeckId {
            get { return _DeckId; }
            set { _DeckId = value; }
        }
        private string _Name;

        [ProtoMember(4, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name {
            get { return _Name; }
            set { _Name = value; }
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
