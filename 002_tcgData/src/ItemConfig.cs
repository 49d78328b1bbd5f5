/*
 * Holds one item record as a protobuf-net message of twelve members tagged 1 to 12: seven ints
 * written as varints and five strings written length-prefixed in UTF-8. Properties only pass
 * values to and from their fields; nothing is derived or validated, and because each member is
 * marked required, zero values are written rather than skipped.
 */
using System;
using ProtoBuf;
using tcgEnum;

namespace tcgData {
    [Serializable, ProtoContract(Name = @"ItemConfig")]
    public class ItemConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _ItemName;

        [ProtoMember(2, IsRequired = true, Name = @"ItemName", DataFormat = DataFormat.Default)]
        public string ItemName {
            get { return _ItemName; }
            set { _ItemName = value; }
        }
        private string _ItemComment;

        [ProtoMember(3, IsRequired = true, Name = @"ItemComment", DataFormat = DataFormat.Default)]
        public string ItemComment {
            get { return _ItemComment; }
            set { _ItemComment = value; }
        }
        private int _Rare;

        /// <summary>
        /// Rare is a plain int with no range check, so any value, negative ones included,
        /// round-trips; a negative value costs ten bytes under TwosComplement.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"Rare", DataFormat = DataFormat.TwosComplement)]
        public int Rare {
            get { return _Rare; }
            set { _Rare = value; }
        }
        private string _Altas;

        /// <summary>
        /// Altas and Icon (tags 5 and 6) are stored side by side as separate strings; the class
        /// does not combine or check them.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"Altas", DataFormat = DataFormat.Default)]
        public string Altas {
            get { return _Altas; }
            set { _Altas = value; }
        }
        private string _Icon;

        [ProtoMember(6, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.Default)]
        public string Icon {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private int _ItemType;

        [ProtoMember(7, IsRequired = true, Name = @"ItemType", DataFormat = DataFormat.TwosComplement)]
        public int ItemType {
            get { return _ItemType; }
            set { _ItemType = value; }
        }
        private int _MaxCount;

        /// <summary>
        /// The class keeps MaxCount only as a number and applies it to nothing.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = @"MaxCount", DataFormat = DataFormat.TwosComplement)]
        public int MaxCount {
            get { return _MaxCount; }
            set { _MaxCount = value; }
        }
        private int _PurposeItem;

        [ProtoMember(9, IsRequired = true, Name = @"PurposeItem", DataFormat = DataFormat.TwosComplement)]
        public int PurposeItem {
            get { return _PurposeItem; }
            set { _PurposeItem = value; }
        }
        private string _Source;

        [ProtoMember(10, IsRequired = true, Name = @"Source", DataFormat = DataFormat.Default)]
        public string Source {
            get { return _Source; }
            set { _Source = value; }
        }
        private int _Free;

        /// <summary>
        /// Free is an int rather than a bool, so the wire holds the exact number set, not just 0 or
        /// 1.
        /// </summary>
        [ProtoMember(11, IsRequired = true, Name = @"Free", DataFormat = DataFormat.TwosComplement)]
        public int Free {
            get { return _Free; }
            set { _Free = value; }
        }
        private int _TreasureId;

        [ProtoMember(12, IsRequired = true, Name = @"TreasureId", DataFormat = DataFormat.TwosComplement)]
        public int TreasureId {
            get { return _TreasureId; }
            set { _TreasureId = value; }
        }

        /// <summary>
        /// With no extension object, fields carrying tags other than 1 to 12 are dropped on read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
