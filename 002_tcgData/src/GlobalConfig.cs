using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the GlobalConfig table, 2 ints and 1 string on tags 1 to 3. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GlobalConfig")]
    public class GlobalConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Value;

        [ProtoMember(2, IsRequired = true, Name = @"Value", DataFormat = DataFormat.TwosComplement)]
        public int Value {
            get { return _Value; }
            set { _Value = value; }
        }
        private string _Parameter;

        [ProtoMember(3, IsRequired = true, Name = @"Parameter", DataFormat = DataFormat.Default)]
        public string Parameter {
            get { return _Parameter; }
            set { _Parameter = value; }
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
