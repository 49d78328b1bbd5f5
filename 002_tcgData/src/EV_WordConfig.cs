using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the EV_WordConfig table, a line of talk: its talk ID, whether the player's side says
    /// it (1), the speaking monster card (0 for the hero), the frame and the text, on tags 1 to 5.
    /// </summary>
    [Serializable, ProtoContract(Name = @"EV_WordConfig")]
    public class EV_WordConfig : IExtensible {
        private int _TalkId;

        [ProtoMember(1, IsRequired = true, Name = @"TalkId", DataFormat = DataFormat.TwosComplement)]
        public int TalkId {
            get { return _TalkId; }
            set { _TalkId = value; }
        }
        private int _IsSelf;

        [ProtoMember(2, IsRequired = true, Name = @"IsSelf", DataFormat = DataFormat.TwosComplement)]
        public int IsSelf {
            get { return _IsSelf; }
            set { _IsSelf = value; }
        }
        private int _MonCardId;

        [ProtoMember(3, IsRequired = true, Name = @"MonCardId", DataFormat = DataFormat.TwosComplement)]
        public int MonCardId {
            get { return _MonCardId; }
            set { _MonCardId = value; }
        }
        private string _Frame;

        [ProtoMember(4, IsRequired = true, Name = @"Frame", DataFormat = DataFormat.Default)]
        public string Frame {
            get { return _Frame; }
            set { _Frame = value; }
        }
        private string _Talk;

        [ProtoMember(5, IsRequired = true, Name = @"Talk", DataFormat = DataFormat.Default)]
        public string Talk {
            get { return _Talk; }
            set { _Talk = value; }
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
