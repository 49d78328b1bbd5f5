/*
 * Holds one mail record as a protobuf-net message: an int ID at tag 1 and the HEAD and MESSAGE
 * strings at tags 2 and 3, each written length-prefixed in UTF-8. Every field is marked required
 * and passed through unchecked.
 */
using System;
using ProtoBuf;
using tcgEnum;

namespace tcgData {
    [Serializable, ProtoContract(Name = @"MailRewardConfig")]
    public class MailRewardConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _HEAD;

        [ProtoMember(2, IsRequired = true, Name = @"HEAD", DataFormat = DataFormat.Default)]
        public string HEAD {
            get { return _HEAD; }
            set { _HEAD = value; }
        }
        private string _MESSAGE;

        [ProtoMember(3, IsRequired = true, Name = @"MESSAGE", DataFormat = DataFormat.Default)]
        public string MESSAGE {
            get { return _MESSAGE; }
            set { _MESSAGE = value; }
        }

        /// <summary>
        /// No extension object is kept, so unknown tags are dropped on read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
