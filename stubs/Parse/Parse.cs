// Stands in for the Parse .NET client: queries a Parse server's REST API, at PARSE_SERVER_URL with PARSE_APPLICATION_ID.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseObject
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		internal static readonly HttpClient client = new HttpClient();
		/// <summary>
		/// Reads the server and application id from environment variables with fixed fallbacks,
		/// where the real client takes them from ParseClient.Initialize.
		/// </summary>
		internal static string ServerUrl { get { return Environment.GetEnvironmentVariable("PARSE_SERVER_URL") ?? "http://127.0.0.1:1337/parse"; } }
		internal static string ApplicationId { get { return Environment.GetEnvironmentVariable("PARSE_APPLICATION_ID") ?? "sniperGame"; } }

		internal ParseObject(JsonElement json)
		{
			// Nested objects and arrays are stored as raw JSON text, whereas the real client
			// decodes them, dates and pointers included.
			foreach (JsonProperty p in json.EnumerateObject())
				values[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString()
					: p.Value.ValueKind == JsonValueKind.Number ? (p.Value.TryGetInt64(out long l) ? l : (object)p.Value.GetDouble())
					: p.Value.ValueKind == JsonValueKind.True || p.Value.ValueKind == JsonValueKind.False ? p.Value.GetBoolean()
					: (object)p.Value.GetRawText();
		}

		public static ParseQuery<ParseObject> GetQuery(string className) { return new ParseQuery<ParseObject>(className, new Dictionary<string, object>()); }

		public object this[string key] { get { return values[key]; } }
		public T Get<T>(string key) { return (T)Convert.ChangeType(values[key], typeof(T)); }
	}

	public class ParseQuery<T> where T : ParseObject
	{
		readonly string className;
		readonly Dictionary<string, object> where;

		internal ParseQuery(string className, Dictionary<string, object> where) { this.className = className; this.where = where; }

		public ParseQuery<T> WhereEqualTo(string key, object value)
		{
			return new ParseQuery<T>(className, new Dictionary<string, object>(where) { [key] = value });
		}

		public async Task<IEnumerable<T>> FindAsync()
		{
			string url = ParseObject.ServerUrl + "/classes/" + Uri.EscapeDataString(className) + "?where=" + Uri.EscapeDataString(JsonSerializer.Serialize(where));
			var request = new HttpRequestMessage(HttpMethod.Get, url);
			request.Headers.Add("X-Parse-Application-Id", ParseObject.ApplicationId);
			HttpResponseMessage response = await ParseObject.client.SendAsync(request);
			response.EnsureSuccessStatusCode();
			using (JsonDocument body = JsonDocument.Parse(await response.Content.ReadAsStringAsync()))
				return body.RootElement.GetProperty("results").EnumerateArray().Select(r => (T)new ParseObject(r)).ToList();
		}
	}
}
