// Stand-in of the JNI bridge: the handle table. A handle names one Java-side object; a managed peer
// (Activity, View, a bound class) is found again by its handle.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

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

		sealed class SameObject : IEqualityComparer<object>
		{
			bool IEqualityComparer<object>.Equals (object x, object y) { return ReferenceEquals (x, y); }
			int IEqualityComparer<object>.GetHashCode (object o) { return RuntimeHelpers.GetHashCode (o); }
		}

		static readonly object gate = new object ();
		static long lastHandle = 0x10000;
		static readonly Dictionary<IntPtr, Entry> entries = new Dictionary<IntPtr, Entry> ();
		// Java-side object -> its handle, so one Java object keeps one handle (and one peer).
		static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr> (new SameObject ());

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

		static Entry Existing (IntPtr handle)
		{
			var e = Find (handle);
			if (e == null)
				throw new ArgumentException ("No Java object has handle 0x" + handle.ToString ("x"));
			return e;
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

		/// <summary>The handle of a Java-side value: a peer's own handle, one stable handle per Java-side
		/// object, a new handle for each string, array or boxed value.</summary>
		internal static IntPtr HandleOf (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			var jo = value as IJavaObject;
			if (jo != null)
				return jo.Handle;
			if (value is string || value is Array || value.GetType ().IsValueType)
				return Add (new Entry { ClassName = JavaNameOf (value.GetType ()), JavaSide = value });
			lock (gate) {
				IntPtr h;
				if (!handles.TryGetValue (value, out h)) {
					h = Add (new Entry { ClassName = JavaNameOf (value.GetType ()), JavaSide = value });
					handles [value] = h;
				}
				return h;
			}
		}

		/// <summary>The managed peer of a Java-side object (e.g. the Activity of a SlidingActivity's Java side).</summary>
		public static Java.Lang.Object PeerOf (object javaSide)
		{
			lock (gate) {
				IntPtr h;
				return javaSide != null && handles.TryGetValue (javaSide, out h) ? entries [h].Peer : null;
			}
		}

		/// <summary>The Java side of a managed peer, made on first use for a peer whose registered base has one.</summary>
		public static object JavaSideOf (IJavaObject peer)
		{
			var e = peer == null ? null : Find (peer.Handle);
			return e == null ? null : JavaSideOf (e, peer.Handle);
		}

		static object JavaSideOf (Entry e, IntPtr handle)
		{
			lock (gate) {
				if (e.JavaSide != null || e.Peer == null)
					return e.JavaSide;
				for (var t = e.Peer.GetType (); t != null; t = t.BaseType)
					foreach (RegisterAttribute r in t.GetCustomAttributes (typeof (RegisterAttribute), false)) {
						var side = JavaSideType (r.Name);
						if (side == null)
							continue;
						e.JavaSide = Activator.CreateInstance (side);
						handles [e.JavaSide] = handle;
						return e.JavaSide;
					}
				return null;
			}
		}

		internal static T GetPeer<T> (IntPtr handle) where T : class, IJavaObject
		{
			return (T) GetObject (handle, typeof (T));
		}

		/// <summary>Java.Lang.Object.GetObject: the existing peer, else a wrapper of the bound type (for an
		/// interface, the invoker its Register names) made through its (IntPtr, JniHandleOwnership) constructor.</summary>
		internal static object GetObject (IntPtr handle, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			var e = Existing (handle);
			if (e.Peer != null && type.IsInstanceOfType (e.Peer))
				return e.Peer;
			if (e.JavaSide != null && type.IsInstanceOfType (e.JavaSide))
				return e.JavaSide;
			var wrapper = WrapperType (e.ClassName, type);
			var peer = (Java.Lang.Object) Activator.CreateInstance (wrapper, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, new object [] { handle, JniHandleOwnership.DoNotTransfer }, null);
			SetPeer (handle, peer);
			return peer;
		}

		static Type WrapperType (string className, Type type)
		{
			if (type.IsInterface) {
				string invoker = null;
				foreach (RegisterAttribute r in type.GetCustomAttributes (typeof (RegisterAttribute), false))
					invoker = r.Connector;
				invoker = string.IsNullOrEmpty (invoker) ? type.FullName + "Invoker" : invoker.Replace ('/', '+');
				var t = type.Assembly.GetType (invoker);
				if (t == null)
					throw new TypeLoadException ("No invoker " + invoker + " for interface " + type.FullName);
				return t;
			}
			var mapped = Java.Interop.TypeManager.GetJavaToManagedType (className);
			if (mapped != null && type.IsAssignableFrom (mapped) && !mapped.IsAbstract)
				return mapped;
			if (type.IsAbstract) {
				var t = type.Assembly.GetType (type.FullName + "Invoker");
				if (t == null)
					throw new TypeLoadException ("No invoker for abstract " + type.FullName);
				return t;
			}
			return type;
		}
	}
}
