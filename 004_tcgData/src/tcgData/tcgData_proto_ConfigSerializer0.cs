/*
 * Serializes and deserializes several table-style config records with protobuf-net's low-level
 * ProtoWriter and ProtoReader, using one Write and Read pair per record type inside a partial
 * TypeModel. Each Write emits a fixed field number and wire type per property in ascending order.
 * Integers are always written, null strings are skipped, and any extension data kept from an
 * earlier read is appended at the end. Each Read loops over incoming field headers, creates the
 * target instance on first need and assigns the matching property. Unrecognised fields are kept as
 * extension data so they survive a later Write. The field numbers in a Write and its Read must
 * stay identical, or values land in the wrong property or end up as extension data.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using tcgData;

  public sealed partial class tcgData_proto_ConfigSerializer0 : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes an EffectSE_Config as fields 1 to 18, with integer IDs as varints and the END strings
    /// as length-delimited fields. Integers are written even when zero, so a decoded record carries
    /// every integer field. Null strings are left out, and the Read then keeps the instance's
    /// existing value for them.
    /// </summary>
    private static void Write(tcgData.EffectSE_Config obj, global::ProtoBuf.ProtoWriter writer) {
      // Only the exact type is accepted, and a subclass instance throws here. This routine knows
      // only this type's fields, and the Read rebuilds a plain EffectSE_Config, so a subclass
      // would not survive the round trip.
      if (obj.GetType() != typeof(tcgData.EffectSE_Config)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.EffectSE_Config), obj.GetType());
      int id = obj.ID;
      // Each header packs field number and wire type as (number << 3) | type. For field 1 with
      // Variant (0) that is the single byte 0x08, so ID = 5 encodes as 0x08 0x05. WriteInt32
      // sign-extends negatives, so ID = -1 takes ten bytes after the header.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
      // A null Trig_END writes nothing at all, while an empty string still writes header 0x12 and
      // length 0x00; on reading, the empty string is assigned and the absent one is not.
      string trigEnd = obj.Trig_END; if (trigEnd != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(trigEnd, writer);
      }
      string directEnd = obj.Direct_END; if (directEnd != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(directEnd, writer);
      }
      // The First, Second and Third groups each use three consecutive fields (ID, Low_ID, END), at
      // 4 to 6, 7 to 9 and 10 to 12.
      int firstId = obj.FirstSE_ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(firstId, writer);
      int firstLowId = obj.FirstSE_Low_ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(firstLowId, writer);
      string firstEnd = obj.FirstSE_END; if (firstEnd != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(firstEnd, writer);
      }
      int secondId = obj.SecondSE_ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(secondId, writer);
      int secondLowId = obj.SecondSE_Low_ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(secondLowId, writer);
      string secondEnd = obj.SecondSE_END; if (secondEnd != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(secondEnd, writer);
      }
      int thirdId = obj.ThirdSE_ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(thirdId, writer);
      int thirdLowId = obj.ThirdSE_Low_ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(thirdLowId, writer);
      string thirdEnd = obj.ThirdSE_END; if (thirdEnd != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(thirdEnd, writer);
      }
      // Benefactor and Beneficiary each take three consecutive integer fields, 13 to 15 and 16 to
      // 18, with no string among them.
      int benefactorId = obj.Benefactor_ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(benefactorId, writer);
      int benefactorLowId = obj.Benefactor_Low_ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(benefactorLowId, writer);
      int benefactorDieId = obj.Benefactor_Die_ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(benefactorDieId, writer);
      // From field 16 on, the header no longer fits in one byte: 16 << 3 = 128 becomes the varint
      // 0x80 0x01, so Beneficiary_ID and the two fields after it cost one extra header byte each.
      int beneficiaryId = obj.Beneficiary_ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(beneficiaryId, writer);
      int beneficiaryLowId = obj.Beneficiary_Low_ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(beneficiaryLowId, writer);
      int beneficiaryDieId = obj.Beneficiary_Die_ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(beneficiaryDieId, writer);
      // Writes back, after the known fields, any unknown fields a previous Read stored on this
      // object, so fields outside 1 to 18 are carried through a re-save.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an EffectSE_Config, merging into obj when one is passed and creating one otherwise.
    /// Fields absent from the stream leave obj's current values untouched. When a field number
    /// repeats, the last integer read wins, and so does the last non-null string.
    /// </summary>
    private static tcgData.EffectSE_Config Read(tcgData.EffectSE_Config obj, global::ProtoBuf.ProtoReader reader) {
      int field;
      // ReadFieldHeader returns 0 at the end of this message, which ends the loop. Each case must
      // consume its field's whole payload, or the next header would be read from the middle of a
      // value.
      while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
      case 1:
        // The instance is created lazily on the first field and registered with NoteObject before
        // any property is set. This same block repeats in every case and in the default, so
        // whichever field arrives first triggers creation.
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        // ReadInt32 takes the varint payload that the Write produces for field 1 with WriteInt32,
        // so a ten-byte negative decodes back to the same negative int.
        obj.ID = reader.ReadInt32();
        break;
      case 2:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        { string value = reader.ReadString(); if (value != null) obj.Trig_END = value; }
        break;
      case 3:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        { string value = reader.ReadString(); if (value != null) obj.Direct_END = value; }
        break;
      case 4:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.FirstSE_ID = reader.ReadInt32();
        break;
      case 5:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.FirstSE_Low_ID = reader.ReadInt32();
        break;
      case 6:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        { string value = reader.ReadString(); if (value != null) obj.FirstSE_END = value; }
        break;
      case 7:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.SecondSE_ID = reader.ReadInt32();
        break;
      case 8:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.SecondSE_Low_ID = reader.ReadInt32();
        break;
      case 9:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        { string value = reader.ReadString(); if (value != null) obj.SecondSE_END = value; }
        break;
      case 10:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.ThirdSE_ID = reader.ReadInt32();
        break;
      case 11:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.ThirdSE_Low_ID = reader.ReadInt32();
        break;
      case 12:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        { string value = reader.ReadString(); if (value != null) obj.ThirdSE_END = value; }
        break;
      case 13:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Benefactor_ID = reader.ReadInt32();
        break;
      case 14:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Benefactor_Low_ID = reader.ReadInt32();
        break;
      case 15:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Benefactor_Die_ID = reader.ReadInt32();
        break;
      case 16:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Beneficiary_ID = reader.ReadInt32();
        break;
      case 17:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Beneficiary_Low_ID = reader.ReadInt32();
        break;
      case 18:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Beneficiary_Die_ID = reader.ReadInt32();
        break;
      // Any field number outside 1 to 18 falls through to here.
      default:
        if (obj == null) {
          tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        // The unknown field is copied into obj's extension data rather than skipped, and the
        // matching Write replays it through AppendExtensionData.
        reader.AppendExtensionData(obj);
        break;
      }
      // An empty message, whose first header is already 0, never enters a case, so a
      // default-constructed instance is made here. The caller therefore never gets null back,
      // whether or not obj was passed in.
      if (obj == null) {
        tcgData.EffectSE_Config created = new tcgData.EffectSE_Config();
        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes an ElementConfig with one varint ID in field 1 and three optional strings in fields 2
    /// to 4. With all three strings null, the record encodes as just 0x08 and the ID varint, plus
    /// any extension data.
    /// </summary>
    private static void Write(tcgData.ElementConfig obj, global::ProtoBuf.ProtoWriter writer) {
      if (obj.GetType() != typeof(tcgData.ElementConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ElementConfig), obj.GetType());
      int id = obj.ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
      // Field 2 with wire type String (2) gives header (2 << 3) | 2 = 0x12. A three-character
      // ASCII ElementLibrary then follows as length 0x03 and its three UTF-8 bytes.
      string elementLibrary = obj.ElementLibrary; if (elementLibrary != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(elementLibrary, writer);
      }
      string elementName = obj.ElementName; if (elementName != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(elementName, writer);
      }
      string hero = obj.Hero; if (hero != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(hero, writer);
      }
      // Appended last, so any retained unknown fields follow field 4 in the output.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an ElementConfig on the same pattern as the EffectSE_Config reader: it merges into a
    /// passed instance, creates one lazily otherwise, and keeps unknown fields as extension data.
    /// </summary>
    private static tcgData.ElementConfig Read(tcgData.ElementConfig obj, global::ProtoBuf.ProtoReader reader) {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
      case 1:
        if (obj == null) {
          tcgData.ElementConfig created = new tcgData.ElementConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.ID = reader.ReadInt32();
        break;
      case 2:
        if (obj == null) {
          tcgData.ElementConfig created = new tcgData.ElementConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        { string value = reader.ReadString(); if (value != null) obj.ElementLibrary = value; }
        break;
      case 3:
        if (obj == null) {
          tcgData.ElementConfig created = new tcgData.ElementConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        { string value = reader.ReadString(); if (value != null) obj.ElementName = value; }
        break;
      case 4:
        if (obj == null) {
          tcgData.ElementConfig created = new tcgData.ElementConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        { string value = reader.ReadString(); if (value != null) obj.Hero = value; }
        break;
      default:
        if (obj == null) {
          tcgData.ElementConfig created = new tcgData.ElementConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        // Any field number other than 1 to 4 is stored here so it can be written out again.
        reader.AppendExtensionData(obj);
        break;
      }
      // Guarantees a non-null result for an empty message when no instance was supplied.
      if (obj == null) {
        tcgData.ElementConfig created = new tcgData.ElementConfig();
        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes an EquipConfig in which field 2 is the only string. Fields 1 and 3 to 14 are integers
    /// written unconditionally, so an all-zero record with a null description produces 13 fields of
    /// one header byte plus 0x00 each, that is 26 bytes.
    /// </summary>
    private static void Write(tcgData.EquipConfig obj, global::ProtoBuf.ProtoWriter writer) {
      if (obj.GetType() != typeof(tcgData.EquipConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.EquipConfig), obj.GetType());
      int id = obj.ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
      string description = obj.Equip_description; if (description != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(description, writer);
      }
      int equipType = obj.EquipType;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(equipType, writer);
      int alignment = obj.Alignment;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(alignment, writer);
      // Atk and Def are plain int32 varints, not zigzag-encoded, so a value such as -3 takes ten
      // bytes. The Read side uses ReadInt32, and both sides must keep the same encoding.
      int atk = obj.Atk;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(atk, writer);
      int def = obj.Def;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(def, writer);
      int cost = obj.Cost;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(cost, writer);
      int buff1 = obj.Buff1;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(buff1, writer);
      int buff2 = obj.Buff2;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(buff2, writer);
      int buff3 = obj.Buff3;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(buff3, writer);
      int buff4 = obj.Buff4;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(buff4, writer);
      int aura = obj.Aura;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(aura, writer);
      int playerMagic = obj.PlayerMagic;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(playerMagic, writer);
      int playerHp = obj.PlayerHp;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(playerHp, writer);
      // Extension data from an earlier read follows field 14.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an EquipConfig field by field, with case numbers that mirror the Write exactly; for
    /// example, field 7 fills Cost and field 12 fills Aura.
    /// </summary>
    private static tcgData.EquipConfig Read(tcgData.EquipConfig obj, global::ProtoBuf.ProtoReader reader) {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
      case 1:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.ID = reader.ReadInt32();
        break;
      case 2:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        { string value = reader.ReadString(); if (value != null) obj.Equip_description = value; }
        break;
      case 3:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.EquipType = reader.ReadInt32();
        break;
      case 4:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Alignment = reader.ReadInt32();
        break;
      case 5:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Atk = reader.ReadInt32();
        break;
      case 6:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Def = reader.ReadInt32();
        break;
      case 7:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Cost = reader.ReadInt32();
        break;
      case 8:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Buff1 = reader.ReadInt32();
        break;
      case 9:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Buff2 = reader.ReadInt32();
        break;
      case 10:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Buff3 = reader.ReadInt32();
        break;
      case 11:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Buff4 = reader.ReadInt32();
        break;
      case 12:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.Aura = reader.ReadInt32();
        break;
      case 13:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.PlayerMagic = reader.ReadInt32();
        break;
      case 14:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.PlayerHp = reader.ReadInt32();
        break;
      default:
        if (obj == null) {
          tcgData.EquipConfig created = new tcgData.EquipConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        // Field numbers other than 1 to 14 are kept as extension data on obj.
        reader.AppendExtensionData(obj);
        break;
      }
      // Reached with obj still null only when the message had no fields, so the caller gets a
      // default EquipConfig.
      if (obj == null) {
        tcgData.EquipConfig created = new tcgData.EquipConfig();
        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes an ErrorConfig as an integer ID followed by the four optional text fields EN, ZH_CN,
    /// FR and DE in fields 2 to 5. Each text is written only when non-null, so a record with only
    /// EN set carries fields 1 and 2 alone, plus any extension data.
    /// </summary>
    private static void Write(tcgData.ErrorConfig obj, global::ProtoBuf.ProtoWriter writer) {
      if (obj.GetType() != typeof(tcgData.ErrorConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ErrorConfig), obj.GetType());
      int id = obj.ID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
      // Header (2 << 3) | 2 = 0x12 precedes the length-prefixed text; fields 3 to 5 use 0x1A, 0x22
      // and 0x2A the same way.
      string english = obj.EN; if (english != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(english, writer);
      }
      string chinese = obj.ZH_CN; if (chinese != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(chinese, writer);
      }
      string french = obj.FR; if (french != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(french, writer);
      }
      string german = obj.DE; if (german != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(german, writer);
      }
      global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an ErrorConfig. A text field absent from the stream keeps whatever the instance
    /// already holds, which for a freshly created one is whatever the type's constructor leaves.
    /// </summary>
    private static tcgData.ErrorConfig Read(tcgData.ErrorConfig obj, global::ProtoBuf.ProtoReader reader) {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
      case 1:
        if (obj == null) {
          tcgData.ErrorConfig created = new tcgData.ErrorConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        obj.ID = reader.ReadInt32();
        break;
      case 2:
        if (obj == null) {
          tcgData.ErrorConfig created = new tcgData.ErrorConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        { string value = reader.ReadString(); if (value != null) obj.EN = value; }
        break;
      case 3:
        if (obj == null) {
          tcgData.ErrorConfig created = new tcgData.ErrorConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        { string value = reader.ReadString(); if (value != null) obj.ZH_CN = value; }
        break;
      case 4:
        if (obj == null) {
          tcgData.ErrorConfig created = new tcgData.ErrorConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        { string value = reader.ReadString(); if (value != null) obj.FR = value; }
        break;
      case 5:
        if (obj == null) {
          tcgData.ErrorConfig created = new tcgData.ErrorConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        { string value = reader.ReadString(); if (value != null) obj.DE = value; }
        break;
      // Any field number other than 1 to 5 lands here and is kept as extension data.
      default:
        if (obj == null) {
          tcgData.ErrorConfig created = new tcgData.ErrorConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          obj = created;
        }
        reader.AppendExtensionData(obj);
        break;
      }
      // Covers the empty message, so a missing obj is replaced by a default ErrorConfig instead of
      // returning null.
      if (obj == null) {
        tcgData.ErrorConfig created = new tcgData.ErrorConfig();
        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes an EV_FunctionConfig with FunctionId in field 1 and the optional FunctionName and
    /// FunctionDesc strings in fields 2 and 3. FunctionData_1 to FunctionData_7 follow as varints
    /// in fields 4 to 10.
    /// </summary>
    private static void Write(tcgData.EV_FunctionConfig obj, global::ProtoBuf.ProtoWriter writer) {
      if (obj.GetType() != typeof(tcgData.EV_FunctionConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.EV_FunctionConfig), obj.GetType());
      // Field 1 here carries FunctionId, and the exact-type check above applies as in the other
      // writers.
      int functionId = obj.FunctionId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(functionId, writer);
      string functionName = obj.FunctionName; if (functionName != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(functionName, writer);
      }
      string functionDesc = obj.FunctionDesc; if (functionDesc != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(functionDesc, writer);
      }
      // Each data slot is offset by three from its suffix, so FunctionData_n goes to field n + 3.
      // FunctionData_7 is therefore field 10, whose header is (10 << 3) | 0 = 0x50.
      int data1 = obj.FunctionData_1;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(data1, writer);
      int data2 = obj.FunctionData_2;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(data2, writer);
      int data3 = obj.FunctionData_3;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(data3, writer);
      int data4 = obj.FunctionData_4;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(data4, writer);
      int data5 = obj.FunctionData_5;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(data5, writer);
      int data6 = obj.FunctionData_6;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(data6, writer);
      int data7 = obj.FunctionData_7;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(data7, writer);
      // Unknown fields kept on the instance are written after field 10.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
  }
