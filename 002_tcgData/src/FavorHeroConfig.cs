/*
 * Carries one hero favor row between protobuf bytes and objects through protobuf-net. On read,
 * protobuf-net builds an instance and calls each setter as its tag arrives. On write, it takes
 * each value from the getters. Every property only passes the value to or from its backing field,
 * so nothing is checked or changed on the way in or out. Bytes whose tags match no member go into
 * extensionObject instead of being dropped.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the FavorHeroConfig table, 11 ints and 1 string on tags 1 to 12. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FavorHeroConfig")]
    public class FavorHeroConfig : IExtensible {
        /// <summary>
        /// Starts at 0, like every int here, because the class sets no initial values, so a freshly
        /// built row writes ID 0 until something assigns it.
        /// </summary>
        private int _ID;

        /// <summary>
        /// Tag 1 with the varint wire type gives the one-byte field key (1 &lt;&lt; 3) | 0 = 8. The
        /// tag, not the property name, ties this value to stored bytes, so renumbering a tag breaks
        /// reading of existing data while renaming the property does not.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Lv;

        [ProtoMember(2, IsRequired = true, Name = @"Lv", DataFormat = DataFormat.TwosComplement)]
        public int Lv {
            get { return _Lv; }
            set { _Lv = value; }
        }
        private int _Exp;

        [ProtoMember(3, IsRequired = true, Name = @"Exp", DataFormat = DataFormat.TwosComplement)]
        public int Exp {
            get { return _Exp; }
            set { _Exp = value; }
        }
        private int _RewardId1;

        [ProtoMember(4, IsRequired = true, Name = @"RewardId1", DataFormat = DataFormat.TwosComplement)]
        public int RewardId1 {
            get { return _RewardId1; }
            set { _RewardId1 = value; }
        }
        private int _RewardNum1;

        [ProtoMember(5, IsRequired = true, Name = @"RewardNum1", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum1 {
            get { return _RewardNum1; }
            set { _RewardNum1 = value; }
        }
        private int _RewardId2;

        [ProtoMember(6, IsRequired = true, Name = @"RewardId2", DataFormat = DataFormat.TwosComplement)]
        public int RewardId2 {
            get { return _RewardId2; }
            set { _RewardId2 = value; }
        }
        private int _RewardNum2;

        [ProtoMember(7, IsRequired = true, Name = @"RewardNum2", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum2 {
            get { return _RewardNum2; }
            set { _RewardNum2 = value; }
        }
        private int _RewardId3;

        [ProtoMember(8, IsRequired = true, Name = @"RewardId3", DataFormat = DataFormat.TwosComplement)]
        public int RewardId3 {
            get { return _RewardId3; }
            set { _RewardId3 = value; }
        }
        private int _RewardNum3;

        [ProtoMember(9, IsRequired = true, Name = @"RewardNum3", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum3 {
            get { return _RewardNum3; }
            set { _RewardNum3 = value; }
        }
        private string _FavorTalk;

        /// <summary>
        /// As a length-delimited field, tag 10 has key (10 &lt;&lt; 3) | 2 = 82, and the text
        /// follows as UTF-8 bytes after a length prefix.
        /// </summary>
        [ProtoMember(10, IsRequired = true, Name = @"FavorTalk", DataFormat = DataFormat.Default)]
        public string FavorTalk {
            get { return _FavorTalk; }
            set { _FavorTalk = value; }
        }
        private int _EmotionId;

        [ProtoMember(11, IsRequired = true, Name = @"EmotionId", DataFormat = DataFormat.TwosComplement)]
        public int EmotionId {
            get { return _EmotionId; }
            set { _EmotionId = value; }
        }
        private int _TrainStage;

        [ProtoMember(12, IsRequired = true, Name = @"TrainStage", DataFormat = DataFormat.TwosComplement)]
        public int TrainStage {
            get { return _TrainStage; }
            set { _TrainStage = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The field is passed by ref so the helper can create the extension object and store
            // it the first time createIfMissing is true; with false and nothing stored yet, it
            // returns null.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
