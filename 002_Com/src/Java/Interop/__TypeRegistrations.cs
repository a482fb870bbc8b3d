/*
 * Maps Java type names to managed types through TypeManager; RegisterPackages passes empty package
 * and converter lists.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string [] {
			}, new Converter<string, Type> [] {
			});
		}

		/// <summary>
		/// Returns null when no mapping matches; otherwise returns what Type.GetType gives, which
		/// is null if the name is unresolved.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			if (t == null) {
				return null;
			}
			return Type.GetType (t);
		}
	}
}
