// Stand-in of Java.Lang.Object: a managed peer whose Handle is an entry of the JNI stand-in's handle table.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw=true)]
	public partial class Object : IJavaObject, IDisposable
	{
		IntPtr handle;

		public Object ()
		{
			handle = JNIEnv.NewPeer (this);
		}

		public Object (IntPtr javaReference, JniHandleOwnership transfer)
		{
			if (javaReference != IntPtr.Zero)
				SetHandle (javaReference, transfer);
		}

		public IntPtr Handle {
			get { return handle; }
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value != IntPtr.Zero)
				JNIEnv.SetPeer (value, this);
		}

		protected virtual IntPtr ThresholdClass {
			get { return IntPtr.Zero; }
		}

		protected virtual Type ThresholdType {
			get { return typeof (Object); }
		}

		public void Dispose ()
		{
			Dispose (true);
		}

		/// <summary>
		/// Disposing frees nothing here and Handle keeps its value; Xamarin releases the Java
		/// reference and zeroes Handle.
		/// </summary>
		protected virtual void Dispose (bool disposing)
		{
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return JNIEnv.GetPeer<T> (handle);
		}
	}
}
