/*
 * Holds one keyword record as a three-field protobuf-net message: an int ID at tag 1 and the
 * KeyWords and Tips strings at tags 2 and 3. Each field is marked required, so an ID of 0 or an
 * empty string is still written.
 */
using System;
using ProtoBuf;
using tcgEnum;

namespace tcgData {
    [Serializable, ProtoContract(Name = @"KeywordConfig")]
    public class KeywordConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _KeyWords;

        [ProtoMember(2, IsRequired = true, Name = @"KeyWords", DataFormat = DataFormat.Default)]
        public string KeyWords {
            get { return _KeyWords; }
            set { _KeyWords = value; }
        }
        private string _Tips;

        [ProtoMember(3, IsRequired = true, Name = @"Tips", DataFormat = DataFormat.Default)]
        public string Tips {
            get { return _Tips; }
            set { _Tips = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
