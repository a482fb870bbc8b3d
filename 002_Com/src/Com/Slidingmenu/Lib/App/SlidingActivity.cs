/*
 * Binds a Java activity class so managed code can both call and override its SlidingMenu, OnCreate
 * and SetBehindContentView members. Managed calls go down through cached JNI method IDs. Java
 * calls come up through the n_ static callbacks, which the Register attributes name through their
 * Get...Handler methods; each callback finds the managed peer and calls the virtual member. When a
 * managed subclass overrides a member, the base call uses nonvirtual dispatch, so the Java
 * implementation runs instead of looping back into the override.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.OS;

namespace Com.Slidingmenu.Lib.App {
	[Register ("com/slidingmenu/lib/app/SlidingActivity", DoNotGenerateAcw = true)]
	public partial class SlidingActivity : Android.App.Activity {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/slidingmenu/lib/app/SlidingActivity", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (SlidingActivity); }
		}

		protected SlidingActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public SlidingActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Handle that is already set means a Java instance is already bound to this object,
			// and creating another would give it two Java counterparts.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is built from that subclass's own Java type
			// through CreateInstance, so calls made on the Java side reach its overrides; the base
			// constructor ID would build a plain base instance.
			if (GetType () != typeof (SlidingActivity)) {
				SetHandle (JNIEnv.CreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.NewObject (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_getSlidingMenu;
		/// <summary>
		/// Builds the Java-to-managed delegate once and reuses it; the runtime asks for it by the
		/// name given in the Register attribute on the getter below.
		/// </summary>
		static Delegate GetGetSlidingMenuHandler ()
		{
			if (cb_getSlidingMenu == null)
				cb_getSlidingMenu = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetSlidingMenu));
			return cb_getSlidingMenu;
		}

		static IntPtr n_GetSlidingMenu (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the Java caller, and the
			// returned menu goes back as a new local reference for Java to own.
			SlidingActivity __this = Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SlidingMenu);
		}

		static IntPtr id_getSlidingMenu;
		public virtual global::Com.Slidingmenu.Lib.SlidingMenu SlidingMenu {
			[Register ("getSlidingMenu", "()Lcom/slidingmenu/lib/SlidingMenu;", "GetGetSlidingMenuHandler")]
			get {
				if (id_getSlidingMenu == IntPtr.Zero)
					id_getSlidingMenu = JNIEnv.GetMethodID (class_ref, "getSlidingMenu", "()Lcom/slidingmenu/lib/SlidingMenu;");

				// On the exact bound type, the Java method is dispatched virtually. On a subclass
				// it is called nonvirtually on ThresholdClass, so an override that calls base does
				// not re-enter itself through Java.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu> (JNIEnv.CallObjectMethod (Handle, id_getSlidingMenu), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_getSlidingMenu), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_onCreate_Landroid_os_Bundle_;
		static Delegate GetOnCreate_Landroid_os_Bundle_Handler ()
		{
			if (cb_onCreate_Landroid_os_Bundle_ == null)
				cb_onCreate_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_OnCreate_Landroid_os_Bundle_));
			return cb_onCreate_Landroid_os_Bundle_;
		}

		static void n_OnCreate_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SlidingActivity __this = Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			// A zero handle yields a null Bundle, which OnCreate receives unchanged.
			Bundle bundle = Java.Lang.Object.GetObject<Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnCreate (bundle);
		}

		static IntPtr id_onCreate_Landroid_os_Bundle_;
		[Register ("onCreate", "(Landroid/os/Bundle;)V", "GetOnCreate_Landroid_os_Bundle_Handler")]
		public virtual void OnCreate (Bundle p0)
		{
			if (id_onCreate_Landroid_os_Bundle_ == IntPtr.Zero)
				id_onCreate_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "onCreate", "(Landroid/os/Bundle;)V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onCreate_Landroid_os_Bundle_, new JValue [] { new JValue (p0) });
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_onCreate_Landroid_os_Bundle_, new JValue [] { new JValue (p0) });
		}

		static Delegate cb_setBehindContentView_Landroid_view_View_;
		static Delegate GetSetBehindContentView_Landroid_view_View_Handler ()
		{
			if (cb_setBehindContentView_Landroid_view_View_ == null)
				cb_setBehindContentView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetBehindContentView_Landroid_view_View_));
			return cb_setBehindContentView_Landroid_view_View_;
		}

		static void n_SetBehindContentView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SlidingActivity __this = Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			View view = Java.Lang.Object.GetObject<View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (view);
		}

		static IntPtr id_setBehindContentView_Landroid_view_View_;
		[Register ("setBehindContentView", "(Landroid/view/View;)V", "GetSetBehindContentView_Landroid_view_View_Handler")]
		public virtual void SetBehindContentView (View p0)
		{
			if (id_setBehindContentView_Landroid_view_View_ == IntPtr.Zero)
				id_setBehindContentView_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(Landroid/view/View;)V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setBehindContentView_Landroid_view_View_, new JValue [] { new JValue (p0) });
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setBehindContentView_Landroid_view_View_, new JValue [] { new JValue (p0) });
		}
	}
}
