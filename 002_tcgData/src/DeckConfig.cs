/*
 * Describes a deck row for protobuf-net: ID, Actor and HeroEquip on tags 1 to 3, then fifty card
 * fields where CardN always sits on tag N plus 3. Each property only stores and returns its
 * backing field, with no check on set. Since every int is written, an all-zero row still costs 144
 * bytes: fifteen two-byte fields on tags 1 to 15 and thirty-eight three-byte fields on tags 16 to
 * 53.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the DeckConfig table, 53 ints on tags 1 to 53. Every field is written, zero
    /// included.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DeckConfig")]
    public class DeckConfig : IExtensible {
        /// <summary>
        /// _ID and the other backing fields start at 0 and change only when their tag appears in
        /// the data, so after a read a card missing from the data and a card stored as 0 look the
        /// same.
        /// </summary>
        private int _ID;

        /// <summary>
        /// ID on tag 1 is keyed by 0x08, so a value of 1 makes the pair 0x08 0x01.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Actor;

        /// <summary>
        /// Actor is an int on tag 2 with key 0x10; no field in this row uses the length-delimited
        /// form.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Actor", DataFormat = DataFormat.TwosComplement)]
        public int Actor {
            get { return _Actor; }
            set { _Actor = value; }
        }
        private int _HeroEquip;

        /// <summary>
        /// HeroEquip on tag 3 is the last field before the cards, which is why each card's number
        /// and tag differ by three.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"HeroEquip", DataFormat = DataFormat.TwosComplement)]
        public int HeroEquip {
            get { return _HeroEquip; }
            set { _HeroEquip = value; }
        }
        private int _Card1;

        /// <summary>
        /// Card1 on tag 4 has the key 0x20. A value of 300 encodes as 0xAC 0x02, so this field then
        /// takes three bytes.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"Card1", DataFormat = DataFormat.TwosComplement)]
        public int Card1 {
            get { return _Card1; }
            set { _Card1 = value; }
        }
        private int _Card2;

        /// <summary>
        /// To find any card's tag, add three to its number: Card2 is on tag 5 and Card20 on tag 23.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"Card2", DataFormat = DataFormat.TwosComplement)]
        public int Card2 {
            get { return _Card2; }
            set { _Card2 = value; }
        }
        private int _Card3;

        /// <summary>
        /// Each card is its own property, with no indexer or list, so code that walks a deck has to
        /// name Card1 through Card50 one by one.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"Card3", DataFormat = DataFormat.TwosComplement)]
        public int Card3 {
            get { return _Card3; }
            set { _Card3 = value; }
        }
        private int _Card4;

        [ProtoMember(7, IsRequired = true, Name = @"Card4", DataFormat = DataFormat.TwosComplement)]
        public int Card4 {
            get { return _Card4; }
            set { _Card4 = value; }
        }
        private int _Card5;

        [ProtoMember(8, IsRequired = true, Name = @"Card5", DataFormat = DataFormat.TwosComplement)]
        public int Card5 {
            get { return _Card5; }
            set { _Card5 = value; }
        }
        private int _Card6;

        /// <summary>
        /// Card6 on tag 9 has the key 0x48; a positive int never needs more than five varint bytes
        /// after it.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name = @"Card6", DataFormat = DataFormat.TwosComplement)]
        public int Card6 {
            get { return _Card6; }
            set { _Card6 = value; }
        }
        private int _Card7;

        [ProtoMember(10, IsRequired = true, Name = @"Card7", DataFormat = DataFormat.TwosComplement)]
        public int Card7 {
            get { return _Card7; }
            set { _Card7 = value; }
        }
        private int _Card8;

        [ProtoMember(11, IsRequired = true, Name = @"Card8", DataFormat = DataFormat.TwosComplement)]
        public int Card8 {
            get { return _Card8; }
            set { _Card8 = value; }
        }
        private int _Card9;

        [ProtoMember(12, IsRequired = true, Name = @"Card9", DataFormat = DataFormat.TwosComplement)]
        public int Card9 {
            get { return _Card9; }
            set { _Card9 = value; }
        }
        private int _Card10;

        [ProtoMember(13, IsRequired = true, Name = @"Card10", DataFormat = DataFormat.TwosComplement)]
        public int Card10 {
            get { return _Card10; }
            set { _Card10 = value; }
        }
        private int _Card11;

        [ProtoMember(14, IsRequired = true, Name = @"Card11", DataFormat = DataFormat.TwosComplement)]
        public int Card11 {
            get { return _Card11; }
            set { _Card11 = value; }
        }
        private int _Card12;

        /// <summary>
        /// Card12 on tag 15 has the key 0x78, the last single-byte key in this row.
        /// </summary>
        [ProtoMember(15, IsRequired = true, Name = @"Card12", DataFormat = DataFormat.TwosComplement)]
        public int Card12 {
            get { return _Card12; }
            set { _Card12 = value; }
        }
        private int _Card13;

        /// <summary>
        /// Card13 on tag 16 is the first card with a two-byte key, 0x80 0x01, so from here on each
        /// zero card costs three bytes instead of two.
        /// </summary>
        [ProtoMember(16, IsRequired = true, Name = @"Card13", DataFormat = DataFormat.TwosComplement)]
        public int Card13 {
            get { return _Card13; }
            set { _Card13 = value; }
        }
        private int _Card14;

        [ProtoMember(17, IsRequired = true, Name = @"Card14", DataFormat = DataFormat.TwosComplement)]
        public int Card14 {
            get { return _Card14; }
            set { _Card14 = value; }
        }
        private int _Card15;

        [ProtoMember(18, IsRequired = true, Name = @"Card15", DataFormat = DataFormat.TwosComplement)]
        public int Card15 {
            // Card15 on tag 18 is keyed 0x90 0x01.
            get { return _Card15; }
            set { _Card15 = value; }
        }
        private int _Card16;

        [ProtoMember(19, IsRequired = true, Name = @"Card16", DataFormat = DataFormat.TwosComplement)]
        public int Card16 {
            get { return _Card16; }
            set { _Card16 = value; }
        }
        private int _Card17;

        [ProtoMember(20, IsRequired = true, Name = @"Card17", DataFormat = DataFormat.TwosComplement)]
        public int Card17 {
            get { return _Card17; }
            set { _Card17 = value; }
        }
        private int _Card18;

        [ProtoMember(21, IsRequired = true, Name = @"Card18", DataFormat = DataFormat.TwosComplement)]
        public int Card18 {
            get { return _Card18; }
            set { _Card18 = value; }
        }
        private int _Card19;

        [ProtoMember(22, IsRequired = true, Name = @"Card19", DataFormat = DataFormat.TwosComplement)]
        public int Card19 {
            get { return _Card19; }
            set { _Card19 = value; }
        }
        private int _Card20;

        /// <summary>
        /// Card20 on tag 23 is keyed 0xB8 0x01. A value of 100001 after it is the varint 0xA1 0x8D
        /// 0x06, so the field takes five bytes.
        /// </summary>
        [ProtoMember(23, IsRequired = true, Name = @"Card20", DataFormat = DataFormat.TwosComplement)]
        public int Card20 {
            get { return _Card20; }
            set { _Card20 = value; }
        }
        private int _Card21;

        [ProtoMember(24, IsRequired = true, Name = @"Card21", DataFormat = DataFormat.TwosComplement)]
        public int Card21 {
            get { return _Card21; }
            set { _Card21 = value; }
        }
        private int _Card22;

        [ProtoMember(25, IsRequired = true, Name = @"Card22", DataFormat = DataFormat.TwosComplement)]
        public int Card22 {
            get { return _Card22; }
            set { _Card22 = value; }
        }
        private int _Card23;

        [ProtoMember(26, IsRequired = true, Name = @"Card23", DataFormat = DataFormat.TwosComplement)]
        public int Card23 {
            get { return _Card23; }
            set { _Card23 = value; }
        }
        private int _Card24;

        [ProtoMember(27, IsRequired = true, Name = @"Card24", DataFormat = DataFormat.TwosComplement)]
        public int Card24 {
            get { return _Card24; }
            set { _Card24 = value; }
        }
        private int _Card25;

        /// <summary>
        /// Card25 on tag 28 is keyed 0xE0 0x01.
        /// </summary>
        [ProtoMember(28, IsRequired = true, Name = @"Card25", DataFormat = DataFormat.TwosComplement)]
        public int Card25 {
            get { return _Card25; }
            set { _Card25 = value; }
        }
        private int _Card26;

        [ProtoMember(29, IsRequired = true, Name = @"Card26", DataFormat = DataFormat.TwosComplement)]
        public int Card26 {
            get { return _Card26; }
            set { _Card26 = value; }
        }
        private int _Card27;

        [ProtoMember(30, IsRequired = true, Name = @"Card27", DataFormat = DataFormat.TwosComplement)]
        public int Card27 {
            get { return _Card27; }
            set { _Card27 = value; }
        }
        private int _Card28;

        [ProtoMember(31, IsRequired = true, Name = @"Card28", DataFormat = DataFormat.TwosComplement)]
        public int Card28 {
            get { return _Card28; }
            set { _Card28 = value; }
        }
        private int _Card29;

        [ProtoMember(32, IsRequired = true, Name = @"Card29", DataFormat = DataFormat.TwosComplement)]
        public int Card29 {
            get { return _Card29; }
            set { _Card29 = value; }
        }
        private int _Card30;

        /// <summary>
        /// Card30 on tag 33 is keyed 0x88 0x02; from tag 32 on, the second key byte is 2.
        /// </summary>
        [ProtoMember(33, IsRequired = true, Name = @"Card30", DataFormat = DataFormat.TwosComplement)]
        public int Card30 {
            get { return _Card30; }
            set { _Card30 = value; }
        }
        private int _Card31;

        [ProtoMember(34, IsRequired = true, Name = @"Card31", DataFormat = DataFormat.TwosComplement)]
        public int Card31 {
            get { return _Card31; }
            set { _Card31 = value; }
        }
        private int _Card32;

        [ProtoMember(35, IsRequired = true, Name = @"Card32", DataFormat = DataFormat.TwosComplement)]
        public int Card32 {
            get { return _Card32; }
            set { _Card32 = value; }
        }
        private int _Card33;

        [ProtoMember(36, IsRequired = true, Name = @"Card33", DataFormat = DataFormat.TwosComplement)]
        public int Card33 {
            get { return _Card33; }
            set { _Card33 = value; }
        }
        private int _Card34;

        [ProtoMember(37, IsRequired = true, Name = @"Card34", DataFormat = DataFormat.TwosComplement)]
        public int Card34 {
            get { return _Card34; }
            set { _Card34 = value; }
        }
        private int _Card35;

        /// <summary>
        /// Card35 on tag 38 is keyed 0xB0 0x02.
        /// </summary>
        [ProtoMember(38, IsRequired = true, Name = @"Card35", DataFormat = DataFormat.TwosComplement)]
        public int Card35 {
            get { return _Card35; }
            set { _Card35 = value; }
        }
        private int _Card36;

        [ProtoMember(39, IsRequired = true, Name = @"Card36", DataFormat = DataFormat.TwosComplement)]
        public int Card36 {
            get { return _Card36; }
            set { _Card36 = value; }
        }
        private int _Card37;

        [ProtoMember(40, IsRequired = true, Name = @"Card37", DataFormat = DataFormat.TwosComplement)]
        public int Card37 {
            get { return _Card37; }
            set { _Card37 = value; }
        }
        private int _Card38;

        [ProtoMember(41, IsRequired = true, Name = @"Card38", DataFormat = DataFormat.TwosComplement)]
        public int Card38 {
            get { return _Card38; }
            set { _Card38 = value; }
        }
        private int _Card39;

        [ProtoMember(42, IsRequired = true, Name = @"Card39", DataFormat = DataFormat.TwosComplement)]
        public int Card39 {
            get { return _Card39; }
            set { _Card39 = value; }
        }
        private int _Card40;

        /// <summary>
        /// Card40 on tag 43 is keyed 0xD8 0x02.
        /// </summary>
        [ProtoMember(43, IsRequired = true, Name = @"Card40", DataFormat = DataFormat.TwosComplement)]
        public int Card40 {
            get { return _Card40; }
            set { _Card40 = value; }
        }
        private int _Card41;

        [ProtoMember(44, IsRequired = true, Name = @"Card41", DataFormat = DataFormat.TwosComplement)]
        public int Card41 {
            get { return _Card41; }
            set { _Card41 = value; }
        }
        private int _Card42;

        [ProtoMember(45, IsRequired = true, Name = @"Card42", DataFormat = DataFormat.TwosComplement)]
        public int Card42 {
            get { return _Card42; }
            set { _Card42 = value; }
        }
        private int _Card43;

        [ProtoMember(46, IsRequired = true, Name = @"Card43", DataFormat = DataFormat.TwosComplement)]
        public int Card43 {
            get { return _Card43; }
            set { _Card43 = value; }
        }
        private int _Card44;

        /// <summary>
        /// Card44 on tag 47 is keyed 0xF8 0x02; tag 48 is the first key whose second byte is 3.
        /// </summary>
        [ProtoMember(47, IsRequired = true, Name = @"Card44", DataFormat = DataFormat.TwosComplement)]
        public int Card44 {
            get { return _Card44; }
            set { _Card44 = value; }
        }
        private int _Card45;

        /// <summary>
        /// Like every card, Card45 uses TwosComplement, so -1 here becomes a ten-byte varint and,
        /// with its two-byte key, twelve bytes in all.
        /// </summary>
        [ProtoMember(48, IsRequired = true, Name = @"Card45", DataFormat = DataFormat.TwosComplement)]
        public int Card45 {
            get { return _Card45; }
            set { _Card45 = value; }
        }
        private int _Card46;

        [ProtoMember(49, IsRequired = true, Name = @"Card46", DataFormat = DataFormat.TwosComplement)]
        public int Card46 {
            get { return _Card46; }
            set { _Card46 = value; }
        }
        private int _Card47;

        [ProtoMember(50, IsRequired = true, Name = @"Card47", DataFormat = DataFormat.TwosComplement)]
        public int Card47 {
            get { return _Card47; }
            set { _Card47 = value; }
        }
        private int _Card48;

        [ProtoMember(51, IsRequired = true, Name = @"Card48", DataFormat = DataFormat.TwosComplement)]
        public int Card48 {
            get { return _Card48; }
            set { _Card48 = value; }
        }
        private int _Card49;

        /// <summary>
        /// Card49 on tag 52 is keyed 0xA0 0x03.
        /// </summary>
        [ProtoMember(52, IsRequired = true, Name = @"Card49", DataFormat = DataFormat.TwosComplement)]
        public int Card49 {
            get { return _Card49; }
            set { _Card49 = value; }
        }
        private int _Card50;

        /// <summary>
        /// Card50 on tag 53, key 0xA8 0x03, is the highest tag in the row. A new field would take
        /// tag 54 or above, since reusing a lower tag would make existing data fill the wrong card.
        /// </summary>
        [ProtoMember(53, IsRequired = true, Name = @"Card50", DataFormat = DataFormat.TwosComplement)]
        public int Card50 {
            get { return _Card50; }
            set { _Card50 = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // extensionObject stays null unless a caller passes createIfMissing, so decks read
            // without unknown tags carry no extension.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
