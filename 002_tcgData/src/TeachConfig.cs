/*
 * Holds one table row for protobuf-net, with each property wrapping a private field and its
 * ProtoMember tag number identifying the value on the wire. On read the serializer creates the
 * object and sets each property whose tag it finds. On write it emits tags in ascending number, so
 * the two strings on tags 17 and 18 land between the ints on 16 and 19. Anything with an
 * undeclared tag is kept in the extension object and written out again.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the TeachConfig table, 18 ints and 2 strings on tags 1 to 20. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TeachConfig")]
    public class TeachConfig : IExtensible {
        /// <summary>
        /// Every int column uses TwosComplement, a plain varint. A value from 0 to 127 takes one
        /// byte after its one-byte key, while a negative value such as -1 always takes ten.
        /// </summary>
        private int _groupID;

        [ProtoMember(1, IsRequired = true, Name = @"groupID", DataFormat = DataFormat.TwosComplement)]
        public int groupID {
            get { return _groupID; }
            set { _groupID = value; }
        }
        private int _IndexID;

        [ProtoMember(2, IsRequired = true, Name = @"IndexID", DataFormat = DataFormat.TwosComplement)]
        public int IndexID {
            get { return _IndexID; }
            set { _IndexID = value; }
        }
        private int _PlayerType;

        [ProtoMember(3, IsRequired = true, Name = @"PlayerType", DataFormat = DataFormat.TwosComplement)]
        public int PlayerType {
            get { return _PlayerType; }
            set { _PlayerType = value; }
        }
        private int _GroupStartTag;

        [ProtoMember(4, IsRequired = true, Name = @"GroupStartTag", DataFormat = DataFormat.TwosComplement)]
        public int GroupStartTag {
            get { return _GroupStartTag; }
            set { _GroupStartTag = value; }
        }
        private int _GroupOverTag;

        [ProtoMember(5, IsRequired = true, Name = @"GroupOverTag", DataFormat = DataFormat.TwosComplement)]
        public int GroupOverTag {
            get { return _GroupOverTag; }
            set { _GroupOverTag = value; }
        }
        private int _GroupOverRecord;

        [ProtoMember(6, IsRequired = true, Name = @"GroupOverRecord", DataFormat = DataFormat.TwosComplement)]
        public int GroupOverRecord {
            get { return _GroupOverRecord; }
            set { _GroupOverRecord = value; }
        }
        /// <summary>
        /// IsLoopCheck and IsMask are ints, not bools, so any int value round-trips, and nothing in
        /// this class limits them to 0 or 1.
        /// </summary>
        private int _IsLoopCheck;

        [ProtoMember(7, IsRequired = true, Name = @"IsLoopCheck", DataFormat = DataFormat.TwosComplement)]
        public int IsLoopCheck {
            get { return _IsLoopCheck; }
            set { _IsLoopCheck = value; }
        }
        private int _IsMask;

        [ProtoMember(8, IsRequired = true, Name = @"IsMask", DataFormat = DataFormat.TwosComplement)]
        public int IsMask {
            get { return _IsMask; }
            set { _IsMask = value; }
        }
        /// <summary>
        /// Trigger1Type/Trigger1Param (tags 9, 10) and Trigger2Type/Trigger2Param (tags 11, 12) are
        /// two separate type-and-parameter pairs, and the class neither links nor checks them.
        /// </summary>
        private int _Trigger1Type;

        [ProtoMember(9, IsRequired = true, Name = @"Trigger1Type", DataFormat = DataFormat.TwosComplement)]
        public int Trigger1Type {
            get { return _Trigger1Type; }
            set { _Trigger1Type = value; }
        }
        private int _Trigger1Param;

        [ProtoMember(10, IsRequired = true, Name = @"Trigger1Param", DataFormat = DataFormat.TwosComplement)]
        public int Trigger1Param {
            get { return _Trigger1Param; }
            set { _Trigger1Param = value; }
        }
        private int _Trigger2Type;

        [ProtoMember(11, IsRequired = true, Name = @"Trigger2Type", DataFormat = DataFormat.TwosComplement)]
        public int Trigger2Type {
            get { return _Trigger2Type; }
            set { _Trigger2Type = value; }
        }
        private int _Trigger2Param;

        [ProtoMember(12, IsRequired = true, Name = @"Trigger2Param", DataFormat = DataFormat.TwosComplement)]
        public int Trigger2Param {
            get { return _Trigger2Param; }
            set { _Trigger2Param = value; }
        }
        private int _GuideType;

        [ProtoMember(13, IsRequired = true, Name = @"GuideType", DataFormat = DataFormat.TwosComplement)]
        public int GuideType {
            get { return _GuideType; }
            set { _GuideType = value; }
        }
        private int _GuideParam;

        [ProtoMember(14, IsRequired = true, Name = @"GuideParam", DataFormat = DataFormat.TwosComplement)]
        public int GuideParam {
            get { return _GuideParam; }
            set { _GuideParam = value; }
        }
        private int _GuideAniParam;

        [ProtoMember(15, IsRequired = true, Name = @"GuideAniParam", DataFormat = DataFormat.TwosComplement)]
        public int GuideAniParam {
            get { return _GuideAniParam; }
            set { _GuideAniParam = value; }
        }
        private int _GuideTarget;

        /// <summary>
        /// From tag 16 on, each key needs two varint bytes, because 16 &lt;&lt; 3 is 128, past the
        /// one-byte limit of 127; tags 1 to 15 fit their key in one byte.
        /// </summary>
        [ProtoMember(16, IsRequired = true, Name = @"GuideTarget", DataFormat = DataFormat.TwosComplement)]
        public int GuideTarget {
            get { return _GuideTarget; }
            set { _GuideTarget = value; }
        }
        /// <summary>
        /// This string is written with wire type 2 and a length prefix, so its key is 17 &lt;&lt; 3
        /// | 2 = 138, which as a varint also needs two bytes.
        /// </summary>
        private string _GuideTargetParam;

        [ProtoMember(17, IsRequired = true, Name = @"GuideTargetParam", DataFormat = DataFormat.Default)]
        public string GuideTargetParam {
            get { return _GuideTargetParam; }
            set { _GuideTargetParam = value; }
        }
        private string _Content;

        [ProtoMember(18, IsRequired = true, Name = @"Content", DataFormat = DataFormat.Default)]
        public string Content {
            get { return _Content; }
            set { _Content = value; }
        }
        private int _CancelType;

        [ProtoMember(19, IsRequired = true, Name = @"CancelType", DataFormat = DataFormat.TwosComplement)]
        public int CancelType {
            get { return _CancelType; }
            set { _CancelType = value; }
        }
        private int _CancelParam;

        [ProtoMember(20, IsRequired = true, Name = @"CancelParam", DataFormat = DataFormat.TwosComplement)]
        public int CancelParam {
            get { return _CancelParam; }
            set { _CancelParam = value; }
        }
        /// <summary>
        /// Null until the first undeclared tag is read. The helper receives it by ref and creates
        /// it only when createIfMissing is true.
        /// </summary>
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
