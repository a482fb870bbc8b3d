// Stand-in of the app's compiled resource table (Android's resources.arsc): ids and names come from the app's
// Resource class (Resource.designer.cs), the files from the Resources folder copied beside the app's assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.StandIn;

namespace Android.Content.Res
{
	internal static class ResourceTable
	{
		static readonly object gate = new object ();
		static Assembly loadedFor;
		static Dictionary<string, Dictionary<int, string>> names;
		static Dictionary<string, Dictionary<string, int>> ids;
		static Dictionary<string, string> strings;
		static int nextId = 0x7f7f0000;

		static void Load ()
		{
			var app = Device.AppAssembly;
			if (loadedFor == app)
				return;
			names = new Dictionary<string, Dictionary<int, string>> ();
			ids = new Dictionary<string, Dictionary<string, int>> ();
			strings = null;
			var resource = Device.ResourceClassOf (app);
			if (resource != null)
				foreach (var kind in resource.GetNestedTypes ()) {
					var byId = names [kind.Name] = new Dictionary<int, string> ();
					var byName = ids [kind.Name] = new Dictionary<string, int> ();
					foreach (var f in kind.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (int))) {
						int id = (int) f.GetValue (null);
						byName [f.Name] = id;
						if (!byId.ContainsKey (id))
							byId [id] = f.Name;
					}
				}
			loadedFor = app;
		}

		/// <summary>The Resources folder beside the app's assembly.</summary>
		internal static string Folder {
			get { return Path.Combine (Device.AppFolder, "Resources"); }
		}

		static Resources.NotFoundException NotFound (string kind, int id)
		{
			return new Resources.NotFoundException (string.Format ("Resource ID #0x{0:x} type {1} is not valid", id, kind));
		}

		/// <summary>The name of a resource id of a kind (Layout, Id, Drawable, String...); throws when the app has none.</summary>
		internal static string NameOf (string kind, int id)
		{
			return TryNameOf (kind, id) ?? throw NotFound (kind, id);
		}

		/// <summary>The name of a view id, or null when the id has none.</summary>
		internal static string IdName (int id)
		{
			return TryNameOf ("Id", id);
		}

		static string TryNameOf (string kind, int id)
		{
			lock (gate) {
				Load ();
				Dictionary<int, string> byId;
				string name;
				return names.TryGetValue (kind, out byId) && byId.TryGetValue (id, out name) ? name : null;
			}
		}

		/// <summary>The id of a named resource of a kind; throws when the app has none.</summary>
		internal static int Find (string kind, string name)
		{
			lock (gate) {
				Load ();
				Dictionary<string, int> byName;
				int id;
				if (ids.TryGetValue (kind, out byName) && byName.TryGetValue (name, out id))
					return id;
				throw new Resources.NotFoundException ("No " + kind + " resource named " + name);
			}
		}

		/// <summary>The id of a reference in a layout file ("@drawable/icon", "@+id/title"); an "@+id" name the
		/// app's table lacks gets a new id, as aapt would give it; "@android:" references are the platform's (0).</summary>
		internal static int Reference (string reference)
		{
			if (reference.StartsWith ("@android:", StringComparison.Ordinal))
				return 0;
			int slash = reference.IndexOf ('/');
			if (!reference.StartsWith ("@", StringComparison.Ordinal) || slash < 0)
				throw new Resources.NotFoundException ("Not a resource reference: " + reference);
			string type = reference.Substring (1, slash - 1), name = reference.Substring (slash + 1);
			bool create = type == "+id";
			if (create)
				type = "id";
			string kind = type == "dimen" ? "Dimension" : type == "attr" ? "Attribute" : type == "anim" ? "Animation"
				: char.ToUpperInvariant (type [0]) + type.Substring (1);
			lock (gate) {
				Load ();
				Dictionary<string, int> byName;
				int id;
				if (ids.TryGetValue (kind, out byName) && byName.TryGetValue (name, out id))
					return id;
				if (!create)
					throw new Resources.NotFoundException ("No " + kind + " resource named " + name);
				if (!ids.ContainsKey ("Id")) {
					ids ["Id"] = new Dictionary<string, int> ();
					names ["Id"] = new Dictionary<int, string> ();
				}
				id = nextId++;
				ids ["Id"] [name] = id;
				names ["Id"] [id] = name;
				return id;
			}
		}

		/// <summary>The file of a resource: Resources/&lt;folder&gt;*/&lt;name&gt;.* (any qualifier, any extension, any case).</summary>
		internal static string FileOf (string kind, string folder, int id)
		{
			string name = NameOf (kind, id);
			if (Directory.Exists (Folder)) {
				var files = Directory.GetDirectories (Folder).Where (d => {
						var n = Path.GetFileName (d).ToLowerInvariant ();
						return n == folder || n.StartsWith (folder + "-", StringComparison.Ordinal);
					}).OrderBy (d => d.Length).SelectMany (Directory.GetFiles).ToList ();
				// Names that differ only in case (LeftMenu, leftmenu) are different resources: the exact name wins.
				var file = files.FirstOrDefault (f => Path.GetFileNameWithoutExtension (f) == name) ??
					files.FirstOrDefault (f => string.Equals (Path.GetFileNameWithoutExtension (f), name, StringComparison.OrdinalIgnoreCase));
				if (file != null)
					return file;
			}
			throw new Resources.NotFoundException ("File res/" + folder + "/" + name + " from " + kind + " ID #0x" + id.ToString ("x") + " not found");
		}

		/// <summary>A string of Resources/values*.xml; throws when there is none of that name.</summary>
		internal static string String (int id)
		{
			string name = NameOf ("String", id);
			lock (gate) {
				if (strings == null) {
					strings = new Dictionary<string, string> ();
					var values = Path.Combine (Folder, "values");
					if (Directory.Exists (values))
						foreach (var file in Directory.GetFiles (values, "*.xml"))
							foreach (var s in XDocument.Load (file).Root.Elements ("string"))
								strings [(string) s.Attribute ("name")] = s.Value;
				}
				string text;
				if (strings.TryGetValue (name, out text))
					return text;
			}
			throw new Resources.NotFoundException ("String resource ID #0x" + id.ToString ("x") + " (" + name + ") has no value");
		}

		/// <summary>The text of a layout attribute: a "@string/..." reference gives its string, other text
		/// stays as it is.</summary>
		internal static string Text (string raw)
		{
			if (raw != null && raw.StartsWith ("@string/", StringComparison.Ordinal))
				return String (Reference (raw));
			return raw;
		}
	}
}
