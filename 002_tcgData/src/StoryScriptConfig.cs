/*
 * Holds one table row as plain properties that protobuf-net reads and writes by tag number. Each
 * public property wraps a private backing field, and the ProtoMember tag identifies the value on
 * the wire; the property name and the Name text do not. On read the serializer fills the fields
 * through the setters. On write it emits them in ascending tag order, and it keeps undeclared tags
 * in the extension object so that a read followed by a write does not lose them.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the StoryScriptConfig table, 2 ints and 11 strings on tags 1 to 13. Ints are
    /// always written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StoryScriptConfig")]
    public class StoryScriptConfig : IExtensible {
        /// <summary>
        /// _StoryGroup and _ID (tags 1 and 2) use TwosComplement, which makes each a plain protobuf
        /// varint: 0 to 127 take one byte and 300 takes two, while any negative value is
        /// sign-extended to ten bytes.
        /// </summary>
        private int _StoryGroup;

        [ProtoMember(1, IsRequired = true, Name = @"StoryGroup", DataFormat = DataFormat.TwosComplement)]
        public int StoryGroup {
            get { return _StoryGroup; }
            set { _StoryGroup = value; }
        }
        private int _ID;

        [ProtoMember(2, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Text;

        /// <summary>
        /// Strings use DataFormat.Default, which writes a length prefix and then the UTF-8 bytes,
        /// so a four-character ASCII text on tag 3 costs 1 key byte, 1 length byte and 4 data
        /// bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"Text", DataFormat = DataFormat.Default)]
        public string Text {
            get { return _Text; }
            set { _Text = value; }
        }
        private string _ActorL_1;

        [ProtoMember(4, IsRequired = true, Name = @"ActorL_1", DataFormat = DataFormat.Default)]
        public string ActorL_1 {
            get { return _ActorL_1; }
            set { _ActorL_1 = value; }
        }
        private string _SpeakerFaceL;

        [ProtoMember(5, IsRequired = true, Name = @"SpeakerFaceL", DataFormat = DataFormat.Default)]
        public string SpeakerFaceL {
            get { return _SpeakerFaceL; }
            set { _SpeakerFaceL = value; }
        }
        private string _ActorR_1;

        [ProtoMember(6, IsRequired = true, Name = @"ActorR_1", DataFormat = DataFormat.Default)]
        public string ActorR_1 {
            get { return _ActorR_1; }
            set { _ActorR_1 = value; }
        }
        private string _SpeakerFaceR;

        [ProtoMember(7, IsRequired = true, Name = @"SpeakerFaceR", DataFormat = DataFormat.Default)]
        public string SpeakerFaceR {
            get { return _SpeakerFaceR; }
            set { _SpeakerFaceR = value; }
        }
        private string _SpeakerId;

        [ProtoMember(8, IsRequired = true, Name = @"SpeakerId", DataFormat = DataFormat.Default)]
        public string SpeakerId {
            get { return _SpeakerId; }
            set { _SpeakerId = value; }
        }
        private string _TalkBox;

        [ProtoMember(9, IsRequired = true, Name = @"TalkBox", DataFormat = DataFormat.Default)]
        public string TalkBox {
            get { return _TalkBox; }
            set { _TalkBox = value; }
        }
        private string _BackGround;

        [ProtoMember(10, IsRequired = true, Name = @"BackGround", DataFormat = DataFormat.Default)]
        public string BackGround {
            get { return _BackGround; }
            set { _BackGround = value; }
        }
        private string _Event;

        [ProtoMember(11, IsRequired = true, Name = @"Event", DataFormat = DataFormat.Default)]
        public string Event {
            get { return _Event; }
            set { _Event = value; }
        }
        private string _Sound;

        [ProtoMember(12, IsRequired = true, Name = @"Sound", DataFormat = DataFormat.Default)]
        public string Sound {
            get { return _Sound; }
            set { _Sound = value; }
        }
        private string _EnText;

        /// <summary>
        /// Tag 13 is the highest one used. A new column needs an unused tag such as 14, because
        /// reusing or renumbering a tag makes stored data decode into the wrong property.
        /// </summary>
        [ProtoMember(13, IsRequired = true, Name = @"EnText", DataFormat = DataFormat.Default)]
        public string EnText {
            get { return _EnText; }
            set { _EnText = value; }
        }
        /// <summary>
        /// Stays null until the serializer meets a tag the class does not declare. It is passed by
        /// ref so the helper can create and store it on that first call.
        /// </summary>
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
