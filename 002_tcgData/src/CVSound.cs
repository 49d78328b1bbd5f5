using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the CVSound table, 3 ints and 2 strings on tags 1 to 5. Ints are always written;
    /// a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CVSound")]
    public class CVSound : IExtensible {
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
        private int _delay;

        [ProtoMember(3, IsRequired = true, Name = @"delay", DataFormat = DataFormat.TwosComplement)]
        public int delay {
            get { return _delay; }
            set { _delay = value; }
        }
        private int _start;

        [ProtoMember(4, IsRequired = true, Name = @"start", DataFormat = DataFormat.TwosComplement)]
        public int start {
            get { return _start; }
            set { _start = value; }
        }
        private int _end;

        [ProtoMember(5, IsRequired = true, Name = @"end", DataFormat = DataFormat.TwosComplement)]
        public int end {
            get { return _end; }
            set { _end = value; }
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
