// Stand-in of Android.Content.ISharedPreferences and its editor: named settings files kept as Android keeps
// them, <device folder>/shared_prefs/<name>.xml, one shared instance per name in the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Runtime;
using Android.StandIn;

namespace Android.Content
{
	public interface ISharedPreferences : IJavaObject
	{
		string GetString (string key, string defValue);
		int GetInt (string key, int defValue);
		ISharedPreferencesEditor Edit ();
	}

	public interface ISharedPreferencesEditor : IJavaObject
	{
		ISharedPreferencesEditor PutString (string key, string value);
		ISharedPreferencesEditor PutInt (string key, int value);
		ISharedPreferencesEditor Remove (string key);
		bool Commit ();
	}

	internal sealed class SharedPreferencesStore : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferencesStore> open = new Dictionary<string, SharedPreferencesStore> ();

		readonly string file;
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		SharedPreferencesStore (string name)
		{
			file = Path.Combine (Device.StorageFolder, "shared_prefs", name + ".xml");
			if (!System.IO.File.Exists (file))
				return;
			foreach (var e in XDocument.Load (file).Root.Elements ()) {
				string key = (string) e.Attribute ("name");
				// Only string and int entries load in this stub; Android also reads boolean, long,
				// float and string-set entries.
				if (e.Name == "string")
					values [key] = e.Value;
				else if (e.Name == "int")
					values [key] = int.Parse ((string) e.Attribute ("value"));
			}
		}

		internal static ISharedPreferences Get (string name)
		{
			lock (open) {
				SharedPreferencesStore s;
				if (!open.TryGetValue (name, out s))
					open [name] = s = new SharedPreferencesStore (name);
				return s;
			}
		}

		/// <summary>Drops the instances in memory (a new process reads the files again).</summary>
		internal static void Forget ()
		{
			lock (open)
				open.Clear ();
		}

		object Value (string key)
		{
			lock (values) {
				object v;
				return values.TryGetValue (key, out v) ? v : null;
			}
		}

		/// <summary>A stored value of another type throws, as Android's ClassCastException does.</summary>
		public string GetString (string key, string defValue)
		{
			var v = Value (key);
			return v == null ? defValue : (string) v;
		}

		public int GetInt (string key, int defValue)
		{
			var v = Value (key);
			return v == null ? defValue : (int) v;
		}

		public ISharedPreferencesEditor Edit ()
		{
			return new Editor (this);
		}

		void Save ()
		{
			XElement map;
			lock (values)
				map = new XElement ("map", values.OrderBy (kv => kv.Key).Select (kv => kv.Value is int
					? new XElement ("int", new XAttribute ("name", kv.Key), new XAttribute ("value", kv.Value))
					: new XElement ("string", new XAttribute ("name", kv.Key), kv.Value)));
			Directory.CreateDirectory (Path.GetDirectoryName (file));
			new XDocument (new XDeclaration ("1.0", "utf-8", "yes"), map).Save (file);
		}

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferencesStore owner;
			readonly Dictionary<string, object> changes = new Dictionary<string, object> ();
			readonly List<string> removals = new List<string> ();

			public Editor (SharedPreferencesStore owner)
			{
				this.owner = owner;
			}

			public ISharedPreferencesEditor PutString (string key, string value)
			{
				changes [key] = value;
				return this;
			}

			public ISharedPreferencesEditor PutInt (string key, int value)
			{
				changes [key] = value;
				return this;
			}

			public ISharedPreferencesEditor Remove (string key)
			{
				removals.Add (key);
				return this;
			}

			/// <summary>Removals apply first, then the puts (a null string removes its key), as on Android.</summary>
			public bool Commit ()
			{
				// A key that is both removed and put in one editor keeps the put value here,
				// whatever the order of the calls; on Android the later call wins.
				lock (owner.values) {
					foreach (var key in removals)
						owner.values.Remove (key);
					foreach (var kv in changes) {
						if (kv.Value == null)
							owner.values.Remove (kv.Key);
						else
							owner.values [kv.Key] = kv.Value;
					}
				}
				removals.Clear ();
				changes.Clear ();
				lock (owner)
					owner.Save ();
				// Android returns false when the write fails; in this stub a failed save throws
				// instead.
				return true;
			}
		}
	}
}
