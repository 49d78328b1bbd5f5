/*
 * Holds one equipment row as fourteen tagged properties for protobuf-net to read and write by tag
 * number, mostly ints with a single description string at tag 2. Getters and setters pass values
 * through unchanged, so stats such as Atk, Def and Cost accept any int, negatives included.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the EquipConfig table, 13 ints and 1 string on tags 1 to 14. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"EquipConfig")]
    public class EquipConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Equip_description;

        /// <summary>
        /// Tag 2 is the only string, with key byte 0x12 (2 × 8 + wire type 2). A 20-byte
        /// description costs 22 bytes in total.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Equip_description", DataFormat = DataFormat.Default)]
        public string Equip_description {
            get { return _Equip_description; }
            set { _Equip_description = value; }
        }
        private int _EquipType;

        [ProtoMember(3, IsRequired = true, Name = @"EquipType", DataFormat = DataFormat.TwosComplement)]
        public int EquipType {
            get { return _EquipType; }
            set { _EquipType = value; }
        }
        private int _Alignment;

        [ProtoMember(4, IsRequired = true, Name = @"Alignment", DataFormat = DataFormat.TwosComplement)]
        public int Alignment {
            get { return _Alignment; }
            set { _Alignment = value; }
        }
        /// <summary>
        /// Atk and Def at tags 5 and 6 use TwosComplement. A stat of 150 takes two bytes after its
        /// key, while a negative one takes ten.
        /// </summary>
        private int _Atk;

        [ProtoMember(5, IsRequired = true, Name = @"Atk", DataFormat = DataFormat.TwosComplement)]
        public int Atk {
            get { return _Atk; }
            set { _Atk = value; }
        }
        private int _Def;

        [ProtoMember(6, IsRequired = true, Name = @"Def", DataFormat = DataFormat.TwosComplement)]
        public int Def {
            get { return _Def; }
            set { _Def = value; }
        }
        private int _Cost;

        [ProtoMember(7, IsRequired = true, Name = @"Cost", DataFormat = DataFormat.TwosComplement)]
        public int Cost {
            get { return _Cost; }
            set { _Cost = value; }
        }
        /// <summary>
        /// The four buff slots fill tags 8 to 11 in order, slot n at tag n + 7. They are written
        /// even when 0, so a reader sees every slot on every row.
        /// </summary>
        private int _Buff1;

        [ProtoMember(8, IsRequired = true, Name = @"Buff1", DataFormat = DataFormat.TwosComplement)]
        public int Buff1 {
            get { return _Buff1; }
            set { _Buff1 = value; }
        }
        private int _Buff2;

        [ProtoMember(9, IsRequired = true, Name = @"Buff2", DataFormat = DataFormat.TwosComplement)]
        public int Buff2 {
            get { return _Buff2; }
            set { _Buff2 = value; }
        }
        private int _Buff3;

        [ProtoMember(10, IsRequired = true, Name = @"Buff3", DataFormat = DataFormat.TwosComplement)]
        public int Buff3 {
            get { return _Buff3; }
            set { _Buff3 = value; }
        }
        private int _Buff4;

        [ProtoMember(11, IsRequired = true, Name = @"Buff4", DataFormat = DataFormat.TwosComplement)]
        public int Buff4 {
            get { return _Buff4; }
            set { _Buff4 = value; }
        }
        private int _Aura;

        [ProtoMember(12, IsRequired = true, Name = @"Aura", DataFormat = DataFormat.TwosComplement)]
        public int Aura {
            get { return _Aura; }
            set { _Aura = value; }
        }
        private int _PlayerMagic;

        [ProtoMember(13, IsRequired = true, Name = @"PlayerMagic", DataFormat = DataFormat.TwosComplement)]
        public int PlayerMagic {
            get { return _PlayerMagic; }
            set { _PlayerMagic = value; }
        }
        /// <summary>
        /// PlayerHp at tag 14 is the last declared member. Its key byte is 0x70 (14 × 8), still
        /// within the one-byte range that ends at tag 15.
        /// </summary>
        private int _PlayerHp;

        [ProtoMember(14, IsRequired = true, Name = @"PlayerHp", DataFormat = DataFormat.TwosComplement)]
        public int PlayerHp {
            get { return _PlayerHp; }
            set { _PlayerHp = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Gives protobuf-net the store for undeclared tags, creating it on first need only
            // when createIfMissing is true. A row with no unknown tags keeps the field null.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
