using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the EV_WordConfig table, 1 int on tag 1. Every field is written, zero included.
    /// </summary>
    [Serializable, ProtoContract(Name = @"EV_WordConfig")]
    public class EV_WordConfig : IExtensible {
        private int _TalkId;

        [ProtoMember(1, IsRequired = true, Name = @"TalkId", DataFormat = DataFormat.TwosComplement)]
        public int TalkId {
            get { return _TalkId; }
            set { _TalkId = value; }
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
