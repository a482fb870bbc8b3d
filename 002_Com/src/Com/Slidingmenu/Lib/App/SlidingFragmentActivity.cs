/*
 * Exposes a Java sliding-menu activity class to C# by forwarding calls across JNI in both
 * directions. A call made from C# resolves the Java class once through class_ref, caches each
 * method ID in a static field on first use, and invokes the Java method on Handle. A call arriving
 * from Java enters through a static n_ method, which finds the managed instance and calls its
 * virtual member so that C# overrides run. ThresholdType and ThresholdClass decide on every call
 * whether dispatch is virtual or nonvirtual. This keeps a C# subclass that calls base from looping
 * back into itself.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.OS;

namespace Com.Slidingmenu.Lib.App {
	[Register ("com/slidingmenu/lib/app/SlidingFragmentActivity", DoNotGenerateAcw = true)]
	public partial class SlidingFragmentActivity : Android.Support.V4.App.FragmentActivity, ISlidingActivityBase {

		/// <summary>
		/// Filled in by JNIEnv.FindClass on the first read of class_ref, because it is passed by
		/// ref; later reads reuse the cached handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/slidingmenu/lib/app/SlidingFragmentActivity", ref java_class_handle); }
		}

		/// <summary>
		/// Names the Java class whose own implementation the nonvirtual calls below target when the
		/// runtime type is a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every forwarding member. Equality means the instance is
		/// exactly this type, so an ordinary virtual JNI call is correct.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (SlidingFragmentActivity); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the given reference or leaves it with the caller.
		/// </summary>
		protected SlidingFragmentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// JNI ID of the no-argument Java constructor, looked up only the first time an instance of
		/// exactly this type is built from C#.
		/// </summary>
		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public SlidingFragmentActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already bound to this wrapper, as when the
			// Java side created the activity first, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// For a C# subclass, the Java object has to be an instance of the subclass's own Java
			// type rather than this class, so CreateInstance builds it from GetType() with the
			// empty ()V signature.
			if (GetType () != typeof (SlidingFragmentActivity)) {
				SetHandle (JNIEnv.CreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// TransferLocalRef hands the local reference returned by NewObject over to this
			// wrapper.
			SetHandle (JNIEnv.NewObject (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Created once and reused. The third Register argument on SlidingMenu names
		/// GetGetSlidingMenuHandler as the method that supplies this delegate to Java.
		/// </summary>
		static Delegate cb_getSlidingMenu;
		static Delegate GetGetSlidingMenuHandler ()
		{
			if (cb_getSlidingMenu == null)
				cb_getSlidingMenu = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetSlidingMenu));
			return cb_getSlidingMenu;
		}

		/// <summary>
		/// Runs when Java calls getSlidingMenu. It finds the managed object for native__this and
		/// reads its virtual SlidingMenu, so a C# override answers the Java caller.
		/// </summary>
		static IntPtr n_GetSlidingMenu (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the JNI caller and must not be
			// released here.
			SlidingFragmentActivity __this = Java.Lang.Object.GetObject<SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives a new local reference to the menu rather than the reference held by
			// the managed wrapper.
			return JNIEnv.ToLocalJniHandle (__this.SlidingMenu);
		}

		static IntPtr id_getSlidingMenu;
		public virtual global::Com.Slidingmenu.Lib.SlidingMenu SlidingMenu {
			[Register ("getSlidingMenu", "()Lcom/slidingmenu/lib/SlidingMenu;", "GetGetSlidingMenuHandler")]
			get {
				// Looked up on first use and then shared by all later calls and all instances.
				if (id_getSlidingMenu == IntPtr.Zero)
					id_getSlidingMenu = JNIEnv.GetMethodID (class_ref, "getSlidingMenu", "()Lcom/slidingmenu/lib/SlidingMenu;");

				// Suppose a C# subclass overrides SlidingMenu and calls base. A virtual JNI call
				// would reach the subclass's Java override, which calls back into the C# override
				// and recurses without end. The nonvirtual call avoids this by running this
				// class's Java implementation. In both branches, TransferLocalRef lets GetObject
				// take over the reference returned by the call.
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

		/// <summary>
		/// Runs when Java calls onCreate. Both references are wrapped without taking ownership,
		/// then the virtual OnCreate runs, so a C# override receives the lifecycle call.
		/// </summary>
		static void n_OnCreate_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SlidingFragmentActivity __this = Java.Lang.Object.GetObject<SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			Bundle bundle = Java.Lang.Object.GetObject<Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnCreate (bundle);
		}

		static IntPtr id_onCreate_Landroid_os_Bundle_;
		/// <summary>
		/// (Landroid/os/Bundle;)V is the JNI form of a void method taking one Bundle. It must match
		/// the string passed to GetMethodID below.
		/// </summary>
		[Register ("onCreate", "(Landroid/os/Bundle;)V", "GetOnCreate_Landroid_os_Bundle_Handler")]
		public virtual void OnCreate (Bundle p0)
		{
			if (id_onCreate_Landroid_os_Bundle_ == IntPtr.Zero)
				id_onCreate_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "onCreate", "(Landroid/os/Bundle;)V");

			// Uses the same dispatch choice as SlidingMenu: virtual for this exact type, and
			// nonvirtual for subclasses, so that a base call from an override ends in the Java
			// method.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onCreate_Landroid_os_Bundle_, new JValue [] { new JValue (p0) });
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_onCreate_Landroid_os_Bundle_, new JValue [] { new JValue (p0) });
		}

		static Delegate cb_onPostCreate_Landroid_os_Bundle_;
		static Delegate GetOnPostCreate_Landroid_os_Bundle_Handler ()
		{
			if (cb_onPostCreate_Landroid_os_Bundle_ == null)
				cb_onPostCreate_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_OnPostCreate_Landroid_os_Bundle_));
			return cb_onPostCreate_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Runs when Java calls onPostCreate, mirroring n_OnCreate_Landroid_os_Bundle_: it wraps
		/// both references without ownership and calls the virtual OnPostCreate.
		/// </summary>
		static void n_OnPostCreate_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SlidingFragmentActivity __this = Java.Lang.Object.GetObject<SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			Bundle bundle = Java.Lang.Object.GetObject<Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnPostCreate (bundle);
		}

		static IntPtr id_onPostCreate_Landroid_os_Bundle_;
		[Register ("onPostCreate", "(Landroid/os/Bundle;)V", "GetOnPostCreate_Landroid_os_Bundle_Handler")]
		public virtual void OnPostCreate (Bundle p0)
		{
			if (id_onPostCreate_Landroid_os_Bundle_ == IntPtr.Zero)
				id_onPostCreate_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "onPostCreate", "(Landroid/os/Bundle;)V");

			// For a subclass, the nonvirtual branch is what lets an override call
			// base.OnPostCreate without re-entering itself.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onPostCreate_Landroid_os_Bundle_, new JValue [] { new JValue (p0) });
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_onPostCreate_Landroid_os_Bundle_, new JValue [] { new JValue (p0) });
		}

		/// <summary>
		/// Each setBehindContentView overload keeps its own delegate and method ID, because JNI
		/// tells the overloads apart only by descriptor.
		/// </summary>
		static Delegate cb_setBehindContentView_Landroid_view_View_;
		static Delegate GetSetBehindContentView_Landroid_view_View_Handler ()
		{
			if (cb_setBehindContentView_Landroid_view_View_ == null)
				cb_setBehindContentView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetBehindContentView_Landroid_view_View_));
			return cb_setBehindContentView_Landroid_view_View_;
		}

		/// <summary>
		/// Wraps the incoming view without ownership, then calls the one-argument C# overload.
		/// </summary>
		static void n_SetBehindContentView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SlidingFragmentActivity __this = Java.Lang.Object.GetObject<SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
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

		/// <summary>
		/// Delegate for the two-argument Java overload; its Action takes one more IntPtr than the
		/// one-argument form to carry the layout parameters.
		/// </summary>
		static Delegate cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
		static Delegate GetSetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_Handler ()
		{
			if (cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ == null)
				cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, IntPtr> (n_SetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_));
			return cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
		}

		/// <summary>
		/// Both arguments are wrapped before the call, so C# overload resolution picks the member
		/// that matches the Java signature.
		/// </summary>
		static void n_SetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			SlidingFragmentActivity __this = Java.Lang.Object.GetObject<SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			View view = Java.Lang.Object.GetObject<View> (native_p0, JniHandleOwnership.DoNotTransfer);
			ViewGroup.LayoutParams layoutParams = Java.Lang.Object.GetObject<ViewGroup.LayoutParams> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (view, layoutParams);
		}

		static IntPtr id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
		/// <summary>
		/// In ViewGroup$LayoutParams, the $ is how JNI writes the nested LayoutParams class;
		/// GetMethodID below must use the same spelling.
		/// </summary>
		[Register ("setBehindContentView", "(Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V", "GetSetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_Handler")]
		public virtual void SetBehindContentView (View p0, ViewGroup.LayoutParams p1)
		{
			if (id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ == IntPtr.Zero)
				id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_, new JValue [] { new JValue (p0), new JValue (p1) });
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_, new JValue [] { new JValue (p0), new JValue (p1) });
		}

		static Delegate cb_setBehindContentView_I;
		static Delegate GetSetBehindContentView_IHandler ()
		{
			if (cb_setBehindContentView_I == null)
				cb_setBehindContentView_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetBehindContentView_I));
			return cb_setBehindContentView_I;
		}

		/// <summary>
		/// The int crosses JNI as a plain value, so only the instance needs an object lookup.
		/// </summary>
		static void n_SetBehindContentView_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			SlidingFragmentActivity __this = Java.Lang.Object.GetObject<SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (p0);
		}

		static IntPtr id_setBehindContentView_I;
		/// <summary>
		/// (I)V describes one Java int argument and no return value.
		/// </summary>
		[Register ("setBehindContentView", "(I)V", "GetSetBehindContentView_IHandler")]
		public virtual void SetBehindContentView (int p0)
		{
			if (id_setBehindContentView_I == IntPtr.Zero)
				id_setBehindContentView_I = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(I)V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setBehindContentView_I, new JValue [] { new JValue (p0) });
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setBehindContentView_I, new JValue [] { new JValue (p0) });
		}

		static Delegate cb_setSlidingActionBarEnabled_Z;
		static Delegate GetSetSlidingActionBarEnabled_ZHandler ()
		{
			if (cb_setSlidingActionBarEnabled_Z == null)
				cb_setSlidingActionBarEnabled_Z = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, bool> (n_SetSlidingActionBarEnabled_Z));
			return cb_setSlidingActionBarEnabled_Z;
		}

		/// <summary>
		/// Z in the descriptor is Java boolean, which the bool parameter of the delegate matches.
		/// </summary>
		static void n_SetSlidingActionBarEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			SlidingFragmentActivity __this = Java.Lang.Object.GetObject<SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSlidingActionBarEnabled (p0);
		}

		static IntPtr id_setSlidingActionBarEnabled_Z;
		[Register ("setSlidingActionBarEnabled", "(Z)V", "GetSetSlidingActionBarEnabled_ZHandler")]
		public virtual void SetSlidingActionBarEnabled (bool p0)
		{
			if (id_setSlidingActionBarEnabled_Z == IntPtr.Zero)
				id_setSlidingActionBarEnabled_Z = JNIEnv.GetMethodID (class_ref, "setSlidingActionBarEnabled", "(Z)V");

			// The bool is wrapped in a JValue just as object arguments are, then dispatched
			// virtually or nonvirtually by runtime type.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setSlidingActionBarEnabled_Z, new JValue [] { new JValue (p0) });
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setSlidingActionBarEnabled_Z, new JValue [] { new JValue (p0) });
		}

		static Delegate cb_showAbove;
		static Delegate GetShowAboveHandler ()
		{
			if (cb_showAbove == null)
				cb_showAbove = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_ShowAbove));
			return cb_showAbove;
		}

		/// <summary>
		/// Runs when Java calls showAbove on an instance and forwards to the virtual ShowAbove.
		/// </summary>
		static void n_ShowAbove (IntPtr jnienv, IntPtr native__this)
		{
			SlidingFragmentActivity __this = Java.Lang.Object.GetObject<SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowAbove ();
		}

		static IntPtr id_showAbove;
		[Register ("showAbove", "()V", "GetShowAboveHandler")]
		public virtual void ShowAbove ()
		{
			if (id_showAbove == IntPtr.Zero)
				id_showAbove = JNIEnv.GetMethodID (class_ref, "showAbove", "()V");

			// With no arguments, the JValue array is omitted entirely.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_showAbove);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_showAbove);
		}

		static Delegate cb_showBehind;
		static Delegate GetShowBehindHandler ()
		{
			if (cb_showBehind == null)
				cb_showBehind = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_ShowBehind));
			return cb_showBehind;
		}

		/// <summary>
		/// Runs when Java calls showBehind on an instance and forwards to the virtual ShowBehind.
		/// </summary>
		static void n_ShowBehind (IntPtr jnienv, IntPtr native__this)
		{
			SlidingFragmentActivity __this = Java.Lang.Object.GetObject<SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowBehind ();
		}

		static IntPtr id_showBehind;
		[Register ("showBehind", "()V", "GetShowBehindHandler")]
		public virtual void ShowBehind ()
		{
			if (id_showBehind == IntPtr.Zero)
				id_showBehind = JNIEnv.GetMethodID (class_ref, "showBehind", "()V");

			// The nonvirtual branch keeps a subclass override that calls base.ShowBehind from
			// recursing through Java.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_showBehind);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_showBehind);
		}

		static Delegate cb_toggle;
		static Delegate GetToggleHandler ()
		{
			if (cb_toggle == null)
				cb_toggle = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_Toggle));
			return cb_toggle;
		}

		/// <summary>
		/// Runs when Java calls toggle on an instance; the managed Toggle, or a subclass override
		/// of it, does the work.
		/// </summary>
		static void n_Toggle (IntPtr jnienv, IntPtr native__this)
		{
			SlidingFragmentActivity __this = Java.Lang.Object.GetObject<SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.Toggle ();
		}

		static IntPtr id_toggle;
		[Register ("toggle", "()V", "GetToggleHandler")]
		public virtual void Toggle ()
		{
			if (id_toggle == IntPtr.Zero)
				id_toggle = JNIEnv.GetMethodID (class_ref, "toggle", "()V");

			// Same threshold check as every other member; the method ID cached on the first call
			// serves both branches.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_toggle);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_toggle);
		}
	}
}
