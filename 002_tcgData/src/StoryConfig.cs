using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the StoryConfig table, 2 ints on tags 1 to 2. Every field is written, zero
    /// included.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StoryConfig")]
    public class StoryConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _StoryType;

        [ProtoMember(2, IsRequired = true, Name = @"StoryType", DataFormat = DataFormat.TwosComplement)]
        public int StoryType {
            get { return _StoryType; }
            set { _StoryType = value; }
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
