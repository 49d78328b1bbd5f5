/*
 * Carries one GiantMonConfig row through protobuf-net, with strings and ints interleaved by tag.
 * Reading calls the setter for each recognized tag, writing calls the getters, and both go
 * straight to the backing fields. Any tag the contract does not declare is held in extensionObject
 * so it can be written out again.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the GiantMonConfig table, 6 ints and 2 strings on tags 1 to 8. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GiantMonConfig")]
    public class GiantMonConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _BuffID;

        [ProtoMember(2, IsRequired = true, Name = @"BuffID", DataFormat = DataFormat.TwosComplement)]
        public int BuffID {
            get { return _BuffID; }
            set { _BuffID = value; }
        }
        /// <summary>
        /// IsBlur and IsShowAtkDef are plain ints, not bools, so any value, such as 2 or -1, is
        /// stored and written as is. The class gives none of these values a special meaning.
        /// </summary>
        private int _IsBlur;

        [ProtoMember(3, IsRequired = true, Name = @"IsBlur", DataFormat = DataFormat.TwosComplement)]
        public int IsBlur {
            get { return _IsBlur; }
            set { _IsBlur = value; }
        }
        private int _IsShowAtkDef;

        [ProtoMember(4, IsRequired = true, Name = @"IsShowAtkDef", DataFormat = DataFormat.TwosComplement)]
        public int IsShowAtkDef {
            get { return _IsShowAtkDef; }
            set { _IsShowAtkDef = value; }
        }
        private string _AniName1;

        /// <summary>
        /// AniName1 pairs with EffectID1, and AniName2 with EffectID2, only by their numbering; the
        /// class keeps no link between them and starts both names at null.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"AniName1", DataFormat = DataFormat.Default)]
        public string AniName1 {
            get { return _AniName1; }
            set { _AniName1 = value; }
        }
        private int _EffectID1;

        [ProtoMember(6, IsRequired = true, Name = @"EffectID1", DataFormat = DataFormat.TwosComplement)]
        public int EffectID1 {
            get { return _EffectID1; }
            set { _EffectID1 = value; }
        }
        private string _AniName2;

        [ProtoMember(7, IsRequired = true, Name = @"AniName2", DataFormat = DataFormat.Default)]
        public string AniName2 {
            get { return _AniName2; }
            set { _AniName2 = value; }
        }
        private int _EffectID2;

        [ProtoMember(8, IsRequired = true, Name = @"EffectID2", DataFormat = DataFormat.TwosComplement)]
        public int EffectID2 {
            get { return _EffectID2; }
            set { _EffectID2 = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The ref lets the helper store a newly created extension object in the field, so
            // later calls get the same one.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
