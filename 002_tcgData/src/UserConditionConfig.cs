using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the UserConditionConfig table, 5 ints and 1 string on tags 1 to 6. Ints are
    /// always written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UserConditionConfig")]
    public class UserConditionConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Location;

        [ProtoMember(2, IsRequired = true, Name = @"Location", DataFormat = DataFormat.TwosComplement)]
        public int Location {
            get { return _Location; }
            set { _Location = value; }
        }
        private string _Display;

        [ProtoMember(3, IsRequired = true, Name = @"Display", DataFormat = DataFormat.Default)]
        public string Display {
            get { return _Display; }
            set { _Display = value; }
        }
        private int _AP;

        [ProtoMember(4, IsRequired = true, Name = @"AP", DataFormat = DataFormat.TwosComplement)]
        public int AP {
            get { return _AP; }
            set { _AP = value; }
        }
        private int _Challenge;

        [ProtoMember(5, IsRequired = true, Name = @"Challenge", DataFormat = DataFormat.TwosComplement)]
        public int Challenge {
            get { return _Challenge; }
            set { _Challenge = value; }
        }
        private int _MailOrChat;

        [ProtoMember(6, IsRequired = true, Name = @"MailOrChat", DataFormat = DataFormat.TwosComplement)]
        public int MailOrChat {
            get { return _MailOrChat; }
            set { _MailOrChat = value; }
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
