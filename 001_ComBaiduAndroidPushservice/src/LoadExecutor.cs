/*
 * Lets managed code call a Java class's static methods that run a Runnable with a Context and that
 * check or trigger loading of the push library. It uses the same JNI pattern as Internal. The
 * class handle is cached through class_ref, each method ID is found on first use and kept in a
 * static field, and the local references made for arguments are deleted after each call.
 */
using System;
using Android.Runtime;

namespace Com.Baidu.Android.Pushservice
{
	[global::Android.Runtime.Register ("com/baidu/android/pushservice/LoadExecutor", DoNotGenerateAcw=true)]
	public class LoadExecutor : Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/baidu/android/pushservice/LoadExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LoadExecutor); }
		}

		protected LoadExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public unsafe LoadExecutor () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass gets a Java instance of its own generated type; a plain
			// LoadExecutor is built with the cached no-argument constructor.
			if (GetType () != typeof (LoadExecutor)) {
				SetHandle (
						JNIEnv.CreateInstance (GetType (), "()V", new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.NewObject (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_excuteMethod_Ljava_lang_Runnable_Landroid_content_Context_;
		[Register ("excuteMethod", "(Ljava/lang/Runnable;Landroid/content/Context;)V", "")]
		public static unsafe void ExcuteMethod (Java.Lang.IRunnable p0, global::Android.Content.Context p1)
		{
			if (id_excuteMethod_Ljava_lang_Runnable_Landroid_content_Context_ == IntPtr.Zero)
				id_excuteMethod_Ljava_lang_Runnable_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "excuteMethod", "(Ljava/lang/Runnable;Landroid/content/Context;)V");
			// Both arguments become local references before the call, in the same order as the JNI
			// signature: the Runnable first, then the Context.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_excuteMethod_Ljava_lang_Runnable_Landroid_content_Context_, new JValue (native_p0), new JValue (native_p1));
			} finally {
				// Both local references are released even if the Java method throws, so none stay
				// behind in the local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_isPushLibLoaded_Landroid_content_Context_;
		[Register ("isPushLibLoaded", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsPushLibLoaded (global::Android.Content.Context p0)
		{
			if (id_isPushLibLoaded_Landroid_content_Context_ == IntPtr.Zero)
				id_isPushLibLoaded_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "isPushLibLoaded", "(Landroid/content/Context;)Z");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				// The Java boolean from the "Z" return type comes back as a managed bool; finally
				// still deletes the reference after the value is taken.
				return JNIEnv.CallStaticBooleanMethod (class_ref, id_isPushLibLoaded_Landroid_content_Context_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_loadPush_Landroid_content_Context_;
		[Register ("loadPush", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool LoadPush (global::Android.Content.Context p0)
		{
			if (id_loadPush_Landroid_content_Context_ == IntPtr.Zero)
				id_loadPush_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "loadPush", "(Landroid/content/Context;)Z");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				// Returns whatever boolean the Java loadPush method reports; the result is passed
				// through unchanged.
				return JNIEnv.CallStaticBooleanMethod (class_ref, id_loadPush_Landroid_content_Context_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
