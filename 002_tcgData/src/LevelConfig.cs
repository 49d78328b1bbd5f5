/*
 * Holds the values for one level as a protobuf-net message: four ints at tags 1 to 4 and three
 * strings at tags 5 to 7. Tag 1 is Level rather than an ID field, and no property relates one
 * value to another.
 */
using System;
using ProtoBuf;
using tcgEnum;

namespace tcgData {
    [Serializable, ProtoContract(Name = @"LevelConfig")]
    public class LevelConfig : IExtensible {
        private int _Level;

        [ProtoMember(1, IsRequired = true, Name = @"Level", DataFormat = DataFormat.TwosComplement)]
        public int Level {
            get { return _Level; }
            set { _Level = value; }
        }
        private int _Exp;

        /// <summary>
        /// Exp is a single int, so values above 2,147,483,647 cannot be held.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Exp", DataFormat = DataFormat.TwosComplement)]
        public int Exp {
            get { return _Exp; }
            set { _Exp = value; }
        }
        private int _VitalityLimit;

        /// <summary>
        /// VitalityLimit and Vitality are separate ints; the class does not keep Vitality at or
        /// below VitalityLimit, so either can be set to any value.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"VitalityLimit", DataFormat = DataFormat.TwosComplement)]
        public int VitalityLimit {
            get { return _VitalityLimit; }
            set { _VitalityLimit = value; }
        }
        private int _Vitality;

        [ProtoMember(4, IsRequired = true, Name = @"Vitality", DataFormat = DataFormat.TwosComplement)]
        public int Vitality {
            get { return _Vitality; }
            set { _Vitality = value; }
        }
        private string _Unlock1;

        /// <summary>
        /// Unlock1 to Unlock3 are plain strings at tags 5 to 7, stored without parsing.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"Unlock1", DataFormat = DataFormat.Default)]
        public string Unlock1 {
            get { return _Unlock1; }
            set { _Unlock1 = value; }
        }
        private string _Unlock2;

        [ProtoMember(6, IsRequired = true, Name = @"Unlock2", DataFormat = DataFormat.Default)]
        public string Unlock2 {
            get { return _Unlock2; }
            set { _Unlock2 = value; }
        }
        private string _Unlock3;

        [ProtoMember(7, IsRequired = true, Name = @"Unlock3", DataFormat = DataFormat.Default)]
        public string Unlock3 {
            get { return _Unlock3; }
            set { _Unlock3 = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
