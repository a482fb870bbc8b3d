// Stand-in of Xamarin's Java.Interop.TypeManager: Java class name -> managed type, by the packages a binding
// registers and by "java/name:Managed.Type" mapping tables.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Interop
{
	public static class TypeManager
	{
		static readonly Dictionary<string, List<Converter<string, Type>>> packages = new Dictionary<string, List<Converter<string, Type>>> ();

		public static void RegisterPackages (string [] packages, Converter<string, Type> [] lookups)
		{
			if (packages.Length != lookups.Length)
				throw new ArgumentException ("One lookup is needed for each package");
			lock (TypeManager.packages)
				for (int i = 0; i < packages.Length; i++) {
					List<Converter<string, Type>> list;
					if (!TypeManager.packages.TryGetValue (packages [i], out list))
						TypeManager.packages [packages [i]] = list = new List<Converter<string, Type>> ();
					list.Add (lookups [i]);
				}
		}

		/// <summary>The managed type name that the table maps the Java class to, or null.</summary>
		public static string LookupTypeMapping (string [] mappings, string javaType)
		{
			var prefix = javaType + ":";
			foreach (var m in mappings)
				if (m.StartsWith (prefix, StringComparison.Ordinal))
					return m.Substring (prefix.Length);
			return null;
		}

		/// <summary>The managed type a registered package gives for a JNI class name, or null.</summary>
		public static Type GetJavaToManagedType (string className)
		{
			int slash = className.LastIndexOf ('/');
			var package = slash < 0 ? "" : className.Substring (0, slash);
			lock (packages) {
				List<Converter<string, Type>> list;
				if (packages.TryGetValue (package, out list))
					foreach (var lookup in list) {
						var t = lookup (className);
						if (t != null)
							return t;
					}
			}
			return null;
		}
	}

	public static class JavaCollectionExtensions
	{
		[Obsolete ("Use Android.Runtime.JavaDictionary<K,V>")]
		public static JavaDictionary<K, V> ToInteroperableCollection<K, V> (this IDictionary<K, V> dictionary)
		{
			return dictionary as JavaDictionary<K, V> ?? new JavaDictionary<K, V> (dictionary);
		}
	}
}
