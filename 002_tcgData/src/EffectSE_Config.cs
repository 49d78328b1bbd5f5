/*
 * Describes one effect row as protobuf-net tagged properties. It holds an ID, then three stages
 * that each carry an ID, a low ID and an end string, then benefactor and beneficiary ID triples.
 * The stages repeat with a fixed stride, so a stage's tags follow from its position. Properties
 * only pass their backing fields through, and nothing checks that any referenced ID exists.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the EffectSE_Config table, 13 ints and 5 strings on tags 1 to 18. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"EffectSE_Config")]
    public class EffectSE_Config : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Trig_END and Direct_END at tags 2 and 3 are length-prefixed strings with one-byte keys
        /// 0x12 and 0x1A (tag × 8 + wire type 2).
        /// </summary>
        private string _Trig_END;

        [ProtoMember(2, IsRequired = true, Name = @"Trig_END", DataFormat = DataFormat.Default)]
        public string Trig_END {
            get { return _Trig_END; }
            set { _Trig_END = value; }
        }
        private string _Direct_END;

        [ProtoMember(3, IsRequired = true, Name = @"Direct_END", DataFormat = DataFormat.Default)]
        public string Direct_END {
            get { return _Direct_END; }
            set { _Direct_END = value; }
        }
        /// <summary>
        /// The first stage uses tags 4, 5 and 6, the second starts at 7 and the third at 10, a
        /// stride of three. So stage k (1 to 3) has its ID at tag 3k + 1 and its end string at 3k +
        /// 3; for stage 2 that is 7 and 9.
        /// </summary>
        private int _FirstSE_ID;

        [ProtoMember(4, IsRequired = true, Name = @"FirstSE_ID", DataFormat = DataFormat.TwosComplement)]
        public int FirstSE_ID {
            get { return _FirstSE_ID; }
            set { _FirstSE_ID = value; }
        }
        private int _FirstSE_Low_ID;

        [ProtoMember(5, IsRequired = true, Name = @"FirstSE_Low_ID", DataFormat = DataFormat.TwosComplement)]
        public int FirstSE_Low_ID {
            get { return _FirstSE_Low_ID; }
            set { _FirstSE_Low_ID = value; }
        }
        private string _FirstSE_END;

        [ProtoMember(6, IsRequired = true, Name = @"FirstSE_END", DataFormat = DataFormat.Default)]
        public string FirstSE_END {
            get { return _FirstSE_END; }
            set { _FirstSE_END = value; }
        }
        private int _SecondSE_ID;

        [ProtoMember(7, IsRequired = true, Name = @"SecondSE_ID", DataFormat = DataFormat.TwosComplement)]
        public int SecondSE_ID {
            get { return _SecondSE_ID; }
            set { _SecondSE_ID = value; }
        }
        private int _SecondSE_Low_ID;

        [ProtoMember(8, IsRequired = true, Name = @"SecondSE_Low_ID", DataFormat = DataFormat.TwosComplement)]
        public int SecondSE_Low_ID {
            get { return _SecondSE_Low_ID; }
            set { _SecondSE_Low_ID = value; }
        }
        private string _SecondSE_END;

        [ProtoMember(9, IsRequired = true, Name = @"SecondSE_END", DataFormat = DataFormat.Default)]
        public string SecondSE_END {
            get { return _SecondSE_END; }
            set { _SecondSE_END = value; }
        }
        private int _ThirdSE_ID;

        [ProtoMember(10, IsRequired = true, Name = @"ThirdSE_ID", DataFormat = DataFormat.TwosComplement)]
        public int ThirdSE_ID {
            get { return _ThirdSE_ID; }
            set { _ThirdSE_ID = value; }
        }
        private int _ThirdSE_Low_ID;

        [ProtoMember(11, IsRequired = true, Name = @"ThirdSE_Low_ID", DataFormat = DataFormat.TwosComplement)]
        public int ThirdSE_Low_ID {
            get { return _ThirdSE_Low_ID; }
            set { _ThirdSE_Low_ID = value; }
        }
        private string _ThirdSE_END;

        [ProtoMember(12, IsRequired = true, Name = @"ThirdSE_END", DataFormat = DataFormat.Default)]
        public string ThirdSE_END {
            get { return _ThirdSE_END; }
            set { _ThirdSE_END = value; }
        }
        /// <summary>
        /// The benefactor and beneficiary triples hold only ints, on tags 13 to 15 and 16 to 18.
        /// From tag 16 the key needs two bytes (16 × 8 = 128), so each of the last three fields
        /// costs a byte more than those before it.
        /// </summary>
        private int _Benefactor_ID;

        [ProtoMember(13, IsRequired = true, Name = @"Benefactor_ID", DataFormat = DataFormat.TwosComplement)]
        public int Benefactor_ID {
            get { return _Benefactor_ID; }
            set { _Benefactor_ID = value; }
        }
        private int _Benefactor_Low_ID;

        [ProtoMember(14, IsRequired = true, Name = @"Benefactor_Low_ID", DataFormat = DataFormat.TwosComplement)]
        public int Benefactor_Low_ID {
            get { return _Benefactor_Low_ID; }
            set { _Benefactor_Low_ID = value; }
        }
        /// <summary>
        /// Each triple adds a die ID after the ID and the low ID, so it holds three ints where each
        /// stage holds two ints and a string.
        /// </summary>
        private int _Benefactor_Die_ID;

        [ProtoMember(15, IsRequired = true, Name = @"Benefactor_Die_ID", DataFormat = DataFormat.TwosComplement)]
        public int Benefactor_Die_ID {
            get { return _Benefactor_Die_ID; }
            set { _Benefactor_Die_ID = value; }
        }
        private int _Beneficiary_ID;

        [ProtoMember(16, IsRequired = true, Name = @"Beneficiary_ID", DataFormat = DataFormat.TwosComplement)]
        public int Beneficiary_ID {
            get { return _Beneficiary_ID; }
            set { _Beneficiary_ID = value; }
        }
        private int _Beneficiary_Low_ID;

        [ProtoMember(17, IsRequired = true, Name = @"Beneficiary_Low_ID", DataFormat = DataFormat.TwosComplement)]
        public int Beneficiary_Low_ID {
            get { return _Beneficiary_Low_ID; }
            set { _Beneficiary_Low_ID = value; }
        }
        /// <summary>
        /// Tag 18 is the highest declared. Any higher tag in the input goes to the extension store
        /// instead of failing the read.
        /// </summary>
        private int _Beneficiary_Die_ID;

        [ProtoMember(18, IsRequired = true, Name = @"Beneficiary_Die_ID", DataFormat = DataFormat.TwosComplement)]
        public int Beneficiary_Die_ID {
            get { return _Beneficiary_Die_ID; }
            set { _Beneficiary_Die_ID = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Hands protobuf-net the store in extensionObject, which is created lazily. With
            // createIfMissing false it returns whatever is there, which is null before the first
            // unknown tag.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
