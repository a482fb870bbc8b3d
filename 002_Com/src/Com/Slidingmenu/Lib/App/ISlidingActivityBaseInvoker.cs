/*
 * Lets managed code call a Java object that implements com/slidingmenu/lib/app/SlidingActivityBase
 * through JNI, and lets Java calls reach a managed implementation of the same interface. The
 * constructor checks the handle against the class looked up when the type loads, then keeps a
 * global reference to the instance's own class. Each outgoing member looks up its method ID on
 * that class the first time it runs, caches it in an instance field, and invokes it on Handle. The
 * n_ methods go the other way: they turn the Java receiver and arguments into managed objects and
 * forward the call. The Get…Handler methods build one delegate per callback and cache it. Dispose
 * releases the class reference before the base releases the instance.
 */
using System;
using Android.Runtime;

namespace Com.Slidingmenu.Lib.App {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.slidingmenu.lib.app']/interface[@name='SlidingActivityBase']"
	[global::Android.Runtime.Register ("com/slidingmenu/lib/app/SlidingActivityBase", DoNotGenerateAcw=true)]
	internal class ISlidingActivityBaseInvoker : global::Java.Lang.Object, global::Com.Slidingmenu.Lib.App.ISlidingActivityBase {
		/// <summary>
		/// Looked up once for the whole type. Only Validate uses it, to test instances; method IDs
		/// are looked up on class_ref instead.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/slidingmenu/lib/app/SlidingActivityBase");
		/// <summary>
		/// Global reference to the runtime class of the wrapped instance, which may be a subclass
		/// of SlidingActivityBase. Every GetMethodID call below runs against it. Dispose resets it
		/// to zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed wrapper for handle through the base lookup. transfer says whether
		/// the caller's JNI reference is handed over or left with the caller.
		/// </summary>
		public static global::Com.Slidingmenu.Lib.App.ISlidingActivityBase GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.App.ISlidingActivityBase> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor. A handle of the wrong Java type throws
		/// InvalidCastException, naming its class, before any wrapper state is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.slidingmenu.lib.app.SlidingActivityBase"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check, together with the reset below, keeps a repeated Dispose from
			// deleting the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// Called last, so the class reference is already released when the base gives up the
			// instance handle.
			base.Dispose (disposing);
		}

		public ISlidingActivityBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that lasts only for the current JNI frame.
			// It is promoted to a global reference so later method lookups can use it, then the
			// local one is deleted so it does not fill the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISlidingActivityBaseInvoker); }
		}

		/// <summary>
		/// Static, so one delegate serves all instances. It stays null until its handler is first
		/// requested.
		/// </summary>
		static Delegate cb_getSlidingMenu;
#pragma warning disable 0169
		static Delegate GetGetSlidingMenuHandler ()
		{
			// CreateDelegate wraps n_GetSlidingMenu in a delegate with the native shape:
			// environment and receiver in, object handle out.
			if (cb_getSlidingMenu == null)
				cb_getSlidingMenu = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSlidingMenu);
			return cb_getSlidingMenu;
		}

		static IntPtr n_GetSlidingMenu (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the receiver reference belongs to the Java caller for the
			// length of the callback.
			global::Com.Slidingmenu.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			// The managed SlidingMenu goes back to Java as a local JNI handle, which Java receives
			// as the return value.
			return JNIEnv.ToLocalJniHandle (__this.SlidingMenu);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the first read of SlidingMenu, then reused. It is an instance field because
		/// it was resolved against this instance's class_ref.
		/// </summary>
		IntPtr id_getSlidingMenu;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/interface[@name='SlidingActivityBase']/method[@name='getSlidingMenu' and count(parameter)=0]"
		public global::Com.Slidingmenu.Lib.SlidingMenu SlidingMenu {
			get {
				if (id_getSlidingMenu == IntPtr.Zero)
					id_getSlidingMenu = JNIEnv.GetMethodID (class_ref, "getSlidingMenu", "()Lcom/slidingmenu/lib/SlidingMenu;");
				// CallObjectMethod returns a local reference. TransferLocalRef gives that
				// reference to the wrapper, so nothing else here deletes it.
				return global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu> (JNIEnv.CallObjectMethod (Handle, id_getSlidingMenu), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_setBehindContentView_Landroid_view_View_;
#pragma warning disable 0169
		static Delegate GetSetBehindContentView_Landroid_view_View_Handler ()
		{
			if (cb_setBehindContentView_Landroid_view_View_ == null)
				cb_setBehindContentView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBehindContentView_Landroid_view_View_);
			return cb_setBehindContentView_Landroid_view_View_;
		}

		static void n_SetBehindContentView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Slidingmenu.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			// The view argument is wrapped without taking ownership, the same way as the receiver.
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (p0);
		}
#pragma warning restore 0169

		IntPtr id_setBehindContentView_Landroid_view_View_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/interface[@name='SlidingActivityBase']/method[@name='setBehindContentView' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		public void SetBehindContentView (global::Android.Views.View p0)
		{
			if (id_setBehindContentView_Landroid_view_View_ == IntPtr.Zero)
				id_setBehindContentView_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(Landroid/view/View;)V");
			// The JValue array holds the arguments in the order of the descriptor, here the single
			// View.
			JNIEnv.CallVoidMethod (Handle, id_setBehindContentView_Landroid_view_View_, new JValue[] { new JValue (p0)});
		}

		static Delegate cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
#pragma warning disable 0169
		static Delegate GetSetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_Handler ()
		{
			if (cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ == null)
				cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_);
			return cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
		}

		static void n_SetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Slidingmenu.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The layout parameters are wrapped the same way as the view, without taking
			// ownership.
			global::Android.Views.ViewGroup.LayoutParams p1 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup.LayoutParams> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/interface[@name='SlidingActivityBase']/method[@name='setBehindContentView' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='android.view.ViewGroup.LayoutParams']]"
		public void SetBehindContentView (global::Android.Views.View p0, global::Android.Views.ViewGroup.LayoutParams p1)
		{
			if (id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ == IntPtr.Zero)
				id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V");
			JNIEnv.CallVoidMethod (Handle, id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_, new JValue[] { new JValue (p0), new JValue (p1)});
		}

		static Delegate cb_setBehindContentView_I;
#pragma warning disable 0169
		static Delegate GetSetBehindContentView_IHandler ()
		{
			if (cb_setBehindContentView_I == null)
				cb_setBehindContentView_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBehindContentView_I);
			return cb_setBehindContentView_I;
		}

		/// <summary>
		/// The int arrives as a JNI primitive, so it needs no object lookup and goes straight to
		/// the int overload.
		/// </summary>
		static void n_SetBehindContentView_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Slidingmenu.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (p0);
		}
#pragma warning restore 0169

		IntPtr id_setBehindContentView_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/interface[@name='SlidingActivityBase']/method[@name='setBehindContentView' and count(parameter)=1 and parameter[1][@type='int']]"
		public void SetBehindContentView (int p0)
		{
			if (id_setBehindContentView_I == IntPtr.Zero)
				id_setBehindContentView_I = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(I)V");
			JNIEnv.CallVoidMethod (Handle, id_setBehindContentView_I, new JValue[] { new JValue (p0)});
		}

		static Delegate cb_setSlidingActionBarEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetSlidingActionBarEnabled_ZHandler ()
		{
			if (cb_setSlidingActionBarEnabled_Z == null)
				cb_setSlidingActionBarEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSlidingActionBarEnabled_Z);
			return cb_setSlidingActionBarEnabled_Z;
		}

		/// <summary>
		/// The Java boolean arrives already marshalled as a managed bool.
		/// </summary>
		static void n_SetSlidingActionBarEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Slidingmenu.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSlidingActionBarEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setSlidingActionBarEnabled_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/interface[@name='SlidingActivityBase']/method[@name='setSlidingActionBarEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		public void SetSlidingActionBarEnabled (bool p0)
		{
			if (id_setSlidingActionBarEnabled_Z == IntPtr.Zero)
				id_setSlidingActionBarEnabled_Z = JNIEnv.GetMethodID (class_ref, "setSlidingActionBarEnabled", "(Z)V");
			// The bool is boxed into a JValue to match the (Z)V descriptor.
			JNIEnv.CallVoidMethod (Handle, id_setSlidingActionBarEnabled_Z, new JValue[] { new JValue (p0)});
		}

		static Delegate cb_showAbove;
#pragma warning disable 0169
		static Delegate GetShowAboveHandler ()
		{
			if (cb_showAbove == null)
				cb_showAbove = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowAbove);
			return cb_showAbove;
		}

		static void n_ShowAbove (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Slidingmenu.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowAbove ();
		}
#pragma warning restore 0169

		IntPtr id_showAbove;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/interface[@name='SlidingActivityBase']/method[@name='showAbove' and count(parameter)=0]"
		public void ShowAbove ()
		{
			if (id_showAbove == IntPtr.Zero)
				id_showAbove = JNIEnv.GetMethodID (class_ref, "showAbove", "()V");
			// showAbove takes no arguments, so no JValue array is passed.
			JNIEnv.CallVoidMethod (Handle, id_showAbove);
		}

		static Delegate cb_showBehind;
#pragma warning disable 0169
		static Delegate GetShowBehindHandler ()
		{
			if (cb_showBehind == null)
				cb_showBehind = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowBehind);
			return cb_showBehind;
		}

		/// <summary>
		/// Like the other callbacks, it finds the managed implementation for the Java receiver and
		/// forwards to it.
		/// </summary>
		static void n_ShowBehind (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Slidingmenu.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowBehind ();
		}
#pragma warning restore 0169

		IntPtr id_showBehind;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/interface[@name='SlidingActivityBase']/method[@name='showBehind' and count(parameter)=0]"
		public void ShowBehind ()
		{
			if (id_showBehind == IntPtr.Zero)
				id_showBehind = JNIEnv.GetMethodID (class_ref, "showBehind", "()V");
			// Invokes showBehind on the wrapped instance through the cached method ID.
			JNIEnv.CallVoidMethod (Handle, id_showBehind);
		}

		static Delegate cb_toggle;
#pragma warning disable 0169
		static Delegate GetToggleHandler ()
		{
			if (cb_toggle == null)
				cb_toggle = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Toggle);
			return cb_toggle;
		}

		static void n_Toggle (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Slidingmenu.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards a Java call to toggle into the managed implementation's Toggle.
			__this.Toggle ();
		}
#pragma warning restore 0169

		IntPtr id_toggle;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/interface[@name='SlidingActivityBase']/method[@name='toggle' and count(parameter)=0]"
		public void Toggle ()
		{
			if (id_toggle == IntPtr.Zero)
				id_toggle = JNIEnv.GetMethodID (class_ref, "toggle", "()V");
			// Invokes toggle with the ID cached in id_toggle, which is looked up on the first
			// call.
			JNIEnv.CallVoidMethod (Handle, id_toggle);
		}

	}

}
