
    /*
     * Encodes HeroSkinConfig and ItemConfig objects into protobuf wire format through
     * protobuf-net's ProtoWriter, and decodes HeroSkinConfig back from a ProtoReader. Each Write
     * method walks its object's properties in ascending field-number order. It always emits
     * integers as varints, emits strings only when they are non-null, and finishes by appending
     * any extension data the object holds. Read loops over field headers until the reader reports
     * zero, and sends each field number to its property. It creates the instance lazily and passes
     * unrecognised numbers to extension data. The field numbers and wire types are the contract
     * between a Write and its matching Read, so changing them on one side alone breaks decoding.
     */
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    using global::ProtoBuf.Meta;
    using global::System.Collections.Concurrent;

    public sealed partial class tcgData_proto_ConfigSerializer0 : global::ProtoBuf.Meta.TypeModel {
        
        
        /// <summary>
        /// 该代码为工具生成，请不要手动修改
        /// </summary>
        private static void Write(global::tcgData.HeroSkinConfig config, global::ProtoBuf.ProtoWriter writer) {
            // Only the exact HeroSkinConfig type passes. An instance of any derived class makes
            // ThrowUnexpectedSubtype throw before a single byte is written, so properties declared
            // only by a subclass cannot be dropped without notice. A null config throws at the
            // GetType call itself, so callers must always pass an instance.
            if (config.GetType() != typeof(global::tcgData.HeroSkinConfig)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.HeroSkinConfig), config.GetType());
            }
            // Integer properties are written whether or not they are zero. Every encoded
            // HeroSkinConfig therefore carries fields 1, 3, 22, 32, 33 and 34 explicitly, unlike
            // the string fields, which may be absent.
            int id = config.ID;
            // A varint header packs the field number and wire type as (number << 3) | type, so
            // field 1 becomes the single byte 0x08. WriteInt32 then writes the value as a varint:
            // 5 becomes 0x05, while a negative ID is sign-extended to 64 bits and takes ten bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
            string heroIcon = config.Hero_Icon;
            // The empty branch handles null: nothing is written, not even the header, so the field
            // is simply absent and a later Read leaves Hero_Icon at whatever the target object
            // already holds. An empty string is not null and is still emitted, as the header
            // followed by a zero length byte.
            if ((heroIcon == null)) {
            }
            else {
                // Field 2 with the length-delimited wire type gives the header (2 << 3) | 2 =
                // 0x12. WriteString then writes the UTF-8 byte count as a varint followed by the
                // bytes, so "ab" is encoded as 0x12 0x02 0x61 0x62.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(heroIcon, writer);
            }
            // HeroId sits between two string fields, so the order here follows the field numbers
            // rather than grouping by type. Read depends only on the numbers, not on this order.
            int heroId = config.HeroId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(heroId, writer);
            // Hero_Name takes field 4, header (4 << 3) | 2 = 0x22, and is skipped when null like
            // every other string in this method.
            string heroName = config.Hero_Name;
            if ((heroName == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(heroName, writer);
            }
            // Hurt_Icon, Dead_Icon, Group_Icon and Full_Body follow the same null rule as the
            // earlier strings and take fields 5 through 8 in that order.
            string hurtIcon = config.Hurt_Icon;
            if ((hurtIcon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(hurtIcon, writer);
            }
            string deadIcon = config.Dead_Icon;
            if ((deadIcon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(deadIcon, writer);
            }
            string groupIcon = config.Group_Icon;
            if ((groupIcon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(groupIcon, writer);
            }
            string fullBody = config.Full_Body;
            if ((fullBody == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(fullBody, writer);
            }
            // FaceN_Icon is written under field N + 8, so Face1_Icon uses 9 and Face10_Icon uses
            // 18. Each is skipped independently when null, so any subset of the ten may appear on
            // the wire.
            string face1Icon = config.Face1_Icon;
            if ((face1Icon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(face1Icon, writer);
            }
            string face2Icon = config.Face2_Icon;
            if ((face2Icon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(face2Icon, writer);
            }
            string face3Icon = config.Face3_Icon;
            if ((face3Icon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(face3Icon, writer);
            }
            string face4Icon = config.Face4_Icon;
            if ((face4Icon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(face4Icon, writer);
            }
            string face5Icon = config.Face5_Icon;
            if ((face5Icon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(face5Icon, writer);
            }
            string face6Icon = config.Face6_Icon;
            if ((face6Icon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(face6Icon, writer);
            }
            string face7Icon = config.Face7_Icon;
            if ((face7Icon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(face7Icon, writer);
            }
            // From field 16 on, a header no longer fits in one byte: (16 << 3) | 2 = 130 exceeds
            // 127, so it is written as the two varint bytes 0x82 0x01. Every later field in this
            // method therefore costs one extra tag byte.
            string face8Icon = config.Face8_Icon;
            if ((face8Icon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(face8Icon, writer);
            }
            string face9Icon = config.Face9_Icon;
            if ((face9Icon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(face9Icon, writer);
            }
            string face10Icon = config.Face10_Icon;
            if ((face10Icon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(face10Icon, writer);
            }
            // Align_Text, Default_GroupName and OpenTalk take fields 19 to 21 and are omitted when
            // null.
            string alignText = config.Align_Text;
            if ((alignText == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(alignText, writer);
            }
            string defaultGroupName = config.Default_GroupName;
            if ((defaultGroupName == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(defaultGroupName, writer);
            }
            string openTalk = config.OpenTalk;
            if ((openTalk == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(openTalk, writer);
            }
            // CardId is field 22 with varint type, whose header (22 << 3) | 0 = 176 is encoded as
            // 0xB0 0x01. It is written even when zero, which costs three bytes for a zero value.
            int cardId = config.CardId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(cardId, writer);
            // SayN is written under field N + 22, so Say1 through Say6 occupy 23 to 28, each
            // omitted independently when null.
            string say1 = config.Say1;
            if ((say1 == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(say1, writer);
            }
            string say2 = config.Say2;
            if ((say2 == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(say2, writer);
            }
            string say3 = config.Say3;
            if ((say3 == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(say3, writer);
            }
            string say4 = config.Say4;
            if ((say4 == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(say4, writer);
            }
            string say5 = config.Say5;
            if ((say5 == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(say5, writer);
            }
            string say6 = config.Say6;
            if ((say6 == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(say6, writer);
            }
            // Body_Area, Face_Area and Gal_Area take fields 29 to 31. This method treats their
            // content as opaque text and copies it without parsing.
            string bodyArea = config.Body_Area;
            if ((bodyArea == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(bodyArea, writer);
            }
            string faceArea = config.Face_Area;
            if ((faceArea == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(faceArea, writer);
            }
            string galArea = config.Gal_Area;
            if ((galArea == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(galArea, writer);
            }
            // UnlockStage, UnlockFeature1 and UnlockFeature2 are fields 32 to 34 and, as integers,
            // are always written. The string fields 35 and 36 that follow are independent of them
            // on the wire, so either can be present without the other.
            int unlockStage = config.UnlockStage;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(unlockStage, writer);
            int unlockFeature1 = config.UnlockFeature1;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(unlockFeature1, writer);
            int unlockFeature2 = config.UnlockFeature2;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(unlockFeature2, writer);
            string unlockFeature1Str = config.UnlockFeature1Str;
            if ((unlockFeature1Str == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(unlockFeature1Str, writer);
            }
            string unlockFeature2Str = config.UnlockFeature2Str;
            if ((unlockFeature2Str == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(unlockFeature2Str, writer);
            }
            // CV_Author is the highest known field: (37 << 3) | 2 = 298, which needs the two
            // header bytes 0xAA 0x02.
            string cvAuthor = config.CV_Author;
            if ((cvAuthor == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(cvAuthor, writer);
            }
            // Extension data the object holds goes out after all known fields. Unknown fields
            // captured by an earlier Read of this object therefore survive a read-then-write round
            // trip, even though no property exists for them.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(config, writer);
        }
        
        /// <summary>
        /// 该代码为工具生成，请不要手动修改
        /// </summary>
        private static global::tcgData.HeroSkinConfig Read(global::tcgData.HeroSkinConfig config, global::ProtoBuf.ProtoReader reader) {
            // Read merges into the config passed in, or into a fresh instance when it is null, and
            // returns that instance. A field missing from the stream leaves the existing value
            // untouched, so calling Read on a populated object updates it instead of replacing it.
            int field;
            // ReadFieldHeader yields the next field number and returns 0 once the message ends,
            // which stops the loop. Fields may arrive in any order, and if a number repeats, the
            // later value overwrites the earlier one because every branch simply assigns.
            while (((field = reader.ReadFieldHeader()) > 0)) {
                // Each branch begins with the same lazy creation, so the object is built only when
                // the first field arrives. NoteObject registers it with the reader before any
                // property is set.
                if ((field == 1)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    // Integer fields are assigned unconditionally, so a zero in the stream
                    // replaces a non-zero value already held by a config passed in.
                    config.ID = reader.ReadInt32();
                    continue;
                }
                if ((field == 2)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    // Because of the target alias and the null check, a string field can only set
                    // a property and never clear it to null. A null that Write skipped is just an
                    // absent field, so in both cases the old value stays in place.
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Hero_Icon = value;
                    }
                    continue;
                }
                if ((field == 3)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    // Field 3 mirrors HeroId in Write. Renumbering one side without the other
                    // would put HeroId values into a different property or into extension data.
                    config.HeroId = reader.ReadInt32();
                    continue;
                }
                if ((field == 4)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Hero_Name = value;
                    }
                    continue;
                }
                if ((field == 5)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Hurt_Icon = value;
                    }
                    continue;
                }
                if ((field == 6)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Dead_Icon = value;
                    }
                    continue;
                }
                if ((field == 7)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Group_Icon = value;
                    }
                    continue;
                }
                if ((field == 8)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Full_Body = value;
                    }
                    continue;
                }
                // Fields 9 to 18 map back to Face1_Icon through Face10_Icon, using the same N + 8
                // offset that Write uses.
                if ((field == 9)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Face1_Icon = value;
                    }
                    continue;
                }
                if ((field == 10)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Face2_Icon = value;
                    }
                    continue;
                }
                if ((field == 11)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Face3_Icon = value;
                    }
                    continue;
                }
                if ((field == 12)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Face4_Icon = value;
                    }
                    continue;
                }
                if ((field == 13)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Face5_Icon = value;
                    }
                    continue;
                }
                if ((field == 14)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Face6_Icon = value;
                    }
                    continue;
                }
                if ((field == 15)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Face7_Icon = value;
                    }
                    continue;
                }
                if ((field == 16)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Face8_Icon = value;
                    }
                    continue;
                }
                if ((field == 17)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Face9_Icon = value;
                    }
                    continue;
                }
                if ((field == 18)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Face10_Icon = value;
                    }
                    continue;
                }
                if ((field == 19)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Align_Text = value;
                    }
                    continue;
                }
                if ((field == 20)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Default_GroupName = value;
                    }
                    continue;
                }
                if ((field == 21)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.OpenTalk = value;
                    }
                    continue;
                }
                // Field 22 is the only integer between the string runs of fields 19 to 21 and 23
                // to 28, and it restores CardId.
                if ((field == 22)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    config.CardId = reader.ReadInt32();
                    continue;
                }
                // Fields 23 to 28 map to Say1 through Say6, using the N + 22 offset that Write
                // uses.
                if ((field == 23)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Say1 = value;
                    }
                    continue;
                }
                if ((field == 24)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Say2 = value;
                    }
                    continue;
                }
                if ((field == 25)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Say3 = value;
                    }
                    continue;
                }
                if ((field == 26)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Say4 = value;
                    }
                    continue;
                }
                if ((field == 27)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Say5 = value;
                    }
                    continue;
                }
                if ((field == 28)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Say6 = value;
                    }
                    continue;
                }
                if ((field == 29)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Body_Area = value;
                    }
                    continue;
                }
                if ((field == 30)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Face_Area = value;
                    }
                    continue;
                }
                if ((field == 31)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.Gal_Area = value;
                    }
                    continue;
                }
                // Fields 32 to 34 restore the three integer unlock properties, and each overwrites
                // the current value even when the stream carries zero.
                if ((field == 32)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    config.UnlockStage = reader.ReadInt32();
                    continue;
                }
                if ((field == 33)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    config.UnlockFeature1 = reader.ReadInt32();
                    continue;
                }
                if ((field == 34)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    config.UnlockFeature2 = reader.ReadInt32();
                    continue;
                }
                // Fields 35 and 36 are strings and, like every string here, are assigned only when
                // ReadString returns a non-null value.
                if ((field == 35)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.UnlockFeature1Str = value;
                    }
                    continue;
                }
                if ((field == 36)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.UnlockFeature2Str = value;
                    }
                    continue;
                }
                // Field 37 is the last number this method handles. Any number not matched by one
                // of these branches falls through to the extension path below.
                if ((field == 37)) {
                    if ((config == null)) {
                        global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        config = created;
                    }
                    global::tcgData.HeroSkinConfig target = config;
                    string value = reader.ReadString();
                    if ((value != null)) {
                        target.CV_Author = value;
                    }
                    continue;
                }
                // Reaching this point means the field number matched none of the branches. The
                // instance is created if needed, and AppendExtensionData consumes the field's
                // payload and keeps it with the object, which lets Write emit it again later.
                if ((config == null)) {
                    global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    config = created;
                }
                reader.AppendExtensionData(config);
            }
            // When config was null and the stream held no fields, the loop body never ran, so the
            // instance is created here. With a null config, Read therefore returns a
            // default-constructed object rather than null, even for zero bytes of input.
            if ((config == null)) {
                global::tcgData.HeroSkinConfig created = new global::tcgData.HeroSkinConfig();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                config = created;
            }
            // When config was non-null, this is the same object that was passed in, so such
            // callers may ignore the return value. Callers passing null must use it.
            return config;
        }
        
        /// <summary>
        /// 该代码为工具生成，请不要手动修改
        /// </summary>
        private static void Write(global::tcgData.ItemConfig config, global::ProtoBuf.ProtoWriter writer) {
            // As with HeroSkinConfig, only the exact ItemConfig type is written, and a derived
            // instance throws before any output begins.
            if (config.GetType() != typeof(global::tcgData.ItemConfig)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.ItemConfig), config.GetType());
            }
            // ItemConfig fields run from 1 to 12, so every header fits in one byte. For example,
            // field 12 as a varint is (12 << 3) | 0 = 96, the byte 0x60.
            int id = config.ID;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
            // ItemName and ItemComment take fields 2 and 3 and are left out entirely when null, so
            // a reader keeps its own value for them.
            string itemName = config.ItemName;
            if ((itemName == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(itemName, writer);
            }
            string itemComment = config.ItemComment;
            if ((itemComment == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(itemComment, writer);
            }
            // Rare is always written, even at zero, which costs two bytes: the header 0x20 and the
            // value 0x00.
            int rare = config.Rare;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(rare, writer);
            // Altas is read from the property as named and stored under field 5, while field 6
            // holds Icon.
            string altas = config.Altas;
            if ((altas == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(altas, writer);
            }
            string icon = config.Icon;
            if ((icon == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(icon, writer);
            }
            // ItemType, MaxCount and PurposeItem take fields 7 to 9 and are emitted
            // unconditionally. A negative value in any of them is sign-extended and occupies ten
            // bytes after its header.
            int itemType = config.ItemType;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(itemType, writer);
            int maxCount = config.MaxCount;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(maxCount, writer);
            int purposeItem = config.PurposeItem;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(purposeItem, writer);
            // Source, field 10, is the last string of ItemConfig and follows the same
            // null-omission rule as the others.
            string source = config.Source;
            if ((source == null)) {
            }
            else {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(source, writer);
            }
            // Free and TreasureId close the known fields as 11 and 12 and are always written. The
            // integer fields of ItemConfig are therefore 1, 4, 7, 8, 9, 11 and 12, all present in
            // every encoding.
            int free = config.Free;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(free, writer);
            int treasureId = config.TreasureId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(treasureId, writer);
            // Any extension data the object holds is appended after field 12, so fields this
            // method has no property for are still carried through a round trip.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(config, writer);
        }
    }
