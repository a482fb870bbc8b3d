/*
 * Binds a second Java class in the same package with the same JNI pattern: a cached class handle,
 * a constructor ID looked up on first use, and static method IDs cached one per field. Two static
 * methods pass an Android Context to void Java methods. CreateMethodIntent instead gets a Java
 * object back and wraps it as a managed Intent.
 */
using System;
using Android.Runtime;

namespace Com.Baidu.Android.Pushservice.Apiproxy
{
	[global::Android.Runtime.Register ("com/baidu/android/pushservice/apiproxy/BridgePushConstants", DoNotGenerateAcw=true)]
	public partial class BridgePushConstants : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;

		internal static unsafe IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/baidu/android/pushservice/apiproxy/BridgePushConstants", ref java_class_handle);
			}
		}

		protected override unsafe global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BridgePushConstants); }
		}

		protected BridgePushConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.baidu.android.pushservice.apiproxy']/class[@name='BridgePushConstants']/constructor[@name='BridgePushConstants' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public BridgePushConstants ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when the base constructor already attached a Java peer, so no second
			// object is made.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from the runtime type so that it
			// matches that subclass.
			if (GetType () != typeof (BridgePushConstants)) {
				SetHandle (JNIEnv.CreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.NewObject (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_createMethodIntent_Landroid_content_Context_;
		[global::Android.Runtime.RegisterAttribute ("createMethodIntent", "(Landroid/content/Context;)Landroid/content/Intent;", "")]
		public static global::Android.Content.Intent CreateMethodIntent (global::Android.Content.Context p0)
		{
			// The ID is found on the first call, and the signature string must match the Java
			// declaration exactly, including the Intent return type, or the lookup cannot find the
			// method.
			if (id_createMethodIntent_Landroid_content_Context_ == IntPtr.Zero)
				id_createMethodIntent_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "createMethodIntent", "(Landroid/content/Context;)Landroid/content/Intent;");
			// CallStaticObjectMethod gives back a local reference, and GetObject wraps it as an
			// Intent that takes ownership of that reference through TransferLocalRef.
			return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createMethodIntent_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_restartPushService_Landroid_content_Context_;
		[global::Android.Runtime.RegisterAttribute ("restartPushService", "(Landroid/content/Context;)V", "")]
		public static void RestartPushService (global::Android.Content.Context p0)
		{
			// Each void method below caches its own ID in a dedicated field and passes the Context
			// as a single JValue argument.
			if (id_restartPushService_Landroid_content_Context_ == IntPtr.Zero)
				id_restartPushService_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "restartPushService", "(Landroid/content/Context;)V");
			JNIEnv.CallStaticVoidMethod (class_ref, id_restartPushService_Landroid_content_Context_, new JValue (p0));
		}

		static IntPtr id_startPushService_Landroid_content_Context_;
		[global::Android.Runtime.RegisterAttribute ("startPushService", "(Landroid/content/Context;)V", "")]
		public static void StartPushService (global::Android.Content.Context p0)
		{
			if (id_startPushService_Landroid_content_Context_ == IntPtr.Zero)
				id_startPushService_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "startPushService", "(Landroid/content/Context;)V");
			JNIEnv.CallStaticVoidMethod (class_ref, id_startPushService_Landroid_content_Context_, new JValue (p0));
		}

	}
}
