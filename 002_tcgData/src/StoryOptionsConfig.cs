/*
 * Represents one StoryOptionsConfig row for protobuf-net. Reading a message sets each property
 * through its setter as its tag arrives, and writing reads the values back through the getters. No
 * property adds any logic. Tags outside the contract are retained in extensionObject.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the StoryOptionsConfig table, 7 ints and 1 string on tags 1 to 8. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StoryOptionsConfig")]
    public class StoryOptionsConfig : IExtensible {
        /// <summary>
        /// Tag 1 holds GroupID, and nothing in this class makes it unique across rows.
        /// </summary>
        private int _GroupID;

        [ProtoMember(1, IsRequired = true, Name = @"GroupID", DataFormat = DataFormat.TwosComplement)]
        public int GroupID {
            get { return _GroupID; }
            set { _GroupID = value; }
        }
        private int _Option_L;

        [ProtoMember(2, IsRequired = true, Name = @"Option_L", DataFormat = DataFormat.TwosComplement)]
        public int Option_L {
            get { return _Option_L; }
            set { _Option_L = value; }
        }
        private int _OptionNum;

        [ProtoMember(3, IsRequired = true, Name = @"OptionNum", DataFormat = DataFormat.TwosComplement)]
        public int OptionNum {
            get { return _OptionNum; }
            set { _OptionNum = value; }
        }
        private string _OptionText;

        /// <summary>
        /// OptionText is the only length-delimited field, with key (4 &lt;&lt; 3) | 2 = 34, and it
        /// starts null.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"OptionText", DataFormat = DataFormat.Default)]
        public string OptionText {
            get { return _OptionText; }
            set { _OptionText = value; }
        }
        private int _Jump2Group;

        /// <summary>
        /// Jump2Group and Jump2Idx on tags 5 and 6, and Return2Group and Return2Idx on tags 7 and
        /// 8, are stored as separate ints. The class does not check that they refer to an existing
        /// row.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"Jump2Group", DataFormat = DataFormat.TwosComplement)]
        public int Jump2Group {
            get { return _Jump2Group; }
            set { _Jump2Group = value; }
        }
        private int _Jump2Idx;

        [ProtoMember(6, IsRequired = true, Name = @"Jump2Idx", DataFormat = DataFormat.TwosComplement)]
        public int Jump2Idx {
            get { return _Jump2Idx; }
            set { _Jump2Idx = value; }
        }
        private int _Return2Group;

        [ProtoMember(7, IsRequired = true, Name = @"Return2Group", DataFormat = DataFormat.TwosComplement)]
        public int Return2Group {
            get { return _Return2Group; }
            set { _Return2Group = value; }
        }
        private int _Return2Idx;

        [ProtoMember(8, IsRequired = true, Name = @"Return2Idx", DataFormat = DataFormat.TwosComplement)]
        public int Return2Idx {
            get { return _Return2Idx; }
            set { _Return2Idx = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The ref argument lets the helper create the extension object once and keep it in the
            // field for later calls.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
