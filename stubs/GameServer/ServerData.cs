// The stand-in game server's data: its own file (data.json beside the program: the new player's
// goods, gift codes and the like) and the client's config tables (tables.json of the client's
// ClientProto folder), from which it reads prices and rewards rather than repeating them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    public static class ServerData
    {
        static JsonElement? s_data, s_tables;

        // data.json: TCG_SERVER_DATA, else the copy beside the program.
        public static JsonElement Data
        {
            get
            {
                if (s_data == null)
                {
                    string file = Environment.GetEnvironmentVariable("TCG_SERVER_DATA");
                    s_data = JsonDocument.Parse(File.ReadAllText(string.IsNullOrEmpty(file) ? Path.Combine(AppContext.BaseDirectory, "data.json") : file)).RootElement;
                }
                return s_data.Value;
            }
        }

        // tables.json of the client's Resources (TCG_RESOURCES, else found above the program's folder).
        public static JsonElement Tables
        {
            get
            {
                if (s_tables == null)
                    s_tables = JsonDocument.Parse(File.ReadAllText(Path.Combine(UnityEngine.Resources.Root, "ClientProto", "tables.json"))).RootElement;
                return s_tables.Value;
            }
        }

        public static IEnumerable<JsonElement> Rows(string table)
        {
            JsonElement rows;
            return Tables.TryGetProperty(table, out rows) ? rows.EnumerateArray() : Enumerable.Empty<JsonElement>();
        }

        // The row of that table whose key field (ID unless named) is id, or null.
        public static JsonElement? Row(string table, int id, string key = "ID")
        {
            foreach (JsonElement row in Rows(table))
                if (Int(row, key) == id)
                    return row;
            return null;
        }

        public static int Int(JsonElement row, string field)
        {
            JsonElement v;
            return row.TryGetProperty(field, out v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : 0;
        }

        public static string Str(JsonElement row, string field)
        {
            JsonElement v;
            return row.TryGetProperty(field, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : string.Empty;
        }
    }
}
