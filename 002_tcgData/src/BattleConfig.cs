/*
 * Describes one battle record of fourteen members, nine ints and five strings, which protobuf-net
 * fills by member number after building the object through the public constructor. Ints such as
 * PresetDeck, BossDeck and the two OpenTalk values are plain numbers that this class neither looks
 * up nor checks. The strings for names, music and icons are stored as given.
 */
using System;
using ProtoBuf;

namespace tcgData
{
    [System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleConfig")]
    public class BattleConfig : global::ProtoBuf.IExtensible
    {
        public BattleConfig() {}
        
        private int _ID;
        /// <summary>
        /// IsRequired forces ID onto the wire even at 0, as key 0x08 and value 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _BattleName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BattleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BattleName
        {
            get { return _BattleName; }
            set { _BattleName = value; }
        }
        private int _BossHide;
        /// <summary>
        /// BossHide is an int, not a bool, so any value is accepted and passed through unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BossHide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossHide
        {
            get { return _BossHide; }
            set { _BossHide = value; }
        }
        private string _BGM;
        /// <summary>
        /// BGM is held as text; the class does not load or check what it names.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"BGM", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BGM
        {
            get { return _BGM; }
            set { _BGM = value; }
        }
        private int _BattleResType;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"BattleResType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BattleResType
        {
            get { return _BattleResType; }
            set { _BattleResType = value; }
        }
        private int _OpenTalk_Player;
        /// <summary>
        /// OpenTalk_Player and OpenTalk_Enemy are separate ints at members 6 and 7, and the class
        /// stores them without any lookup.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"OpenTalk_Player", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OpenTalk_Player
        {
            get { return _OpenTalk_Player; }
            set { _OpenTalk_Player = value; }
        }
        private int _OpenTalk_Enemy;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"OpenTalk_Enemy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OpenTalk_Enemy
        {
            get { return _OpenTalk_Enemy; }
            set { _OpenTalk_Enemy = value; }
        }
        private int _BattleMode;
        /// <summary>
        /// BattleMode and BattleGridType are open ints, not enums, so any value passes through
        /// serialization unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BattleMode
        {
            get { return _BattleMode; }
            set { _BattleMode = value; }
        }
        private int _BattleGridType;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"BattleGridType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BattleGridType
        {
            get { return _BattleGridType; }
            set { _BattleGridType = value; }
        }
        private int _PresetDeck;
        /// <summary>
        /// PresetDeck and BossDeck are numbers only; a value of 0 is still written because
        /// IsRequired is set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"PresetDeck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PresetDeck
        {
            get { return _PresetDeck; }
            set { _PresetDeck = value; }
        }
        private int _BossDeck;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"BossDeck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossDeck
        {
            get { return _BossDeck; }
            set { _BossDeck = value; }
        }
        private string _BossName;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"BossName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BossName
        {
            get { return _BossName; }
            set { _BossName = value; }
        }
        private string _BossIcon;
        /// <summary>
        /// Members 12 to 14 are strings. The key for member 14 is (14 &lt;&lt; 3) | 2 = 114, which
        /// is still one byte since it is below 128.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"BossIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BossIcon
        {
            get { return _BossIcon; }
            set { _BossIcon = value; }
        }
        private string _UserHeadIcon;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"UserHeadIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string UserHeadIcon
        {
            get { return _UserHeadIcon; }
            set { _UserHeadIcon = value; }
        }
        /// <summary>
        /// With a null extension object, undeclared fields read from input are discarded rather
        /// than kept for re-serialization.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
    }
}
