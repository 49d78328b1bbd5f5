/*
 * Converts five config record types between objects and protobuf wire format through paired static
 * Write and Read methods on a partial TypeModel, plus a Write for a sound cue record. Each Write
 * rejects any runtime type other than the exact one, emits every field in ascending number order
 * with integers always present and null strings skipped, then appends stored unknown fields. Each
 * Read walks field headers until the end marker, creates the instance lazily on the first field,
 * dispatches by field number, and keeps unknown numbers as extension data. The two halves share no
 * state beyond the field numbering, which must be identical on both sides.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0: ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// A null obj fails at the GetType call with a NullReferenceException before anything is written,
  /// so callers must pass an instance. The record goes out as twenty fields numbered 1 to 20,
  /// fifteen varint integers and five length-prefixed strings, in the same order every time.
  /// </summary>
  private static void Write(tcgData.ChallengeQuestConfig obj, ProtoBuf.ProtoWriter writer) {
    // Only the exact type is accepted. A subclass instance throws here instead of being written
    // with fields that this method does not know about.
    if (((object)(obj.GetType())) != typeof(tcgData.ChallengeQuestConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ChallengeQuestConfig), obj.GetType());
    // Integer fields are always written, including zero. Only null strings are omitted. As a
    // worked example, the header for field 1 varint is (1 << 3) | 0 = 0x08, one byte. The value
    // 300 takes two bytes, 0xAC 0x02. A negative value such as -1 takes ten bytes, because
    // WriteInt32 sign-extends it to 64 bits.
    int id = obj.ID;
    // These field numbers and wire types define the stored format and must match the case labels
    // in Read. Renumbering or changing a type makes existing data read into the wrong properties
    // or fail to parse.
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    // With ID 5 the first two bytes on the wire are 0x08 0x05. Any value from 0 to 127 fits in the
    // single byte after the header.
    ProtoWriter.WriteInt32(id, writer);
    Int32 type = obj.Type;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
    ProtoWriter.WriteInt32(type, writer);
    // Condition, ConditionVar1, ConditionVar2 and ConditionNum take fields 3 to 6 back to back.
    // Each header is the field number shifted left by three: 0x18, 0x20, 0x28 and 0x30.
    Int32 condition = obj.Condition;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(condition, writer);
    Int32 conditionVar1 = obj.ConditionVar1;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
    ProtoWriter.WriteInt32(conditionVar1, writer);
    Int32 conditionVar2 = obj.ConditionVar2;
    ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
    ProtoWriter.WriteInt32(conditionVar2, writer);
    Int32 conditionNum = obj.ConditionNum;
    ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
    ProtoWriter.WriteInt32(conditionNum, writer);
    { string canFinishType = obj.canFinishType; if (canFinishType != null) {
    // The string header for field 7 is (7 << 3) | 2 = 0x3A. Every header for fields 1 through 15
    // fits in one byte.
    ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
    // WriteString emits a varint byte length followed by the UTF-8 bytes, so "ab" becomes 0x3A
    // 0x02 0x61 0x62. An empty but non-null string still writes the header and a zero length,
    // which keeps it distinct from null, for which nothing is written.
    ProtoWriter.WriteString(canFinishType, writer);
    }
    }
    { string name = obj.Name; if (name != null) {
    // A null Name produces no bytes. Reading the output back therefore leaves Name at whatever
    // value the target instance already had, which is not necessarily null.
    ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
    ProtoWriter.WriteString(name, writer);
    }
    }
    { string comment = obj.Comment; if (comment != null) {
    // Comment is field 9. Like Name and canFinishType it is skipped when null, so each of these
    // three strings may be absent on the wire independently.
    ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
    ProtoWriter.WriteString(comment, writer);
    }
    }
    // Treasure sits between the strings and the reward block. Its header is (10 << 3) = 0x50.
    Int32 treasure = obj.Treasure;
    ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
    ProtoWriter.WriteInt32(treasure, writer);
    // The four reward pairs fill fields 11 to 18 in a fixed pattern: reward n uses 9 + 2n and its
    // count uses 10 + 2n. So Reward1 is 11, RewardNum1 is 12, Reward4 is 17 and RewardNum4 is 18.
    // A fifth pair would need numbers above 20, since 19 and 20 are taken.
    Int32 reward1 = obj.Reward1;
    ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
    ProtoWriter.WriteInt32(reward1, writer);
    Int32 rewardNum1 = obj.RewardNum1;
    ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
    ProtoWriter.WriteInt32(rewardNum1, writer);
    Int32 reward2 = obj.Reward2;
    ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
    ProtoWriter.WriteInt32(reward2, writer);
    Int32 rewardNum2 = obj.RewardNum2;
    ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
    ProtoWriter.WriteInt32(rewardNum2, writer);
    Int32 reward3 = obj.Reward3;
    // From field 16 on, the header needs two bytes. Field 15 varint is (15 << 3) = 0x78, while
    // field 16 is 128, encoded as 0x80 0x01.
    ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
    ProtoWriter.WriteInt32(reward3, writer);
    Int32 rewardNum3 = obj.RewardNum3;
    ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
    ProtoWriter.WriteInt32(rewardNum3, writer);
    Int32 reward4 = obj.Reward4;
    ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
    ProtoWriter.WriteInt32(reward4, writer);
    Int32 rewardNum4 = obj.RewardNum4;
    ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
    ProtoWriter.WriteInt32(rewardNum4, writer);
    { string iconAtlas = obj.IconAtlas; if (iconAtlas != null) {
    // Field 19 with the string wire type gives (19 << 3) | 2 = 154. That needs two bytes, 0x9A
    // 0x01, before the length and text.
    ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
    ProtoWriter.WriteString(iconAtlas, writer);
    }
    }
    { string iconSprite = obj.IconSprite; if (iconSprite != null) {
    // IconSprite is the last known field. Its header is (20 << 3) | 2 = 162, written as 0xA2 0x01.
    ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
    ProtoWriter.WriteString(iconSprite, writer);
    }
    }
    // Unknown fields kept from an earlier read are written after all known fields. Their position
    // relative to the known fields can differ from the input, but their bytes are unchanged.
    ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// Returns the instance passed in, after merging the input into it, or a newly created one when
  /// obj is null. Input 0x08 0x05 0x10 0x02 sets ID to 5 and Type to 2, then the header read
  /// returns 0 and every other property keeps its prior value.
  /// </summary>
  private static tcgData.ChallengeQuestConfig Read(tcgData.ChallengeQuestConfig obj, ProtoBuf.ProtoReader reader) {
    int fieldNumber;
    // ReadFieldHeader returns 0 at the end of the message or stream, which ends the loop. Fields
    // may arrive in any order. When a field number repeats, the last value wins for these
    // single-value fields.
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
    // Every case repeats the null check because any field, including an unknown one, may be the
    // first in the stream. Whichever field comes first must create the instance.
    switch (fieldNumber) {
      case 1: {
        // The object is created only when the first field arrives. If the caller passes an
        // existing instance, fields are merged into it. Fields absent from the input keep that
        // instance's current values.
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          // The new instance is registered with the reader as soon as it exists, before its fields
          // are filled. This keeps the reader's object tracking in step with creation order.
          ProtoReader.NoteObject(created, reader);
        }
      // The value is read as a varint and narrowed to Int32. The field number must match the one
      // used in Write, or values land in the wrong property.
      obj.ID = (Int32)reader.ReadInt32();
      break;
      }
      case 2: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.Type = (Int32)reader.ReadInt32();
      break;
      }
      case 3: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.Condition = (Int32)reader.ReadInt32();
      break;
      }
      case 4: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.ConditionVar1 = (Int32)reader.ReadInt32();
      break;
      }
      case 5: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.ConditionVar2 = (Int32)reader.ReadInt32();
      break;
      }
      case 6: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.ConditionNum = (Int32)reader.ReadInt32();
      break;
      }
      case 7: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
        // Only a non-null result replaces the property, so this case never clears a string already
        // set on a passed-in instance.
        tcgData.ChallengeQuestConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.canFinishType = value; }
      break;
      }
      case 8: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
        tcgData.ChallengeQuestConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.Name = value; }
      break;
      }
      case 9: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
        tcgData.ChallengeQuestConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.Comment = value; }
      break;
      }
      case 10: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      // Treasure is read as an ordinary varint like the other integer fields. A value written as a
      // ten-byte negative varint comes back as the same negative Int32.
      obj.Treasure = (Int32)reader.ReadInt32();
      break;
      }
      case 11: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.Reward1 = (Int32)reader.ReadInt32();
      break;
      }
      case 12: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.RewardNum1 = (Int32)reader.ReadInt32();
      break;
      }
      case 13: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.Reward2 = (Int32)reader.ReadInt32();
      break;
      }
      case 14: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.RewardNum2 = (Int32)reader.ReadInt32();
      break;
      }
      case 15: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      // Field 15 is the last field with a one-byte header. Fields 16 to 20 below arrive with
      // two-byte headers, which ReadFieldHeader decodes the same way.
      obj.Reward3 = (Int32)reader.ReadInt32();
      break;
      }
      case 16: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.RewardNum3 = (Int32)reader.ReadInt32();
      break;
      }
      case 17: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.Reward4 = (Int32)reader.ReadInt32();
      break;
      }
      case 18: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.RewardNum4 = (Int32)reader.ReadInt32();
      break;
      }
      case 19: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
        tcgData.ChallengeQuestConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.IconAtlas = value; }
      break;
      }
      case 20: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
        tcgData.ChallengeQuestConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.IconSprite = value; }
      break;
      }
      // Any number not listed, such as 21 or anything larger, lands here along with its wire type
      // and payload.
      default: {
        if ((object)obj == null) {
          tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
          ProtoReader.NoteObject(created, reader);
        }
      // An unrecognised field number is stored on the object rather than skipped. A later Write
      // re-emits it, so data from a newer table layout survives a read and write round trip.
      reader.AppendExtensionData(obj);
      break;
      } } }
    // An empty message still yields a fresh instance, so this method never returns null.
    if ((object)obj == null) {
      tcgData.ChallengeQuestConfig created = (obj = new tcgData.ChallengeQuestConfig());
      ProtoReader.NoteObject(created, reader);
    }
    // When the caller passed an instance, this is that same reference.
    return obj;
  }
  /// <summary>
  /// As with the quest Write, a null obj throws at GetType. The chapter record uses sixteen fields,
  /// eleven integers and five strings, and has its own numbering: ID is field 1 as in the quest
  /// table, but every field after it differs.
  /// </summary>
  private static void Write(tcgData.ChapterConfig obj, ProtoBuf.ProtoWriter writer) {
    // As with the quest table, an instance of a derived type is rejected rather than written
    // partially.
    if (((object)(obj.GetType())) != typeof(tcgData.ChapterConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ChapterConfig), obj.GetType());
    int id = obj.ID;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    ProtoWriter.WriteInt32(id, writer);
    { string chapterName = obj.ChapterName; if (chapterName != null) {
    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
    ProtoWriter.WriteString(chapterName, writer);
    }
    }
    { string chapterNum = obj.ChapterNum; if (chapterNum != null) {
    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
    ProtoWriter.WriteString(chapterNum, writer);
    }
    }
    Int32 chapterIcon = obj.ChapterIcon;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
    ProtoWriter.WriteInt32(chapterIcon, writer);
    // The three reward pairs follow the pattern reward n at 3 + 2n and count at 4 + 2n. So Reward1
    // is 5, RewardNum1 is 6, Reward3 is 9 and RewardNum3 is 10.
    Int32 reward1 = obj.Reward1;
    ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
    ProtoWriter.WriteInt32(reward1, writer);
    Int32 rewardNum1 = obj.RewardNum1;
    ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
    ProtoWriter.WriteInt32(rewardNum1, writer);
    Int32 reward2 = obj.Reward2;
    ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
    ProtoWriter.WriteInt32(reward2, writer);
    Int32 rewardNum2 = obj.RewardNum2;
    ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
    ProtoWriter.WriteInt32(rewardNum2, writer);
    Int32 reward3 = obj.Reward3;
    ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
    ProtoWriter.WriteInt32(reward3, writer);
    Int32 rewardNum3 = obj.RewardNum3;
    ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
    ProtoWriter.WriteInt32(rewardNum3, writer);
    // Rewards here use fields 5 to 10, unlike the quest table's 11 to 18. Each type numbers its
    // own fields independently, so the numbers cannot be shared between the two tables.
    Int32 chapterBossId = obj.ChapterBossId;
    ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
    ProtoWriter.WriteInt32(chapterBossId, writer);
    Int32 storyIcon = obj.StoryIcon;
    ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
    ProtoWriter.WriteInt32(storyIcon, writer);
    Int32 unlockLv = obj.UnlockLv;
    ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
    ProtoWriter.WriteInt32(unlockLv, writer);
    { string wordAd1 = obj.Word_AD1; if (wordAd1 != null) {
    ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
    ProtoWriter.WriteString(wordAd1, writer);
    }
    }
    { string wordAd2 = obj.Word_AD2; if (wordAd2 != null) {
    ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
    ProtoWriter.WriteString(wordAd2, writer);
    }
    }
    { string wordAd3 = obj.Word_AD3; if (wordAd3 != null) {
    ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
    ProtoWriter.WriteString(wordAd3, writer);
    }
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// Same merge-or-create contract as the quest Read. A passed-in instance is filled and returned,
  /// a null input yields a new instance, and absent fields leave properties unchanged.
  /// </summary>
  private static tcgData.ChapterConfig Read(tcgData.ChapterConfig obj, ProtoBuf.ProtoReader reader) {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
    switch (fieldNumber) {
      case 1: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.ID = (Int32)reader.ReadInt32();
      break;
      }
      case 2: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
        // A non-null string replaces ChapterName. The same guard is repeated for ChapterNum and
        // the Word_AD strings below.
        tcgData.ChapterConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.ChapterName = value; }
      break;
      }
      case 3: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
        tcgData.ChapterConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.ChapterNum = value; }
      break;
      }
      case 4: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
      // ChapterIcon is an integer here, read as a varint. The quest table instead keeps its icons
      // as two strings in fields 19 and 20.
      obj.ChapterIcon = (Int32)reader.ReadInt32();
      break;
      }
      case 5: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.Reward1 = (Int32)reader.ReadInt32();
      break;
      }
      case 6: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.RewardNum1 = (Int32)reader.ReadInt32();
      break;
      }
      case 7: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.Reward2 = (Int32)reader.ReadInt32();
      break;
      }
      case 8: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.RewardNum2 = (Int32)reader.ReadInt32();
      break;
      }
      case 9: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.Reward3 = (Int32)reader.ReadInt32();
      break;
      }
      case 10: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.RewardNum3 = (Int32)reader.ReadInt32();
      break;
      }
      case 11: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.ChapterBossId = (Int32)reader.ReadInt32();
      break;
      }
      case 12: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.StoryIcon = (Int32)reader.ReadInt32();
      break;
      }
      case 13: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.UnlockLv = (Int32)reader.ReadInt32();
      break;
      }
      case 14: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
        tcgData.ChapterConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.Word_AD1 = value; }
      break;
      }
      case 15: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
        tcgData.ChapterConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.Word_AD2 = value; }
      break;
      }
      case 16: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
        tcgData.ChapterConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.Word_AD3 = value; }
      break;
      }
      // Numbers 17 and above fall here. They are retained on the object and re-emitted by the next
      // Write after field 16.
      default: {
        if ((object)obj == null) {
          tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
          ProtoReader.NoteObject(created, reader);
        }
      reader.AppendExtensionData(obj);
      break;
      } } }
    // An empty chapter message still produces a new instance, so the caller never receives null.
    if ((object)obj == null) {
      tcgData.ChapterConfig created = (obj = new tcgData.ChapterConfig());
      ProtoReader.NoteObject(created, reader);
    }
    return obj;
  }
  /// <summary>
  /// Both fields are optional strings and there is no integer. An instance with colorType and color
  /// both null and no extension data therefore writes zero bytes, and reading those zero bytes back
  /// gives a fresh instance through the fallback at the end of Read.
  /// </summary>
  private static void Write(tcgData.ContentColorConfig obj, ProtoBuf.ProtoWriter writer) {
    if (((object)(obj.GetType())) != typeof(tcgData.ContentColorConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ContentColorConfig), obj.GetType());
    { string colorType = obj.colorType; if (colorType != null) {
    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
    ProtoWriter.WriteString(colorType, writer);
    }
    }
    { string color = obj.color; if (color != null) {
    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
    ProtoWriter.WriteString(color, writer);
    }
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// There are two known fields: colorType is field 1 and color is field 2, both read through
  /// ReadString.
  /// </summary>
  private static tcgData.ContentColorConfig Read(tcgData.ContentColorConfig obj, ProtoBuf.ProtoReader reader) {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
    switch (fieldNumber) {
      case 1: {
        if ((object)obj == null) {
          tcgData.ContentColorConfig created = (obj = new tcgData.ContentColorConfig());
          ProtoReader.NoteObject(created, reader);
        }
        tcgData.ContentColorConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.colorType = value; }
      break;
      }
      case 2: {
        if ((object)obj == null) {
          tcgData.ContentColorConfig created = (obj = new tcgData.ContentColorConfig());
          ProtoReader.NoteObject(created, reader);
        }
        tcgData.ContentColorConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.color = value; }
      break;
      }
      default: {
        if ((object)obj == null) {
          tcgData.ContentColorConfig created = (obj = new tcgData.ContentColorConfig());
          ProtoReader.NoteObject(created, reader);
        }
      reader.AppendExtensionData(obj);
      break;
      } } }
    // Reading zero fields yields a ContentColorConfig with constructor defaults.
    if ((object)obj == null) {
      tcgData.ContentColorConfig created = (obj = new tcgData.ContentColorConfig());
      ProtoReader.NoteObject(created, reader);
    }
    return obj;
  }
  /// <summary>
  /// Emits at most two fields plus extension data: id as a field 1 varint, and text as a field 2
  /// string when text is not null.
  /// </summary>
  private static void Write(tcgData.ContentConfig obj, ProtoBuf.ProtoWriter writer) {
    if (((object)(obj.GetType())) != typeof(tcgData.ContentConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ContentConfig), obj.GetType());
    // The id is always written, even when zero, so a zero id is distinguishable from a record that
    // never had field 1.
    int id = obj.id;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    ProtoWriter.WriteInt32(id, writer);
    { string text = obj.text; if (text != null) {
    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
    ProtoWriter.WriteString(text, writer);
    }
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// Reads id and text into a new or passed-in ContentConfig, using the same lazy creation as the
  /// other readers.
  /// </summary>
  private static tcgData.ContentConfig Read(tcgData.ContentConfig obj, ProtoBuf.ProtoReader reader) {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
    switch (fieldNumber) {
      case 1: {
        if ((object)obj == null) {
          tcgData.ContentConfig created = (obj = new tcgData.ContentConfig());
          ProtoReader.NoteObject(created, reader);
        }
      // An id of -1, written as ten bytes, reads back as -1.
      obj.id = (Int32)reader.ReadInt32();
      break;
      }
      case 2: {
        if ((object)obj == null) {
          tcgData.ContentConfig created = (obj = new tcgData.ContentConfig());
          ProtoReader.NoteObject(created, reader);
        }
        tcgData.ContentConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.text = value; }
      break;
      }
      default: {
        if ((object)obj == null) {
          tcgData.ContentConfig created = (obj = new tcgData.ContentConfig());
          // An unknown field as the first field still forces creation, so the extension data has
          // an object to attach to.
          ProtoReader.NoteObject(created, reader);
        }
      // Extension data from an unknown field goes onto the instance. The next Write places it
      // after text.
      reader.AppendExtensionData(obj);
      break;
      } } }
    if ((object)obj == null) {
      tcgData.ContentConfig created = (obj = new tcgData.ContentConfig());
      ProtoReader.NoteObject(created, reader);
    }
    return obj;
  }
  /// <summary>
  /// Field 1 is the integer type and field 2 the string key. Read uses the same numbers and wire
  /// types, and the two must stay in step.
  /// </summary>
  private static void Write(tcgData.ContentKeyConfig obj, ProtoBuf.ProtoWriter writer) {
    if (((object)(obj.GetType())) != typeof(tcgData.ContentKeyConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ContentKeyConfig), obj.GetType());
    // The type field is written unconditionally. The key is written only when non-null.
    Int32 type = obj.type;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    ProtoWriter.WriteInt32(type, writer);
    { string key = obj.key; if (key != null) {
    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
    ProtoWriter.WriteString(key, writer);
    }
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }
  /// <summary>
  /// Same loop shape as the other readers. With input 0x08 0x03 only type is set, to 3, and key
  /// keeps its prior value.
  /// </summary>
  private static tcgData.ContentKeyConfig Read(tcgData.ContentKeyConfig obj, ProtoBuf.ProtoReader reader) {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
    switch (fieldNumber) {
      case 1: {
        if ((object)obj == null) {
          tcgData.ContentKeyConfig created = (obj = new tcgData.ContentKeyConfig());
          ProtoReader.NoteObject(created, reader);
        }
      obj.type = (Int32)reader.ReadInt32();
      break;
      }
      case 2: {
        if ((object)obj == null) {
          tcgData.ContentKeyConfig created = (obj = new tcgData.ContentKeyConfig());
          ProtoReader.NoteObject(created, reader);
        }
        tcgData.ContentKeyConfig target = obj;
        { string value = reader.ReadString(); if (value != null) target.key = value; }
      break;
      }
      default: {
        if ((object)obj == null) {
          tcgData.ContentKeyConfig created = (obj = new tcgData.ContentKeyConfig());
          ProtoReader.NoteObject(created, reader);
        }
      reader.AppendExtensionData(obj);
      break;
      } } }
    if ((object)obj == null) {
      tcgData.ContentKeyConfig created = (obj = new tcgData.ContentKeyConfig());
      ProtoReader.NoteObject(created, reader);
    }
    return obj;
  }
  /// <summary>
  /// Unlike the other records, ID here is a string sent as field 1 with wire type 2. It is
  /// therefore omitted when null rather than always written.
  /// </summary>
  private static void Write(tcgData.CVSound obj, ProtoBuf.ProtoWriter writer) {
    if (((object)(obj.GetType())) != typeof(tcgData.CVSound)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.CVSound), obj.GetType());
    { string id = obj.ID; if (id != null) {
    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
    ProtoWriter.WriteString(id, writer);
    }
    }
    { string path = obj.Path; if (path != null) {
    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
    ProtoWriter.WriteString(path, writer);
    }
    }
    // Timing values are written as varints even when zero. Negative values cost ten bytes each.
    Int32 delay = obj.delay;
    // The three timing fields take numbers 3, 4 and 5, with one-byte headers 0x18, 0x20 and 0x28.
    // A delay of 0 still costs two bytes, the header and 0x00.
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(delay, writer);
    Int32 start = obj.start;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
    ProtoWriter.WriteInt32(start, writer);
    Int32 end = obj.end;
    ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
    ProtoWriter.WriteInt32(end, writer);
    // Unknown fields captured on read go out last, after field 5.
    ProtoWriter.AppendExtensionData(obj, writer);
  }
}
