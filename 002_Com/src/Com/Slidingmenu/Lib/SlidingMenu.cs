/*
 * Binds a Java view class with two instance methods, SetBehindWidth and Toggle, plus a nested Java
 * interface. Each method works both ways. Managed calls go out through a lazily cached method ID,
 * and Java calls come back through an n_ callback that finds the managed peer and calls the
 * virtual method. ICanvasTransformerInvoker wraps a Java object known only as an implementation of
 * the interface, and it uses that object's runtime class as its ThresholdClass.
 */
using System;
using Android.Runtime;

namespace Com.Slidingmenu.Lib {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.slidingmenu.lib']/class[@name='SlidingMenu']"
	[global::Android.Runtime.Register ("com/slidingmenu/lib/SlidingMenu", DoNotGenerateAcw=true)]
	public partial class SlidingMenu : global::Android.Views.View {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.slidingmenu.lib']/interface[@name='SlidingMenu.CanvasTransformer']"
		[Register ("com/slidingmenu/lib/SlidingMenu$CanvasTransformer", "", "Com.Slidingmenu.Lib.SlidingMenu/ICanvasTransformerInvoker")]
		public partial interface ICanvasTransformer : IJavaObject {
		}

		[global::Android.Runtime.Register ("com/slidingmenu/lib/SlidingMenu$CanvasTransformer", DoNotGenerateAcw=true)]
		internal class ICanvasTransformerInvoker : global::Java.Lang.Object, ICanvasTransformer {

			/// <summary>
			/// A global reference to this object's own runtime class, not the interface. It is held
			/// per instance because different implementations have different classes.
			/// </summary>
			IntPtr class_ref;

			public static ICanvasTransformer GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ICanvasTransformer> (handle, transfer);
			}

			protected override void Dispose (bool disposing)
			{
				// Releases the global class reference once; zeroing it afterwards makes a second
				// Dispose skip the release for this field.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public ICanvasTransformerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
			{
				// GetObjectClass returns a local reference that only lives for the current JNI
				// frame, so it is promoted to a global reference for the invoker's lifetime and
				// the local one is freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ICanvasTransformerInvoker); }
			}
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/slidingmenu/lib/SlidingMenu", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SlidingMenu); }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java view; transfer says whether this peer
		/// takes ownership of javaReference.
		/// </summary>
		protected SlidingMenu (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_setBehindWidth_I;
#pragma warning disable 0169
		static Delegate GetSetBehindWidth_IHandler ()
		{
			if (cb_setBehindWidth_I == null)
				cb_setBehindWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBehindWidth_I);
			return cb_setBehindWidth_I;
		}

		/// <summary>
		/// The Java int arrives as a plain int, so it goes straight to the virtual method, which a
		/// managed subclass may override.
		/// </summary>
		static void n_SetBehindWidth_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Slidingmenu.Lib.SlidingMenu __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindWidth (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setBehindWidth_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib']/class[@name='SlidingMenu']/method[@name='setBehindWidth' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBehindWidth", "(I)V", "GetSetBehindWidth_IHandler")]
		public virtual unsafe void SetBehindWidth (int p0)
		{
			if (id_setBehindWidth_I == IntPtr.Zero)
				id_setBehindWidth_I = JNIEnv.GetMethodID (class_ref, "setBehindWidth", "(I)V");

			// A subclass makes the call nonvirtually on the Java class, so base.SetBehindWidth
			// reaches the Java code instead of recursing into the override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setBehindWidth_I, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setBehindWidth_I, new JValue (p0));
		}

		static Delegate cb_toggle_Z;
#pragma warning disable 0169
		static Delegate GetToggle_ZHandler ()
		{
			if (cb_toggle_Z == null)
				cb_toggle_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_Toggle_Z);
			return cb_toggle_Z;
		}

		/// <summary>
		/// The Java boolean arrives already marshalled as bool, and Toggle on the peer then runs
		/// whichever override applies.
		/// </summary>
		static void n_Toggle_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Slidingmenu.Lib.SlidingMenu __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.Toggle (p0);
		}
#pragma warning restore 0169

		static IntPtr id_toggle_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib']/class[@name='SlidingMenu']/method[@name='toggle' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("toggle", "(Z)V", "GetToggle_ZHandler")]
		public virtual unsafe void Toggle (bool p0)
		{
			if (id_toggle_Z == IntPtr.Zero)
				id_toggle_Z = JNIEnv.GetMethodID (class_ref, "toggle", "(Z)V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_toggle_Z, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_toggle_Z, new JValue (p0));
		}
	}
}
