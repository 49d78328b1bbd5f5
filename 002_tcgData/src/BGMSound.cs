using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the BGMSound table, 4 ints and 3 strings on tags 1 to 7. Ints are always written;
    /// a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BGMSound")]
    public class BGMSound : IExtensible {
        private string _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.Default)]
        public string ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Path;

        [ProtoMember(2, IsRequired = true, Name = @"Path", DataFormat = DataFormat.Default)]
        public string Path {
            get { return _Path; }
            set { _Path = value; }
        }
        private string _Random;

        [ProtoMember(3, IsRequired = true, Name = @"Random", DataFormat = DataFormat.Default)]
        public string Random {
            get { return _Random; }
            set { _Random = value; }
        }
        private int _Loop;

        [ProtoMember(4, IsRequired = true, Name = @"Loop", DataFormat = DataFormat.TwosComplement)]
        public int Loop {
            get { return _Loop; }
            set { _Loop = value; }
        }
        private int _Fadein;

        [ProtoMember(5, IsRequired = true, Name = @"Fadein", DataFormat = DataFormat.TwosComplement)]
        public int Fadein {
            get { return _Fadein; }
            set { _Fadein = value; }
        }
        private int _Fadeout;

        [ProtoMember(6, IsRequired = true, Name = @"Fadeout", DataFormat = DataFormat.TwosComplement)]
        public int Fadeout {
            get { return _Fadeout; }
            set { _Fadeout = value; }
        }
        private int _MaxVolume;

        [ProtoMember(7, IsRequired = true, Name = @"MaxVolume", DataFormat = DataFormat.TwosComplement)]
        public int MaxVolume {
            get { return _MaxVolume; }
            set { _MaxVolume = value; }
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
