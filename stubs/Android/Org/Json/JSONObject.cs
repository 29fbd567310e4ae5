// Stand-in for org.json.JSONObject of the Android binding, over System.Text.Json.
using System.Text.Json.Nodes;

namespace Org.Json
{
    /// <summary>
    /// Parses with JsonNode, and GetString gives a non-string value as its JSON text.
    /// </summary>
    public class JSONObject : Java.Lang.Object
    {
        private readonly JsonObject _json;

        public JSONObject(string json)
        {
            _json = JsonNode.Parse(json).AsObject();
        }

        public bool Has(string name)
        {
            return _json.ContainsKey(name);
        }

        public string GetString(string name)
        {
            var value = _json[name] ?? throw new Java.Lang.Exception("No value for " + name);
            return value is JsonValue v && v.TryGetValue(out string s) ? s : value.ToJsonString();
        }

        public override string ToString()
        {
            return _json.ToJsonString();
        }
    }
}
