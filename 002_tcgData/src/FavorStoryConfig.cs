/*
 * Maps one favor story row to and from protobuf bytes through protobuf-net, with the ints on the
 * lower tags and the strings after them. The serializer fills the backing fields through the
 * setters while reading and reads them back through the getters while writing, and nothing else
 * runs in between. Tags it does not recognize are parked in extensionObject, so a read followed by
 * a write keeps them.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the FavorStoryConfig table, 4 ints and 4 strings on tags 1 to 8. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FavorStoryConfig")]
    public class FavorStoryConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Stores any int the setter receives, negative included. Under TwosComplement a negative
        /// value takes ten bytes on the wire, while 0 to 127 takes one.
        /// </summary>
        private int _HeroId;

        [ProtoMember(2, IsRequired = true, Name = @"HeroId", DataFormat = DataFormat.TwosComplement)]
        public int HeroId {
            get { return _HeroId; }
            set { _HeroId = value; }
        }
        private int _FavorLevel;

        [ProtoMember(3, IsRequired = true, Name = @"FavorLevel", DataFormat = DataFormat.TwosComplement)]
        public int FavorLevel {
            get { return _FavorLevel; }
            set { _FavorLevel = value; }
        }
        private int _StoryId;

        [ProtoMember(4, IsRequired = true, Name = @"StoryId", DataFormat = DataFormat.TwosComplement)]
        public int StoryId {
            get { return _StoryId; }
            set { _StoryId = value; }
        }
        private string _NormalStoryId;

        /// <summary>
        /// An empty string is a real value here: it goes out as key (5 &lt;&lt; 3) | 2 = 42
        /// followed by a zero length byte, which is not the same as leaving the field null.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"NormalStoryId", DataFormat = DataFormat.Default)]
        public string NormalStoryId {
            get { return _NormalStoryId; }
            set { _NormalStoryId = value; }
        }
        private string _DateTitle;

        [ProtoMember(6, IsRequired = true, Name = @"DateTitle", DataFormat = DataFormat.Default)]
        public string DateTitle {
            get { return _DateTitle; }
            set { _DateTitle = value; }
        }
        private string _BindTitle;

        [ProtoMember(7, IsRequired = true, Name = @"BindTitle", DataFormat = DataFormat.Default)]
        public string BindTitle {
            get { return _BindTitle; }
            set { _BindTitle = value; }
        }
        private string _NormalTitle;

        [ProtoMember(8, IsRequired = true, Name = @"NormalTitle", DataFormat = DataFormat.Default)]
        public string NormalTitle {
            get { return _NormalTitle; }
            set { _NormalTitle = value; }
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
