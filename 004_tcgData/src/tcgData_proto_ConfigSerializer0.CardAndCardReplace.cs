/*
 * Converts two tcgData record types to and from the protocol buffers wire format using
 * protobuf-net's ProtoWriter and ProtoReader. One type is a card record with fifty numbered
 * fields; the other is a pair of card ids. Each type has a Write that rejects derived instances,
 * emits the fields in ascending field-number order and then appends any extension data the object
 * holds. Each also has a Read that loops over field headers, dispatches on field number, creates
 * the target object only when it is first needed, and fills in the members it finds. Fields that
 * Read does not know are kept on the object as extension data, so reading and then writing a
 * message carries them through. The field number and wire type used for each member in Write must
 * match the corresponding case in Read, or a round trip will put values into the wrong members.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Runtime.CompilerServices;
public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel {
    /// <summary>
    /// Writes one CardConfig as a sequence of tagged protobuf fields into dest. Field numbers run
    /// from 1 to 50 and go out in ascending order, followed by any stored extension fields. It
    /// writes no length prefix or group framing of its own, so whatever calls it through dest must
    /// supply any enclosing framing.
    /// </summary>
    private static void Write(global::tcgData.CardConfig obj, global::ProtoBuf.ProtoWriter dest) {
        // Compares against the exact CardConfig type, so an instance of any derived class throws
        // through ThrowUnexpectedSubtype before a single byte is written. A null obj fails earlier
        // still, with a NullReferenceException from the GetType call.
        if (((global::tcgData.CardConfig)obj).GetType() != typeof(global::tcgData.CardConfig))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.CardConfig), ((global::tcgData.CardConfig)obj).GetType());
        // serialize ID = 1 (with redundant nullity check omitted)
        {
            int value1 = ((global::tcgData.CardConfig)obj).ID;
            // Int members have no default-value skip, so ID is written even when it is zero.
            // Worked example: ID = 150 gives header byte 0x08 ((1 << 3) | 0 for Variant) followed
            // by the varint 0x96 0x01.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // WriteInt32 under the Variant wire type sign-extends to 64 bits. A negative value
            // such as -1 therefore takes ten bytes on the wire, while 0 through 127 take one byte
            // each.
            global::ProtoBuf.ProtoWriter.WriteInt32(value1, dest);
        }
        // serialize Name = 2
        {
            string value2 = ((global::tcgData.CardConfig)obj).Name;
            // A null Name is left out entirely, with no header, so a later Read leaves the
            // target's Name as it was. An empty string is not null: it is written as a header
            // followed by a zero length.
            if (value2 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                // Writes a varint byte length followed by the UTF-8 bytes. Worked example: "Ace"
                // gives header 0x12 ((2 << 3) | 2 for String), then length 0x03, then three bytes.
                global::ProtoBuf.ProtoWriter.WriteString(value2, dest);
            }
        }
        // serialize Cost = 3 (with redundant nullity check omitted)
        {
            int value3 = ((global::tcgData.CardConfig)obj).Cost;
            // Same pattern as ID: the header and then the value, written for every value including
            // zero and negatives.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value3, dest);
        }
        // serialize Atk = 4 (with redundant nullity check omitted)
        {
            int value4 = ((global::tcgData.CardConfig)obj).Atk;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value4, dest);
        }
        // serialize Def = 5 (with redundant nullity check omitted)
        {
            int value5 = ((global::tcgData.CardConfig)obj).Def;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value5, dest);
        }
        // serialize Pic = 6 (with redundant nullity check omitted)
        {
            int value6 = ((global::tcgData.CardConfig)obj).Pic;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value6, dest);
        }
        // serialize atlas = 7
        {
            string value7 = ((global::tcgData.CardConfig)obj).atlas;
            // atlas follows the same null rule as Name: a null value produces no bytes at all, and
            // a non-null value is written as a length-prefixed string.
            if (value7 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(value7, dest);
            }
        }
        // serialize PicID = 8 (with redundant nullity check omitted)
        {
            int value8 = ((global::tcgData.CardConfig)obj).PicID;
            // PicID is written separately from Pic (field 6). The two are distinct members with
            // their own field numbers, and Read keeps them apart in the same way.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value8, dest);
        }
        // serialize TestCard = 9 (with redundant nullity check omitted)
        {
            int value9 = ((global::tcgData.CardConfig)obj).TestCard;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value9, dest);
        }
        // serialize Free = 10 (with redundant nullity check omitted)
        {
            int value10 = ((global::tcgData.CardConfig)obj).Free;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value10, dest);
        }
        // serialize Make = 11 (with redundant nullity check omitted)
        {
            int value11 = ((global::tcgData.CardConfig)obj).Make;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value11, dest);
        }
        // serialize MakeSource = 12
        {
            string value12 = ((global::tcgData.CardConfig)obj).MakeSource;
            // MakeSource is a string field that sits among int fields. Only its non-null check and
            // its String wire type tell it apart from its neighbours.
            if (value12 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(value12, dest);
            }
        }
        // serialize Rare = 13 (with redundant nullity check omitted)
        {
            int value13 = ((global::tcgData.CardConfig)obj).Rare;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value13, dest);
        }
        // serialize Series = 14 (with redundant nullity check omitted)
        {
            int value14 = ((global::tcgData.CardConfig)obj).Series;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value14, dest);
        }
        // serialize Alignment = 15 (with redundant nullity check omitted)
        {
            int value15 = ((global::tcgData.CardConfig)obj).Alignment;
            // Field 15 is the last number whose header fits in one byte: (15 << 3) | 0 = 120,
            // which is 0x78.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value15, dest);
        }
        // serialize AlignDesc = 16
        {
            string value16 = ((global::tcgData.CardConfig)obj).AlignDesc;
            if (value16 != null) {
                // From field 16 upward every header takes two varint bytes. Worked example: (16 <<
                // 3) | 2 = 130, written as 0x82 0x01.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(value16, dest);
            }
        }
        // serialize Sex = 17 (with redundant nullity check omitted)
        {
            int value17 = ((global::tcgData.CardConfig)obj).Sex;
            // Field 17 with Variant gives (17 << 3) | 0 = 136, which goes out as 0x88 0x01 before
            // the value.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value17, dest);
        }
        // serialize owner = 18 (with redundant nullity check omitted)
        {
            int value18 = ((global::tcgData.CardConfig)obj).owner;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value18, dest);
        }
        // serialize Race1 = 19 (with redundant nullity check omitted)
        {
            int value19 = ((global::tcgData.CardConfig)obj).Race1;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value19, dest);
        }
        // serialize Race2 = 20 (with redundant nullity check omitted)
        {
            int value20 = ((global::tcgData.CardConfig)obj).Race2;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value20, dest);
        }
        // serialize GiantMonResName = 21
        {
            string value21 = ((global::tcgData.CardConfig)obj).GiantMonResName;
            if (value21 != null) {
                // GiantMonResName is only written when it is non-null. If it is null, the field is
                // absent from the output rather than encoded as empty.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(value21, dest);
            }
        }
        // serialize CardCallEffectID = 22 (with redundant nullity check omitted)
        {
            int value22 = ((global::tcgData.CardConfig)obj).CardCallEffectID;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value22, dest);
        }
        // serialize CardType = 23 (with redundant nullity check omitted)
        {
            int value23 = ((global::tcgData.CardConfig)obj).CardType;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value23, dest);
        }
        // serialize CardMode = 24 (with redundant nullity check omitted)
        {
            int value24 = ((global::tcgData.CardConfig)obj).CardMode;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value24, dest);
        }
        // serialize Target = 25 (with redundant nullity check omitted)
        {
            int value25 = ((global::tcgData.CardConfig)obj).Target;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value25, dest);
        }
        // serialize TargetType = 26 (with redundant nullity check omitted)
        {
            int value26 = ((global::tcgData.CardConfig)obj).TargetType;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value26, dest);
        }
        // serialize ReserveTarget = 27 (with redundant nullity check omitted)
        {
            int value27 = ((global::tcgData.CardConfig)obj).ReserveTarget;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value27, dest);
        }
        // serialize RuleText = 28
        {
            string value28 = ((global::tcgData.CardConfig)obj).RuleText;
            if (value28 != null) {
                // RuleText is written as one length-prefixed string with no size limit imposed
                // here. A long text costs only the varint length bytes on top of its UTF-8 size.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(value28, dest);
            }
        }
        // serialize Aura = 29 (with redundant nullity check omitted)
        {
            int value29 = ((global::tcgData.CardConfig)obj).Aura;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value29, dest);
        }
        // serialize Buff1 = 30 (with redundant nullity check omitted)
        {
            int value30 = ((global::tcgData.CardConfig)obj).Buff1;
            // Buff1 through Buff7 occupy consecutive numbers 30 to 36. Each is written on every
            // call, so all seven appear even when they are zero.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value30, dest);
        }
        // serialize Buff2 = 31 (with redundant nullity check omitted)
        {
            int value31 = ((global::tcgData.CardConfig)obj).Buff2;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value31, dest);
        }
        // serialize Buff3 = 32 (with redundant nullity check omitted)
        {
            int value32 = ((global::tcgData.CardConfig)obj).Buff3;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value32, dest);
        }
        // serialize Buff4 = 33 (with redundant nullity check omitted)
        {
            int value33 = ((global::tcgData.CardConfig)obj).Buff4;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value33, dest);
        }
        // serialize Buff5 = 34 (with redundant nullity check omitted)
        {
            int value34 = ((global::tcgData.CardConfig)obj).Buff5;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value34, dest);
        }
        // serialize Buff6 = 35 (with redundant nullity check omitted)
        {
            int value35 = ((global::tcgData.CardConfig)obj).Buff6;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value35, dest);
        }
        // serialize Buff7 = 36 (with redundant nullity check omitted)
        {
            int value36 = ((global::tcgData.CardConfig)obj).Buff7;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value36, dest);
        }
        // serialize Sell_Resource1 = 37 (with redundant nullity check omitted)
        {
            int value37 = ((global::tcgData.CardConfig)obj).Sell_Resource1;
            // Each resource id and its price sit in adjacent fields (37/38, 39/40, then 41/42 and
            // 43/44 below). Read restores them independently; nothing here ties a price to its id.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value37, dest);
        }
        // serialize Sell_Resource1_Price = 38 (with redundant nullity check omitted)
        {
            int value38 = ((global::tcgData.CardConfig)obj).Sell_Resource1_Price;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value38, dest);
        }
        // serialize Sell_Resource2 = 39 (with redundant nullity check omitted)
        {
            int value39 = ((global::tcgData.CardConfig)obj).Sell_Resource2;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(39, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value39, dest);
        }
        // serialize Sell_Resource2_Price = 40 (with redundant nullity check omitted)
        {
            int value40 = ((global::tcgData.CardConfig)obj).Sell_Resource2_Price;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value40, dest);
        }
        // serialize Make_Resource1 = 41 (with redundant nullity check omitted)
        {
            int value41 = ((global::tcgData.CardConfig)obj).Make_Resource1;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(41, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value41, dest);
        }
        // serialize Make_Resource1_Price = 42 (with redundant nullity check omitted)
        {
            int value42 = ((global::tcgData.CardConfig)obj).Make_Resource1_Price;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(42, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value42, dest);
        }
        // serialize Make_Resource2 = 43 (with redundant nullity check omitted)
        {
            int value43 = ((global::tcgData.CardConfig)obj).Make_Resource2;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(43, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value43, dest);
        }
        // serialize Make_Resource2_Price = 44 (with redundant nullity check omitted)
        {
            int value44 = ((global::tcgData.CardConfig)obj).Make_Resource2_Price;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(44, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value44, dest);
        }
        // serialize Frag_ID = 45 (with redundant nullity check omitted)
        {
            int value45 = ((global::tcgData.CardConfig)obj).Frag_ID;
            // Frag_ID and Frag_Num are written as two plain int32 fields. The code checks nothing
            // about how they relate to each other.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(45, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value45, dest);
        }
        // serialize Frag_Num = 46 (with redundant nullity check omitted)
        {
            int value46 = ((global::tcgData.CardConfig)obj).Frag_Num;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(46, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value46, dest);
        }
        // serialize Arena_Type = 47 (with redundant nullity check omitted)
        {
            int value47 = ((global::tcgData.CardConfig)obj).Arena_Type;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(47, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value47, dest);
        }
        // serialize Painter = 48
        {
            string value48 = ((global::tcgData.CardConfig)obj).Painter;
            if (value48 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(48, global::ProtoBuf.WireType.String, dest);
                // Painter is the last string member. Like the other strings, it is skipped when
                // null and written length-prefixed otherwise.
                global::ProtoBuf.ProtoWriter.WriteString(value48, dest);
            }
        }
        // serialize BaseID = 49 (with redundant nullity check omitted)
        {
            int value49 = ((global::tcgData.CardConfig)obj).BaseID;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(49, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value49, dest);
        }
        // serialize MainType = 50 (with redundant nullity check omitted)
        {
            int value50 = ((global::tcgData.CardConfig)obj).MainType;
            // Field 50 is the highest number used. Its header is (50 << 3) | 0 = 400, written as
            // 0x90 0x03.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(50, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value50, dest);
        }
        // Emits whatever raw fields Read stored through the extensible interface, after all known
        // fields. Unknown data read earlier is therefore written again and not lost, and the cast
        // requires CardConfig to implement IExtensible.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, dest);
    }
    /// <summary>
    /// Reads fields from source into obj and returns the result. If obj is non-null, the read
    /// merges into it: members whose fields are absent keep their current values. If obj is null,
    /// an instance is created on first use or, failing that, after the loop, so the result is never
    /// null.
    /// </summary>
    private static global::tcgData.CardConfig Read(global::tcgData.CardConfig obj, global::ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader returns a positive field number for each field and a non-positive value
        // at the end of the current message, which ends the loop. Fields may arrive in any order,
        // because each one is dispatched on its number alone.
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            // Handles any field number other than 1 to 50. The object is created first so that
            // AppendExtensionData has somewhere to store the field's raw bytes. That call also
            // consumes the field, so the next ReadFieldHeader starts at the following field.
            default: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        // Registers the new instance with the reader as soon as it exists, before
                        // any member is assigned. Every creation point in this method makes the
                        // same call.
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    source.AppendExtensionData((IExtensible)obj);
                    break;
                }
            case 1: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    // A repeated field 1 simply overwrites the earlier value. Worked example:
                    // bytes 0x08 0x05 0x08 0x07 leave ID = 7.
                    obj.ID = source.ReadInt32();
                }
                break;
            case 2: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    // Keeps a local reference to the object for the string assignment that
                    // follows.
                    global::tcgData.CardConfig _obj2x = obj;
                    string value1 = source.ReadString();
                    // Name is assigned only when ReadString returns non-null. An empty string on
                    // the wire still replaces any previous Name with "".
                    if (value1 != null) _obj2x.Name = value1;
                }
                break;
            case 3: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    // ReadInt32 decodes the value according to the wire type that the preceding
                    // header carried. A ten-byte negative varint produced by Write comes back as
                    // the same negative int.
                    obj.Cost = source.ReadInt32();
                }
                break;
            case 4: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Atk = source.ReadInt32();
                }
                break;
            case 5: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Def = source.ReadInt32();
                }
                break;
            case 6: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Pic = source.ReadInt32();
                }
                break;
            case 7: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    global::tcgData.CardConfig _obj7x = obj;
                    string value2 = source.ReadString();
                    // Same guarded assignment as Name, so a merge into an existing object only
                    // replaces atlas when the field is present.
                    if (value2 != null) _obj7x.atlas = value2;
                }
                break;
            case 8: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    // PicID is set only by field 8. A message that contains only Pic (field 6)
                    // leaves PicID at its prior or default value.
                    obj.PicID = source.ReadInt32();
                }
                break;
            case 9: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.TestCard = source.ReadInt32();
                }
                break;
            case 10: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Free = source.ReadInt32();
                }
                break;
            case 11: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Make = source.ReadInt32();
                }
                break;
            case 12: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    global::tcgData.CardConfig _obj12x = obj;
                    string value3 = source.ReadString();
                    // MakeSource follows the same non-null assignment rule as the other string
                    // members.
                    if (value3 != null) _obj12x.MakeSource = value3;
                }
                break;
            case 13: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Rare = source.ReadInt32();
                }
                break;
            case 14: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Series = source.ReadInt32();
                }
                break;
            case 15: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Alignment = source.ReadInt32();
                }
                break;
            case 16: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    global::tcgData.CardConfig _obj16x = obj;
                    string value4 = source.ReadString();
                    // Field 16 arrives with a two-byte header (0x82 0x01), but ReadFieldHeader has
                    // already reduced it to the number 16 before this case is chosen.
                    if (value4 != null) _obj16x.AlignDesc = value4;
                }
                break;
            case 17: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    // Sex is read from field 17, which arrives as header bytes 0x88 0x01 in a
                    // Write output.
                    obj.Sex = source.ReadInt32();
                }
                break;
            case 18: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.owner = source.ReadInt32();
                }
                break;
            case 19: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Race1 = source.ReadInt32();
                }
                break;
            case 20: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Race2 = source.ReadInt32();
                }
                break;
            case 21: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    global::tcgData.CardConfig _obj21x = obj;
                    string value5 = source.ReadString();
                    // GiantMonResName keeps its prior value whenever field 21 is absent from the
                    // input, because it is assigned only in this case.
                    if (value5 != null) _obj21x.GiantMonResName = value5;
                }
                break;
            case 22: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.CardCallEffectID = source.ReadInt32();
                }
                break;
            case 23: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.CardType = source.ReadInt32();
                }
                break;
            case 24: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.CardMode = source.ReadInt32();
                }
                break;
            case 25: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Target = source.ReadInt32();
                }
                break;
            case 26: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.TargetType = source.ReadInt32();
                }
                break;
            case 27: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.ReserveTarget = source.ReadInt32();
                }
                break;
            case 28: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    global::tcgData.CardConfig _obj28x = obj;
                    string value6 = source.ReadString();
                    // RuleText is replaced whole by the last field-28 string seen; repeated
                    // occurrences are not concatenated.
                    if (value6 != null) _obj28x.RuleText = value6;
                }
                break;
            case 29: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Aura = source.ReadInt32();
                }
                break;
            case 30: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    // Buff1 to Buff7 map one-to-one onto fields 30 to 36. A later duplicate of any
                    // of them overwrites the earlier value.
                    obj.Buff1 = source.ReadInt32();
                }
                break;
            case 31: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Buff2 = source.ReadInt32();
                }
                break;
            case 32: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Buff3 = source.ReadInt32();
                }
                break;
            case 33: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Buff4 = source.ReadInt32();
                }
                break;
            case 34: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Buff5 = source.ReadInt32();
                }
                break;
            case 35: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Buff6 = source.ReadInt32();
                }
                break;
            case 36: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Buff7 = source.ReadInt32();
                }
                break;
            case 37: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    // Resource ids and prices are restored independently. A message carrying only
                    // field 38 updates the price and leaves Sell_Resource1 untouched.
                    obj.Sell_Resource1 = source.ReadInt32();
                }
                break;
            case 38: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Sell_Resource1_Price = source.ReadInt32();
                }
                break;
            case 39: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Sell_Resource2 = source.ReadInt32();
                }
                break;
            case 40: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Sell_Resource2_Price = source.ReadInt32();
                }
                break;
            case 41: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Make_Resource1 = source.ReadInt32();
                }
                break;
            case 42: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Make_Resource1_Price = source.ReadInt32();
                }
                break;
            case 43: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Make_Resource2 = source.ReadInt32();
                }
                break;
            case 44: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Make_Resource2_Price = source.ReadInt32();
                }
                break;
            case 45: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    // Frag_ID and Frag_Num are set from separate fields, with no check that both
                    // are present.
                    obj.Frag_ID = source.ReadInt32();
                }
                break;
            case 46: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Frag_Num = source.ReadInt32();
                }
                break;
            case 47: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.Arena_Type = source.ReadInt32();
                }
                break;
            case 48: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    global::tcgData.CardConfig _obj48x = obj;
                    string value7 = source.ReadString();
                    // Painter is the last string member and is assigned only when it is present
                    // and non-null.
                    if (value7 != null) _obj48x.Painter = value7;
                }
                break;
            case 49: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    obj.BaseID = source.ReadInt32();
                }
                break;
            case 50: {
                    if (obj == null) {
                        global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    // Field 50 is the highest known number. Anything above it falls to the default
                    // case and becomes extension data.
                    obj.MainType = source.ReadInt32();
                }
                break;
        }
        // Covers input with no fields at all, for example a zero-length message with obj null. The
        // loop never runs, so without this step the method would return null; instead it returns a
        // CardConfig with default members.
        if (obj == null) {
            global::tcgData.CardConfig newObject = new global::tcgData.CardConfig();
            global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
            obj = newObject;
        }
        // obj is already typed as CardConfig, so the cast changes nothing at runtime.
        return (global::tcgData.CardConfig)obj;
    }

    /// <summary>
    /// Writes one CardReplace as fields 1 and 2, followed by any stored extension fields. It uses
    /// the same exact-type check and the same framing rules as the card writer.
    /// </summary>
    private static void Write(global::tcgData.CardReplace obj, global::ProtoBuf.ProtoWriter dest) {
        // Only the exact CardReplace type is accepted; a derived instance throws through
        // ThrowUnexpectedSubtype. A null obj fails at GetType.
        if (((global::tcgData.CardReplace)obj).GetType() != typeof(global::tcgData.CardReplace))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.CardReplace), ((global::tcgData.CardReplace)obj).GetType());
        // serialize replaceId = 1 (with redundant nullity check omitted)
        {
            int value8 = ((global::tcgData.CardReplace)obj).replaceId;
            // Both ids are always written. With both at zero the message is four bytes: 0x08 0x00
            // 0x10 0x00.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value8, dest);
        }
        // serialize beRreplaceId = 2 (with redundant nullity check omitted)
        {
            int value9 = ((global::tcgData.CardReplace)obj).beRreplaceId;
            // Field 2 with Variant gives header (2 << 3) | 0 = 16, which is 0x10. A negative id
            // again expands to ten bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value9, dest);
        }
        // Re-emits fields that Read kept as extension data, so numbers other than 1 and 2 survive
        // a read-write round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, dest);
    }
    /// <summary>
    /// Same merge semantics as the card reader. A non-null obj receives only the fields present in
    /// source, and a null obj yields a fresh CardReplace.
    /// </summary>
    private static global::tcgData.CardReplace Read(global::tcgData.CardReplace obj, global::ProtoBuf.ProtoReader source) {
        int num;
        // The loop runs until ReadFieldHeader signals the end of the message with a non-positive
        // value. Field order in the input does not matter.
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            // Any field numbered other than 1 or 2 is stored raw on the object instead of being
            // skipped. This keeps the reader aligned on the following field.
            default: {
                    if (obj == null) {
                        global::tcgData.CardReplace newObject = new global::tcgData.CardReplace();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    source.AppendExtensionData((IExtensible)obj);
                    break;
                }
            case 1: {
                    if (obj == null) {
                        global::tcgData.CardReplace newObject = new global::tcgData.CardReplace();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    // A repeated field 1 leaves the last value read in replaceId.
                    obj.replaceId = source.ReadInt32();
                }
                break;
            case 2: {
                    if (obj == null) {
                        global::tcgData.CardReplace newObject = new global::tcgData.CardReplace();
                        global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
                        obj = newObject;
                    }
                    // beRreplaceId is read from field 2 only. If field 2 is absent, the member
                    // keeps its prior or default value.
                    obj.beRreplaceId = source.ReadInt32();
                }
                break;
        }
        // An empty message with a null obj still produces a CardReplace with both ids at their
        // defaults, so callers never receive null.
        if (obj == null) {
            global::tcgData.CardReplace newObject = new global::tcgData.CardReplace();
            global::ProtoBuf.ProtoReader.NoteObject(newObject, source);
            obj = newObject;
        }
        // The cast is an identity conversion and returns the same instance that was filled in.
        return (global::tcgData.CardReplace)obj;
    }
}
