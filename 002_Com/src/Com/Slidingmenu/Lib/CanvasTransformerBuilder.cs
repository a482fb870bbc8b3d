/*
 * Binds a Java class through JNI so managed code can create it and call its rotate, translate and
 * zoom methods, each of which returns a SlidingMenu.ICanvasTransformer; every Java method has two
 * overloads, one without and one with an Android interpolator. Each public method looks up its
 * Java method ID on first use, caches it in a static field, packs its arguments into a JValue
 * array and calls Java. Static n_ callbacks, reached through the Get…Handler methods named in the
 * Register attributes, let Java call back into managed overrides and return the result as a local
 * JNI handle. All members share the one class handle resolved by class_ref.
 */
using System;
using Android.Runtime;

namespace Com.Slidingmenu.Lib {

	/// <summary>
	/// DoNotGenerateAcw=true tells the Xamarin.Android build not to create an Android callable
	/// wrapper for this type, because it binds an existing Java class.
	/// </summary>
	[Register ("com/slidingmenu/lib/CanvasTransformerBuilder", DoNotGenerateAcw=true)]
	public class CanvasTransformerBuilder : Java.Lang.Object {

		/// <summary>
		/// Holds the Java class handle; FindClass fills it through the ref argument on first use,
		/// and later reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/slidingmenu/lib/CanvasTransformerBuilder", ref java_class_handle); }
		}

		/// <summary>
		/// Every bound method compares against ThresholdClass and ThresholdType to choose between
		/// virtual and non-virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CanvasTransformerBuilder); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java reference; transfer says whether this
		/// wrapper takes ownership of that reference.
		/// </summary>
		protected CanvasTransformerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public CanvasTransformerBuilder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java instance exists, so a second one is not
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from the subclass's own type, so
			// that Java-side calls can reach its overrides; TransferLocalRef hands ownership of
			// the new local reference to this wrapper.
			if (GetType () != typeof (CanvasTransformerBuilder)) {
				SetHandle (JNIEnv.CreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
				return;
			}

			// The no-argument constructor ID is looked up once and then reused for every later
			// instance.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.NewObject (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Caches the callback delegate, so every registration gets the same instance and it stays
		/// referenced while Java may call it.
		/// </summary>
		static Delegate cb_rotate_IIII;
		static Delegate GetRotate_IIIIHandler ()
		{
			if (cb_rotate_IIII == null)
				cb_rotate_IIII = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, int, int, int, IntPtr> (n_Rotate_IIII));
			return cb_rotate_IIII;
		}

		/// <summary>
		/// Entry point for Java calling rotate with four ints. The Java this-reference is wrapped
		/// with DoNotTransfer because the caller still owns it. The managed result is turned into a
		/// local handle that Java can read.
		/// </summary>
		static IntPtr n_Rotate_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			CanvasTransformerBuilder __this = Java.Lang.Object.GetObject<CanvasTransformerBuilder> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Rotate (p0, p1, p2, p3));
		}

		static IntPtr id_rotate_IIII;
		[Register ("rotate", "(IIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;", "GetRotate_IIIIHandler")]
		public virtual global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer Rotate (int p0, int p1, int p2, int p3)
		{
			// The method ID is resolved against class_ref once and kept for later calls.
			if (id_rotate_IIII == IntPtr.Zero)
				id_rotate_IIII = JNIEnv.GetMethodID (class_ref, "rotate", "(IIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;");

			JValue[] __args = new JValue[] { new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3) };
			IntPtr __ret;
			// If the runtime type is exactly this class, a normal virtual call is made. For a
			// managed subclass, the non-virtual call runs this Java class's own implementation
			// instead of dispatching back into a managed override that could call here again.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallObjectMethod (Handle, id_rotate_IIII, __args);
			else
				__ret = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_rotate_IIII, __args);
			// The returned local reference is wrapped with TransferLocalRef, so the wrapper takes
			// ownership of it.
			return Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (__ret, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Same caching as the four-int overload, with an extra IntPtr parameter for the
		/// interpolator reference.
		/// </summary>
		static Delegate cb_rotate_IIIILandroid_view_animation_Interpolator_;
		static Delegate GetRotate_IIIILandroid_view_animation_Interpolator_Handler ()
		{
			if (cb_rotate_IIIILandroid_view_animation_Interpolator_ == null)
				cb_rotate_IIIILandroid_view_animation_Interpolator_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, int, int, int, IntPtr, IntPtr> (n_Rotate_IIIILandroid_view_animation_Interpolator_));
			return cb_rotate_IIIILandroid_view_animation_Interpolator_;
		}

		static IntPtr n_Rotate_IIIILandroid_view_animation_Interpolator_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, IntPtr native_p4)
		{
			CanvasTransformerBuilder __this = Java.Lang.Object.GetObject<CanvasTransformerBuilder> (native__this, JniHandleOwnership.DoNotTransfer);
			// The interpolator reference also belongs to the Java caller, so it is wrapped without
			// taking ownership.
			global::Android.Views.Animations.IInterpolator interpolator = Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (native_p4, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Rotate (p0, p1, p2, p3, interpolator));
		}

		static IntPtr id_rotate_IIIILandroid_view_animation_Interpolator_;
		[Register ("rotate", "(IIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;", "GetRotate_IIIILandroid_view_animation_Interpolator_Handler")]
		public virtual global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer Rotate (int p0, int p1, int p2, int p3, global::Android.Views.Animations.IInterpolator p4)
		{
			// This overload has its own cached ID, because its JNI signature differs from the
			// four-int rotate.
			if (id_rotate_IIIILandroid_view_animation_Interpolator_ == IntPtr.Zero)
				id_rotate_IIIILandroid_view_animation_Interpolator_ = JNIEnv.GetMethodID (class_ref, "rotate", "(IIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;");

			// The interpolator travels as a JValue wrapping its Java object, placed after the four
			// ints to match the signature.
			JValue[] __args = new JValue[] { new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4) };
			IntPtr __ret;
			// Same dispatch choice as the four-int rotate: virtual for this exact type,
			// non-virtual on ThresholdClass for subclasses.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallObjectMethod (Handle, id_rotate_IIIILandroid_view_animation_Interpolator_, __args);
			else
				__ret = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_rotate_IIIILandroid_view_animation_Interpolator_, __args);
			return Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (__ret, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Caches the delegate for the four-int translate callback, in the same way as rotate.
		/// </summary>
		static Delegate cb_translate_IIII;
		static Delegate GetTranslate_IIIIHandler ()
		{
			if (cb_translate_IIII == null)
				cb_translate_IIII = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, int, int, int, IntPtr> (n_Translate_IIII));
			return cb_translate_IIII;
		}

		/// <summary>
		/// Java-side entry for translate with four ints; it wraps this without ownership and
		/// returns a local handle.
		/// </summary>
		static IntPtr n_Translate_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			CanvasTransformerBuilder __this = Java.Lang.Object.GetObject<CanvasTransformerBuilder> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Translate (p0, p1, p2, p3));
		}

		static IntPtr id_translate_IIII;
		[Register ("translate", "(IIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;", "GetTranslate_IIIIHandler")]
		public virtual global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer Translate (int p0, int p1, int p2, int p3)
		{
			// Cached method ID for the four-int translate signature.
			if (id_translate_IIII == IntPtr.Zero)
				id_translate_IIII = JNIEnv.GetMethodID (class_ref, "translate", "(IIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;");

			JValue[] __args = new JValue[] { new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3) };
			IntPtr __ret;
			// Subclasses take the non-virtual path, so the Java translate runs rather than a
			// managed override.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallObjectMethod (Handle, id_translate_IIII, __args);
			else
				__ret = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_translate_IIII, __args);
			// Takes ownership of the local reference returned by Java.
			return Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (__ret, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_translate_IIIILandroid_view_animation_Interpolator_;
		static Delegate GetTranslate_IIIILandroid_view_animation_Interpolator_Handler ()
		{
			if (cb_translate_IIIILandroid_view_animation_Interpolator_ == null)
				cb_translate_IIIILandroid_view_animation_Interpolator_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, int, int, int, IntPtr, IntPtr> (n_Translate_IIIILandroid_view_animation_Interpolator_));
			return cb_translate_IIIILandroid_view_animation_Interpolator_;
		}

		/// <summary>
		/// Both the this-reference and the interpolator reference stay owned by the Java caller
		/// (DoNotTransfer).
		/// </summary>
		static IntPtr n_Translate_IIIILandroid_view_animation_Interpolator_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, IntPtr native_p4)
		{
			CanvasTransformerBuilder __this = Java.Lang.Object.GetObject<CanvasTransformerBuilder> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.Animations.IInterpolator interpolator = Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (native_p4, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Translate (p0, p1, p2, p3, interpolator));
		}

		static IntPtr id_translate_IIIILandroid_view_animation_Interpolator_;
		[Register ("translate", "(IIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;", "GetTranslate_IIIILandroid_view_animation_Interpolator_Handler")]
		public virtual global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer Translate (int p0, int p1, int p2, int p3, global::Android.Views.Animations.IInterpolator p4)
		{
			// This overload is looked up separately from the four-int translate because the two
			// JNI signatures differ.
			if (id_translate_IIIILandroid_view_animation_Interpolator_ == IntPtr.Zero)
				id_translate_IIIILandroid_view_animation_Interpolator_ = JNIEnv.GetMethodID (class_ref, "translate", "(IIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;");

			// Five JValues in signature order: four ints, then the interpolator.
			JValue[] __args = new JValue[] { new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4) };
			IntPtr __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallObjectMethod (Handle, id_translate_IIIILandroid_view_animation_Interpolator_, __args);
			else
				__ret = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_translate_IIIILandroid_view_animation_Interpolator_, __args);
			return Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (__ret, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the six-int zoom callback; the Func type lists JNIEnv, this, six ints
		/// and the returned handle.
		/// </summary>
		static Delegate cb_zoom_IIIIII;
		static Delegate GetZoom_IIIIIIHandler ()
		{
			if (cb_zoom_IIIIII == null)
				cb_zoom_IIIIII = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, int, int, int, int, int, IntPtr> (n_Zoom_IIIIII));
			return cb_zoom_IIIIII;
		}

		/// <summary>
		/// Java-side entry for zoom with six ints; the result goes back as a local handle.
		/// </summary>
		static IntPtr n_Zoom_IIIIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, int p4, int p5)
		{
			CanvasTransformerBuilder __this = Java.Lang.Object.GetObject<CanvasTransformerBuilder> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Zoom (p0, p1, p2, p3, p4, p5));
		}

		static IntPtr id_zoom_IIIIII;
		[Register ("zoom", "(IIIIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;", "GetZoom_IIIIIIHandler")]
		public virtual global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer Zoom (int p0, int p1, int p2, int p3, int p4, int p5)
		{
			// Cached method ID for the six-int zoom signature.
			if (id_zoom_IIIIII == IntPtr.Zero)
				id_zoom_IIIIII = JNIEnv.GetMethodID (class_ref, "zoom", "(IIIIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;");

			JValue[] __args = new JValue[] { new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5) };
			IntPtr __ret;
			// Same virtual or non-virtual choice as the other bound methods.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallObjectMethod (Handle, id_zoom_IIIIII, __args);
			else
				__ret = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_zoom_IIIIII, __args);
			return Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (__ret, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the zoom overload that takes an interpolator, adding one more IntPtr
		/// before the return type.
		/// </summary>
		static Delegate cb_zoom_IIIIIILandroid_view_animation_Interpolator_;
		static Delegate GetZoom_IIIIIILandroid_view_animation_Interpolator_Handler ()
		{
			if (cb_zoom_IIIIIILandroid_view_animation_Interpolator_ == null)
				cb_zoom_IIIIIILandroid_view_animation_Interpolator_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, int, int, int, int, int, IntPtr, IntPtr> (n_Zoom_IIIIIILandroid_view_animation_Interpolator_));
			return cb_zoom_IIIIIILandroid_view_animation_Interpolator_;
		}

		/// <summary>
		/// native_p6 is the interpolator reference; like native__this it is wrapped without taking
		/// ownership.
		/// </summary>
		static IntPtr n_Zoom_IIIIIILandroid_view_animation_Interpolator_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, int p4, int p5, IntPtr native_p6)
		{
			CanvasTransformerBuilder __this = Java.Lang.Object.GetObject<CanvasTransformerBuilder> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.Animations.IInterpolator interpolator = Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (native_p6, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Zoom (p0, p1, p2, p3, p4, p5, interpolator));
		}

		static IntPtr id_zoom_IIIIIILandroid_view_animation_Interpolator_;
		[Register ("zoom", "(IIIIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;", "GetZoom_IIIIIILandroid_view_animation_Interpolator_Handler")]
		public virtual global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer Zoom (int p0, int p1, int p2, int p3, int p4, int p5, global::Android.Views.Animations.IInterpolator p6)
		{
			// Separate cached ID, because this zoom signature ends with an Interpolator parameter.
			if (id_zoom_IIIIIILandroid_view_animation_Interpolator_ == IntPtr.Zero)
				id_zoom_IIIIIILandroid_view_animation_Interpolator_ = JNIEnv.GetMethodID (class_ref, "zoom", "(IIIIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;");

			// Seven JValues in signature order: six ints, then the interpolator.
			JValue[] __args = new JValue[] { new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6) };
			IntPtr __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallObjectMethod (Handle, id_zoom_IIIIIILandroid_view_animation_Interpolator_, __args);
			else
				__ret = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_zoom_IIIIIILandroid_view_animation_Interpolator_, __args);
			// Wraps the returned transformer reference and takes ownership of the local reference.
			return Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (__ret, JniHandleOwnership.TransferLocalRef);
		}
	}
}
