// Stand-in for the SimpleJSON parser: JSON.Parse wraps Newtonsoft.Json's JToken. A missing key (or a
// JSON null) reads as a null node; objects read as JSONClass.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string json)
		{
			return string.IsNullOrWhiteSpace(json) ? null : JSONNode.Wrap(JToken.Parse(json));
		}
	}

	public class JSONNode
	{
		internal readonly JToken token;
		internal JSONNode(JToken token) { this.token = token; }

		internal static JSONNode Wrap(JToken token)
		{
			if (token == null || token.Type == JTokenType.Null) return null;
			return token is JObject o ? new JSONClass(o) : new JSONNode(token);
		}

		public JSONNode this[string key] { get { return token is JObject o ? Wrap(o[key]) : null; } }
		public string Value { get { return Text(token); } }
		public JSONClass AsObject { get { return this as JSONClass; } }
		public static explicit operator string(JSONNode node) { return node == null ? null : node.Value; }
		public override string ToString() { return token.ToString(Formatting.None); }

		internal static string Text(JToken token)
		{
			var v = token as JValue;
			return v != null ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) ?? "" : token.ToString(Formatting.None);
		}
	}

	public class JSONClass : JSONNode
	{
		internal JSONClass(JObject o) : base(o) { }
		IEnumerable<JProperty> Properties { get { return ((JObject)token).Properties(); } }

		public Dictionary<string, string> GetDictionaryStringString()
		{
			return Properties.ToDictionary(p => p.Name, p => Text(p.Value));
		}

		public Dictionary<string, bool> GetDictionaryStringBool()
		{
			return Properties.ToDictionary(p => p.Name, p => Convert.ToBoolean(((JValue)p.Value).Value, CultureInfo.InvariantCulture));
		}
	}
}
