// Stand-in of SimpleJSON: the called members of JSONNode, handing the parsing on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON {
	public static class JSON {
		public static JSONNode Parse(string text) {
			return new JSONNode(JsonDocument.Parse(text).RootElement);
		}
	}

	public class JSONNode {
		readonly JsonElement element;

		internal JSONNode(JsonElement element) {
			this.element = element;
		}

		/// <summary>
		/// A missing key throws KeyNotFoundException here, unlike SimpleJSON, which returns a
		/// placeholder node.
		/// </summary>
		public JSONNode this[string key] { get { return new JSONNode(element.GetProperty(key)); } }
		public JSONNode this[int index] { get { return new JSONNode(element[index]); } }
		public int Count { get { return element.GetArrayLength(); } }
		public string Value { get { return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText(); } }
		public int AsInt { get { return int.Parse(Value); } }
	}
}
