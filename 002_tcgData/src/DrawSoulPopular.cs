using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the DrawSoulPopular table, 1 int and 3 strings on tags 1 to 4. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DrawSoulPopular")]
    public class DrawSoulPopular : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Card1;

        [ProtoMember(2, IsRequired = true, Name = @"Card1", DataFormat = DataFormat.Default)]
        public string Card1 {
            get { return _Card1; }
            set { _Card1 = value; }
        }
        private string _TypeIcon;

        [ProtoMember(3, IsRequired = true, Name = @"TypeIcon", DataFormat = DataFormat.Default)]
        public string TypeIcon {
            get { return _TypeIcon; }
            set { _TypeIcon = value; }
        }
        private string _Pic;

        [ProtoMember(4, IsRequired = true, Name = @"Pic", DataFormat = DataFormat.Default)]
        public string Pic {
            get { return _Pic; }
            set { _Pic = value; }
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
