using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the UXSound table, 3 strings on tags 1 to 3. A string is written only when it is
    /// not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UXSound")]
    public class UXSound : IExtensible {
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
        private string _preloadOn;

        [ProtoMember(3, IsRequired = true, Name = @"preloadOn", DataFormat = DataFormat.Default)]
        public string preloadOn {
            get { return _preloadOn; }
            set { _preloadOn = value; }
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
