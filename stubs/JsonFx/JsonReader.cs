// Stand-in for JsonFx (Pathfinding.Serialization.JsonFx): JsonReader, parsed by Newtonsoft.Json.
// Classes are filled through their public fields and properties; where the target is typed object
// (e.g. Dictionary<string, object>), numbers come out as int when they fit, else long or double,
// objects as Dictionary<string, object> and arrays as object[], as JsonFx gave them.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Pathfinding.Serialization.JsonFx
{
	public class JsonReader
	{
		static readonly JsonSerializerSettings ms_settings = new JsonSerializerSettings
		{
			Converters = { new PlainObjectConverter() },
			DateParseHandling = DateParseHandling.None,
		};

		public static T Deserialize<T>(string value)
		{
			return JsonConvert.DeserializeObject<T>(value, ms_settings);
		}

		// Turns the JSON under an object-typed slot into plain values.
		class PlainObjectConverter : JsonConverter
		{
			public override bool CanConvert(Type objectType)
			{
				return objectType == typeof(object);
			}

			public override bool CanWrite { get { return false; } }

			public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				return ToPlain(JToken.Load(reader));
			}

			public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, JsonSerializer serializer)
			{
				throw new NotSupportedException();
			}

			static object ToPlain(JToken token)
			{
				switch (token.Type)
				{
					case JTokenType.Object:
						var dict = new Dictionary<string, object>();
						foreach (JProperty p in ((JObject)token).Properties())
							dict[p.Name] = ToPlain(p.Value);
						return dict;
					case JTokenType.Array:
						return token.Select(ToPlain).ToArray();
					case JTokenType.Integer:
						var big = ((JValue)token).Value;
						if (big is long l)
							return l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l;
						return Convert.ToDouble(big);
					case JTokenType.Float:
						return (double)token;
					case JTokenType.Null:
					case JTokenType.Undefined:
						return null;
					default:
						return ((JValue)token).Value;
				}
			}
		}
	}
}
