/*
 * Holds one record of seven members that protobuf-net reads and writes by member number: an ID, a
 * Name, a HeroID and four numbered Equip slots. The serializer constructs the object through the
 * public constructor and then sets the properties. No link between HeroID and the Equip values is
 * checked here.
 */
using System;
using ProtoBuf;

namespace tcgData
{
    [System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaHeroConfig")]
    public class ArenaHeroConfig : global::ProtoBuf.IExtensible
    {
        public ArenaHeroConfig() {}
        
        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private int _HeroID;
        /// <summary>
        /// HeroID is an int, so it is just a number; nothing here confirms that a matching record
        /// exists.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"HeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HeroID
        {
            get { return _HeroID; }
            set { _HeroID = value; }
        }
        private int _Equip1;
        /// <summary>
        /// Equip1 to Equip4 take members 4 to 7 in order. Each is written even when 0, since
        /// IsRequired is set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Equip1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Equip1
        {
            get { return _Equip1; }
            set { _Equip1 = value; }
        }
        private int _Equip2;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Equip2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Equip2
        {
            get { return _Equip2; }
            set { _Equip2 = value; }
        }
        private int _Equip3;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Equip3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Equip3
        {
            get { return _Equip3; }
            set { _Equip3 = value; }
        }
        private int _Equip4;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Equip4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Equip4
        {
            get { return _Equip4; }
            set { _Equip4 = value; }
        }
        /// <summary>
        /// With a null extension object, unknown field numbers from input are not kept.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
    }
}
