/*
 * Maps one FavorBattleConfig row onto a protobuf-net contract. Each public property wraps a
 * private field and is bound to a fixed tag, so the serializer matches values by tag number, not
 * by source order or property name.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the FavorBattleConfig table, 5 ints and 2 strings on tags 1 to 7. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FavorBattleConfig")]
    public class FavorBattleConfig : IExtensible {
        private int _ID;

        /// <summary>
        /// Tag numbers are the wire identity: renumbering a member stops data already written with
        /// the old tags from reading back into it.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Lv;

        /// <summary>
        /// TwosComplement writes ints as plain varints, so a negative value such as -1 takes ten
        /// bytes on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Lv", DataFormat = DataFormat.TwosComplement)]
        public int Lv {
            get { return _Lv; }
            set { _Lv = value; }
        }
        private int _StoryId;

        [ProtoMember(3, IsRequired = true, Name = @"StoryId", DataFormat = DataFormat.TwosComplement)]
        public int StoryId {
            get { return _StoryId; }
            set { _StoryId = value; }
        }
        private int _StageId;

        [ProtoMember(4, IsRequired = true, Name = @"StageId", DataFormat = DataFormat.TwosComplement)]
        public int StageId {
            get { return _StageId; }
            set { _StageId = value; }
        }
        private int _Num;

        [ProtoMember(5, IsRequired = true, Name = @"Num", DataFormat = DataFormat.TwosComplement)]
        public int Num {
            get { return _Num; }
            set { _Num = value; }
        }
        private string _DateTitle;

        /// <summary>
        /// DataFormat.Default for a string writes it length-prefixed as UTF-8.
        /// </summary>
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
        /// <summary>
        /// Stays null until the serializer asks with createIfMissing true, so a row read without
        /// unknown tags carries no extension object.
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
