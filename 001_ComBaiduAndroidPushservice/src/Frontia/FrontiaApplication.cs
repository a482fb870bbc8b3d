/*
 * Exposes a Java application class to managed code and forwards InitFrontiaApplication to the
 * static Java method with the same signature. The class handle and the method ID are both looked
 * up on first use and kept in static fields, so later calls skip the JNI lookup.
 */
using System;
using Android.Runtime;

namespace Com.Baidu.Frontia
{
	[global::Android.Runtime.Register ("com/baidu/frontia/FrontiaApplication", DoNotGenerateAcw=true)]
	public class FrontiaApplication : global::Android.App.Application {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/baidu/frontia/FrontiaApplication", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FrontiaApplication); }
		}

		protected FrontiaApplication (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_initFrontiaApplication_Landroid_content_Context_;
		[Register ("initFrontiaApplication", "(Landroid/content/Context;)V", "")]
		public static unsafe void InitFrontiaApplication (global::Android.Content.Context p0)
		{
			if (id_initFrontiaApplication_Landroid_content_Context_ == IntPtr.Zero)
				id_initFrontiaApplication_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "initFrontiaApplication", "(Landroid/content/Context;)V");
			// The context becomes a JNI local reference only for this call and is released in
			// finally, so a throwing Java method does not leak it.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_initFrontiaApplication_Landroid_content_Context_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
