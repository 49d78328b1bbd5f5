using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the BattleResourceConfig table, 2 ints and 1 string on tags 1 to 3. Ints are
    /// always written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleResourceConfig")]
    public class BattleResourceConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _IsCanRandom;

        [ProtoMember(2, IsRequired = true, Name = @"IsCanRandom", DataFormat = DataFormat.TwosComplement)]
        public int IsCanRandom {
            get { return _IsCanRandom; }
            set { _IsCanRandom = value; }
        }
        private string _ResName;

        [ProtoMember(3, IsRequired = true, Name = @"ResName", DataFormat = DataFormat.Default)]
        public string ResName {
            get { return _ResName; }
            set { _ResName = value; }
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
