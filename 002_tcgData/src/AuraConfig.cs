/*
 * Holds four ints, ID, Area, Areaparameter and BuffID, that protobuf-net serializes by member
 * numbers 1 to 4. The class only stores these values; it does not interpret Area or apply BuffID.
 */
using System;
using ProtoBuf;

namespace tcgData
{
    [System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AuraConfig")]
    public class AuraConfig : global::ProtoBuf.IExtensible
    {
        public AuraConfig() {}
        
        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Area;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Area", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Area
        {
            get { return _Area; }
            set { _Area = value; }
        }
        private int _Areaparameter;
        /// <summary>
        /// Areaparameter is an int separate from Area. A negative value encodes as ten bytes,
        /// because TwosComplement sign-extends it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Areaparameter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Areaparameter
        {
            get { return _Areaparameter; }
            set { _Areaparameter = value; }
        }
        private int _BuffID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"BuffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BuffID
        {
            get { return _BuffID; }
            set { _BuffID = value; }
        }
        /// <summary>
        /// With a null extension object, fields not declared above are dropped on read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
    }
}
