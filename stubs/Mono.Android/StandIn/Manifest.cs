// Stand-in of Android's package manager records: the app's AndroidManifest.xml (copied beside the app's
// assembly) and its Xamarin attributes: package name, application meta-data, receivers and their actions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;

namespace Android.StandIn
{
	internal static class Manifest
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		static XDocument doc;
		static bool read;

		static XDocument Document {
			get {
				if (!read) {
					var file = Path.Combine (Device.AppFolder, "Properties", "AndroidManifest.xml");
					doc = System.IO.File.Exists (file) ? XDocument.Load (file) : null;
					read = true;
				}
				return doc;
			}
		}

		public static string Package {
			get {
				var p = Document == null ? null : (string) Document.Root.Attribute ("package");
				return p ?? Device.AppAssembly.GetName ().Name;
			}
		}

		/// <summary>The application's meta-data (android:value of each meta-data element).</summary>
		public static Bundle MetaData {
			get {
				var b = new Bundle ();
				if (Document != null)
					foreach (var m in Document.Root.Elements ("application").Elements ("meta-data"))
						b.PutString ((string) m.Attribute (android + "name"), (string) m.Attribute (android + "value"));
				return b;
			}
		}

		/// <summary>The receiver classes of the app that take this intent: named by it, or registered for its
		/// action in the manifest or by [IntentFilter].</summary>
		public static IEnumerable<Type> ReceiversFor (Intent intent)
		{
			var found = new List<Type> ();
			if (intent.Component != null) {
				if (typeof (BroadcastReceiver).IsAssignableFrom (intent.Component))
					found.Add (intent.Component);
				return found;
			}
			if (intent.Action == null)
				return found;
			if (Document != null)
				foreach (var r in Document.Root.Elements ("application").Elements ("receiver")) {
					bool takes = r.Elements ("intent-filter").Elements ("action").Any (a => (string) a.Attribute (android + "name") == intent.Action);
					if (takes)
						found.Add (ReceiverType ((string) r.Attribute (android + "name")));
				}
			foreach (var t in Device.AppAssembly.GetTypes ())
				if (typeof (BroadcastReceiver).IsAssignableFrom (t) && !found.Contains (t) &&
					t.GetCustomAttributes (typeof (IntentFilterAttribute), false).Cast<IntentFilterAttribute> ().Any (f => f.Actions.Contains (intent.Action)))
					found.Add (t);
			return found;
		}

		static Type ReceiverType (string name)
		{
			if (name.StartsWith (".", StringComparison.Ordinal))
				name = Package + name;
			var types = Device.AppAssembly.GetTypes ().Where (t => typeof (BroadcastReceiver).IsAssignableFrom (t)).ToList ();
			var type = types.FirstOrDefault (t => t.FullName == name) ??
				types.FirstOrDefault (t => t.Name == name.Substring (name.LastIndexOf ('.') + 1));
			if (type == null)
				throw new Java.Lang.Exception ("Unable to instantiate receiver " + name + ": ClassNotFoundException");
			return type;
		}
	}
}
