/*
 * Holds one record of three names and an effect number as a protobuf-net message tagged 1 to 5,
 * with ints ID and EffectID and strings MainName, FlowerName and HuanName. Values pass straight
 * through the properties with no checks.
 */
using System;
using ProtoBuf;
using tcgEnum;

namespace tcgData {
    [Serializable, ProtoContract(Name = @"LevelTexture")]
    public class LevelTexture : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _MainName;

        [ProtoMember(2, IsRequired = true, Name = @"MainName", DataFormat = DataFormat.Default)]
        public string MainName {
            get { return _MainName; }
            set { _MainName = value; }
        }
        private string _FlowerName;

        [ProtoMember(3, IsRequired = true, Name = @"FlowerName", DataFormat = DataFormat.Default)]
        public string FlowerName {
            get { return _FlowerName; }
            set { _FlowerName = value; }
        }
        private string _HuanName;

        [ProtoMember(4, IsRequired = true, Name = @"HuanName", DataFormat = DataFormat.Default)]
        public string HuanName {
            get { return _HuanName; }
            set { _HuanName = value; }
        }
        private int _EffectID;

        /// <summary>
        /// EffectID is an int at tag 5 that the class does not check; since IsRequired is set, 0 is
        /// written on the wire rather than omitted.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"EffectID", DataFormat = DataFormat.TwosComplement)]
        public int EffectID {
            get { return _EffectID; }
            set { _EffectID = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
