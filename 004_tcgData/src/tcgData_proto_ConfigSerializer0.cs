/*
 * Converts three configuration record types to and from the protocol buffer wire format, with one
 * static Write and one static Read overload per type, chosen by the compiler from the argument
 * type. Each Write emits its known fields in ascending field-number order. Integer fields are
 * written every time, string fields only when non-null, and any stored extension data is appended
 * last. Each Read loops over field headers until the reader returns zero, creating and registering
 * the target record on first need, and returns a non-null record even for an empty message.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
{
    /// <summary>
    /// The reference can be assigned only during construction of this model; the serializer
    /// overloads below never read it.
    /// </summary>
    private readonly System.Type[] knownTypes;
    /// <summary>
    /// Writes an ActivityClassConfig as fields 1 to 11. The caller must pass a non-null record,
    /// because a.GetType() runs first and would throw NullReferenceException on null.
    /// </summary>
    private static void Write(global::tcgData.ActivityClassConfig a, ProtoBuf.ProtoWriter b)
    {
        // Only the exact class is accepted. An instance of a derived type is rejected through
        // ThrowUnexpectedSubtype instead of being written as if it were the base type.
        if(a.GetType() != typeof(global::tcgData.ActivityClassConfig))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.ActivityClassConfig), a.GetType());
        // Integer fields are written even when their value is zero. A record with ID 0 still
        // produces header byte 0x08, which is (1 << 3) | 0 for Variant, followed by the single
        // value byte 0x00.
        int local = a.ID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        // WriteInt32 on a Variant field sign-extends to 64 bits, so a negative value such as -1
        // takes ten bytes, while values from 0 to 127 take one byte.
        ProtoWriter.WriteInt32(local, b);
        int local1 = a.Type;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt32(local1, b);
        // A null string is skipped entirely, so after a round trip the property keeps whatever
        // value a newly constructed ActivityClassConfig has.
        string local2 = a.SubTypes;
        if(local2 != null)
        {
            // WireType.String is the length-delimited type. For field 3 the header is (3 << 3) | 2
            // = 26, then WriteString emits the UTF-8 byte count as a varint followed by the bytes.
            ProtoWriter.WriteFieldHeader(3, WireType.String, b);
            ProtoWriter.WriteString(local2, b);
        }
        string local3 = a.ActivityTime;
        if(local3 != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, b);
            ProtoWriter.WriteString(local3, b);
        }
        string local4 = a.Description;
        if(local4 != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, b);
            ProtoWriter.WriteString(local4, b);
        }
        // Title is field 6 here, while ActivityConfig puts its Title at field 26, so field numbers
        // are meaningful only within one record type.
        string local5 = a.Title;
        if(local5 != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, b);
            ProtoWriter.WriteString(local5, b);
        }
        string local6 = a.BGIcon;
        if(local6 != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, b);
            ProtoWriter.WriteString(local6, b);
        }
        string local7 = a.BannerName;
        if(local7 != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, b);
            ProtoWriter.WriteString(local7, b);
        }
        string local8 = a.InnerDescription;
        if(local8 != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, b);
            ProtoWriter.WriteString(local8, b);
        }
        string local9 = a.DiscountTypeIcons;
        if(local9 != null)
        {
            // Field 10 as length-delimited gives header (10 << 3) | 2 = 82, still a single byte.
            ProtoWriter.WriteFieldHeader(10, WireType.String, b);
            ProtoWriter.WriteString(local9, b);
        }
        int local10 = a.BannerPriority;
        // Field 11 with Variant gives header (11 << 3) | 0 = 88, the last header in this record
        // that fits in one byte, since headers reach 128 and need two varint bytes from field 16
        // upward.
        ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, b);
        ProtoWriter.WriteInt32(local10, b);
        // Unknown fields kept from an earlier Read are written after every known field, so numbers
        // this writer does not handle survive a read-then-write round trip. The cast throws
        // InvalidCastException if ActivityClassConfig does not implement IExtensible.
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) a, b);
    }
    /// <summary>
    /// Merges the reader's current message into a, or into a new record when a is null, and returns
    /// that record. The result is never null, even when the message has no fields.
    /// </summary>
    private static global::tcgData.ActivityClassConfig Read(global::tcgData.ActivityClassConfig a, ProtoBuf.ProtoReader b)
    {
        int local;
        // ReadFieldHeader returns the next field number, or zero at the end of the current
        // message, which ends the loop. Fields may arrive in any order, and a repeated number
        // overwrites the earlier value: ID values 5 then 9 leave ID at 9.
        while((local = b.ReadFieldHeader()) > 0)
        {
            if(local == 1)
            {
                // The record is created only when a field actually arrives, so a caller-supplied
                // instance is updated in place rather than replaced. NoteObject registers the new
                // instance with the reader before any property is set, which protobuf-net uses for
                // object reference tracking.
                if(a == null)
                {
                    global::tcgData.ActivityClassConfig local1 = new global::tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(local1, b);
                    a = local1;
                }
                a.ID = b.ReadInt32();
                continue;
            }
            if(local == 2)
            {
                if(a == null)
                {
                    global::tcgData.ActivityClassConfig local2 = new global::tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(local2, b);
                    a = local2;
                }
                a.Type = b.ReadInt32();
                continue;
            }
            if(local == 3)
            {
                if(a == null)
                {
                    global::tcgData.ActivityClassConfig local3 = new global::tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(local3, b);
                    a = local3;
                }
                // The record is held in a local before ReadString is called, so the assignment
                // target stays fixed while the reader advances.
                global::tcgData.ActivityClassConfig local4 = a;
                string local5 = b.ReadString();
                // The string is assigned only when non-null, so a null result leaves SubTypes at
                // its prior value. Both branches go on to the next header.
                if(local5 != null)
                {
                    local4.SubTypes = local5;
                    continue;
                }
                continue;
            }
            if(local == 4)
            {
                if(a == null)
                {
                    global::tcgData.ActivityClassConfig local6 = new global::tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(local6, b);
                    a = local6;
                }
                global::tcgData.ActivityClassConfig local7 = a;
                string local8 = b.ReadString();
                if(local8 != null)
                {
                    local7.ActivityTime = local8;
                    continue;
                }
                continue;
            }
            if(local == 5)
            {
                if(a == null)
                {
                    global::tcgData.ActivityClassConfig local9 = new global::tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(local9, b);
                    a = local9;
                }
                global::tcgData.ActivityClassConfig local10 = a;
                string local11 = b.ReadString();
                if(local11 != null)
                {
                    local10.Description = local11;
                    continue;
                }
                continue;
            }
            if(local == 6)
            {
                if(a == null)
                {
                    global::tcgData.ActivityClassConfig local12 = new global::tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(local12, b);
                    a = local12;
                }
                global::tcgData.ActivityClassConfig local13 = a;
                string local14 = b.ReadString();
                if(local14 != null)
                {
                    local13.Title = local14;
                    continue;
                }
                continue;
            }
            if(local == 7)
            {
                if(a == null)
                {
                    global::tcgData.ActivityClassConfig local15 = new global::tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(local15, b);
                    a = local15;
                }
                global::tcgData.ActivityClassConfig local16 = a;
                string local17 = b.ReadString();
                if(local17 != null)
                {
                    local16.BGIcon = local17;
                    continue;
                }
                continue;
            }
            if(local == 8)
            {
                if(a == null)
                {
                    global::tcgData.ActivityClassConfig local18 = new global::tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(local18, b);
                    a = local18;
                }
                global::tcgData.ActivityClassConfig local19 = a;
                string local20 = b.ReadString();
                if(local20 != null)
                {
                    local19.BannerName = local20;
                    continue;
                }
                continue;
            }
            if(local == 9)
            {
                if(a == null)
                {
                    global::tcgData.ActivityClassConfig local21 = new global::tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(local21, b);
                    a = local21;
                }
                global::tcgData.ActivityClassConfig local22 = a;
                string local23 = b.ReadString();
                if(local23 != null)
                {
                    local22.InnerDescription = local23;
                    continue;
                }
                continue;
            }
            if(local == 10)
            {
                if(a == null)
                {
                    global::tcgData.ActivityClassConfig local24 = new global::tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(local24, b);
                    a = local24;
                }
                global::tcgData.ActivityClassConfig local25 = a;
                string local26 = b.ReadString();
                if(local26 != null)
                {
                    local25.DiscountTypeIcons = local26;
                    continue;
                }
                continue;
            }
            if(local == 11)
            {
                if(a == null)
                {
                    global::tcgData.ActivityClassConfig local27 = new global::tcgData.ActivityClassConfig();
                    ProtoBuf.ProtoReader.NoteObject(local27, b);
                    a = local27;
                }
                // BannerPriority is the last known field, so any header above 11 falls through to
                // the extension handling below.
                a.BannerPriority = b.ReadInt32();
                continue;
            }
            // Any field number outside 1 to 11 reaches this point. The record is created if
            // needed, and the raw field is stored as extension data instead of being dropped, so
            // the matching Write can emit it again.
            if(a == null)
            {
                global::tcgData.ActivityClassConfig local28 = new global::tcgData.ActivityClassConfig();
                ProtoBuf.ProtoReader.NoteObject(local28, b);
                a = local28;
            }
            b.AppendExtensionData((global::ProtoBuf.IExtensible) a);
        }
        // Reached when no instance was passed in and the loop saw no field, as with an empty
        // message. A default record is created and registered so the caller never receives null.
        if(a == null)
        {
            global::tcgData.ActivityClassConfig local29 = new global::tcgData.ActivityClassConfig();
            ProtoBuf.ProtoReader.NoteObject(local29, b);
            a = local29;
        }
        // Returns either the caller's instance, now updated, or the one created above. Callers
        // that passed a record should still use the returned reference.
        return a;
    }

    /// <summary>
    /// Writes an ActivityConfig as fields 1 to 31: twenty-three integer fields always and eight
    /// string fields when non-null, in ascending order. As with the other writers, a null argument
    /// fails at GetType.
    /// </summary>
    private static void Write(global::tcgData.ActivityConfig a, ProtoBuf.ProtoWriter b)
    {
        // Rejects derived instances in the same way as the ActivityClassConfig writer, so only
        // exact ActivityConfig objects are written.
        if(a.GetType() != typeof(global::tcgData.ActivityConfig))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.ActivityConfig), a.GetType());
        int local = a.ID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(local, b);
        int local1 = a.OpenType;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt32(local1, b);
        // OpenDate, Duration and the other integers up to field 10 share the same unconditional
        // Variant pattern, so a zero still costs two bytes: one header byte and one value byte.
        int local2 = a.OpenDate;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
        ProtoWriter.WriteInt32(local2, b);
        int local3 = a.Duration;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
        ProtoWriter.WriteInt32(local3, b);
        int local4 = a.ActivityType;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
        ProtoWriter.WriteInt32(local4, b);
        int local5 = a.UnlockLv;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
        ProtoWriter.WriteInt32(local5, b);
        int local6 = a.RewardMailShowId;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
        ProtoWriter.WriteInt32(local6, b);
        int local7 = a.ReturnReward;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
        ProtoWriter.WriteInt32(local7, b);
        int local8 = a.Var;
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
        ProtoWriter.WriteInt32(local8, b);
        int local9 = a.Var2;
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
        ProtoWriter.WriteInt32(local9, b);
        // GoodsID is a string between integer fields, so its header uses WireType.String, (11 <<
        // 3) | 2 = 90. Changing a property's type means changing the header, the writer call here
        // and the matching branch in Read together.
        string local10 = a.GoodsID;
        if(local10 != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, b);
            ProtoWriter.WriteString(local10, b);
        }
        // StartTime and EndTime are ints here, while ADConfig stores its EndTime and OpenTime as
        // strings. Same-named fields are not interchangeable between these record types.
        int local11 = a.StartTime;
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, b);
        ProtoWriter.WriteInt32(local11, b);
        int local12 = a.EndTime;
        ProtoWriter.WriteFieldHeader(13, WireType.Variant, b);
        ProtoWriter.WriteInt32(local12, b);
        // MultipleType at field 14 is a string, while its companion Multiple at field 15 is an
        // integer. Each keeps its own wire type.
        string local13 = a.MultipleType;
        if(local13 != null)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.String, b);
            ProtoWriter.WriteString(local13, b);
        }
        int local14 = a.Multiple;
        ProtoWriter.WriteFieldHeader(15, WireType.Variant, b);
        ProtoWriter.WriteInt32(local14, b);
        // Reward and count pairs take fields 16 to 25, alternating Reward then RewardNum. Each of
        // these headers needs two bytes: field 16 Variant gives 128, encoded as 0x80 0x01.
        int local15 = a.Reward1;
        ProtoWriter.WriteFieldHeader(16, WireType.Variant, b);
        ProtoWriter.WriteInt32(local15, b);
        int local16 = a.RewardNum1;
        ProtoWriter.WriteFieldHeader(17, WireType.Variant, b);
        ProtoWriter.WriteInt32(local16, b);
        int local17 = a.Reward2;
        ProtoWriter.WriteFieldHeader(18, WireType.Variant, b);
        ProtoWriter.WriteInt32(local17, b);
        int local18 = a.RewardNum2;
        ProtoWriter.WriteFieldHeader(19, WireType.Variant, b);
        ProtoWriter.WriteInt32(local18, b);
        int local19 = a.Reward3;
        ProtoWriter.WriteFieldHeader(20, WireType.Variant, b);
        ProtoWriter.WriteInt32(local19, b);
        int local20 = a.RewardNum3;
        ProtoWriter.WriteFieldHeader(21, WireType.Variant, b);
        ProtoWriter.WriteInt32(local20, b);
        int local21 = a.Reward4;
        ProtoWriter.WriteFieldHeader(22, WireType.Variant, b);
        ProtoWriter.WriteInt32(local21, b);
        int local22 = a.RewardNum4;
        ProtoWriter.WriteFieldHeader(23, WireType.Variant, b);
        ProtoWriter.WriteInt32(local22, b);
        int local23 = a.Reward5;
        ProtoWriter.WriteFieldHeader(24, WireType.Variant, b);
        ProtoWriter.WriteInt32(local23, b);
        int local24 = a.RewardNum5;
        ProtoWriter.WriteFieldHeader(25, WireType.Variant, b);
        ProtoWriter.WriteInt32(local24, b);
        // The trailing six strings, fields 26 to 31, are each omitted when null. A record with all
        // six null ends with its last integer field, RewardNum5.
        string local25 = a.Title;
        if(local25 != null)
        {
            ProtoWriter.WriteFieldHeader(26, WireType.String, b);
            ProtoWriter.WriteString(local25, b);
        }
        string local26 = a.Description;
        if(local26 != null)
        {
            ProtoWriter.WriteFieldHeader(27, WireType.String, b);
            ProtoWriter.WriteString(local26, b);
        }
        string local27 = a.BgIcon;
        if(local27 != null)
        {
            ProtoWriter.WriteFieldHeader(28, WireType.String, b);
            ProtoWriter.WriteString(local27, b);
        }
        string local28 = a.SystemIcon;
        if(local28 != null)
        {
            ProtoWriter.WriteFieldHeader(29, WireType.String, b);
            ProtoWriter.WriteString(local28, b);
        }
        string local29 = a.TypeIcon;
        if(local29 != null)
        {
            ProtoWriter.WriteFieldHeader(30, WireType.String, b);
            ProtoWriter.WriteString(local29, b);
        }
        // Jump2UI is the highest field number here, with header (31 << 3) | 2 = 250, written as 0x
        // FA 0x01.
        string local30 = a.Jump2UI;
        if(local30 != null)
        {
            ProtoWriter.WriteFieldHeader(31, WireType.String, b);
            ProtoWriter.WriteString(local30, b);
        }
        // Extension data follows field 31, so stored unknown fields are always written after the
        // known ones. The cast requires ActivityConfig to implement IExtensible.
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) a, b);
    }
    /// <summary>
    /// Reads an ActivityConfig message field by field into a, or into a new record when a is null.
    /// It returns a non-null record, including for an empty message.
    /// </summary>
    private static global::tcgData.ActivityConfig Read(global::tcgData.ActivityConfig a, ProtoBuf.ProtoReader b)
    {
        int local;
        // The loop ends when ReadFieldHeader returns zero. With thirty-one known numbers checked
        // one after another, a high field such as 31 is compared against every earlier number
        // before it matches.
        while((local = b.ReadFieldHeader()) > 0)
        {
            if(local == 1)
            {
                // Creating the record lazily in each branch means whichever field arrives first
                // triggers construction and NoteObject. Later fields reuse the same instance.
                if(a == null)
                {
                    global::tcgData.ActivityConfig local1 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local1, b);
                    a = local1;
                }
                // A repeated field 1 overwrites ID, so only the last value in the message is kept.
                a.ID = b.ReadInt32();
                continue;
            }
            if(local == 2)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local2 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local2, b);
                    a = local2;
                }
                a.OpenType = b.ReadInt32();
                continue;
            }
            if(local == 3)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local3 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local3, b);
                    a = local3;
                }
                a.OpenDate = b.ReadInt32();
                continue;
            }
            if(local == 4)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local4 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local4, b);
                    a = local4;
                }
                a.Duration = b.ReadInt32();
                continue;
            }
            if(local == 5)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local5 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local5, b);
                    a = local5;
                }
                a.ActivityType = b.ReadInt32();
                continue;
            }
            if(local == 6)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local6 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local6, b);
                    a = local6;
                }
                a.UnlockLv = b.ReadInt32();
                continue;
            }
            if(local == 7)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local7 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local7, b);
                    a = local7;
                }
                a.RewardMailShowId = b.ReadInt32();
                continue;
            }
            if(local == 8)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local8 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local8, b);
                    a = local8;
                }
                a.ReturnReward = b.ReadInt32();
                continue;
            }
            if(local == 9)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local9 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local9, b);
                    a = local9;
                }
                a.Var = b.ReadInt32();
                continue;
            }
            if(local == 10)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local10 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local10, b);
                    a = local10;
                }
                a.Var2 = b.ReadInt32();
                continue;
            }
            if(local == 11)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local11 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local11, b);
                    a = local11;
                }
                // GoodsID is read as a string because Write used WireType.String for field 11. The
                // two methods must agree on number and type for a round trip to restore the value.
                global::tcgData.ActivityConfig local12 = a;
                string local13 = b.ReadString();
                // A null read leaves GoodsID untouched. Otherwise the new value replaces any
                // earlier one, including one already present on a caller-supplied record.
                if(local13 != null)
                {
                    local12.GoodsID = local13;
                    continue;
                }
                continue;
            }
            if(local == 12)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local14 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local14, b);
                    a = local14;
                }
                // StartTime and EndTime are decoded as 32-bit Variant integers, matching the
                // WriteInt32 calls for fields 12 and 13.
                a.StartTime = b.ReadInt32();
                continue;
            }
            if(local == 13)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local15 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local15, b);
                    a = local15;
                }
                a.EndTime = b.ReadInt32();
                continue;
            }
            if(local == 14)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local16 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local16, b);
                    a = local16;
                }
                global::tcgData.ActivityConfig local17 = a;
                string local18 = b.ReadString();
                if(local18 != null)
                {
                    local17.MultipleType = local18;
                    continue;
                }
                continue;
            }
            if(local == 15)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local19 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local19, b);
                    a = local19;
                }
                a.Multiple = b.ReadInt32();
                continue;
            }
            if(local == 16)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local20 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local20, b);
                    a = local20;
                }
                // The reward fields are set independently, so a message carrying Reward1 without
                // RewardNum1 leaves RewardNum1 at its prior or default value.
                a.Reward1 = b.ReadInt32();
                continue;
            }
            if(local == 17)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local21 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local21, b);
                    a = local21;
                }
                a.RewardNum1 = b.ReadInt32();
                continue;
            }
            if(local == 18)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local22 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local22, b);
                    a = local22;
                }
                a.Reward2 = b.ReadInt32();
                continue;
            }
            if(local == 19)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local23 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local23, b);
                    a = local23;
                }
                a.RewardNum2 = b.ReadInt32();
                continue;
            }
            if(local == 20)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local24 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local24, b);
                    a = local24;
                }
                a.Reward3 = b.ReadInt32();
                continue;
            }
            if(local == 21)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local25 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local25, b);
                    a = local25;
                }
                a.RewardNum3 = b.ReadInt32();
                continue;
            }
            if(local == 22)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local26 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local26, b);
                    a = local26;
                }
                a.Reward4 = b.ReadInt32();
                continue;
            }
            if(local == 23)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local27 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local27, b);
                    a = local27;
                }
                a.RewardNum4 = b.ReadInt32();
                continue;
            }
            if(local == 24)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local28 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local28, b);
                    a = local28;
                }
                a.Reward5 = b.ReadInt32();
                continue;
            }
            if(local == 25)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local29 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local29, b);
                    a = local29;
                }
                a.RewardNum5 = b.ReadInt32();
                continue;
            }
            if(local == 26)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local30 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local30, b);
                    a = local30;
                }
                global::tcgData.ActivityConfig local31 = a;
                string local32 = b.ReadString();
                if(local32 != null)
                {
                    // Title, Description, BgIcon, SystemIcon, TypeIcon and Jump2UI all follow this
                    // pattern: create if needed, read, and assign only when non-null.
                    local31.Title = local32;
                    continue;
                }
                continue;
            }
            if(local == 27)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local33 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local33, b);
                    a = local33;
                }
                global::tcgData.ActivityConfig local34 = a;
                string local35 = b.ReadString();
                if(local35 != null)
                {
                    local34.Description = local35;
                    continue;
                }
                continue;
            }
            if(local == 28)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local36 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local36, b);
                    a = local36;
                }
                global::tcgData.ActivityConfig local37 = a;
                string local38 = b.ReadString();
                if(local38 != null)
                {
                    local37.BgIcon = local38;
                    continue;
                }
                continue;
            }
            if(local == 29)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local39 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local39, b);
                    a = local39;
                }
                global::tcgData.ActivityConfig local40 = a;
                string local41 = b.ReadString();
                if(local41 != null)
                {
                    local40.SystemIcon = local41;
                    continue;
                }
                continue;
            }
            if(local == 30)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local42 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local42, b);
                    a = local42;
                }
                global::tcgData.ActivityConfig local43 = a;
                string local44 = b.ReadString();
                if(local44 != null)
                {
                    local43.TypeIcon = local44;
                    continue;
                }
                continue;
            }
            if(local == 31)
            {
                if(a == null)
                {
                    global::tcgData.ActivityConfig local45 = new global::tcgData.ActivityConfig();
                    ProtoBuf.ProtoReader.NoteObject(local45, b);
                    a = local45;
                }
                global::tcgData.ActivityConfig local46 = a;
                string local47 = b.ReadString();
                if(local47 != null)
                {
                    local46.Jump2UI = local47;
                    continue;
                }
                continue;
            }
            // Any field number outside 1 to 31 lands here. It is preserved as extension data on
            // the record, creating the record first if this unknown field is the first one seen.
            if(a == null)
            {
                global::tcgData.ActivityConfig local48 = new global::tcgData.ActivityConfig();
                ProtoBuf.ProtoReader.NoteObject(local48, b);
                a = local48;
            }
            b.AppendExtensionData((global::ProtoBuf.IExtensible) a);
        }
        // Guarantees a result for a message with no fields and no supplied instance, by returning
        // a new registered ActivityConfig with its default values.
        if(a == null)
        {
            global::tcgData.ActivityConfig local49 = new global::tcgData.ActivityConfig();
            ProtoBuf.ProtoReader.NoteObject(local49, b);
            a = local49;
        }
        return a;
    }

    /// <summary>
    /// Writes an ADConfig as fields 1 to 7: integers ID and UI always, and the five strings in
    /// fields 2 to 6 only when non-null. Extension data follows.
    /// </summary>
    private static void Write(global::tcgData.ADConfig a, ProtoBuf.ProtoWriter b)
    {
        // Derived ADConfig instances are rejected here, so only the exact type reaches the field
        // writes.
        if(a.GetType() != typeof(global::tcgData.ADConfig))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.ADConfig), a.GetType());
        // ID at field 1 is always written, so even an otherwise empty ADConfig produces at least
        // the bytes 0x08 0x00 for ID and 0x38 0x00 for UI, since (7 << 3) | 0 = 56.
        int local = a.ID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(local, b);
        string local1 = a.ADName;
        if(local1 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            ProtoWriter.WriteString(local1, b);
        }
        // Date, EndTime and OpenTime are strings in this record, so they are copied as text
        // without any conversion. A null value omits the field entirely.
        string local2 = a.Date;
        if(local2 != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, b);
            ProtoWriter.WriteString(local2, b);
        }
        string local3 = a.Icon;
        if(local3 != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, b);
            ProtoWriter.WriteString(local3, b);
        }
        string local4 = a.EndTime;
        if(local4 != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, b);
            ProtoWriter.WriteString(local4, b);
        }
        string local5 = a.OpenTime;
        if(local5 != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, b);
            ProtoWriter.WriteString(local5, b);
        }
        // UI is written after the strings because field order follows the field numbers, not the
        // type of value.
        int local6 = a.UI;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
        ProtoWriter.WriteInt32(local6, b);
        // Appends unknown fields kept from an earlier Read. The cast requires ADConfig to
        // implement IExtensible.
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) a, b);
    }
    /// <summary>
    /// Merges an ADConfig message into a, or into a new record when a is null, and returns the
    /// record. It is never null on return.
    /// </summary>
    private static global::tcgData.ADConfig Read(global::tcgData.ADConfig a, ProtoBuf.ProtoReader b)
    {
        int local;
        // The loop reads headers until zero. Known numbers 1 to 7 set properties, repeats
        // overwrite earlier values, and any other number goes to extension data.
        while((local = b.ReadFieldHeader()) > 0)
        {
            if(local == 1)
            {
                // The first field of any kind creates and registers the record when the caller
                // passed null.
                if(a == null)
                {
                    global::tcgData.ADConfig local1 = new global::tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(local1, b);
                    a = local1;
                }
                a.ID = b.ReadInt32();
                continue;
            }
            if(local == 2)
            {
                if(a == null)
                {
                    global::tcgData.ADConfig local2 = new global::tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(local2, b);
                    a = local2;
                }
                // The target is captured before ReadString advances the reader. The assignment
                // happens only for a non-null string, leaving ADName unchanged otherwise.
                global::tcgData.ADConfig local3 = a;
                string local4 = b.ReadString();
                if(local4 != null)
                {
                    local3.ADName = local4;
                    continue;
                }
                continue;
            }
            if(local == 3)
            {
                if(a == null)
                {
                    global::tcgData.ADConfig local5 = new global::tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(local5, b);
                    a = local5;
                }
                global::tcgData.ADConfig local6 = a;
                string local7 = b.ReadString();
                if(local7 != null)
                {
                    local6.Date = local7;
                    continue;
                }
                continue;
            }
            if(local == 4)
            {
                if(a == null)
                {
                    global::tcgData.ADConfig local8 = new global::tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(local8, b);
                    a = local8;
                }
                global::tcgData.ADConfig local9 = a;
                string local10 = b.ReadString();
                if(local10 != null)
                {
                    local9.Icon = local10;
                    continue;
                }
                continue;
            }
            if(local == 5)
            {
                if(a == null)
                {
                    global::tcgData.ADConfig local11 = new global::tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(local11, b);
                    a = local11;
                }
                global::tcgData.ADConfig local12 = a;
                string local13 = b.ReadString();
                if(local13 != null)
                {
                    // EndTime is assigned from a string here, unlike ActivityConfig, where the
                    // same name holds an int read with ReadInt32.
                    local12.EndTime = local13;
                    continue;
                }
                continue;
            }
            if(local == 6)
            {
                if(a == null)
                {
                    global::tcgData.ADConfig local14 = new global::tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(local14, b);
                    a = local14;
                }
                global::tcgData.ADConfig local15 = a;
                string local16 = b.ReadString();
                if(local16 != null)
                {
                    local15.OpenTime = local16;
                    continue;
                }
                continue;
            }
            if(local == 7)
            {
                if(a == null)
                {
                    global::tcgData.ADConfig local17 = new global::tcgData.ADConfig();
                    ProtoBuf.ProtoReader.NoteObject(local17, b);
                    a = local17;
                }
                // UI is the last known field. A message holding only field 7, for example 0x38
                // 0x05, yields a new record with UI 5 and every other property at its default.
                a.UI = b.ReadInt32();
                continue;
            }
            // Unrecognised field numbers are stored, not skipped, so a later Write of this
            // ADConfig reproduces them after field 7.
            if(a == null)
            {
                global::tcgData.ADConfig local18 = new global::tcgData.ADConfig();
                ProtoBuf.ProtoReader.NoteObject(local18, b);
                a = local18;
            }
            b.AppendExtensionData((global::ProtoBuf.IExtensible) a);
        }
        // Covers the empty-message case: with no fields and no supplied record, a default ADConfig
        // is created and registered.
        if(a == null)
        {
            global::tcgData.ADConfig local19 = new global::tcgData.ADConfig();
            ProtoBuf.ProtoReader.NoteObject(local19, b);
            a = local19;
        }
        // Returns the supplied instance when one was given, otherwise the instance created during
        // reading. Either way the reference is non-null.
        return a;
    }
}
