// Stand-in of Android.OS.Bundle: named values (an intent's extras, meta-data).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Bundle", DoNotGenerateAcw=true)]
	public partial class Bundle : Java.Lang.Object, IParcelable
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public Bundle ()
		{
		}

		public Bundle (Bundle b)
		{
			foreach (var kv in b.values)
				values [kv.Key] = kv.Value;
		}

		internal void Put (string key, object value)
		{
			values [key] = value;
		}

		internal object Get (string key)
		{
			object v;
			return key != null && values.TryGetValue (key, out v) ? v : null;
		}

		public void PutString (string key, string value)
		{
			values [key] = value;
		}

		/// <summary>The string under key; null when absent or of another type, as on Android.</summary>
		public string GetString (string key)
		{
			return Get (key) as string;
		}

		public bool ContainsKey (string key)
		{
			return values.ContainsKey (key);
		}
	}

	public interface IParcelable : IJavaObject
	{
	}

	public interface IParcelableCreator : IJavaObject
	{
	}
}
