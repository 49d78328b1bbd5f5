/*
 * Defines one StoryRoleConfig row for protobuf-net. It has an int ID on tag 1 followed by string
 * fields on tags 2 to 17, mostly icon names plus Full_Body and ten numbered face icons. On read,
 * protobuf-net assigns each recognized tag through its setter; on write, it takes values from the
 * getters, and the properties only pass values through. The face fields are separate properties,
 * not a collection, so no index exists to pick a face by number. Unknown tags are saved in
 * extensionObject.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the StoryRoleConfig table, 1 int and 16 strings on tags 1 to 17. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StoryRoleConfig")]
    public class StoryRoleConfig : IExtensible {
        /// <summary>
        /// ID is the only int in the row and starts at 0, while every string field starts null.
        /// </summary>
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Hero_Name;

        /// <summary>
        /// The tag 2 key is (2 &lt;&lt; 3) | 2 = 18, one byte, followed by a length prefix and the
        /// UTF-8 bytes of the value.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Hero_Name", DataFormat = DataFormat.Default)]
        public string Hero_Name {
            get { return _Hero_Name; }
            set { _Hero_Name = value; }
        }
        private string _Hero_Icon;

        [ProtoMember(3, IsRequired = true, Name = @"Hero_Icon", DataFormat = DataFormat.Default)]
        public string Hero_Icon {
            get { return _Hero_Icon; }
            set { _Hero_Icon = value; }
        }
        private string _Hurt_Icon;

        [ProtoMember(4, IsRequired = true, Name = @"Hurt_Icon", DataFormat = DataFormat.Default)]
        public string Hurt_Icon {
            get { return _Hurt_Icon; }
            set { _Hurt_Icon = value; }
        }
        private string _Dead_Icon;

        [ProtoMember(5, IsRequired = true, Name = @"Dead_Icon", DataFormat = DataFormat.Default)]
        public string Dead_Icon {
            get { return _Dead_Icon; }
            set { _Dead_Icon = value; }
        }
        private string _Group_Icon;

        [ProtoMember(6, IsRequired = true, Name = @"Group_Icon", DataFormat = DataFormat.Default)]
        public string Group_Icon {
            get { return _Group_Icon; }
            set { _Group_Icon = value; }
        }
        private string _Full_Body;

        [ProtoMember(7, IsRequired = true, Name = @"Full_Body", DataFormat = DataFormat.Default)]
        public string Full_Body {
            get { return _Full_Body; }
            set { _Full_Body = value; }
        }
        private string _Face1_Icon;

        /// <summary>
        /// Face1_Icon to Face10_Icon take tags 8 to 17 in order, so FaceN sits on tag N + 7; for
        /// example, Face5_Icon is on tag 12.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = @"Face1_Icon", DataFormat = DataFormat.Default)]
        public string Face1_Icon {
            get { return _Face1_Icon; }
            set { _Face1_Icon = value; }
        }
        private string _Face2_Icon;

        [ProtoMember(9, IsRequired = true, Name = @"Face2_Icon", DataFormat = DataFormat.Default)]
        public string Face2_Icon {
            get { return _Face2_Icon; }
            set { _Face2_Icon = value; }
        }
        private string _Face3_Icon;

        [ProtoMember(10, IsRequired = true, Name = @"Face3_Icon", DataFormat = DataFormat.Default)]
        public string Face3_Icon {
            get { return _Face3_Icon; }
            set { _Face3_Icon = value; }
        }
        private string _Face4_Icon;

        [ProtoMember(11, IsRequired = true, Name = @"Face4_Icon", DataFormat = DataFormat.Default)]
        public string Face4_Icon {
            get { return _Face4_Icon; }
            set { _Face4_Icon = value; }
        }
        private string _Face5_Icon;

        [ProtoMember(12, IsRequired = true, Name = @"Face5_Icon", DataFormat = DataFormat.Default)]
        public string Face5_Icon {
            get { return _Face5_Icon; }
            set { _Face5_Icon = value; }
        }
        private string _Face6_Icon;

        [ProtoMember(13, IsRequired = true, Name = @"Face6_Icon", DataFormat = DataFormat.Default)]
        public string Face6_Icon {
            get { return _Face6_Icon; }
            set { _Face6_Icon = value; }
        }
        private string _Face7_Icon;

        [ProtoMember(14, IsRequired = true, Name = @"Face7_Icon", DataFormat = DataFormat.Default)]
        public string Face7_Icon {
            get { return _Face7_Icon; }
            set { _Face7_Icon = value; }
        }
        private string _Face8_Icon;

        [ProtoMember(15, IsRequired = true, Name = @"Face8_Icon", DataFormat = DataFormat.Default)]
        public string Face8_Icon {
            get { return _Face8_Icon; }
            set { _Face8_Icon = value; }
        }
        private string _Face9_Icon;

        /// <summary>
        /// Face9_Icon on tag 16 is the first field whose key needs two bytes: (16 &lt;&lt; 3) | 2 =
        /// 130, which is above the 127 that one varint byte holds.
        /// </summary>
        [ProtoMember(16, IsRequired = true, Name = @"Face9_Icon", DataFormat = DataFormat.Default)]
        public string Face9_Icon {
            get { return _Face9_Icon; }
            set { _Face9_Icon = value; }
        }
        private string _Face10_Icon;

        /// <summary>
        /// Tag 17 gives key (17 &lt;&lt; 3) | 2 = 138, the largest key in this row.
        /// </summary>
        [ProtoMember(17, IsRequired = true, Name = @"Face10_Icon", DataFormat = DataFormat.Default)]
        public string Face10_Icon {
            get { return _Face10_Icon; }
            set { _Face10_Icon = value; }
        }
        /// <summary>
        /// This field is not a ProtoMember. It holds unknown-field data and stays null until first
        /// requested with creation allowed.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The helper returns the existing object when the field is set; otherwise it creates
            // one when allowed and stores it back through the ref argument.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
