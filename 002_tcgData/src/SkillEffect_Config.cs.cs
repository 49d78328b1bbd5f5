/*
 * Declares SE_Config, a nine-property protobuf-net record: ID at tag 1, three strings
 * (Prefab_Name, Sound and Shake) and five more ints. Each property is a plain field accessor. The
 * parameterless constructor creates instances, and a serializer fills them by tag number. The
 * class neither resolves its strings nor validates its numbers.
 */
using System;

namespace tcgData
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = "SE_Config")]
    public class SE_Config : ProtoBuf.IExtensible
    {
        /// <summary>
        /// A missing tag leaves its string null or its int 0, so a zero read back cannot be told
        /// apart from an omitted value.
        /// </summary>
        private int _ID;
        private string _Prefab_Name;
        private int _Delay;
        private int _Loop;
        private int _AOE_Type;
        private string _Sound;
        private int _Black;
        private int _Turn;
        private string _Shake;

        public SE_Config() { }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = "Prefab_Name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Prefab_Name
        {
            get { return _Prefab_Name; }
            set { _Prefab_Name = value; }
        }

        /// <summary>
        /// Delay, Loop and AOE_Type, at tags 3 to 5, are unconstrained ints, and negative values
        /// pass through unchanged.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = "Delay", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Delay
        {
            get { return _Delay; }
            set { _Delay = value; }
        }

        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = "Loop", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Loop
        {
            get { return _Loop; }
            set { _Loop = value; }
        }

        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = "AOE_Type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int AOE_Type
        {
            get { return _AOE_Type; }
            set { _AOE_Type = value; }
        }

        /// <summary>
        /// Sound is a string at tag 6. A null Sound is allowed by this class.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = "Sound", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Sound
        {
            get { return _Sound; }
            set { _Sound = value; }
        }

        /// <summary>
        /// Black and Turn are ints at tags 7 and 8, not bools, so any value is kept as written.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = "Black", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Black
        {
            get { return _Black; }
            set { _Black = value; }
        }

        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = "Turn", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Turn
        {
            get { return _Turn; }
            set { _Turn = value; }
        }

        /// <summary>
        /// Shake is stored as a string, not a number, so any numeric content inside it must be
        /// parsed by its readers.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = "Shake", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Shake
        {
            get { return _Shake; }
            set { _Shake = value; }
        }

        #region IExtensible
        /// <summary>
        /// No extension store, so fields added under new tags in the data are skipped and then lost
        /// if the record is written again.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        #endregion
    }

}
