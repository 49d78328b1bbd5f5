/*
 * Carries one function row as tagged properties that protobuf-net maps straight to the wire: a
 * numeric FunctionId, two strings and seven numbered data slots. The properties only pass their
 * backing fields through, so the meaning of each data slot lies wholly in the code that reads the
 * row.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the EV_FunctionConfig table, 8 ints and 2 strings on tags 1 to 10. Ints are
    /// always written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"EV_FunctionConfig")]
    public class EV_FunctionConfig : IExtensible {
        /// <summary>
        /// FunctionId is tag 1 and is written even when 0. With TwosComplement a value such as 1001
        /// becomes a two-byte varint after the key byte 0x08.
        /// </summary>
        private int _FunctionId;

        [ProtoMember(1, IsRequired = true, Name = @"FunctionId", DataFormat = DataFormat.TwosComplement)]
        public int FunctionId {
            get { return _FunctionId; }
            set { _FunctionId = value; }
        }
        /// <summary>
        /// Tags 2 and 3 are the only strings. A reader whose input lacks either leaves the property
        /// null, so callers that format them must allow for that.
        /// </summary>
        private string _FunctionName;

        [ProtoMember(2, IsRequired = true, Name = @"FunctionName", DataFormat = DataFormat.Default)]
        public string FunctionName {
            get { return _FunctionName; }
            set { _FunctionName = value; }
        }
        private string _FunctionDesc;

        [ProtoMember(3, IsRequired = true, Name = @"FunctionDesc", DataFormat = DataFormat.Default)]
        public string FunctionDesc {
            get { return _FunctionDesc; }
            set { _FunctionDesc = value; }
        }
        /// <summary>
        /// The seven data slots sit on consecutive tags 4 to 10 in order, so slot n has tag n + 3.
        /// A negative value in any of them costs ten bytes on the wire.
        /// </summary>
        private int _FunctionData_1;

        [ProtoMember(4, IsRequired = true, Name = @"FunctionData_1", DataFormat = DataFormat.TwosComplement)]
        public int FunctionData_1 {
            get { return _FunctionData_1; }
            set { _FunctionData_1 = value; }
        }
        private int _FunctionData_2;

        [ProtoMember(5, IsRequired = true, Name = @"FunctionData_2", DataFormat = DataFormat.TwosComplement)]
        public int FunctionData_2 {
            get { return _FunctionData_2; }
            set { _FunctionData_2 = value; }
        }
        private int _FunctionData_3;

        [ProtoMember(6, IsRequired = true, Name = @"FunctionData_3", DataFormat = DataFormat.TwosComplement)]
        public int FunctionData_3 {
            get { return _FunctionData_3; }
            set { _FunctionData_3 = value; }
        }
        private int _FunctionData_4;

        [ProtoMember(7, IsRequired = true, Name = @"FunctionData_4", DataFormat = DataFormat.TwosComplement)]
        public int FunctionData_4 {
            get { return _FunctionData_4; }
            set { _FunctionData_4 = value; }
        }
        private int _FunctionData_5;

        [ProtoMember(8, IsRequired = true, Name = @"FunctionData_5", DataFormat = DataFormat.TwosComplement)]
        public int FunctionData_5 {
            get { return _FunctionData_5; }
            set { _FunctionData_5 = value; }
        }
        private int _FunctionData_6;

        [ProtoMember(9, IsRequired = true, Name = @"FunctionData_6", DataFormat = DataFormat.TwosComplement)]
        public int FunctionData_6 {
            get { return _FunctionData_6; }
            set { _FunctionData_6 = value; }
        }
        private int _FunctionData_7;

        [ProtoMember(10, IsRequired = true, Name = @"FunctionData_7", DataFormat = DataFormat.TwosComplement)]
        public int FunctionData_7 {
            get { return _FunctionData_7; }
            set { _FunctionData_7 = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Unknown tags met on read, such as any above 10, are held in this store. The store
            // exists only after a call with createIfMissing set to true.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
