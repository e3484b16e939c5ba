// Stand-ins for the JSONObject and MiniJSON (ANMiniJSON) plugins: the members that the game calls,
// handing the parsing to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

public class JSONObject
{
	private static JsonSerializerOptions printing = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
	private JsonNode node;

	/// <summary>
	/// An object's keys, with its values in list at the same index; an array's items in list.
	/// </summary>
	public List<string> keys = new List<string>();
	public List<JSONObject> list = new List<JSONObject>();

	public JSONObject(string text) : this(JsonNode.Parse(text))
	{
	}

	private JSONObject(JsonNode node)
	{
		this.node = node;
		if (node is JsonObject obj)
		{
			keys.AddRange(obj.Select(pair => pair.Key));
			list.AddRange(obj.Select(pair => new JSONObject(pair.Value)));
		}
		else if (node is JsonArray array)
		{
			list.AddRange(array.Select(item => new JSONObject(item)));
		}
	}

	public string Print()
	{
		return node == null ? "null" : node.ToJsonString(printing);
	}

	public void Clear()
	{
		keys.Clear();
		list.Clear();
	}
}

namespace ANMiniJSON
{
	public static class Json
	{
		/// <summary>
		/// An object as Dictionary&lt;string, object&gt;, an array as List&lt;object&gt;, a number as long
		/// or double.
		/// </summary>
		public static object Deserialize(string json)
		{
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				return Value(document.RootElement);
			}
		}

		private static object Value(JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
				return element.EnumerateObject().ToDictionary(property => property.Name, property => Value(property.Value));
			case JsonValueKind.Array:
				return element.EnumerateArray().Select(Value).ToList();
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				return element.TryGetInt64(out long number) ? number : element.GetDouble();
			case JsonValueKind.True:
			case JsonValueKind.False:
				return element.GetBoolean();
			default:
				return null;
			}
		}
	}
}
