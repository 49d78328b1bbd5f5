public sealed partial class tcgData_proto_ConfigSerializer0
    : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills a DeckConfig from the protobuf stream in reader. When obj is non-null, it is updated
    /// in place: fields that are not in the stream keep their current values. When obj is null, a
    /// new instance is created as soon as the first field header (known or unknown) is read. The
    /// result is never null. Fields 1 to 3 set ID, Actor and HeroEquip, and fields 4 to 53 set
    /// Card1 to Card50.
    /// </summary>
    private static tcgData.DeckConfig Read(tcgData.DeckConfig obj, ProtoBuf.ProtoReader reader)
    {
        // Holds the field number of the current field header. It stays local so that the loop
        // condition and the switch use the same value.
        int fieldNumber;
        // ReadFieldHeader returns a positive field number for each field and a value of zero or
        // less at the end of the message or group, which ends the loop. Fields may arrive in any
        // order. If a field number repeats, each read assigns again, so the last value wins.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // Each case creates the object first if it is still null. This way a message with
                // only some fields set still gets one instance, and every later case reuses it.
                case 1:
                    // NoteObject is called right after construction, before any field is read, so
                    // the reader can link the new instance to its current reference-tracking slot.
                    // The same three-step pattern (create, note, assign) is repeated in every case
                    // below and must stay in that order.
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        // ReadInt32 decodes the value according to the wire type in the header
                        // just read. The value is assigned directly, so zero and negative numbers
                        // are stored as they come.
                        int val = reader.ReadInt32();
                        obj.ID = val;
                    }
                    // continue goes straight back to the loop header, so a recognised field never
                    // reaches the extension-data call after the switch.
                    continue;
                // Field 2 is stored in Actor with no range check. Any 32-bit value that decodes is
                // accepted.
                case 2:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Actor = val;
                    }
                    continue;
                // Field 3 is stored in HeroEquip with no range check. Any 32-bit value that
                // decodes is accepted.
                case 3:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.HeroEquip = val;
                    }
                    continue;
                // The card fields start here, with an offset of three between field number and
                // card index: field 4 is Card1, and field n is Card(n − 3).
                case 4:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card1 = val;
                    }
                    continue;
                case 5:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card2 = val;
                    }
                    continue;
                case 6:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card3 = val;
                    }
                    continue;
                case 7:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card4 = val;
                    }
                    continue;
                case 8:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card5 = val;
                    }
                    continue;
                case 9:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card6 = val;
                    }
                    continue;
                // Example of the offset: field 10 gives 10 − 3 = 7, so the value lands in Card7.
                // Any change to the numbering must keep the read side and the writer that produced
                // the data in step.
                case 10:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card7 = val;
                    }
                    continue;
                case 11:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card8 = val;
                    }
                    continue;
                case 12:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card9 = val;
                    }
                    continue;
                case 13:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card10 = val;
                    }
                    continue;
                case 14:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card11 = val;
                    }
                    continue;
                case 15:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card12 = val;
                    }
                    continue;
                case 16:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card13 = val;
                    }
                    continue;
                // Field 17 maps to Card14, following the same n − 3 rule as every card case from
                // field 4 to field 53.
                case 17:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card14 = val;
                    }
                    continue;
                case 18:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card15 = val;
                    }
                    continue;
                case 19:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card16 = val;
                    }
                    continue;
                case 20:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card17 = val;
                    }
                    continue;
                case 21:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card18 = val;
                    }
                    continue;
                case 22:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card19 = val;
                    }
                    continue;
                case 23:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card20 = val;
                    }
                    continue;
                case 24:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card21 = val;
                    }
                    continue;
                case 25:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card22 = val;
                    }
                    continue;
                case 26:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card23 = val;
                    }
                    continue;
                case 27:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card24 = val;
                    }
                    continue;
                case 28:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card25 = val;
                    }
                    continue;
                case 29:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card26 = val;
                    }
                    continue;
                // Field 30 maps to Card27. The cases are laid out in ascending field order, but
                // the switch matches by number, so the order of fields in the stream does not
                // matter.
                case 30:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card27 = val;
                    }
                    continue;
                case 31:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card28 = val;
                    }
                    continue;
                case 32:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card29 = val;
                    }
                    continue;
                case 33:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card30 = val;
                    }
                    continue;
                case 34:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card31 = val;
                    }
                    continue;
                case 35:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card32 = val;
                    }
                    continue;
                case 36:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card33 = val;
                    }
                    continue;
                case 37:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card34 = val;
                    }
                    continue;
                case 38:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card35 = val;
                    }
                    continue;
                case 39:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card36 = val;
                    }
                    continue;
                case 40:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card37 = val;
                    }
                    continue;
                case 41:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card38 = val;
                    }
                    continue;
                // Field 42 maps to Card39. Like every card slot, it is an int with no null state:
                // a card absent from the stream stays at whatever value obj already held, or at
                // the type's default for a new instance.
                case 42:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card39 = val;
                    }
                    continue;
                case 43:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card40 = val;
                    }
                    continue;
                case 44:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card41 = val;
                    }
                    continue;
                case 45:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card42 = val;
                    }
                    continue;
                case 46:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card43 = val;
                    }
                    continue;
                case 47:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card44 = val;
                    }
                    continue;
                case 48:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card45 = val;
                    }
                    continue;
                case 49:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card46 = val;
                    }
                    continue;
                case 50:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card47 = val;
                    }
                    continue;
                case 51:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card48 = val;
                    }
                    continue;
                case 52:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card49 = val;
                    }
                    continue;
                // Field 53 is the highest known number and maps to Card50, the last card slot. Any
                // higher number falls through to the extension-data path.
                case 53:
                    if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Card50 = val;
                    }
                    continue;
            }
            // Unknown field numbers reach this point. The object is created here too, so that a
            // message made only of unknown fields still produces an instance to hold them.
            if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
            // The unrecognised field is kept on obj through its IExtensible storage instead of
            // being dropped, so it can be written out again later. The cast requires DeckConfig to
            // implement ProtoBuf.IExtensible. Otherwise it throws InvalidCastException.
            reader.AppendExtensionData((ProtoBuf.IExtensible) obj);
        }
        // Reached when the loop ends. obj is still null only if the stream held no fields at all
        // and no instance was passed in. An empty message therefore gives a default-constructed
        // DeckConfig, not null.
        if (obj == null) { tcgData.DeckConfig newObj = new tcgData.DeckConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
        // Returns either the instance that was passed in, now updated, or the one created during
        // reading. Callers should use this return value and not assume their argument was
        // replaced.
        return obj;
    }
    /// <summary>
    /// Serialises a DeckSystemRecommendConfig as fields 1 to 4, followed by any stored extension
    /// data. obj must not be null, because obj.GetType() would throw NullReferenceException before
    /// anything is written.
    /// </summary>
    private static void Write(tcgData.DeckSystemRecommendConfig obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact runtime type is accepted. A derived instance would have members this
        // method does not write, so it is rejected rather than partly serialised.
        var actual = obj.GetType();
        // ThrowUnexpectedSubtype throws when the types differ, so the writes below never run for a
        // subclass and nothing is written for it.
        if (actual != typeof(tcgData.DeckSystemRecommendConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.DeckSystemRecommendConfig), actual);
        
        // The int fields are written on every call, even when they are zero. This method has no
        // default-value check that skips a field.
        int tmp1 = obj.ID;
        // Every header is followed by its value. A header written without its payload would leave
        // the stream unreadable from that point on.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        // WriteInt32 with the Variant wire type encodes the value as a varint. A small positive ID
        // takes one or two bytes, while a negative one is sign-extended to ten bytes, as protobuf
        // int32 encoding requires.
        ProtoBuf.ProtoWriter.WriteInt32(tmp1, writer);
        
        // JobID goes out as field 2, the number that the Read overload for this type maps back to
        // JobID.
        int tmp2 = obj.JobID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp2, writer);
        
        // DeckId is field 3. Field numbers here must match the Read overload below, which maps 1,
        // 2, 3 and 4 to ID, JobID, DeckId and Name.
        int tmp3 = obj.DeckId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer);
        
        // Strings are the only optional fields: a null Name produces no field 4 at all. An empty
        // string is not null, so it is still written, as a zero-length field.
        string tmp4 = obj.Name;
        if (tmp4 != null)
        {
            // Strings use the String (length-delimited) wire type, so the writer emits a byte
            // length and then the encoded text.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(tmp4, writer);
        }
        
        // Any unknown fields kept on the object from an earlier read are written after the known
        // ones, so fields that this code does not understand survive a read-write round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Fills a DeckSystemRecommendConfig from the stream, with the same merge rules as the
    /// DeckConfig reader: update in place, create on first header, never return null.
    /// </summary>
    private static tcgData.DeckSystemRecommendConfig Read(tcgData.DeckSystemRecommendConfig obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // Same loop as above: fields are read until ReadFieldHeader returns zero or less, and a
        // repeated field keeps its last value.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // Lazy creation and NoteObject happen before the value is read, so the
                    // instance is registered even if a later read throws.
                    if (obj == null) { tcgData.DeckSystemRecommendConfig newObj = new tcgData.DeckSystemRecommendConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.ID = val;
                    }
                    continue;
                // Field 2 is JobID, matching the field number that the Write overload above uses
                // for it.
                case 2:
                    if (obj == null) { tcgData.DeckSystemRecommendConfig newObj = new tcgData.DeckSystemRecommendConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.JobID = val;
                    }
                    continue;
                // Field 3 is DeckId. The value is assigned as read, with no check that it refers
                // to anything.
                case 3:
                    if (obj == null) { tcgData.DeckSystemRecommendConfig newObj = new tcgData.DeckSystemRecommendConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.DeckId = val;
                    }
                    continue;
                // Field 4 is the only string field of this type, matching the optional field 4
                // written by Write.
                case 4:
                    if (obj == null) { tcgData.DeckSystemRecommendConfig newObj = new tcgData.DeckSystemRecommendConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        // ReadString decodes a length-delimited field as text.
                        string val = reader.ReadString();
                        // A null result leaves the current Name in place instead of overwriting
                        // it. An empty string is not null and does replace it.
                        if (val != null)
                            obj.Name = val;
                    }
                    continue;
            }
            // Unknown fields create the object if needed and are then stored as extension data, so
            // the type must implement ProtoBuf.IExtensible.
            if (obj == null) { tcgData.DeckSystemRecommendConfig newObj = new tcgData.DeckSystemRecommendConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
            reader.AppendExtensionData((ProtoBuf.IExtensible) obj);
        }
        // An empty message with a null obj still yields a new default instance, never null.
        if (obj == null) { tcgData.DeckSystemRecommendConfig newObj = new tcgData.DeckSystemRecommendConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
        return obj;
    }
    /// <summary>
    /// Serialises DefaultSE_Config as two int fields, ID and SE_ID, followed by stored extension
    /// data. The same non-null and exact-type rules as the other writers apply.
    /// </summary>
    private static void Write(tcgData.DefaultSE_Config obj, ProtoBuf.ProtoWriter writer)
    {
        // The runtime type is checked before any write, so a subclass instance leaves no partial
        // output.
        var actual = obj.GetType();
        if (actual != typeof(tcgData.DefaultSE_Config)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.DefaultSE_Config), actual);
        
        // ID is written as field 1 even when zero, because the writer does not skip default
        // values.
        int tmp1 = obj.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp1, writer);
        
        // SE_ID is field 2. The reader below maps field 2 back to SE_ID, so the two numbers must
        // change together.
        int tmp2 = obj.SE_ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp2, writer);
        
        // Unknown fields captured by an earlier read are appended after field 2.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads DefaultSE_Config. Only fields 1 and 2 are known. Every other field number is kept as
    /// extension data.
    /// </summary>
    private static tcgData.DefaultSE_Config Read(tcgData.DefaultSE_Config obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // Field 1 sets ID. A stream that holds field 1 twice leaves the second value.
                case 1:
                    if (obj == null) { tcgData.DefaultSE_Config newObj = new tcgData.DefaultSE_Config(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.ID = val;
                    }
                    continue;
                // Field 2 sets SE_ID under the same create-note-assign pattern.
                case 2:
                    if (obj == null) { tcgData.DefaultSE_Config newObj = new tcgData.DefaultSE_Config(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.SE_ID = val;
                    }
                    continue;
            }
            // Reached only for field numbers other than 1 and 2. Creating the object here keeps
            // unknown-only messages from returning null.
            if (obj == null) { tcgData.DefaultSE_Config newObj = new tcgData.DefaultSE_Config(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
            reader.AppendExtensionData((ProtoBuf.IExtensible) obj);
        }
        // A message with no fields gives a default DefaultSE_Config with both ints at their
        // defaults.
        if (obj == null) { tcgData.DefaultSE_Config newObj = new tcgData.DefaultSE_Config(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
        return obj;
    }
    /// <summary>
    /// Serialises DepositConfig as fields 1 to 14 in ascending order. Int fields are always
    /// written, and the four string fields (10, 12, 13 and 14) are written only when non-null.
    /// </summary>
    private static void Write(tcgData.DepositConfig obj, ProtoBuf.ProtoWriter writer)
    {
        // The exact-type check guards the whole method. It throws before field 1 if obj's runtime
        // type is a subclass.
        var actual = obj.GetType();
        if (actual != typeof(tcgData.DepositConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.DepositConfig), actual);
        
        // ID is field 1. Like every int here, it is always written, so even a zero value takes a
        // header byte plus one value byte.
        int tmp1 = obj.ID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp1, writer);
        
        int tmp2 = obj.Money;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp2, writer);
        
        int tmp3 = obj.ShopCardId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer);
        
        // RMB is field 4. The value is written as-is, with no scaling or unit conversion in this
        // method.
        int tmp4 = obj.RMB;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp4, writer);
        
        // returnId and returnnum (fields 5 and 6) are written in this order, but a reader matches
        // by number, so the order in the stream only affects byte layout.
        int tmp5 = obj.returnId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp5, writer);
        
        int tmp6 = obj.returnnum;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp6, writer);
        
        // firstRMB and firstNum are fields 7 and 8, each written unconditionally as a varint.
        int tmp7 = obj.firstRMB;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp7, writer);
        
        int tmp8 = obj.firstNum;
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp8, writer);
        
        int tmp9 = obj.monthId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp9, writer);
        
        // The type string is field 10. When null it is skipped completely, which a reader cannot
        // tell apart from a message that never set it.
        string tmp10 = obj.type;
        if (tmp10 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(tmp10, writer);
        }
        
        // ishot is an int field (11) placed between two string fields. Its field number, not its
        // position, is what ties it to the reader.
        int tmp11 = obj.ishot;
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(tmp11, writer);
        
        // EMATag (field 12) follows the same rule: null means omitted, and an empty string is
        // still written as a zero-length field.
        string tmp12 = obj.EMATag;
        if (tmp12 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(tmp12, writer);
        }
        
        // SDK37ShopId is field 13, an optional length-delimited string.
        string tmp13 = obj.SDK37ShopId;
        if (tmp13 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(tmp13, writer);
        }
        
        // iosProductId is field 14, the highest known field of this type, and is written only when
        // non-null.
        string tmp14 = obj.iosProductId;
        if (tmp14 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(tmp14, writer);
        }
        
        // Stored unknown fields are emitted last, after field 14.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads DepositConfig, mapping fields 1 to 14 back to the same members that Write uses.
    /// Missing fields keep the values already on obj.
    /// </summary>
    private static tcgData.DepositConfig Read(tcgData.DepositConfig obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // The loop stops when ReadFieldHeader returns zero or less. Known and unknown fields may
        // be interleaved in any order.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // Field 1 sets ID. Every case creates and notes the object first if none was
                // passed in.
                case 1:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.ID = val;
                    }
                    continue;
                // Field 2 sets Money with no range check, as does every int case in this method.
                case 2:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.Money = val;
                    }
                    continue;
                case 3:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.ShopCardId = val;
                    }
                    continue;
                case 4:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.RMB = val;
                    }
                    continue;
                // Field 5 sets returnId. Fields 5 and 6 are independent, so a stream may carry one
                // without the other.
                case 5:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.returnId = val;
                    }
                    continue;
                case 6:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.returnnum = val;
                    }
                    continue;
                // Field 7 sets firstRMB, and field 8 below sets firstNum.
                case 7:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.firstRMB = val;
                    }
                    continue;
                case 8:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.firstNum = val;
                    }
                    continue;
                // Field 9 sets monthId. The value is stored as a plain int.
                case 9:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.monthId = val;
                    }
                    continue;
                // Field 10 is the first string field. The other string cases (12, 13 and 14) use
                // the same null guard.
                case 10:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        // The string is decoded from a length-delimited field. Its byte length
                        // comes from the stream, not from this code.
                        string val = reader.ReadString();
                        // A null read leaves type unchanged, so merging into an existing object
                        // cannot clear a string field.
                        if (val != null)
                            obj.type = val;
                    }
                    continue;
                // Field 11 is ishot, read as an int even though it sits between string fields in
                // the numbering.
                case 11:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        int val = reader.ReadInt32();
                        obj.ishot = val;
                    }
                    continue;
                // Field 12 is EMATag. Only a non-null value is assigned.
                case 12:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        string val = reader.ReadString();
                        if (val != null)
                            obj.EMATag = val;
                    }
                    continue;
                // Field 13 is SDK37ShopId, guarded the same way as the other strings.
                case 13:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        string val = reader.ReadString();
                        if (val != null)
                            obj.SDK37ShopId = val;
                    }
                    continue;
                // Field 14 is iosProductId, the last known field. Anything numbered above 14 goes
                // to extension data.
                case 14:
                    if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
                    {
                        string val = reader.ReadString();
                        if (val != null)
                            obj.iosProductId = val;
                    }
                    continue;
            }
            // Unknown field numbers are kept as extension data on the object, which is created
            // first if needed. The cast requires DepositConfig to implement ProtoBuf.IExtensible.
            if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
            reader.AppendExtensionData((ProtoBuf.IExtensible) obj);
        }
        // An empty stream with a null obj still yields a default DepositConfig, so callers never
        // receive null from this reader.
        if (obj == null) { tcgData.DepositConfig newObj = new tcgData.DepositConfig(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); obj = newObj; }
        return obj;
    }
}
