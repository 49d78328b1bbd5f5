using System;
using System.IO;
using Newtonsoft.Json.Linq;
using ProtoBuf;

// Writes one ClientProto/<Type>.protodata.bytes per table of tables.json ({ "CardConfig": [ {row}, ... ], ... }):
// each row as a base-128 length prefix and the row written by the precompiled serializer, the format
// ProtoData<T> reads.
// Usage: dotnet run --project tools/ProtoDataGen [-- FOLDER] (default 001_TCG/Resources/ClientProto)
public static class Program
{
    public static int Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : Path.Combine("001_TCG", "Resources", "ClientProto");
        var model = new tcgData_proto_ConfigSerializer0();
        var tables = JObject.Parse(File.ReadAllText(Path.Combine(folder, "tables.json")));
        foreach (var table in tables.Properties())
        {
            Type type = typeof(tcgData.ItemConfig).Assembly.GetType("tcgData." + table.Name, true);
            using (var file = File.Create(Path.Combine(folder, table.Name + ".protodata.bytes")))
            {
                foreach (var row in table.Value)
                {
                    model.SerializeWithLengthPrefix(file, row.ToObject(type), type, PrefixStyle.Base128, 0);
                }
            }
            Console.WriteLine("{0}: {1} rows", table.Name, ((JArray)table.Value).Count);
        }
        return 0;
    }
}
