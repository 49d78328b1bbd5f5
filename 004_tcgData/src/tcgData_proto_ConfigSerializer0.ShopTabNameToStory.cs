public sealed partial class tcgData_proto_ConfigSerializer0 : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Rebuilds a ShopTabNameConfig from a protobuf stream. It fills the instance the caller passes
    /// in, or creates one if that is null. Fields are matched by number: 1 Group, 2 GroupName, 3
    /// Order, 4 paddingLeft, 5 width, 6 GridLength. A field missing from the stream leaves that
    /// property as it was, so passing a populated object merges the stream into it rather than
    /// resetting it. The method never returns null; an empty message still yields an instance.
    /// </summary>
    private static tcgData.ShopTabNameConfig Read(tcgData.ShopTabNameConfig value, global::ProtoBuf.ProtoReader source) {
        int field;
        // ReadFieldHeader returns the next field number of the current message, and a value of
        // zero or less once the message ends. That is the only way out of the loop. Each case
        // reads exactly one payload before continuing, which keeps the reader lined up on the next
        // header.
        while ((field = source.ReadFieldHeader()) > 0) {
            // Fields may arrive in any order and a number may repeat. For these single-valued
            // fields a later occurrence overwrites the earlier one, so the last value on the wire
            // wins.
            switch (field) {
                case 1:
                    // The object is created lazily, on the first field actually seen. The same
                    // null guard is repeated in every case because any field number can be the
                    // first to arrive.
                    if ((object)value == null) {
                        tcgData.ShopTabNameConfig created = (tcgData.ShopTabNameConfig)new tcgData.ShopTabNameConfig();
                        // NoteObject registers the new instance with the reader before any
                        // property is assigned. This keeps the reader's object tracking pointed at
                        // the object that is really being filled.
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // Group is read as an Int32 varint. The writer for this type must use field 1
                    // with the same type, or the value will not round-trip.
                    value.Group = source.ReadInt32();
                    continue;
                case 2:
                    if ((object)value == null) {
                        tcgData.ShopTabNameConfig created = (tcgData.ShopTabNameConfig)new tcgData.ShopTabNameConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    {
                        // The string is read into a local first so a null result can be rejected
                        // before it touches the property.
                        tcgData.ShopTabNameConfig target = value;
                        string text = source.ReadString();
                        // A null result leaves GroupName as it was. Both branches then go on to
                        // the next header, so the inner continue only skips the identical outer
                        // one.
                        if (text != null)
                            target.GroupName = text;
                        else
                            continue;
                    }
                    continue;
                case 3:
                    if ((object)value == null) {
                        tcgData.ShopTabNameConfig created = (tcgData.ShopTabNameConfig)new tcgData.ShopTabNameConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // Order, paddingLeft, width and GridLength (fields 3 to 6) are all plain Int32
                    // assignments with no range checks. Negative or zero values are stored as
                    // received.
                    value.Order = source.ReadInt32();
                    continue;
                case 4:
                    if ((object)value == null) {
                        tcgData.ShopTabNameConfig created = (tcgData.ShopTabNameConfig)new tcgData.ShopTabNameConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.paddingLeft = source.ReadInt32();
                    continue;
                case 5:
                    if ((object)value == null) {
                        tcgData.ShopTabNameConfig created = (tcgData.ShopTabNameConfig)new tcgData.ShopTabNameConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.width = source.ReadInt32();
                    continue;
                case 6:
                    if ((object)value == null) {
                        tcgData.ShopTabNameConfig created = (tcgData.ShopTabNameConfig)new tcgData.ShopTabNameConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.GridLength = source.ReadInt32();
                    continue;
                // A field number not listed above, for example 7 from a longer schema, falls here
                // rather than being skipped, so its data is not lost.
                default:
                    if ((object)value == null) {
                        tcgData.ShopTabNameConfig created = (tcgData.ShopTabNameConfig)new tcgData.ShopTabNameConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // AppendExtensionData buffers the unknown field inside the object itself; the
                    // cast requires the type to implement IExtensible. Writers that call
                    // ProtoWriter.AppendExtensionData re-emit such buffered fields after their
                    // own.
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                    continue;
            }
        }
        // This is reached with null when the caller passed null and the stream held no fields at
        // all. The caller still gets a new, registered instance with default values.
        if ((object)value == null) {
            tcgData.ShopTabNameConfig created = (tcgData.ShopTabNameConfig)new tcgData.ShopTabNameConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, source);
            value = created;
        }
        // The cast is to the type value already has and changes nothing; the result is either the
        // caller's object or the one created above.
        return (tcgData.ShopTabNameConfig)value;
    }

    /// <summary>
    /// Serializes a StageBuyConfig as protobuf fields 1 to 10 in ascending order, followed by any
    /// extension data captured when it was read. Every Int32 property is written even when it is
    /// zero. Each string property is written only when it is non-null, so to a reader a null string
    /// and an absent field look the same.
    /// </summary>
    private static void Write(tcgData.StageBuyConfig value, global::ProtoBuf.ProtoWriter dest) {
        // The field layout here fits only this exact class, so an instance of a derived class is
        // rejected with an exception rather than written without its extra state. Calling GetType
        // also means a null value throws here, before any bytes are written.
        if ((object)value.GetType() != (object)typeof(tcgData.StageBuyConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StageBuyConfig), value.GetType());
        int id = value.ID;
        // Each field is a header (the field number plus a wire type) followed by its payload.
        // Variant is the varint encoding used for int32, in which a negative value always takes
        // ten bytes.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        int rmb = value.RMB;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(rmb, dest);
        int money = value.MONEY;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(money, dest);
        int lockStageId = value.LockStageID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(lockStageId, dest);
        // Strings use the length-delimited wire type. An empty string is still written, as a
        // zero-length payload, and is therefore distinct from null on the wire.
        string str = value.StageName;
        if (str != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(str, dest);
        }
        str = value.StageTips;
        if (str != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(str, dest);
        }
        str = value.StageIcon;
        if (str != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(str, dest);
        }
        // Group sits at field 8, between string fields. Read matches it by its number in case 8,
        // not by its position in the class or in the stream.
        int group = value.Group;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(group, dest);
        str = value.RewardPreview;
        if (str != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(str, dest);
        }
        // Worked example: RelateChapter 7 is written as the header byte 0x50 (field 10 shifted
        // left three bits, wire type 0), followed by the byte 0x07.
        int relateChapter = value.RelateChapter;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(relateChapter, dest);
        // Unknown fields captured by Read's default branch are appended last. A config that is
        // read and written again therefore keeps fields this code does not model.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Mirror of the writer above: cases 1 to 10 map to the same properties. Changing a number on
    /// one side without the other silently moves values to the wrong property or into extension
    /// data.
    /// </summary>
    private static tcgData.StageBuyConfig Read(tcgData.StageBuyConfig value, global::ProtoBuf.ProtoReader source) {
        int field;
        // The loop ends at the end of the current message. Until then, each header picks one case
        // and that case consumes the field's payload.
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if ((object)value == null) {
                        tcgData.StageBuyConfig created = (tcgData.StageBuyConfig)new tcgData.StageBuyConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // ID, RMB, MONEY and LockStageID (fields 1 to 4) are read as Int32 with no
                    // validation, and each overwrites whatever the instance held.
                    value.ID = source.ReadInt32();
                    continue;
                case 2:
                    if ((object)value == null) {
                        tcgData.StageBuyConfig created = (tcgData.StageBuyConfig)new tcgData.StageBuyConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.RMB = source.ReadInt32();
                    continue;
                case 3:
                    if ((object)value == null) {
                        tcgData.StageBuyConfig created = (tcgData.StageBuyConfig)new tcgData.StageBuyConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.MONEY = source.ReadInt32();
                    continue;
                case 4:
                    if ((object)value == null) {
                        tcgData.StageBuyConfig created = (tcgData.StageBuyConfig)new tcgData.StageBuyConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.LockStageID = source.ReadInt32();
                    continue;
                case 5:
                    if ((object)value == null) {
                        tcgData.StageBuyConfig created = (tcgData.StageBuyConfig)new tcgData.StageBuyConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    {
                        tcgData.StageBuyConfig target = value;
                        string text = source.ReadString();
                        // When ReadString gives null, StageName keeps whatever the instance
                        // already held. StageTips, StageIcon and RewardPreview below follow the
                        // same rule.
                        if (text != null)
                            target.StageName = text;
                        else
                            continue;
                    }
                    continue;
                case 6:
                    if ((object)value == null) {
                        tcgData.StageBuyConfig created = (tcgData.StageBuyConfig)new tcgData.StageBuyConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    {
                        tcgData.StageBuyConfig target = value;
                        string text = source.ReadString();
                        if (text != null)
                            target.StageTips = text;
                        else
                            continue;
                    }
                    continue;
                case 7:
                    if ((object)value == null) {
                        tcgData.StageBuyConfig created = (tcgData.StageBuyConfig)new tcgData.StageBuyConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    {
                        tcgData.StageBuyConfig target = value;
                        string text = source.ReadString();
                        if (text != null)
                            target.StageIcon = text;
                        else
                            continue;
                    }
                    continue;
                case 8:
                    if ((object)value == null) {
                        tcgData.StageBuyConfig created = (tcgData.StageBuyConfig)new tcgData.StageBuyConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // Group arrives at field 8 as an Int32, in the middle of the string fields.
                    // The wire order does not have to match the writer's order for this to work.
                    value.Group = source.ReadInt32();
                    continue;
                case 9:
                    if ((object)value == null) {
                        tcgData.StageBuyConfig created = (tcgData.StageBuyConfig)new tcgData.StageBuyConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    {
                        tcgData.StageBuyConfig target = value;
                        string text = source.ReadString();
                        if (text != null)
                            target.RewardPreview = text;
                        else
                            continue;
                    }
                    continue;
                case 10:
                    if ((object)value == null) {
                        tcgData.StageBuyConfig created = (tcgData.StageBuyConfig)new tcgData.StageBuyConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // RelateChapter is the highest field number this reader knows for the type.
                    value.RelateChapter = source.ReadInt32();
                    continue;
                // A field number outside 1 to 10, for example 11 from a longer schema, is kept as
                // extension data rather than dropped.
                default:
                    if ((object)value == null) {
                        tcgData.StageBuyConfig created = (tcgData.StageBuyConfig)new tcgData.StageBuyConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                    continue;
            }
        }
        // With null input and an empty message, this yields a new StageBuyConfig with default
        // values, never null.
        if ((object)value == null) {
            tcgData.StageBuyConfig created = (tcgData.StageBuyConfig)new tcgData.StageBuyConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, source);
            value = created;
        }
        return (tcgData.StageBuyConfig)value;
    }

    /// <summary>
    /// Writes StageRewardConfig as two Int32 fields, ID as field 1 and ItemID as field 2. Both are
    /// always written, so an ItemID of 0 is sent explicitly, as its header byte followed by a
    /// single zero byte.
    /// </summary>
    private static void Write(tcgData.StageRewardConfig value, global::ProtoBuf.ProtoWriter dest) {
        // Same exact-type guard as the other writers: a subclass or a null value throws before any
        // output.
        if ((object)value.GetType() != (object)typeof(tcgData.StageRewardConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StageRewardConfig), value.GetType());
        int id = value.ID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        int itemId = value.ItemID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(itemId, dest);
        // Any unknown fields captured on read are written after ItemID.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Reads fields 1 and 2 of StageRewardConfig and keeps anything else as extension data. For
    /// example, a stream holding only field 2 with value 5 gives an instance with ItemID 5 and ID
    /// unchanged from the passed-in object, or the default for a new one.
    /// </summary>
    private static tcgData.StageRewardConfig Read(tcgData.StageRewardConfig value, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if ((object)value == null) {
                        tcgData.StageRewardConfig created = (tcgData.StageRewardConfig)new tcgData.StageRewardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.ID = source.ReadInt32();
                    continue;
                case 2:
                    if ((object)value == null) {
                        tcgData.StageRewardConfig created = (tcgData.StageRewardConfig)new tcgData.StageRewardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.ItemID = source.ReadInt32();
                    continue;
                default:
                    if ((object)value == null) {
                        tcgData.StageRewardConfig created = (tcgData.StageRewardConfig)new tcgData.StageRewardConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                    continue;
            }
        }
        // A message with no fields and a null input still produces a new registered instance.
        if ((object)value == null) {
            tcgData.StageRewardConfig created = (tcgData.StageRewardConfig)new tcgData.StageRewardConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, source);
            value = created;
        }
        return (tcgData.StageRewardConfig)value;
    }

    /// <summary>
    /// Writes StairConfig as 22 numbered fields plus extension data: an ID, three strings
    /// (BattleName, StairRank, TreasureBox), five counters, the string WinItems, then six reward
    /// slots. Null strings are skipped. Every Int32 is written even at zero, so all six reward
    /// pairs appear in the output whether they are used or not.
    /// </summary>
    private static void Write(tcgData.StairConfig value, global::ProtoBuf.ProtoWriter dest) {
        // The exact-type check comes before any field is written, so a rejected value leaves
        // nothing partial in the output.
        if ((object)value.GetType() != (object)typeof(tcgData.StairConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StairConfig), value.GetType());
        int id = value.ID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        // The variable str is reused for each string property; each one is checked for null on its
        // own before its header is written.
        string str = value.BattleName;
        if (str != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(str, dest);
        }
        str = value.StairRank;
        if (str != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(str, dest);
        }
        str = value.TreasureBox;
        if (str != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(str, dest);
        }
        // RankNum, Star, LostStar, AddStar and GuildChangeSoul take fields 5 to 9, in that order.
        int rankNum = value.RankNum;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(rankNum, dest);
        int star = value.Star;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(star, dest);
        int lostStar = value.LostStar;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(lostStar, dest);
        int addStar = value.AddStar;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(addStar, dest);
        int guildChangeSoul = value.GuildChangeSoul;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(guildChangeSoul, dest);
        // WinItems at field 10 is the only string after the integer block, and as with the others,
        // null writes nothing.
        str = value.WinItems;
        if (str != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(str, dest);
        }
        // Reward slots are written in pairs: slot K's item goes to field 9 + 2K and its count to
        // field 10 + 2K. For example, slot 3 gives Reward3 at field 15 and RewardNum3 at field 16.
        // Slot 6 ends at field 22, the highest number the reader accepts.
        int reward1 = value.Reward1;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(reward1, dest);
        int rewardNum1 = value.RewardNum1;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum1, dest);
        int reward2 = value.Reward2;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(reward2, dest);
        int rewardNum2 = value.RewardNum2;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum2, dest);
        int reward3 = value.Reward3;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(reward3, dest);
        int rewardNum3 = value.RewardNum3;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum3, dest);
        int reward4 = value.Reward4;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(reward4, dest);
        int rewardNum4 = value.RewardNum4;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum4, dest);
        int reward5 = value.Reward5;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(reward5, dest);
        int rewardNum5 = value.RewardNum5;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum5, dest);
        int reward6 = value.Reward6;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(reward6, dest);
        int rewardNum6 = value.RewardNum6;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum6, dest);
        // Extension data comes after field 22, so unknown fields from an earlier read survive a
        // rewrite.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Reads StairConfig fields 1 to 22 using the writer's numbering. A field that never appears
    /// keeps the instance's current value. A reused instance can therefore still hold reward values
    /// from an earlier read if the new stream omits them.
    /// </summary>
    private static tcgData.StairConfig Read(tcgData.StairConfig value, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // ID is field 1, read as an Int32 varint.
                    value.ID = source.ReadInt32();
                    continue;
                case 2:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    {
                        tcgData.StairConfig target = value;
                        string text = source.ReadString();
                        // BattleName, StairRank and TreasureBox (fields 2 to 4) are each assigned
                        // only when the string read is non-null.
                        if (text != null)
                            target.BattleName = text;
                        else
                            continue;
                    }
                    continue;
                case 3:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    {
                        tcgData.StairConfig target = value;
                        string text = source.ReadString();
                        if (text != null)
                            target.StairRank = text;
                        else
                            continue;
                    }
                    continue;
                case 4:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    {
                        tcgData.StairConfig target = value;
                        string text = source.ReadString();
                        if (text != null)
                            target.TreasureBox = text;
                        else
                            continue;
                    }
                    continue;
                case 5:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // Fields 5 to 9 fill RankNum, Star, LostStar, AddStar and GuildChangeSoul with
                    // no range checks. A negative value, such as ten varint bytes for -1, is
                    // stored as-is.
                    value.RankNum = source.ReadInt32();
                    continue;
                case 6:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.Star = source.ReadInt32();
                    continue;
                case 7:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.LostStar = source.ReadInt32();
                    continue;
                case 8:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.AddStar = source.ReadInt32();
                    continue;
                case 9:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.GuildChangeSoul = source.ReadInt32();
                    continue;
                case 10:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    {
                        tcgData.StairConfig target = value;
                        string text = source.ReadString();
                        // WinItems at field 10 follows the same null rule as the other strings.
                        if (text != null)
                            target.WinItems = text;
                        else
                            continue;
                    }
                    continue;
                case 11:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // Cases 11 and 12 through 21 and 22 fill Reward1/RewardNum1 up to
                    // Reward6/RewardNum6. A slot's item and its count arrive as separate fields,
                    // so a stream can set one without the other.
                    value.Reward1 = source.ReadInt32();
                    continue;
                case 12:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.RewardNum1 = source.ReadInt32();
                    continue;
                case 13:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.Reward2 = source.ReadInt32();
                    continue;
                case 14:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.RewardNum2 = source.ReadInt32();
                    continue;
                case 15:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.Reward3 = source.ReadInt32();
                    continue;
                case 16:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.RewardNum3 = source.ReadInt32();
                    continue;
                case 17:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.Reward4 = source.ReadInt32();
                    continue;
                case 18:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.RewardNum4 = source.ReadInt32();
                    continue;
                case 19:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.Reward5 = source.ReadInt32();
                    continue;
                case 20:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.RewardNum5 = source.ReadInt32();
                    continue;
                case 21:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.Reward6 = source.ReadInt32();
                    continue;
                case 22:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.RewardNum6 = source.ReadInt32();
                    continue;
                // Numbers above 22, or any other unhandled number, land here and are kept as
                // extension data.
                default:
                    if ((object)value == null) {
                        tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                    continue;
            }
        }
        // An input of null with no fields still gives a new instance, not null.
        if ((object)value == null) {
            tcgData.StairConfig created = (tcgData.StairConfig)new tcgData.StairConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, source);
            value = created;
        }
        return (tcgData.StairConfig)value;
    }

    /// <summary>
    /// Writes StairRefreshConfig as ID (field 1) and Cost (field 2), both Int32 and always present.
    /// For example, a Cost of 0 is still sent, as the header byte 0x10 followed by 0x00.
    /// </summary>
    private static void Write(tcgData.StairRefreshConfig value, global::ProtoBuf.ProtoWriter dest) {
        // A derived instance or a null value is rejected before output, as in the other writers.
        if ((object)value.GetType() != (object)typeof(tcgData.StairRefreshConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StairRefreshConfig), value.GetType());
        int id = value.ID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        int cost = value.Cost;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(cost, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Reads StairRefreshConfig: fields 1 and 2 set ID and Cost, and any other number is preserved
    /// as extension data.
    /// </summary>
    private static tcgData.StairRefreshConfig Read(tcgData.StairRefreshConfig value, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if ((object)value == null) {
                        tcgData.StairRefreshConfig created = (tcgData.StairRefreshConfig)new tcgData.StairRefreshConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.ID = source.ReadInt32();
                    continue;
                case 2:
                    if ((object)value == null) {
                        tcgData.StairRefreshConfig created = (tcgData.StairRefreshConfig)new tcgData.StairRefreshConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // Cost is stored without checks, so a negative value is accepted as sent.
                    value.Cost = source.ReadInt32();
                    continue;
                default:
                    if ((object)value == null) {
                        tcgData.StairRefreshConfig created = (tcgData.StairRefreshConfig)new tcgData.StairRefreshConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                    continue;
            }
        }
        // Returns a new default instance when both the input and the message were empty.
        if ((object)value == null) {
            tcgData.StairRefreshConfig created = (tcgData.StairRefreshConfig)new tcgData.StairRefreshConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, source);
            value = created;
        }
        return (tcgData.StairRefreshConfig)value;
    }

    /// <summary>
    /// Writes StairShopConfig as five Int32 fields in order: ID 1, ItemID 2, ItemNum 3, Score 4,
    /// Stair 5. All five are written whatever their values, so the output always contains five
    /// headers plus any extension data.
    /// </summary>
    private static void Write(tcgData.StairShopConfig value, global::ProtoBuf.ProtoWriter dest) {
        if ((object)value.GetType() != (object)typeof(tcgData.StairShopConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StairShopConfig), value.GetType());
        int id = value.ID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        int itemId = value.ItemID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(itemId, dest);
        int itemNum = value.ItemNum;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(itemNum, dest);
        int score = value.Score;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(score, dest);
        int stair = value.Stair;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(stair, dest);
        // Extension fields captured on read follow field 5.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Reads StairShopConfig fields 1 to 5 back into ID, ItemID, ItemNum, Score and Stair. Each is
    /// a plain Int32 overwrite, and fields left out of the stream keep the instance's values.
    /// </summary>
    private static tcgData.StairShopConfig Read(tcgData.StairShopConfig value, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if ((object)value == null) {
                        tcgData.StairShopConfig created = (tcgData.StairShopConfig)new tcgData.StairShopConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.ID = source.ReadInt32();
                    continue;
                case 2:
                    if ((object)value == null) {
                        tcgData.StairShopConfig created = (tcgData.StairShopConfig)new tcgData.StairShopConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.ItemID = source.ReadInt32();
                    continue;
                case 3:
                    if ((object)value == null) {
                        tcgData.StairShopConfig created = (tcgData.StairShopConfig)new tcgData.StairShopConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.ItemNum = source.ReadInt32();
                    continue;
                case 4:
                    if ((object)value == null) {
                        tcgData.StairShopConfig created = (tcgData.StairShopConfig)new tcgData.StairShopConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.Score = source.ReadInt32();
                    continue;
                case 5:
                    if ((object)value == null) {
                        tcgData.StairShopConfig created = (tcgData.StairShopConfig)new tcgData.StairShopConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    value.Stair = source.ReadInt32();
                    continue;
                // Any field number other than 1 to 5 is buffered as extension data.
                default:
                    if ((object)value == null) {
                        tcgData.StairShopConfig created = (tcgData.StairShopConfig)new tcgData.StairShopConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                    continue;
            }
        }
        // A null input with an empty message produces a new registered instance.
        if ((object)value == null) {
            tcgData.StairShopConfig created = (tcgData.StairShopConfig)new tcgData.StairShopConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, source);
            value = created;
        }
        return (tcgData.StairShopConfig)value;
    }

    /// <summary>
    /// Writes StoryConfig as ID (field 1) and StoryType (field 2), both Int32, followed by any
    /// extension data. Since there are no string fields, every call emits both headers.
    /// </summary>
    private static void Write(tcgData.StoryConfig value, global::ProtoBuf.ProtoWriter dest) {
        // The exact-type guard runs first, so a subclass or null value throws before any bytes are
        // produced.
        if ((object)value.GetType() != (object)typeof(tcgData.StoryConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StoryConfig), value.GetType());
        int id = value.ID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        int storyType = value.StoryType;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(storyType, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
}
