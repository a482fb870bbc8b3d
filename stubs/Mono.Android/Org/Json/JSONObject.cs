// Stand-in of Org.Json.JSONObject (org.json): parses JSON text; GetString gives a member as text.
using System;
using System.Json;
using Android.Runtime;

namespace Org.Json
{
	[Register ("org/json/JSONObject", DoNotGenerateAcw=true)]
	public partial class JSONObject : Java.Lang.Object
	{
		readonly JsonObject json;

		public JSONObject (string json)
		{
			if (json == null)
				throw new ArgumentNullException ("json");
			JsonValue value;
			try {
				value = JsonValue.Parse (json);
			} catch (ArgumentException ex) {
				throw new JSONException (ex.Message);
			} catch (FormatException ex) {
				throw new JSONException (ex.Message);
			}
			this.json = value as JsonObject;
			if (this.json == null)
				throw new JSONException ("Value " + json + " cannot be converted to JSONObject");
		}

		/// <summary>The member as text (a number or object as its JSON); no such member throws, as on Android.</summary>
		public string GetString (string name)
		{
			JsonValue v;
			if (!json.TryGetValue (name, out v) || v == null)
				throw new JSONException ("No value for " + name);
			return v.JsonType == JsonType.String ? (string) v : v.ToString ();
		}
	}

	[Register ("org/json/JSONException", DoNotGenerateAcw=true)]
	public partial class JSONException : Java.Lang.Exception
	{
		public JSONException (string message) : base (message)
		{
		}
	}
}
