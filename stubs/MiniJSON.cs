// Stand-in for MiniJSON (Hashtable/ArrayList JSON), handing on to System.Text.Json.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>
/// Parses text with JsonDocument and converts each element recursively through Decode. jsonEncode
/// writes through a Utf8JsonWriter into a memory stream, using relaxed escaping so non-ASCII
/// characters are written as they are. Encode writes dictionaries as objects and any other
/// enumerable as an array, and it checks for strings before enumerables. Other convertible values
/// are written as decimal numbers.
/// </summary>
public class MiniJSON
{
	/// <summary>
	/// Objects become Hashtables, arrays ArrayLists and numbers doubles; null when the text is not JSON.
	/// </summary>
	public static object jsonDecode(string json)
	{
		if (json == null)
		{
			return null;
		}
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				return Decode(doc.RootElement);
			}
		}
		catch (JsonException)
		{
			return null;
		}
	}

	static object Decode(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach (JsonProperty p in e.EnumerateObject())
				{
					table[p.Name] = Decode(p.Value);
				}
				return table;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in e.EnumerateArray())
				{
					list.Add(Decode(item));
				}
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}

	public static string jsonEncode(object json)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
			{
				Encode(writer, json);
			}
			return Encoding.UTF8.GetString(stream.ToArray());
		}
	}

	static void Encode(Utf8JsonWriter writer, object value)
	{
		if (value == null)
		{
			writer.WriteNullValue();
		}
		else if (value is string || value is char || value is Enum)
		{
			writer.WriteStringValue(value.ToString());
		}
		else if (value is bool)
		{
			writer.WriteBooleanValue((bool)value);
		}
		else if (value is IDictionary)
		{
			writer.WriteStartObject();
			foreach (DictionaryEntry entry in (IDictionary)value)
			{
				writer.WritePropertyName(entry.Key.ToString());
				Encode(writer, entry.Value);
			}
			writer.WriteEndObject();
		}
		else if (value is IEnumerable)
		{
			writer.WriteStartArray();
			foreach (object item in (IEnumerable)value)
			{
				Encode(writer, item);
			}
			writer.WriteEndArray();
		}
		else if (value is IConvertible)
		{
			writer.WriteNumberValue(Convert.ToDecimal(value));
		}
		else
		{
			writer.WriteStringValue(value.ToString());
		}
	}
}
