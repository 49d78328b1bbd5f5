using System.Collections.Generic;
using System.IO;
using ProtoBuf;

/// <summary>
/// One table of a ClientProto/*.protodata asset: the rows of config T, each written as a
/// length-prefixed message (base-128 varint length, then the row) by the precompiled serializer.
/// </summary>
public class ProtoData<T> where T : class
{
    static readonly tcgData_proto_ConfigSerializer0 ms_serializer = new tcgData_proto_ConfigSerializer0();

    List<T> m_rows = new List<T>();

    public ProtoData(byte[] bytes)
    {
        using (var ms = new MemoryStream(bytes))
        {
            while (ms.Position < ms.Length)
            {
                m_rows.Add((T)ms_serializer.DeserializeWithLengthPrefix(ms, null, typeof(T), PrefixStyle.Base128, 0));
            }
        }
    }

    public int Count
    {
        get { return m_rows.Count; }
    }

    public T this[int index]
    {
        get { return m_rows[index]; }
    }
}
