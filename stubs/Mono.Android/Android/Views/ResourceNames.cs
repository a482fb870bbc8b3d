// Part of the Android stand-in: maps resource numbers to their names and back through the app's
// generated Resource class (lorvetia.Resource.Id, .Drawable, ...), found by reflection and cached.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Android.Views
{
	internal static class ResourceNames
	{
		static readonly Dictionary<string, Dictionary<string, int>> byKind = new Dictionary<string, Dictionary<string, int>> ();

		static Dictionary<string, int> Table (string kind)
		{
			lock (byKind) {
				Dictionary<string, int> table;
				if (byKind.TryGetValue (kind, out table))
					return table;
				table = new Dictionary<string, int> ();
				foreach (var asm in AppDomain.CurrentDomain.GetAssemblies ()) {
					var type = asm.GetType ("lorvetia.Resource+" + kind, false);
					if (type == null)
						continue;
					foreach (var f in type.GetFields (BindingFlags.Public | BindingFlags.Static))
						if (f.FieldType == typeof (int))
							table [f.Name] = (int) f.GetValue (null);
					break;
				}
				if (table.Count > 0)
					byKind [kind] = table;
				return table;
			}
		}

		/// <summary>The name of a number of that kind ("Id", "Drawable"), or null.</summary>
		public static string NameOf (string kind, int value)
		{
			foreach (var e in Table (kind))
				if (e.Value == value)
					return e.Key;
			return null;
		}

		/// <summary>The number of a reference such as "@+id/name" or "@drawable/name"; 0 when there is none.</summary>
		public static int ValueOf (string kind, string reference)
		{
			string name = reference.Substring (reference.IndexOf ('/') + 1);
			int value;
			return Table (kind).TryGetValue (name, out value) ? value : 0;
		}

		public static int IdOf (string reference)
		{
			return ValueOf ("Id", reference);
		}
	}
}
