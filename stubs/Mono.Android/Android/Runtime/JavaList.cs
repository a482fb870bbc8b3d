// Stand-in of Xamarin's Android.Runtime.JavaList and JavaList<T>: a managed view of a java.util.List, whose Java
// side holds the elements as Java sees them (Java-side objects or peers, strings, boxed primitives).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime
{
	[Register ("java/util/ArrayList", DoNotGenerateAcw=true)]
	public class JavaList : Java.Lang.Object, IList
	{
		/// <summary>
		/// The Java side is a managed ArrayList registered through JNIEnv.HandleOf and reached
		/// through JNIEnv.Find, where Xamarin creates a java.util.ArrayList over JNI.
		/// </summary>
		public JavaList () : base (JNIEnv.HandleOf (new ArrayList ()), JniHandleOwnership.TransferLocalRef)
		{
		}

		public JavaList (IEnumerable items) : this ()
		{
			foreach (var item in items)
				Add (item);
		}

		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		IList Items {
			get { return (IList) JNIEnv.Find (Handle).JavaSide; }
		}

		public object this [int index] {
			get { return JNIEnv.ToManaged (Items [index], typeof (object)); }
			set { Items [index] = JNIEnv.ToJava (value); }
		}

		public int Count { get { return Items.Count; } }
		public bool IsFixedSize { get { return false; } }
		public bool IsReadOnly { get { return false; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return Items.SyncRoot; } }

		public int Add (object value) { return Items.Add (JNIEnv.ToJava (value)); }
		public void Clear () { Items.Clear (); }
		public bool Contains (object value) { return Items.Contains (JNIEnv.ToJava (value)); }
		public int IndexOf (object value) { return Items.IndexOf (JNIEnv.ToJava (value)); }
		public void Insert (int index, object value) { Items.Insert (index, JNIEnv.ToJava (value)); }
		public void Remove (object value) { Items.Remove (JNIEnv.ToJava (value)); }
		public void RemoveAt (int index) { Items.RemoveAt (index); }

		public void CopyTo (Array array, int index)
		{
			for (int i = 0; i < Count; i++)
				array.SetValue (this [i], index + i);
		}

		public IEnumerator GetEnumerator ()
		{
			for (int i = 0; i < Count; i++)
				yield return this [i];
		}

		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			// The transfer argument is ignored here, while Xamarin's version uses it to keep or
			// release the handle's reference.
			return (IList) JNIEnv.GetObject (handle, typeof (JavaList));
		}

		public static IntPtr ToLocalJniHandle (IList items)
		{
			if (items == null)
				return IntPtr.Zero;
			var list = items as JavaList ?? new JavaList (items);
			// Gives the peer's own Handle rather than a new local reference as Xamarin does.
			return list.Handle;
		}
	}

	[Register ("java/util/ArrayList", DoNotGenerateAcw=true)]
	public class JavaList<T> : Java.Lang.Object, IList<T>
	{
		/// <summary>
		/// As with the non-generic list, the backing store is a managed ArrayList, not a
		/// java.util.ArrayList reached over JNI.
		/// </summary>
		public JavaList () : base (JNIEnv.HandleOf (new ArrayList ()), JniHandleOwnership.TransferLocalRef)
		{
		}

		public JavaList (IEnumerable<T> items) : this ()
		{
			foreach (var item in items)
				Add (item);
		}

		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		IList Items {
			get { return (IList) JNIEnv.Find (Handle).JavaSide; }
		}

		public T this [int index] {
			get { return (T) JNIEnv.ToManaged (Items [index], typeof (T)); }
			set { Items [index] = JNIEnv.ToJava (value); }
		}

		public int Count { get { return Items.Count; } }
		public bool IsReadOnly { get { return false; } }

		public void Add (T item) { Items.Add (JNIEnv.ToJava (item)); }
		public void Clear () { Items.Clear (); }
		public bool Contains (T item) { return Items.Contains (JNIEnv.ToJava (item)); }
		public int IndexOf (T item) { return Items.IndexOf (JNIEnv.ToJava (item)); }
		public void Insert (int index, T item) { Items.Insert (index, JNIEnv.ToJava (item)); }
		public void RemoveAt (int index) { Items.RemoveAt (index); }

		public bool Remove (T item)
		{
			int i = IndexOf (item);
			if (i < 0)
				return false;
			RemoveAt (i);
			return true;
		}

		public void CopyTo (T [] array, int arrayIndex)
		{
			for (int i = 0; i < Count; i++)
				array [arrayIndex + i] = this [i];
		}

		public IEnumerator<T> GetEnumerator ()
		{
			for (int i = 0; i < Count; i++)
				yield return this [i];
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return GetEnumerator ();
		}

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			// The transfer argument is ignored here, unlike Xamarin's version.
			return (IList<T>) JNIEnv.GetObject (handle, typeof (JavaList<T>));
		}

		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			var list = items as JavaList<T> ?? new JavaList<T> (items);
			return list.Handle;
		}
	}
}
