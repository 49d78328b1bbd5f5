using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the ElementConfig table, 1 int and 3 strings on tags 1 to 4. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ElementConfig")]
    public class ElementConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _ElementLibrary;

        [ProtoMember(2, IsRequired = true, Name = @"ElementLibrary", DataFormat = DataFormat.Default)]
        public string ElementLibrary {
            get { return _ElementLibrary; }
            set { _ElementLibrary = value; }
        }
        private string _ElementName;

        [ProtoMember(3, IsRequired = true, Name = @"ElementName", DataFormat = DataFormat.Default)]
        public string ElementName {
            get { return _ElementName; }
            set { _ElementName = value; }
        }
        private string _Hero;

        [ProtoMember(4, IsRequired = true, Name = @"Hero", DataFormat = DataFormat.Default)]
        public string Hero {
            get { return _Hero; }
            set { _Hero = value; }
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
