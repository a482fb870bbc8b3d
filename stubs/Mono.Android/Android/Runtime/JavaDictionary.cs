// Stand-in of Xamarin's Android.Runtime.JavaDictionary<K,V>: a managed view of a java.util.Map whose Java side
// holds keys and values as Java sees them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime
{
	[Register ("java/util/HashMap", DoNotGenerateAcw=true)]
	public class JavaDictionary<K, V> : Java.Lang.Object, IDictionary<K, V>
	{
		/// <summary>
		/// The Java side is a managed Hashtable registered through JNIEnv.HandleOf and read back
		/// through JNIEnv.Find, whereas Xamarin's class creates a java.util.HashMap over JNI.
		/// </summary>
		public JavaDictionary () : base (JNIEnv.HandleOf (new Hashtable ()), JniHandleOwnership.TransferLocalRef)
		{
		}

		public JavaDictionary (IDictionary<K, V> items) : this ()
		{
			foreach (var item in items)
				Add (item.Key, item.Value);
		}

		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		IDictionary Map {
			get { return (IDictionary) JNIEnv.Find (Handle).JavaSide; }
		}

		static K Key (object k) { return (K) JNIEnv.ToManaged (k, typeof (K)); }
		static V Value (object v) { return (V) JNIEnv.ToManaged (v, typeof (V)); }

		public V this [K key] {
			get {
				var k = JNIEnv.ToJava (key);
				if (!Map.Contains (k))
					throw new KeyNotFoundException (key + " is not in the map");
				return Value (Map [k]);
			}
			set { Map [JNIEnv.ToJava (key)] = JNIEnv.ToJava (value); }
		}

		public ICollection<K> Keys {
			get { return Map.Keys.Cast<object> ().Select (Key).ToList (); }
		}

		public ICollection<V> Values {
			get { return Map.Values.Cast<object> ().Select (Value).ToList (); }
		}

		public int Count { get { return Map.Count; } }
		public bool IsReadOnly { get { return false; } }

		public void Add (K key, V value)
		{
			if (ContainsKey (key))
				throw new ArgumentException (key + " is already in the map");
			this [key] = value;
		}

		public void Add (KeyValuePair<K, V> item) { Add (item.Key, item.Value); }
		public void Clear () { Map.Clear (); }
		public bool ContainsKey (K key) { return Map.Contains (JNIEnv.ToJava (key)); }

		public bool Contains (KeyValuePair<K, V> item)
		{
			V v;
			return TryGetValue (item.Key, out v) && EqualityComparer<V>.Default.Equals (v, item.Value);
		}

		public bool Remove (K key)
		{
			if (!ContainsKey (key))
				return false;
			Map.Remove (JNIEnv.ToJava (key));
			return true;
		}

		public bool Remove (KeyValuePair<K, V> item)
		{
			return Contains (item) && Remove (item.Key);
		}

		public bool TryGetValue (K key, out V value)
		{
			var k = JNIEnv.ToJava (key);
			value = Map.Contains (k) ? Value (Map [k]) : default (V);
			return Map.Contains (k);
		}

		public void CopyTo (KeyValuePair<K, V> [] array, int arrayIndex)
		{
			foreach (var item in this)
				array [arrayIndex++] = item;
		}

		public IEnumerator<KeyValuePair<K, V>> GetEnumerator ()
		{
			foreach (DictionaryEntry e in Map)
				yield return new KeyValuePair<K, V> (Key (e.Key), Value (e.Value));
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return GetEnumerator ();
		}

		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			// The transfer argument is ignored here, while Xamarin's version uses it to keep or
			// release the handle's reference.
			return (IDictionary<K, V>) JNIEnv.GetObject (handle, typeof (JavaDictionary<K, V>));
		}

		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary)
		{
			if (dictionary == null)
				return IntPtr.Zero;
			var map = dictionary as JavaDictionary<K, V> ?? new JavaDictionary<K, V> (dictionary);
			// Returns the peer's own Handle rather than a new local reference as Xamarin does.
			return map.Handle;
		}
	}
}
