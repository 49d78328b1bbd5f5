/*
 * Converts four game configuration record types to and from the protobuf wire format, each through
 * a static Write and Read pair on this TypeModel subclass. Write emits every integer property as a
 * varint field and each string property only when it is not null, then appends any unknown fields
 * stored on the object. Read loops over field headers, creates the object on the first field it
 * meets, assigns known fields by number and keeps unknown ones as extension data, so unknown
 * fields survive a read followed by a write. Each type's field numbers and wire types must match
 * between its Write and Read, or data written by one will land in the wrong property when read by
 * the other.
 */
#pragma warning disable CS1591, CS0612, CS3021

public sealed partial class tcgData_proto_ConfigSerializer0 : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes the four integer properties as fields 1 to 4 in ascending order, followed by any
    /// extension data the object holds.
    /// </summary>
    static void Write(tcgData.DepositMonthConfig obj, ProtoBuf.ProtoWriter writer)
    {
        // Compares the runtime type by reference, so any subclass of DepositMonthConfig is
        // rejected before anything is written rather than losing the subclass's extra state.
        if((object)obj.GetType() != (object)typeof(tcgData.DepositMonthConfig)) ThrowUnexpectedSubtype(typeof(tcgData.DepositMonthConfig), obj.GetType());
        // Integer fields have no default check, so a zero is still written. For example, CanBuyDay
        // of 0 becomes the two bytes 0x18 0x00.
        int val = obj.ID;
        // The one-byte tag is (field << 3) | wire type, so field 1 as a varint gives 0x08, and ID
        // 5 is written as 0x08 0x05.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        // Under protobuf's int32 varint rules, a negative value such as -1 takes ten bytes, while
        // small non-negative values take one.
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.Day;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.CanBuyDay;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        // RMB is field 4, whose tag byte is 0x20. Any renumbering here must be made in the case 4
        // branch of Read as well.
        val = obj.RMB;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        // Re-emits fields that were read earlier under numbers this code does not know, so they
        // survive a read followed by a write.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// If obj is passed in, the fields found in the stream overwrite its properties and the absent
    /// ones keep their current values. If obj is null, a new instance is created. Either way, the
    /// returned object is the one that was filled.
    /// </summary>
    static tcgData.DepositMonthConfig Read(tcgData.DepositMonthConfig obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // The loop stops when ReadFieldHeader returns zero or less, which marks the end of this
        // message. Fields may arrive in any order, and a repeated field number simply overwrites
        // the earlier value.
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
            case 1:
            {
                // The instance is created and passed to NoteObject before its first property is
                // set, so the reader has it registered while it is still being filled. Each case,
                // including default, repeats this step.
                if(obj == null)
                {
                    obj = new tcgData.DepositMonthConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.ID = reader.ReadInt32();
                break;
            }
            case 2:
            {
                if(obj == null)
                {
                    obj = new tcgData.DepositMonthConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.Day = reader.ReadInt32();
                break;
            }
            case 3:
            {
                if(obj == null)
                {
                    obj = new tcgData.DepositMonthConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.CanBuyDay = reader.ReadInt32();
                break;
            }
            case 4:
            {
                if(obj == null)
                {
                    obj = new tcgData.DepositMonthConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.RMB = reader.ReadInt32();
                break;
            }
            // Unknown field numbers are copied into the object's extension store instead of being
            // dropped, which is what lets Write reproduce them.
            default:
            {
                if(obj == null)
                {
                    obj = new tcgData.DepositMonthConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                break;
            }
            }
        }
        // If the message had no fields and no object was passed in, an empty instance is still
        // created, so Read never returns null.
        if(obj == null)
        {
            obj = new tcgData.DepositMonthConfig();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes 28 fields. Integers are always written, while the string fields 3 to 9, 24 to 26 and
    /// 28 are written only when they are set. Field numbers follow property order, so the integer
    /// field 27 sits between two groups of strings.
    /// </summary>
    static void Write(tcgData.DrawPackConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(tcgData.DrawPackConfig)) ThrowUnexpectedSubtype(typeof(tcgData.DrawPackConfig), obj.GetType());
        int val = obj.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.PackType;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        // A null string is left out entirely rather than written as empty. On reading, that
        // property then stays at whatever the target object already holds.
        string strVal = obj.Pic;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        strVal = obj.Frame;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        strVal = obj.Name;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        strVal = obj.NameCH;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        strVal = obj.TypeIcon;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        strVal = obj.IntroduceIcon;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        strVal = obj.UiPosition;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        // Fields 10 to 23 are fourteen consecutive integer pairs and pools. All are written even
        // when zero, so a reader always receives every one of them.
        val = obj.CostType1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.CostNum1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.CostType2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.CostNum2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.Cost10_Type1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.Cost10_Num1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        // Field 16 is the first whose tag needs two bytes: 16 << 3 is 128, which is written as the
        // varint 0x80 0x01.
        val = obj.Cost10_Type2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.Cost10_Num2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.Cost_Soul_Type1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.Cost_Soul_Num1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.RegularPool;
        ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.BetterPool;
        ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.BestPool;
        ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.SoulPool;
        ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        strVal = obj.Word_AD1;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        strVal = obj.Word_AD2;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        strVal = obj.Word_AD3;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        // MaxNum keeps field 27 as a varint even though it sits among string fields. Read must
        // decode it with ReadInt32 under case 27.
        val = obj.MaxNum;
        ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        // The Description tag is (28 << 3) | 2 = 226, which is written as the two bytes 0xE2 0x01
        // and followed by the length-prefixed text.
        strVal = obj.Description;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        // Extension data goes last, after field 28, so stored unknown fields follow every known
        // field in the output.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Behaves like the other Read methods, but the lazy creation is done once above the switch
    /// instead of in every case. The result is the same: the object exists before any field is
    /// assigned.
    /// </summary>
    static tcgData.DrawPackConfig Read(tcgData.DrawPackConfig obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // This runs on each loop pass but creates an instance only on the first one. The cases
            // below can therefore use obj without checking it.
            if(obj == null)
            {
                obj = new tcgData.DrawPackConfig();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            switch(fieldNumber)
            {
            case 1:
            {
                obj.ID = reader.ReadInt32();
                break;
            }
            case 2:
            {
                obj.PackType = reader.ReadInt32();
                break;
            }
            case 3:
            {
                // Only a non-null result replaces the current value, so Pic is not overwritten
                // with null. The same pattern repeats for every string field.
                string strVal = reader.ReadString();
                if(strVal != null) obj.Pic = strVal;
                break;
            }
            case 4:
            {
                string strVal = reader.ReadString();
                if(strVal != null) obj.Frame = strVal;
                break;
            }
            case 5:
            {
                string strVal = reader.ReadString();
                if(strVal != null) obj.Name = strVal;
                break;
            }
            case 6:
            {
                string strVal = reader.ReadString();
                if(strVal != null) obj.NameCH = strVal;
                break;
            }
            case 7:
            {
                string strVal = reader.ReadString();
                if(strVal != null) obj.TypeIcon = strVal;
                break;
            }
            case 8:
            {
                string strVal = reader.ReadString();
                if(strVal != null) obj.IntroduceIcon = strVal;
                break;
            }
            case 9:
            {
                string strVal = reader.ReadString();
                if(strVal != null) obj.UiPosition = strVal;
                break;
            }
            case 10:
            {
                obj.CostType1 = reader.ReadInt32();
                break;
            }
            case 11:
            {
                obj.CostNum1 = reader.ReadInt32();
                break;
            }
            case 12:
            {
                obj.CostType2 = reader.ReadInt32();
                break;
            }
            case 13:
            {
                obj.CostNum2 = reader.ReadInt32();
                break;
            }
            case 14:
            {
                obj.Cost10_Type1 = reader.ReadInt32();
                break;
            }
            case 15:
            {
                obj.Cost10_Num1 = reader.ReadInt32();
                break;
            }
            case 16:
            {
                obj.Cost10_Type2 = reader.ReadInt32();
                break;
            }
            case 17:
            {
                obj.Cost10_Num2 = reader.ReadInt32();
                break;
            }
            case 18:
            {
                obj.Cost_Soul_Type1 = reader.ReadInt32();
                break;
            }
            case 19:
            {
                obj.Cost_Soul_Num1 = reader.ReadInt32();
                break;
            }
            case 20:
            {
                obj.RegularPool = reader.ReadInt32();
                break;
            }
            case 21:
            {
                obj.BetterPool = reader.ReadInt32();
                break;
            }
            case 22:
            {
                obj.BestPool = reader.ReadInt32();
                break;
            }
            case 23:
            {
                obj.SoulPool = reader.ReadInt32();
                break;
            }
            case 24:
            {
                string strVal = reader.ReadString();
                if(strVal != null) obj.Word_AD1 = strVal;
                break;
            }
            case 25:
            {
                string strVal = reader.ReadString();
                if(strVal != null) obj.Word_AD2 = strVal;
                break;
            }
            case 26:
            {
                string strVal = reader.ReadString();
                if(strVal != null) obj.Word_AD3 = strVal;
                break;
            }
            case 27:
            {
                obj.MaxNum = reader.ReadInt32();
                break;
            }
            case 28:
            {
                string strVal = reader.ReadString();
                if(strVal != null) obj.Description = strVal;
                break;
            }
            // Any number outside 1 to 28 is kept as extension data on obj, which Write later
            // appends after field 28.
            default:
            {
                reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                break;
            }
            }
        }
        // This is reached only when the message was empty and no target object was passed in. It
        // produces a default DrawPackConfig rather than null.
        if(obj == null)
        {
            obj = new tcgData.DrawPackConfig();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes four integer fields, ID, ItemID, Number and SE_Level, as fields 1 to 4, with the same
    /// exact-type check and trailing extension data as the other Write methods.
    /// </summary>
    static void Write(tcgData.DrawPoolConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(tcgData.DrawPoolConfig)) ThrowUnexpectedSubtype(typeof(tcgData.DrawPoolConfig), obj.GetType());
        int val = obj.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.ItemID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        val = obj.Number;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        // SE_Level uses field 4, whose tag byte is 0x20. Zero values are still written, so the
        // record on the wire always carries all four integers.
        val = obj.SE_Level;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads fields 1 to 4 into the matching properties. Instance creation is repeated inside each
    /// case, and unknown numbers go to extension data.
    /// </summary>
    static tcgData.DrawPoolConfig Read(tcgData.DrawPoolConfig obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
            case 1:
            {
                if(obj == null)
                {
                    obj = new tcgData.DrawPoolConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.ID = reader.ReadInt32();
                break;
            }
            case 2:
            {
                if(obj == null)
                {
                    obj = new tcgData.DrawPoolConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.ItemID = reader.ReadInt32();
                break;
            }
            case 3:
            {
                if(obj == null)
                {
                    obj = new tcgData.DrawPoolConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.Number = reader.ReadInt32();
                break;
            }
            case 4:
            {
                if(obj == null)
                {
                    obj = new tcgData.DrawPoolConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.SE_Level = reader.ReadInt32();
                break;
            }
            default:
            {
                if(obj == null)
                {
                    obj = new tcgData.DrawPoolConfig();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                break;
            }
            }
        }
        // An empty message with no target still yields a new DrawPoolConfig, so callers receive an
        // object and not null.
        if(obj == null)
        {
            obj = new tcgData.DrawPoolConfig();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes ID as varint field 1, then Card1, TypeIcon and Pic as string fields 2 to 4, each only
    /// when it is not null.
    /// </summary>
    static void Write(tcgData.DrawSoulPopular obj, ProtoBuf.ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(tcgData.DrawSoulPopular)) ThrowUnexpectedSubtype(typeof(tcgData.DrawSoulPopular), obj.GetType());
        int val = obj.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        // The string tags use wire type 2, so Card1 as field 2 starts with 0x12, followed by its
        // byte length and then the text.
        string strVal = obj.Card1;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        strVal = obj.TypeIcon;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        strVal = obj.Pic;
        if(strVal != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(strVal, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Merges fields 1 to 4 into obj, or into a new instance created on the first field. It returns
    /// an empty instance when the message has no fields and no target was passed in.
    /// </summary>
    static tcgData.DrawSoulPopular Read(tcgData.DrawSoulPopular obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
            case 1:
            {
                if(obj == null)
                {
                    obj = new tcgData.DrawSoulPopular();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.ID = reader.ReadInt32();
                break;
            }
            case 2:
            {
                if(obj == null)
                {
                    obj = new tcgData.DrawSoulPopular();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // The instance was already ensured above, and only a non-null string replaces
                // Card1, so an earlier value can survive a null read.
                string strVal = reader.ReadString();
                if(strVal != null) obj.Card1 = strVal;
                break;
            }
            case 3:
            {
                if(obj == null)
                {
                    obj = new tcgData.DrawSoulPopular();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                string strVal = reader.ReadString();
                if(strVal != null) obj.TypeIcon = strVal;
                break;
            }
            case 4:
            {
                if(obj == null)
                {
                    obj = new tcgData.DrawSoulPopular();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                string strVal = reader.ReadString();
                if(strVal != null) obj.Pic = strVal;
                break;
            }
            default:
            {
                if(obj == null)
                {
                    obj = new tcgData.DrawSoulPopular();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Unknown field numbers are stored on the object, so a later Write of this
                // DrawSoulPopular appends them after field 4.
                reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                break;
            }
            }
        }
        // As in the other Read methods, this last check guarantees that a non-null DrawSoulPopular
        // is returned even for a message with no fields.
        if(obj == null)
        {
            obj = new tcgData.DrawSoulPopular();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

}

#pragma warning restore CS1591, CS0612, CS3021
