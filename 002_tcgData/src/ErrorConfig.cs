using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the ErrorConfig table, 1 int and 4 strings on tags 1 to 5. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ErrorConfig")]
    public class ErrorConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _EN;

        [ProtoMember(2, IsRequired = true, Name = @"EN", DataFormat = DataFormat.Default)]
        public string EN {
            get { return _EN; }
            set { _EN = value; }
        }
        private string _ZH_CN;

        [ProtoMember(3, IsRequired = true, Name = @"ZH_CN", DataFormat = DataFormat.Default)]
        public string ZH_CN {
            get { return _ZH_CN; }
            set { _ZH_CN = value; }
        }
        private string _FR;

        [ProtoMember(4, IsRequired = true, Name = @"FR", DataFormat = DataFormat.Default)]
        public string FR {
            get { return _FR; }
            set { _FR = value; }
        }
        private string _DE;

        [ProtoMember(5, IsRequired = true, Name = @"DE", DataFormat = DataFormat.Default)]
        public string DE {
            get { return _DE; }
            set { _DE = value; }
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
