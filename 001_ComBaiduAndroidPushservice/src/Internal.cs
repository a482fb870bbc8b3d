/*
 * Lets managed code call a Java class's static push-control methods through JNI; each takes an
 * Android Context and returns nothing. The class handle is resolved through class_ref and cached
 * in java_class_handle, and the constructor and every static method share it. Each method also
 * caches its own JNI method ID on the first call. The managed argument becomes a local JNI
 * reference for the call and is released afterwards, even if the Java call throws.
 */
using System;
using Android.Runtime;

namespace Com.Baidu.Android.Pushservice
{
	[global::Android.Runtime.Register ("com/baidu/android/pushservice/Internal", DoNotGenerateAcw=true)]
	public class Internal : Java.Lang.Object {
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Finds the Java class on first access and stores the handle in java_class_handle through
		/// the ref parameter, so later reads reuse it instead of searching again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/baidu/android/pushservice/Internal", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java.Lang.Object base uses these two overrides to tell whether it is dealing with
		/// this exact bound type or a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Internal); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the given reference.
		/// </summary>
		protected Internal (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public unsafe Internal () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the runtime builds this object for an existing Java
			// instance, so a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the instance is created from the subclass's own Java type so
			// that its overrides are reachable from Java; NewObject on this class would create the
			// base type instead.
			if (GetType () != typeof (Internal)) {
				SetHandle (
						JNIEnv.CreateInstance (GetType (), "()V", new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				return;
			}

			// The constructor's method ID is looked up once and then kept in id_ctor for every
			// later construction.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.NewObject (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_createBdussIntent_Landroid_content_Context_;
		[Register ("createBdussIntent", "(Landroid/content/Context;)V", "")]
		public static unsafe void CreateBdussIntent (global::Android.Content.Context p0)
		{
			// On the first call the static method ID is resolved by name and JNI signature, and
			// later calls reuse it; a signature that does not match the Java method makes the
			// lookup fail here.
			if (id_createBdussIntent_Landroid_content_Context_ == IntPtr.Zero)
				id_createBdussIntent_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "createBdussIntent", "(Landroid/content/Context;)V");
			// The Context is turned into a local JNI reference for this call only.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_createBdussIntent_Landroid_content_Context_, new JValue (native_p0));
			} finally {
				// Freeing the local reference in finally keeps repeated calls from filling the JNI
				// local reference table, and it still runs when the Java method throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_disablePushConnection_Landroid_content_Context_;
		[Register ("disablePushConnection", "(Landroid/content/Context;)V", "")]
		public static unsafe void DisablePushConnection (global::Android.Content.Context p0)
		{
			// Uses the same lazy ID lookup and local-reference cleanup as CreateBdussIntent.
			if (id_disablePushConnection_Landroid_content_Context_ == IntPtr.Zero)
				id_disablePushConnection_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "disablePushConnection", "(Landroid/content/Context;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_disablePushConnection_Landroid_content_Context_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_disablePushService_Landroid_content_Context_;
		[Register ("disablePushService", "(Landroid/content/Context;)V", "")]
		public static unsafe void DisablePushService (global::Android.Content.Context p0)
		{
			if (id_disablePushService_Landroid_content_Context_ == IntPtr.Zero)
				id_disablePushService_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "disablePushService", "(Landroid/content/Context;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_disablePushService_Landroid_content_Context_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_enablePushConnection_Landroid_content_Context_;
		[Register ("enablePushConnection", "(Landroid/content/Context;)V", "")]
		public static unsafe void EnablePushConnection (global::Android.Content.Context p0)
		{
			if (id_enablePushConnection_Landroid_content_Context_ == IntPtr.Zero)
				id_enablePushConnection_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "enablePushConnection", "(Landroid/content/Context;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_enablePushConnection_Landroid_content_Context_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// This method follows the same pattern: a cached static method ID, one local reference,
		/// released in finally.
		/// </summary>
		static IntPtr id_enablePushService_Landroid_content_Context_;
		[Register ("enablePushService", "(Landroid/content/Context;)V", "")]
		public static unsafe void EnablePushService (global::Android.Content.Context p0)
		{
			if (id_enablePushService_Landroid_content_Context_ == IntPtr.Zero)
				id_enablePushService_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "enablePushService", "(Landroid/content/Context;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_enablePushService_Landroid_content_Context_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
