using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the FavorTalkConfig table, 2 ints and 4 strings on tags 1 to 6. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FavorTalkConfig")]
    public class FavorTalkConfig : IExtensible {
        private string _TalkGroup;

        [ProtoMember(1, IsRequired = true, Name = @"TalkGroup", DataFormat = DataFormat.Default)]
        public string TalkGroup {
            get { return _TalkGroup; }
            set { _TalkGroup = value; }
        }
        private string _TalkTXT;

        [ProtoMember(2, IsRequired = true, Name = @"TalkTXT", DataFormat = DataFormat.Default)]
        public string TalkTXT {
            get { return _TalkTXT; }
            set { _TalkTXT = value; }
        }
        private string _Sound;

        [ProtoMember(3, IsRequired = true, Name = @"Sound", DataFormat = DataFormat.Default)]
        public string Sound {
            get { return _Sound; }
            set { _Sound = value; }
        }
        private string _FaceIcon;

        [ProtoMember(4, IsRequired = true, Name = @"FaceIcon", DataFormat = DataFormat.Default)]
        public string FaceIcon {
            get { return _FaceIcon; }
            set { _FaceIcon = value; }
        }
        private int _Usage;

        [ProtoMember(5, IsRequired = true, Name = @"Usage", DataFormat = DataFormat.TwosComplement)]
        public int Usage {
            get { return _Usage; }
            set { _Usage = value; }
        }
        private int _Part;

        [ProtoMember(6, IsRequired = true, Name = @"Part", DataFormat = DataFormat.TwosComplement)]
        public int Part {
            get { return _Part; }
            set { _Part = value; }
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
