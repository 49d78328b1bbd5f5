using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the BuffConfig table: its ID, its effect (a GameDefine.BATTLE_EFFECT_TYPE) and the
    /// effect's parameters ("a,b,..."), on tags 1 to 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BuffConfig")]
    public class BuffConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _BuffEffect;

        [ProtoMember(2, IsRequired = true, Name = @"BuffEffect", DataFormat = DataFormat.TwosComplement)]
        public int BuffEffect {
            get { return _BuffEffect; }
            set { _BuffEffect = value; }
        }
        private string _BuffParam;

        [ProtoMember(3, IsRequired = true, Name = @"BuffParam", DataFormat = DataFormat.Default)]
        public string BuffParam {
            get { return _BuffParam; }
            set { _BuffParam = value; }
        }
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
