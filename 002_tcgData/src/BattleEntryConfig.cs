/*
 * Describes one config row as a protobuf-net contract. Each private field backs a public property,
 * and the ProtoMember tag on that property, not its name or position, identifies the value in the
 * binary data. Ints are stored as varints and strings as length-prefixed UTF-8. No defaults are
 * set, so after a read, any tag missing from the data leaves its field at 0 or null,
 * indistinguishable from a stored zero.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the BattleEntryConfig table, 16 ints and 3 strings on tags 1 to 19. Ints are
    /// always written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleEntryConfig")]
    public class BattleEntryConfig : IExtensible {
        private int _ID;

        /// <summary>
        /// Tag 1 with the varint wire type gives the key byte 0x08. An ID of 150 is then written as
        /// 0x96 0x01, three bytes in all.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _EntryName;

        /// <summary>
        /// Tag 2 with the length-delimited wire type gives the key 0x12, followed by the UTF-8 byte
        /// count and the bytes, so "abc" takes five bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"EntryName", DataFormat = DataFormat.Default)]
        public string EntryName {
            get { return _EntryName; }
            set { _EntryName = value; }
        }
        private int _Chapter;

        [ProtoMember(3, IsRequired = true, Name = @"Chapter", DataFormat = DataFormat.TwosComplement)]
        public int Chapter {
            get { return _Chapter; }
            set { _Chapter = value; }
        }
        private int _MapArea;

        [ProtoMember(4, IsRequired = true, Name = @"MapArea", DataFormat = DataFormat.TwosComplement)]
        public int MapArea {
            get { return _MapArea; }
            set { _MapArea = value; }
        }
        private string _Atlas;

        [ProtoMember(5, IsRequired = true, Name = @"Atlas", DataFormat = DataFormat.Default)]
        public string Atlas {
            get { return _Atlas; }
            set { _Atlas = value; }
        }
        private string _Sprite;

        [ProtoMember(6, IsRequired = true, Name = @"Sprite", DataFormat = DataFormat.Default)]
        public string Sprite {
            get { return _Sprite; }
            set { _Sprite = value; }
        }
        private int _Type;

        /// <summary>
        /// With TwosComplement, a negative value becomes a ten-byte varint, so -1 in any int field
        /// here costs eleven bytes with its key. A value from 0 to 127 costs one byte plus the key.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type {
            get { return _Type; }
            set { _Type = value; }
        }
        private int _UnlockLv;

        [ProtoMember(8, IsRequired = true, Name = @"UnlockLv", DataFormat = DataFormat.TwosComplement)]
        public int UnlockLv {
            get { return _UnlockLv; }
            set { _UnlockLv = value; }
        }
        private int _UIBackType;

        [ProtoMember(9, IsRequired = true, Name = @"UIBackType", DataFormat = DataFormat.TwosComplement)]
        public int UIBackType {
            get { return _UIBackType; }
            set { _UIBackType = value; }
        }
        private int _StageNumber;

        [ProtoMember(10, IsRequired = true, Name = @"StageNumber", DataFormat = DataFormat.TwosComplement)]
        public int StageNumber {
            get { return _StageNumber; }
            set { _StageNumber = value; }
        }
        private int _Describe;

        [ProtoMember(11, IsRequired = true, Name = @"Describe", DataFormat = DataFormat.TwosComplement)]
        public int Describe {
            get { return _Describe; }
            set { _Describe = value; }
        }
        private int _Reward1;

        /// <summary>
        /// Reward1 and RewardNum1 sit on adjacent tags 12 and 13, as do Reward2 and RewardNum2 on
        /// 14 and 15. Each member is read on its own, so a row can carry a reward with no count, or
        /// the reverse, and the class accepts it.
        /// </summary>
        [ProtoMember(12, IsRequired = true, Name = @"Reward1", DataFormat = DataFormat.TwosComplement)]
        public int Reward1 {
            get { return _Reward1; }
            set { _Reward1 = value; }
        }
        private int _RewardNum1;

        [ProtoMember(13, IsRequired = true, Name = @"RewardNum1", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum1 {
            get { return _RewardNum1; }
            set { _RewardNum1 = value; }
        }
        private int _Reward2;

        [ProtoMember(14, IsRequired = true, Name = @"Reward2", DataFormat = DataFormat.TwosComplement)]
        public int Reward2 {
            get { return _Reward2; }
            set { _Reward2 = value; }
        }
        private int _RewardNum2;

        [ProtoMember(15, IsRequired = true, Name = @"RewardNum2", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum2 {
            get { return _RewardNum2; }
            set { _RewardNum2 = value; }
        }
        private int _PreStory;

        /// <summary>
        /// Tag 16 is the first that needs a two-byte key, 0x80 0x01, so PreStory and every later
        /// field costs one byte more than the fields above it.
        /// </summary>
        [ProtoMember(16, IsRequired = true, Name = @"PreStory", DataFormat = DataFormat.TwosComplement)]
        public int PreStory {
            get { return _PreStory; }
            set { _PreStory = value; }
        }
        private int _EndStory;

        [ProtoMember(17, IsRequired = true, Name = @"EndStory", DataFormat = DataFormat.TwosComplement)]
        public int EndStory {
            get { return _EndStory; }
            set { _EndStory = value; }
        }
        private int _UnLockHeroId;

        [ProtoMember(18, IsRequired = true, Name = @"UnLockHeroId", DataFormat = DataFormat.TwosComplement)]
        public int UnLockHeroId {
            get { return _UnLockHeroId; }
            set { _UnLockHeroId = value; }
        }
        private int _TicketId;

        /// <summary>
        /// Tag 19's key is 0x98 0x01. A new field needs a tag not yet used here; reusing one of 1
        /// to 19 would make existing data fill the wrong property.
        /// </summary>
        [ProtoMember(19, IsRequired = true, Name = @"TicketId", DataFormat = DataFormat.TwosComplement)]
        public int TicketId {
            get { return _TicketId; }
            set { _TicketId = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The extension object is created only on a call with createIfMissing set, so a row
            // read without unknown tags keeps extensionObject null.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
