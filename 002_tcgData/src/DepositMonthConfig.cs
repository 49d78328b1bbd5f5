using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the DepositMonthConfig table, 4 ints on tags 1 to 4. Every field is written, zero
    /// included.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DepositMonthConfig")]
    public class DepositMonthConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Day;

        [ProtoMember(2, IsRequired = true, Name = @"Day", DataFormat = DataFormat.TwosComplement)]
        public int Day {
            get { return _Day; }
            set { _Day = value; }
        }
        private int _CanBuyDay;

        [ProtoMember(3, IsRequired = true, Name = @"CanBuyDay", DataFormat = DataFormat.TwosComplement)]
        public int CanBuyDay {
            get { return _CanBuyDay; }
            set { _CanBuyDay = value; }
        }
        private int _RMB;

        [ProtoMember(4, IsRequired = true, Name = @"RMB", DataFormat = DataFormat.TwosComplement)]
        public int RMB {
            get { return _RMB; }
            set { _RMB = value; }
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
