// Stand-in for MiniJSON: Json.Deserialize and Json.Serialize, handed on to System.Text.Json.
// Objects become Dictionary<string, object>, arrays List<object>, whole numbers long, other numbers double.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>The value of a JSON text; null for null, empty or bad JSON.</summary>
		public static object Deserialize(string json)
		{
			if (string.IsNullOrEmpty(json)) return null;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json)) return Read(doc.RootElement);
			}
			catch (JsonException) { return null; }
		}

		static object Read(JsonElement e)
		{
			switch (e.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = Read(p.Value);
				return dict;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement item in e.EnumerateArray()) list.Add(Read(item));
				return list;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number:
				long l;
				// A whole number within long's range comes back as a long. Anything else (a
				// fraction, an exponent or a value beyond long) comes back as a double, so 1e2
				// gives 100.0 here, while MiniJSON reads any number without a point as a long and
				// gives 0.
				if (e.TryGetInt64(out l)) return l;
				return e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
			}
		}

		/// <summary>JSON text for dictionaries, lists, strings, bools, numbers and null; other objects as their ToString().</summary>
		public static string Serialize(object obj)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, SkipValidation = true }))
					Write(writer, obj);
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		static void Write(Utf8JsonWriter w, object value)
		{
			if (value == null) w.WriteNullValue();
			else if (value is string) w.WriteStringValue((string)value);
			else if (value is bool) w.WriteBooleanValue((bool)value);
			else if (value is IDictionary)
			{
				w.WriteStartObject();
				foreach (DictionaryEntry entry in (IDictionary)value)
				{
					w.WritePropertyName(entry.Key.ToString());
					Write(w, entry.Value);
				}
				w.WriteEndObject();
			}
			else if (value is IList)
			{
				w.WriteStartArray();
				foreach (object item in (IList)value) Write(w, item);
				w.WriteEndArray();
			}
			else if (value is float && float.IsFinite((float)value)) w.WriteNumberValue((float)value);
			else if (value is double && double.IsFinite((double)value)) w.WriteNumberValue((double)value);
			else if (value is decimal) w.WriteNumberValue((decimal)value);
			else if (value is ulong) w.WriteNumberValue((ulong)value);
			else if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long)
				w.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
			else w.WriteStringValue(Convert.ToString(value, CultureInfo.InvariantCulture));
		}
	}
}
