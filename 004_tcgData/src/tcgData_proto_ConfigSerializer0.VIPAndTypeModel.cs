/*
 * Converts between protobuf wire data and the tcgData config classes by acting as a precompiled
 * protobuf-net TypeModel. The TypeModel base turns a CLR type into an integer key through
 * GetKeyImpl, which returns the type's position in knownTypes. It then hands that key to Serialize
 * or Deserialize, whose switches send it to the Write or Read overload for that one type. The
 * constructor fills knownTypes, and the array order must match the case numbers in both switches.
 * The VIPConfig reader decodes integer fields 1 to 18 and text fields 19 to 26, and keeps any
 * other field as extension data.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Builds or fills a VIPConfig from the reader's current message and returns it. If the caller
  /// passes an existing instance, the decoded fields are merged into it: fields absent from the
  /// stream keep their earlier values, and fields present overwrite them. If the caller passes
  /// null, an object is created on the first field, or at the end if the message had no fields. The
  /// returned object is then never null. Field numbers select the member, so fields can arrive in
  /// any order and the loop handles them the same way.
  /// </summary>
  private static global::tcgData.VIPConfig Read(global::tcgData.VIPConfig instance, global::ProtoBuf.ProtoReader source) {
    // Holds the field number of the header just read. It is assigned inside the loop condition, so
    // each pass works on a freshly read header.
    int field;
    // ReadFieldHeader reads the next field's header and returns its number. A result of zero or
    // less means this message has no more fields, which ends the loop. In that case control passes
    // to the final null check below. An empty message therefore leaves the loop at once and still
    // yields a new, empty VIPConfig.
    while ((field = source.ReadFieldHeader()) > 0) {
      // Dispatches on the wire field number rather than on position. For example, a header for
      // field 19 lands in the Vitality_Buy_Format branch even if it arrives before field 1.
      switch (field) {
        // Every branch starts with the same lazy creation. The object is only made once the first
        // field shows there is something to decode. After that, instance is no longer null, so
        // later fields write into the same object instead of replacing it.
        case 1: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  // Records the new object with the reader as soon as it exists and before any
                  // member is set. This order matters if later data in the stream refers back to
                  // this object through the reader's object tracking.
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 1 is read as a 32-bit integer and assigned directly. If the stream repeats
                // field 1, each occurrence overwrites the last, so the final value in the stream
                // wins.
                instance.ID = source.ReadInt32();
                // Skips the code after the switch and goes back to read the next header. Without
                // it, control would not reach the next ReadFieldHeader call for this field.
                continue;
        case 2: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 2 follows the same pattern: lazy creation, then an Int32 read that
                // overwrites any earlier value, including one already present on a passed-in
                // instance.
                instance.VipPoint = source.ReadInt32();
                continue;
        case 3: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Fields 3 to 10 come in pairs: RewardN is field 2N+1 and Reward_ItemN is field
                // 2N+2. For example, N=1 gives fields 3 and 4, and N=4 gives fields 9 and 10.
                instance.Reward1 = source.ReadInt32();
                continue;
        case 4: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Reward_Item1 is field 4, the second half of the first pair. Each member of a
                // pair is decoded on its own, so a stream may carry Reward1 without Reward_Item1
                // and the missing one keeps its prior value.
                instance.Reward_Item1 = source.ReadInt32();
                continue;
        case 5: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 5, the second pair's RewardN member, by the 2N+1 rule with N=2.
                instance.Reward2 = source.ReadInt32();
                continue;
        case 6: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                instance.Reward_Item2 = source.ReadInt32();
                continue;
        case 7: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 7, the third pair's RewardN member (2×3+1), read the same way as the
                // others.
                instance.Reward3 = source.ReadInt32();
                continue;
        case 8: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                instance.Reward_Item3 = source.ReadInt32();
                continue;
        case 9: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 9 opens the fourth and last reward pair (2×4+1). Its item partner, field
                // 10, follows below.
                instance.Reward4 = source.ReadInt32();
                continue;
        case 10: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                instance.Reward_Item4 = source.ReadInt32();
                continue;
        case 11: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Fields 11 to 18 are integer members, and each has a text partner exactly 8 field
                // numbers higher. Vitality_Buy is field 11 and Vitality_Buy_Format is field 19.
                // Stair_Chest is field 18 and Stair_Chest_Format is field 26.
                instance.Vitality_Buy = source.ReadInt32();
                continue;
        case 12: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 12. By the offset of 8, its text partner is Guild_Change_Format at field
                // 20.
                instance.Guild_Change = source.ReadInt32();
                continue;
        case 13: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 13, paired with Favor_Change_Format at field 21.
                instance.Favor_Change = source.ReadInt32();
                continue;
        case 14: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 14, paired with Draw_Soul_Format at field 22.
                instance.Draw_Soul = source.ReadInt32();
                continue;
        case 15: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 15, paired with Quest_Challenge_Format at field 23.
                instance.Quest_Challenge = source.ReadInt32();
                continue;
        case 16: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 16, paired with Stage_Refresh_Format at field 24.
                instance.Stage_Refresh = source.ReadInt32();
                continue;
        case 17: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 17, paired with Sign_Format at field 25.
                instance.Sign = source.ReadInt32();
                continue;
        case 18: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 18 is the last integer field. All field numbers from 19 up to 26 decode
                // strings instead.
                instance.Stair_Chest = source.ReadInt32();
                continue;
        case 19: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Copies instance into a local before the string read. The assignment below then
                // targets the object that existed when this field began.
                global::tcgData.VIPConfig vitalityBuyTarget = instance;
                // Reads field 19 as a length-prefixed string.
                string vitalityBuyFormat = source.ReadString();
                // Assigns only when the reader produced a non-null string. A null result leaves
                // Vitality_Buy_Format as it was, either its default or the value on a passed-in
                // instance, rather than clearing it.
                if (vitalityBuyFormat != null) {
                  vitalityBuyTarget.Vitality_Buy_Format = vitalityBuyFormat;
                }
                continue;
        case 20: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 20 uses the same target-local, read, then null-guarded assignment as field
                // 19.
                global::tcgData.VIPConfig guildChangeTarget = instance;
                string guildChangeFormat = source.ReadString();
                if (guildChangeFormat != null) {
                  // A null string from the reader leaves Guild_Change_Format unchanged, as in
                  // every text branch.
                  guildChangeTarget.Guild_Change_Format = guildChangeFormat;
                }
                continue;
        case 21: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 21 decodes Favor_Change_Format using the same guarded pattern.
                global::tcgData.VIPConfig favorChangeTarget = instance;
                string favorChangeFormat = source.ReadString();
                if (favorChangeFormat != null) {
                  favorChangeTarget.Favor_Change_Format = favorChangeFormat;
                }
                continue;
        case 22: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 22 decodes Draw_Soul_Format.
                global::tcgData.VIPConfig drawSoulTarget = instance;
                string drawSoulFormat = source.ReadString();
                if (drawSoulFormat != null) {
                  drawSoulTarget.Draw_Soul_Format = drawSoulFormat;
                }
                continue;
        case 23: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 23 decodes Quest_Challenge_Format.
                global::tcgData.VIPConfig questChallengeTarget = instance;
                string questChallengeFormat = source.ReadString();
                if (questChallengeFormat != null) {
                  questChallengeTarget.Quest_Challenge_Format = questChallengeFormat;
                }
                continue;
        case 24: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 24 decodes Stage_Refresh_Format.
                global::tcgData.VIPConfig stageRefreshTarget = instance;
                string stageRefreshFormat = source.ReadString();
                if (stageRefreshFormat != null) {
                  stageRefreshTarget.Stage_Refresh_Format = stageRefreshFormat;
                }
                continue;
        case 25: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 25 decodes Sign_Format.
                global::tcgData.VIPConfig signTarget = instance;
                string signFormat = source.ReadString();
                if (signFormat != null) {
                  signTarget.Sign_Format = signFormat;
                }
                continue;
        case 26: if (instance == null) {
                  global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                  ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                  instance = _tmp;
                }
                // Field 26 is the highest field number this reader names. Any number above it, or
                // any gap such as 0-free numbers beyond 26, goes to the default branch.
                global::tcgData.VIPConfig stairChestTarget = instance;
                string stairChestFormat = source.ReadString();
                if (stairChestFormat != null) {
                  stairChestTarget.Stair_Chest_Format = stairChestFormat;
                }
                continue;
        // Handles any field number other than 1 to 26. The object is still created first, so a
        // message made only of unknown fields yields a VIPConfig that carries them.
        default: if (instance == null) {
                   global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
                   ProtoBuf.ProtoReader.NoteObject(_tmp, source);
                   instance = _tmp;
                 }
                 // Hands the unrecognised field to the reader, which stores it with the instance
                 // as extension data instead of dropping it. This relies on VIPConfig accepting
                 // extension data, as protobuf-net requires for this call.
                 source.AppendExtensionData(instance);
                 continue;
      }
    }
    // Reached when the header loop ends. The object is still null here only if no field header was
    // read at all. For example, a zero-length message creates and registers an empty VIPConfig.
    if (instance == null) {
      global::tcgData.VIPConfig _tmp = new global::tcgData.VIPConfig();
      ProtoBuf.ProtoReader.NoteObject(_tmp, source);
      instance = _tmp;
    }
    // Returns either the caller's object, now updated, or the one created above. It is never null.
    return instance;
  }
  /// <summary>
  /// Maps a CLR type to the key that Serialize and Deserialize switch on. The key is the type's
  /// index in knownTypes, so ActivityClassConfig gives 0 and VIPConfig gives 101.
  /// </summary>
  protected override int GetKeyImpl(System.Type type) {
    // Array.IndexOf compares by equality and returns -1 for a type not in the array. A derived or
    // unrelated type therefore gets -1, not its base type's key.
    return System.Array.IndexOf(this.knownTypes, type);
  }
  /// <summary>
  /// Writes value to dest using the writer chosen by key. The key must come from GetKeyImpl for
  /// value's exact type. Otherwise the cast in the matching case fails, or, for an unmatched key,
  /// nothing is written.
  /// </summary>
  protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest) {
    // Case numbers here match the positions in knownTypes one for one. Inserting a type in the
    // array without renumbering these cases would send values to the wrong Write overload.
    switch(key) {
      // Any key without a case, including -1 from GetKeyImpl, exits without writing anything and
      // without raising an error.
      default: break;
      case(0): // global::tcgData.ActivityClassConfig
        // Casts to the concrete type so the compiler binds the matching Write overload. A value of
        // a different type throws InvalidCastException here.
        Write((global::tcgData.ActivityClassConfig)value, dest);
        break;
      case(1): // global::tcgData.ActivityConfig
        Write((global::tcgData.ActivityConfig)value, dest);
        break;
      case(2): // global::tcgData.ADConfig
        Write((global::tcgData.ADConfig)value, dest);
        break;
      case(3): // global::tcgData.ArenaHeroConfig
        Write((global::tcgData.ArenaHeroConfig)value, dest);
        break;
      case(4): // global::tcgData.ArenaPoolConfig
        Write((global::tcgData.ArenaPoolConfig)value, dest);
        break;
      case(5): // global::tcgData.AuraConfig
        Write((global::tcgData.AuraConfig)value, dest);
        break;
      case(6): // global::tcgData.Battel_WordConfig
        Write((global::tcgData.Battel_WordConfig)value, dest);
        break;
      case(7): // global::tcgData.BattleConfig
        Write((global::tcgData.BattleConfig)value, dest);
        break;
      case(8): // global::tcgData.BattleEntryConfig
        Write((global::tcgData.BattleEntryConfig)value, dest);
        break;
      case(9): // global::tcgData.BattleResourceConfig
        Write((global::tcgData.BattleResourceConfig)value, dest);
        break;
      case(10): // global::tcgData.BattleTeachConfig
        Write((global::tcgData.BattleTeachConfig)value, dest);
        break;
      case(11): // global::tcgData.BGMSound
        // Key 11, the twelfth entry of knownTypes. The pattern is the same as for every other key:
        // cast, then the matching Write.
        Write((global::tcgData.BGMSound)value, dest);
        break;
      case(12): // global::tcgData.BuffConfig
        Write((global::tcgData.BuffConfig)value, dest);
        break;
      case(13): // global::tcgData.BuyEliteStageConfig
        Write((global::tcgData.BuyEliteStageConfig)value, dest);
        break;
      case(14): // global::tcgData.BuyGoldConfig
        Write((global::tcgData.BuyGoldConfig)value, dest);
        break;
      case(15): // global::tcgData.BuyVitalityConfig
        Write((global::tcgData.BuyVitalityConfig)value, dest);
        break;
      case(16): // global::tcgData.CardConfig
        Write((global::tcgData.CardConfig)value, dest);
        break;
      case(17): // global::tcgData.CardReplace
        Write((global::tcgData.CardReplace)value, dest);
        break;
      case(18): // global::tcgData.ChallengeQuestConfig
        Write((global::tcgData.ChallengeQuestConfig)value, dest);
        break;
      case(19): // global::tcgData.ChapterConfig
        Write((global::tcgData.ChapterConfig)value, dest);
        break;
      case(20): // global::tcgData.ContentColorConfig
        Write((global::tcgData.ContentColorConfig)value, dest);
        break;
      case(21): // global::tcgData.ContentConfig
        Write((global::tcgData.ContentConfig)value, dest);
        break;
      case(22): // global::tcgData.ContentKeyConfig
        Write((global::tcgData.ContentKeyConfig)value, dest);
        break;
      case(23): // global::tcgData.CVSound
        Write((global::tcgData.CVSound)value, dest);
        break;
      case(24): // global::tcgData.DailyQuestConfig
        Write((global::tcgData.DailyQuestConfig)value, dest);
        break;
      case(25): // global::tcgData.DeckConfig
        Write((global::tcgData.DeckConfig)value, dest);
        break;
      case(26): // global::tcgData.DeckSystemRecommendConfig
        Write((global::tcgData.DeckSystemRecommendConfig)value, dest);
        break;
      case(27): // global::tcgData.DefaultSE_Config
        Write((global::tcgData.DefaultSE_Config)value, dest);
        break;
      case(28): // global::tcgData.DepositConfig
        Write((global::tcgData.DepositConfig)value, dest);
        break;
      case(29): // global::tcgData.DepositMonthConfig
        Write((global::tcgData.DepositMonthConfig)value, dest);
        break;
      case(30): // global::tcgData.DrawPackConfig
        Write((global::tcgData.DrawPackConfig)value, dest);
        break;
      case(31): // global::tcgData.DrawPoolConfig
        Write((global::tcgData.DrawPoolConfig)value, dest);
        break;
      case(32): // global::tcgData.DrawSoulPopular
        Write((global::tcgData.DrawSoulPopular)value, dest);
        break;
      case(33): // global::tcgData.EffectSE_Config
        Write((global::tcgData.EffectSE_Config)value, dest);
        break;
      case(34): // global::tcgData.ElementConfig
        Write((global::tcgData.ElementConfig)value, dest);
        break;
      case(35): // global::tcgData.EquipConfig
        Write((global::tcgData.EquipConfig)value, dest);
        break;
      case(36): // global::tcgData.ErrorConfig
        // Key 36. The case numbering has no gaps from 0 up to 101, mirroring the array.
        Write((global::tcgData.ErrorConfig)value, dest);
        break;
      case(37): // global::tcgData.EV_FunctionConfig
        Write((global::tcgData.EV_FunctionConfig)value, dest);
        break;
      case(38): // global::tcgData.EV_WordConfig
        Write((global::tcgData.EV_WordConfig)value, dest);
        break;
      case(39): // global::tcgData.FavorActionConfig
        Write((global::tcgData.FavorActionConfig)value, dest);
        break;
      case(40): // global::tcgData.FavorBattleConfig
        Write((global::tcgData.FavorBattleConfig)value, dest);
        break;
      case(41): // global::tcgData.FavorHeroConfig
        Write((global::tcgData.FavorHeroConfig)value, dest);
        break;
      case(42): // global::tcgData.FavorStoryConfig
        Write((global::tcgData.FavorStoryConfig)value, dest);
        break;
      case(43): // global::tcgData.FavorTalkConfig
        Write((global::tcgData.FavorTalkConfig)value, dest);
        break;
      case(44): // global::tcgData.FirstRmb
        Write((global::tcgData.FirstRmb)value, dest);
        break;
      case(45): // global::tcgData.FunctionUnlockConfig
        Write((global::tcgData.FunctionUnlockConfig)value, dest);
        break;
      case(46): // global::tcgData.GiantMonConfig
        Write((global::tcgData.GiantMonConfig)value, dest);
        break;
      case(47): // global::tcgData.GlobalConfig
        Write((global::tcgData.GlobalConfig)value, dest);
        break;
      case(48): // global::tcgData.GuildBossIdConfig
        Write((global::tcgData.GuildBossIdConfig)value, dest);
        break;
      case(49): // global::tcgData.GuildIconConfig
        Write((global::tcgData.GuildIconConfig)value, dest);
        break;
      case(50): // global::tcgData.GuildLevelConfig
        Write((global::tcgData.GuildLevelConfig)value, dest);
        break;
      case(51): // global::tcgData.GuildPveConfig
        Write((global::tcgData.GuildPveConfig)value, dest);
        break;
      case(52): // global::tcgData.GuildShopItemConfig
        Write((global::tcgData.GuildShopItemConfig)value, dest);
        break;
      case(53): // global::tcgData.HeroConfig
        Write((global::tcgData.HeroConfig)value, dest);
        break;
      case(54): // global::tcgData.HeroEquipConfig
        Write((global::tcgData.HeroEquipConfig)value, dest);
        break;
      case(55): // global::tcgData.HeroSkinConfig
        Write((global::tcgData.HeroSkinConfig)value, dest);
        break;
      case(56): // global::tcgData.ItemConfig
        Write((global::tcgData.ItemConfig)value, dest);
        break;
      case(57): // global::tcgData.KeywordConfig
        Write((global::tcgData.KeywordConfig)value, dest);
        break;
      case(58): // global::tcgData.LevelConfig
        Write((global::tcgData.LevelConfig)value, dest);
        break;
      case(59): // global::tcgData.LevelTexture
        Write((global::tcgData.LevelTexture)value, dest);
        break;
      case(60): // global::tcgData.LimitShopItemConfig
        Write((global::tcgData.LimitShopItemConfig)value, dest);
        break;
      case(61): // global::tcgData.LvRewardConfig
        Write((global::tcgData.LvRewardConfig)value, dest);
        break;
      case(62): // global::tcgData.MailRewardConfig
        Write((global::tcgData.MailRewardConfig)value, dest);
        break;
      case(63): // global::tcgData.MainQuestConfig
        Write((global::tcgData.MainQuestConfig)value, dest);
        break;
      case(64): // global::tcgData.MatchingConfig
        Write((global::tcgData.MatchingConfig)value, dest);
        break;
      case(65): // global::tcgData.MessageConfig
        Write((global::tcgData.MessageConfig)value, dest);
        break;
      case(66): // global::tcgData.Misc
        // Key 66 is cast to Misc and written.
        Write((global::tcgData.Misc)value, dest);
        break;
      case(67): // global::tcgData.MonthSignInConfig
        Write((global::tcgData.MonthSignInConfig)value, dest);
        break;
      case(68): // global::tcgData.MonthSignInExtraConfig
        Write((global::tcgData.MonthSignInExtraConfig)value, dest);
        break;
      case(69): // global::tcgData.MuiltiPointConfig
        Write((global::tcgData.MuiltiPointConfig)value, dest);
        break;
      case(70): // global::tcgData.MultiLanguageConfig
        Write((global::tcgData.MultiLanguageConfig)value, dest);
        break;
      case(71): // global::tcgData.MultiRefreshConfig
        Write((global::tcgData.MultiRefreshConfig)value, dest);
        break;
      case(72): // global::tcgData.MultiShopConfig
        Write((global::tcgData.MultiShopConfig)value, dest);
        break;
      case(73): // global::tcgData.PlayerIconConfig
        Write((global::tcgData.PlayerIconConfig)value, dest);
        break;
      case(74): // global::tcgData.RaceConfig
        Write((global::tcgData.RaceConfig)value, dest);
        break;
      case(75): // global::tcgData.RandomNameListConfig
        Write((global::tcgData.RandomNameListConfig)value, dest);
        break;
      case(76): // global::tcgData.RecipeConfig
        Write((global::tcgData.RecipeConfig)value, dest);
        break;
      case(77): // global::tcgData.Sample
        Write((global::tcgData.Sample)value, dest);
        break;
      case(78): // global::tcgData.ServerConfig
        Write((global::tcgData.ServerConfig)value, dest);
        break;
      case(79): // global::tcgData.SevenDepositConfig
        Write((global::tcgData.SevenDepositConfig)value, dest);
        break;
      case(80): // global::tcgData.SevenLoginConfig
        Write((global::tcgData.SevenLoginConfig)value, dest);
        break;
      case(81): // global::tcgData.SE_Config
        Write((global::tcgData.SE_Config)value, dest);
        break;
      case(82): // global::tcgData.SFXSound
        Write((global::tcgData.SFXSound)value, dest);
        break;
      case(83): // global::tcgData.ShieldSymbolConfig
        Write((global::tcgData.ShieldSymbolConfig)value, dest);
        break;
      case(84): // global::tcgData.ShieldWordConfig
        Write((global::tcgData.ShieldWordConfig)value, dest);
        break;
      case(85): // global::tcgData.ShopCardConfig
        Write((global::tcgData.ShopCardConfig)value, dest);
        break;
      case(86): // global::tcgData.ShopHeroConfig
        Write((global::tcgData.ShopHeroConfig)value, dest);
        break;
      case(87): // global::tcgData.ShopItemConfig
        Write((global::tcgData.ShopItemConfig)value, dest);
        break;
      case(88): // global::tcgData.ShopTabNameConfig
        Write((global::tcgData.ShopTabNameConfig)value, dest);
        break;
      case(89): // global::tcgData.StageBuyConfig
        Write((global::tcgData.StageBuyConfig)value, dest);
        break;
      case(90): // global::tcgData.StageRewardConfig
        Write((global::tcgData.StageRewardConfig)value, dest);
        break;
      case(91): // global::tcgData.StairConfig
        Write((global::tcgData.StairConfig)value, dest);
        break;
      case(92): // global::tcgData.StairRefreshConfig
        Write((global::tcgData.StairRefreshConfig)value, dest);
        break;
      case(93): // global::tcgData.StairShopConfig
        Write((global::tcgData.StairShopConfig)value, dest);
        break;
      case(94): // global::tcgData.StoryConfig
        Write((global::tcgData.StoryConfig)value, dest);
        break;
      case(95): // global::tcgData.StoryOptionsConfig
        Write((global::tcgData.StoryOptionsConfig)value, dest);
        break;
      case(96): // global::tcgData.StoryRoleConfig
        Write((global::tcgData.StoryRoleConfig)value, dest);
        break;
      case(97): // global::tcgData.StoryScriptConfig
        Write((global::tcgData.StoryScriptConfig)value, dest);
        break;
      case(98): // global::tcgData.TeachConfig
        Write((global::tcgData.TeachConfig)value, dest);
        break;
      case(99): // global::tcgData.UserConditionConfig
        Write((global::tcgData.UserConditionConfig)value, dest);
        break;
      case(100): // global::tcgData.UXSound
        Write((global::tcgData.UXSound)value, dest);
        break;
      case(101): // global::tcgData.VIPConfig
        // Key 101 is the last entry. The VIPConfig data that this Write overload emits is read
        // back by the Read method at the top of this file.
        Write((global::tcgData.VIPConfig)value, dest);
        break;
    }}
  /// <summary>
  /// Reads one object of the type selected by key from source and returns it. value is the existing
  /// object to merge into, or null. The result is returned as object, so the caller casts it back.
  /// </summary>
  protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source) {
    // As in Serialize, each case number is the index of its type in knownTypes, and the two
    // switches must stay in the same order.
    switch(key) {
      // An unknown key, such as -1, returns null without reading from source.
      default: return null;
      case(0): // global::tcgData.ActivityClassConfig
        // Casts value so overload resolution picks the Read for this type. For reference types a
        // null value passes through the cast, and Read then decides whether to create a new
        // object.
        return Read((global::tcgData.ActivityClassConfig)value, source);
      case(1): // global::tcgData.ActivityConfig
        return Read((global::tcgData.ActivityConfig)value, source);
      case(2): // global::tcgData.ADConfig
        return Read((global::tcgData.ADConfig)value, source);
      case(3): // global::tcgData.ArenaHeroConfig
        return Read((global::tcgData.ArenaHeroConfig)value, source);
      case(4): // global::tcgData.ArenaPoolConfig
        return Read((global::tcgData.ArenaPoolConfig)value, source);
      case(5): // global::tcgData.AuraConfig
        return Read((global::tcgData.AuraConfig)value, source);
      case(6): // global::tcgData.Battel_WordConfig
        return Read((global::tcgData.Battel_WordConfig)value, source);
      case(7): // global::tcgData.BattleConfig
        return Read((global::tcgData.BattleConfig)value, source);
      case(8): // global::tcgData.BattleEntryConfig
        return Read((global::tcgData.BattleEntryConfig)value, source);
      case(9): // global::tcgData.BattleResourceConfig
        return Read((global::tcgData.BattleResourceConfig)value, source);
      case(10): // global::tcgData.BattleTeachConfig
        return Read((global::tcgData.BattleTeachConfig)value, source);
      case(11): // global::tcgData.BGMSound
        return Read((global::tcgData.BGMSound)value, source);
      case(12): // global::tcgData.BuffConfig
        return Read((global::tcgData.BuffConfig)value, source);
      case(13): // global::tcgData.BuyEliteStageConfig
        return Read((global::tcgData.BuyEliteStageConfig)value, source);
      case(14): // global::tcgData.BuyGoldConfig
        return Read((global::tcgData.BuyGoldConfig)value, source);
      case(15): // global::tcgData.BuyVitalityConfig
        return Read((global::tcgData.BuyVitalityConfig)value, source);
      case(16): // global::tcgData.CardConfig
        return Read((global::tcgData.CardConfig)value, source);
      case(17): // global::tcgData.CardReplace
        return Read((global::tcgData.CardReplace)value, source);
      case(18): // global::tcgData.ChallengeQuestConfig
        return Read((global::tcgData.ChallengeQuestConfig)value, source);
      case(19): // global::tcgData.ChapterConfig
        return Read((global::tcgData.ChapterConfig)value, source);
      case(20): // global::tcgData.ContentColorConfig
        return Read((global::tcgData.ContentColorConfig)value, source);
      case(21): // global::tcgData.ContentConfig
        return Read((global::tcgData.ContentConfig)value, source);
      case(22): // global::tcgData.ContentKeyConfig
        return Read((global::tcgData.ContentKeyConfig)value, source);
      case(23): // global::tcgData.CVSound
        return Read((global::tcgData.CVSound)value, source);
      case(24): // global::tcgData.DailyQuestConfig
        return Read((global::tcgData.DailyQuestConfig)value, source);
      case(25): // global::tcgData.DeckConfig
        return Read((global::tcgData.DeckConfig)value, source);
      case(26): // global::tcgData.DeckSystemRecommendConfig
        return Read((global::tcgData.DeckSystemRecommendConfig)value, source);
      case(27): // global::tcgData.DefaultSE_Config
        // Key 27 reads DefaultSE_Config, following the same cast-and-read pattern as the other
        // keys.
        return Read((global::tcgData.DefaultSE_Config)value, source);
      case(28): // global::tcgData.DepositConfig
        return Read((global::tcgData.DepositConfig)value, source);
      case(29): // global::tcgData.DepositMonthConfig
        return Read((global::tcgData.DepositMonthConfig)value, source);
      case(30): // global::tcgData.DrawPackConfig
        return Read((global::tcgData.DrawPackConfig)value, source);
      case(31): // global::tcgData.DrawPoolConfig
        return Read((global::tcgData.DrawPoolConfig)value, source);
      case(32): // global::tcgData.DrawSoulPopular
        return Read((global::tcgData.DrawSoulPopular)value, source);
      case(33): // global::tcgData.EffectSE_Config
        return Read((global::tcgData.EffectSE_Config)value, source);
      case(34): // global::tcgData.ElementConfig
        return Read((global::tcgData.ElementConfig)value, source);
      case(35): // global::tcgData.EquipConfig
        return Read((global::tcgData.EquipConfig)value, source);
      case(36): // global::tcgData.ErrorConfig
        return Read((global::tcgData.ErrorConfig)value, source);
      case(37): // global::tcgData.EV_FunctionConfig
        return Read((global::tcgData.EV_FunctionConfig)value, source);
      case(38): // global::tcgData.EV_WordConfig
        return Read((global::tcgData.EV_WordConfig)value, source);
      case(39): // global::tcgData.FavorActionConfig
        return Read((global::tcgData.FavorActionConfig)value, source);
      case(40): // global::tcgData.FavorBattleConfig
        return Read((global::tcgData.FavorBattleConfig)value, source);
      case(41): // global::tcgData.FavorHeroConfig
        return Read((global::tcgData.FavorHeroConfig)value, source);
      case(42): // global::tcgData.FavorStoryConfig
        return Read((global::tcgData.FavorStoryConfig)value, source);
      case(43): // global::tcgData.FavorTalkConfig
        return Read((global::tcgData.FavorTalkConfig)value, source);
      case(44): // global::tcgData.FirstRmb
        return Read((global::tcgData.FirstRmb)value, source);
      case(45): // global::tcgData.FunctionUnlockConfig
        return Read((global::tcgData.FunctionUnlockConfig)value, source);
      case(46): // global::tcgData.GiantMonConfig
        return Read((global::tcgData.GiantMonConfig)value, source);
      case(47): // global::tcgData.GlobalConfig
        return Read((global::tcgData.GlobalConfig)value, source);
      case(48): // global::tcgData.GuildBossIdConfig
        return Read((global::tcgData.GuildBossIdConfig)value, source);
      case(49): // global::tcgData.GuildIconConfig
        return Read((global::tcgData.GuildIconConfig)value, source);
      case(50): // global::tcgData.GuildLevelConfig
        return Read((global::tcgData.GuildLevelConfig)value, source);
      case(51): // global::tcgData.GuildPveConfig
        return Read((global::tcgData.GuildPveConfig)value, source);
      case(52): // global::tcgData.GuildShopItemConfig
        return Read((global::tcgData.GuildShopItemConfig)value, source);
      case(53): // global::tcgData.HeroConfig
        return Read((global::tcgData.HeroConfig)value, source);
      case(54): // global::tcgData.HeroEquipConfig
        return Read((global::tcgData.HeroEquipConfig)value, source);
      case(55): // global::tcgData.HeroSkinConfig
        return Read((global::tcgData.HeroSkinConfig)value, source);
      case(56): // global::tcgData.ItemConfig
        return Read((global::tcgData.ItemConfig)value, source);
      case(57): // global::tcgData.KeywordConfig
        return Read((global::tcgData.KeywordConfig)value, source);
      case(58): // global::tcgData.LevelConfig
        return Read((global::tcgData.LevelConfig)value, source);
      case(59): // global::tcgData.LevelTexture
        return Read((global::tcgData.LevelTexture)value, source);
      case(60): // global::tcgData.LimitShopItemConfig
        return Read((global::tcgData.LimitShopItemConfig)value, source);
      case(61): // global::tcgData.LvRewardConfig
        return Read((global::tcgData.LvRewardConfig)value, source);
      case(62): // global::tcgData.MailRewardConfig
        return Read((global::tcgData.MailRewardConfig)value, source);
      case(63): // global::tcgData.MainQuestConfig
        return Read((global::tcgData.MainQuestConfig)value, source);
      case(64): // global::tcgData.MatchingConfig
        return Read((global::tcgData.MatchingConfig)value, source);
      case(65): // global::tcgData.MessageConfig
        return Read((global::tcgData.MessageConfig)value, source);
      case(66): // global::tcgData.Misc
        // Key 66 reads Misc.
        return Read((global::tcgData.Misc)value, source);
      case(67): // global::tcgData.MonthSignInConfig
        return Read((global::tcgData.MonthSignInConfig)value, source);
      case(68): // global::tcgData.MonthSignInExtraConfig
        return Read((global::tcgData.MonthSignInExtraConfig)value, source);
      case(69): // global::tcgData.MuiltiPointConfig
        return Read((global::tcgData.MuiltiPointConfig)value, source);
      case(70): // global::tcgData.MultiLanguageConfig
        return Read((global::tcgData.MultiLanguageConfig)value, source);
      case(71): // global::tcgData.MultiRefreshConfig
        return Read((global::tcgData.MultiRefreshConfig)value, source);
      case(72): // global::tcgData.MultiShopConfig
        return Read((global::tcgData.MultiShopConfig)value, source);
      case(73): // global::tcgData.PlayerIconConfig
        return Read((global::tcgData.PlayerIconConfig)value, source);
      case(74): // global::tcgData.RaceConfig
        return Read((global::tcgData.RaceConfig)value, source);
      case(75): // global::tcgData.RandomNameListConfig
        return Read((global::tcgData.RandomNameListConfig)value, source);
      case(76): // global::tcgData.RecipeConfig
        return Read((global::tcgData.RecipeConfig)value, source);
      case(77): // global::tcgData.Sample
        return Read((global::tcgData.Sample)value, source);
      case(78): // global::tcgData.ServerConfig
        return Read((global::tcgData.ServerConfig)value, source);
      case(79): // global::tcgData.SevenDepositConfig
        return Read((global::tcgData.SevenDepositConfig)value, source);
      case(80): // global::tcgData.SevenLoginConfig
        return Read((global::tcgData.SevenLoginConfig)value, source);
      case(81): // global::tcgData.SE_Config
        return Read((global::tcgData.SE_Config)value, source);
      case(82): // global::tcgData.SFXSound
        return Read((global::tcgData.SFXSound)value, source);
      case(83): // global::tcgData.ShieldSymbolConfig
        return Read((global::tcgData.ShieldSymbolConfig)value, source);
      case(84): // global::tcgData.ShieldWordConfig
        return Read((global::tcgData.ShieldWordConfig)value, source);
      case(85): // global::tcgData.ShopCardConfig
        return Read((global::tcgData.ShopCardConfig)value, source);
      case(86): // global::tcgData.ShopHeroConfig
        return Read((global::tcgData.ShopHeroConfig)value, source);
      case(87): // global::tcgData.ShopItemConfig
        return Read((global::tcgData.ShopItemConfig)value, source);
      case(88): // global::tcgData.ShopTabNameConfig
        return Read((global::tcgData.ShopTabNameConfig)value, source);
      case(89): // global::tcgData.StageBuyConfig
        return Read((global::tcgData.StageBuyConfig)value, source);
      case(90): // global::tcgData.StageRewardConfig
        return Read((global::tcgData.StageRewardConfig)value, source);
      case(91): // global::tcgData.StairConfig
        return Read((global::tcgData.StairConfig)value, source);
      case(92): // global::tcgData.StairRefreshConfig
        return Read((global::tcgData.StairRefreshConfig)value, source);
      case(93): // global::tcgData.StairShopConfig
        return Read((global::tcgData.StairShopConfig)value, source);
      case(94): // global::tcgData.StoryConfig
        return Read((global::tcgData.StoryConfig)value, source);
      case(95): // global::tcgData.StoryOptionsConfig
        return Read((global::tcgData.StoryOptionsConfig)value, source);
      case(96): // global::tcgData.StoryRoleConfig
        return Read((global::tcgData.StoryRoleConfig)value, source);
      case(97): // global::tcgData.StoryScriptConfig
        return Read((global::tcgData.StoryScriptConfig)value, source);
      case(98): // global::tcgData.TeachConfig
        return Read((global::tcgData.TeachConfig)value, source);
      case(99): // global::tcgData.UserConditionConfig
        return Read((global::tcgData.UserConditionConfig)value, source);
      case(100): // global::tcgData.UXSound
        return Read((global::tcgData.UXSound)value, source);
      case(101): // global::tcgData.VIPConfig
        // Key 101 routes to the VIPConfig Read above. A null value there yields a new object, and
        // a non-null one is merged into and returned.
        return Read((global::tcgData.VIPConfig)value, source);
    }}
  /// <summary>
  /// Fills knownTypes. Any key lookup through GetKeyImpl depends on this array.
  /// </summary>
  public tcgData_proto_ConfigSerializer0() {
    // Array order defines the keys. The first entry is key 0 and VIPConfig, the last entry, is key
    // 101, matching the highest case in both switches. Moving, adding or removing an entry shifts
    // every later key, so Serialize and Deserialize must be renumbered to match.
    this.knownTypes = new System.Type[] {
      typeof(global::tcgData.ActivityClassConfig),
      typeof(global::tcgData.ActivityConfig),
      typeof(global::tcgData.ADConfig),
      typeof(global::tcgData.ArenaHeroConfig),
      typeof(global::tcgData.ArenaPoolConfig),
      typeof(global::tcgData.AuraConfig),
      typeof(global::tcgData.Battel_WordConfig),
      typeof(global::tcgData.BattleConfig),
      typeof(global::tcgData.BattleEntryConfig),
      typeof(global::tcgData.BattleResourceConfig),
      typeof(global::tcgData.BattleTeachConfig),
      typeof(global::tcgData.BGMSound),
      typeof(global::tcgData.BuffConfig),
      typeof(global::tcgData.BuyEliteStageConfig),
      typeof(global::tcgData.BuyGoldConfig),
      typeof(global::tcgData.BuyVitalityConfig),
      typeof(global::tcgData.CardConfig),
      typeof(global::tcgData.CardReplace),
      typeof(global::tcgData.ChallengeQuestConfig),
      typeof(global::tcgData.ChapterConfig),
      typeof(global::tcgData.ContentColorConfig),
      typeof(global::tcgData.ContentConfig),
      typeof(global::tcgData.ContentKeyConfig),
      typeof(global::tcgData.CVSound),
      typeof(global::tcgData.DailyQuestConfig),
      typeof(global::tcgData.DeckConfig),
      typeof(global::tcgData.DeckSystemRecommendConfig),
      typeof(global::tcgData.DefaultSE_Config),
      typeof(global::tcgData.DepositConfig),
      typeof(global::tcgData.DepositMonthConfig),
      typeof(global::tcgData.DrawPackConfig),
      typeof(global::tcgData.DrawPoolConfig),
      typeof(global::tcgData.DrawSoulPopular),
      typeof(global::tcgData.EffectSE_Config),
      typeof(global::tcgData.ElementConfig),
      typeof(global::tcgData.EquipConfig),
      typeof(global::tcgData.ErrorConfig),
      typeof(global::tcgData.EV_FunctionConfig),
      typeof(global::tcgData.EV_WordConfig),
      typeof(global::tcgData.FavorActionConfig),
      typeof(global::tcgData.FavorBattleConfig),
      typeof(global::tcgData.FavorHeroConfig),
      typeof(global::tcgData.FavorStoryConfig),
      typeof(global::tcgData.FavorTalkConfig),
      typeof(global::tcgData.FirstRmb),
      typeof(global::tcgData.FunctionUnlockConfig),
      typeof(global::tcgData.GiantMonConfig),
      typeof(global::tcgData.GlobalConfig),
      typeof(global::tcgData.GuildBossIdConfig),
      typeof(global::tcgData.GuildIconConfig),
      typeof(global::tcgData.GuildLevelConfig),
      typeof(global::tcgData.GuildPveConfig),
      typeof(global::tcgData.GuildShopItemConfig),
      typeof(global::tcgData.HeroConfig),
      typeof(global::tcgData.HeroEquipConfig),
      typeof(global::tcgData.HeroSkinConfig),
      typeof(global::tcgData.ItemConfig),
      typeof(global::tcgData.KeywordConfig),
      typeof(global::tcgData.LevelConfig),
      typeof(global::tcgData.LevelTexture),
      typeof(global::tcgData.LimitShopItemConfig),
      typeof(global::tcgData.LvRewardConfig),
      typeof(global::tcgData.MailRewardConfig),
      typeof(global::tcgData.MainQuestConfig),
      typeof(global::tcgData.MatchingConfig),
      typeof(global::tcgData.MessageConfig),
      typeof(global::tcgData.Misc),
      typeof(global::tcgData.MonthSignInConfig),
      typeof(global::tcgData.MonthSignInExtraConfig),
      typeof(global::tcgData.MuiltiPointConfig),
      typeof(global::tcgData.MultiLanguageConfig),
      typeof(global::tcgData.MultiRefreshConfig),
      typeof(global::tcgData.MultiShopConfig),
      typeof(global::tcgData.PlayerIconConfig),
      typeof(global::tcgData.RaceConfig),
      typeof(global::tcgData.RandomNameListConfig),
      typeof(global::tcgData.RecipeConfig),
      typeof(global::tcgData.Sample),
      typeof(global::tcgData.ServerConfig),
      typeof(global::tcgData.SevenDepositConfig),
      typeof(global::tcgData.SevenLoginConfig),
      typeof(global::tcgData.SE_Config),
      typeof(global::tcgData.SFXSound),
      typeof(global::tcgData.ShieldSymbolConfig),
      typeof(global::tcgData.ShieldWordConfig),
      typeof(global::tcgData.ShopCardConfig),
      typeof(global::tcgData.ShopHeroConfig),
      typeof(global::tcgData.ShopItemConfig),
      typeof(global::tcgData.ShopTabNameConfig),
      typeof(global::tcgData.StageBuyConfig),
      typeof(global::tcgData.StageRewardConfig),
      typeof(global::tcgData.StairConfig),
      typeof(global::tcgData.StairRefreshConfig),
      typeof(global::tcgData.StairShopConfig),
      typeof(global::tcgData.StoryConfig),
      typeof(global::tcgData.StoryOptionsConfig),
      typeof(global::tcgData.StoryRoleConfig),
      typeof(global::tcgData.StoryScriptConfig),
      typeof(global::tcgData.TeachConfig),
      typeof(global::tcgData.UserConditionConfig),
      typeof(global::tcgData.UXSound),
      typeof(global::tcgData.VIPConfig)
    };
  }
}
