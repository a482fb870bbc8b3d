// Stand-in of the JNI bridge: the handle table. A handle names one Java-side object; a managed peer
// (Activity, View, a bound class) is found again by its handle.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
	public static partial class JNIEnv
	{
		internal sealed class Entry
		{
			public string ClassName;
			public object JavaSide;
			public Java.Lang.Object Peer;
		}

		static readonly object gate = new object ();
		static long lastHandle = 0x10000;
		static readonly Dictionary<IntPtr, Entry> entries = new Dictionary<IntPtr, Entry> ();

		internal static IntPtr Add (Entry entry)
		{
			lock (gate) {
				var h = new IntPtr (++lastHandle);
				entries [h] = entry;
				return h;
			}
		}

		internal static Entry Find (IntPtr handle)
		{
			lock (gate) {
				Entry e;
				return handle != IntPtr.Zero && entries.TryGetValue (handle, out e) ? e : null;
			}
		}

		static string JavaClassOf (Type type)
		{
			for (var t = type; t != null; t = t.BaseType)
				foreach (RegisterAttribute r in t.GetCustomAttributes (typeof (RegisterAttribute), false))
					return r.Name;
			return "java/lang/Object";
		}

		internal static IntPtr NewPeer (Java.Lang.Object peer)
		{
			return Add (new Entry { ClassName = JavaClassOf (peer.GetType ()), Peer = peer });
		}

		internal static void SetPeer (IntPtr handle, Java.Lang.Object peer)
		{
			var e = Find (handle);
			if (e != null && e.Peer == null)
				e.Peer = peer;
		}

		internal static T GetPeer<T> (IntPtr handle) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			var e = Find (handle);
			if (e == null)
				throw new InvalidOperationException ("No Java object has handle " + handle);
			return e.Peer as T ?? e.JavaSide as T;
		}
	}
}
