/*
 * Exposes a Java class's constructor and five static methods to managed code through JNI. Each
 * call finds the Java class through class_ref, which caches its handle in java_class_handle. It
 * then looks up the method ID once, keeps it in that method's own static field and reuses it
 * afterwards. Each static method takes an Android Context, wraps it in a JValue and invokes a void
 * Java method. Apart from the cached handles and IDs, no state is kept between calls.
 */
using System;
using Android.Runtime;

namespace Com.Baidu.Android.Pushservice.Apiproxy
{
	[global::Android.Runtime.Register ("com/baidu/android/pushservice/apiproxy/BridgeInternal", DoNotGenerateAcw=true)]
	public partial class BridgeInternal : global::Java.Lang.Object {
		/// <summary>
		/// JNIEnv.FindClass fills this in on first use through class_ref, and every member reads it
		/// through that property.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static unsafe IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/baidu/android/pushservice/apiproxy/BridgeInternal", ref java_class_handle);
			}
		}

		protected override unsafe global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BridgeInternal); }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one, and transfer says whether this
		/// wrapper takes over the given reference.
		/// </summary>
		protected BridgeInternal (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.baidu.android.pushservice.apiproxy']/class[@name='BridgeInternal']/constructor[@name='BridgeInternal' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public BridgeInternal ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set by the base constructor means the Java peer exists, so no
			// second one is created.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs a Java object of its own type rather than a plain instance
			// of this class, so CreateInstance builds one from the runtime type with the
			// no-argument signature.
			if (GetType () != typeof (BridgeInternal)) {
				SetHandle (JNIEnv.CreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
				return;
			}

			// The constructor ID is looked up once and kept in id_ctor for later instances.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// TransferLocalRef lets this wrapper take ownership of the local reference that
			// NewObject returns.
			SetHandle (JNIEnv.NewObject (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_createBdussIntent_Landroid_content_Context_;
		[global::Android.Runtime.RegisterAttribute ("createBdussIntent", "(Landroid/content/Context;)V", "")]
		public static void CreateBdussIntent (global::Android.Content.Context p0)
		{
			// As with the constructor, the static method ID is found by name and signature on the
			// first call only, and later calls go straight to the invocation.
			if (id_createBdussIntent_Landroid_content_Context_ == IntPtr.Zero)
				id_createBdussIntent_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "createBdussIntent", "(Landroid/content/Context;)V");
			JNIEnv.CallStaticVoidMethod (class_ref, id_createBdussIntent_Landroid_content_Context_, new JValue (p0));
		}

		static IntPtr id_disablePushConnection_Landroid_content_Context_;
		[global::Android.Runtime.RegisterAttribute ("disablePushConnection", "(Landroid/content/Context;)V", "")]
		public static void DisablePushConnection (global::Android.Content.Context p0)
		{
			if (id_disablePushConnection_Landroid_content_Context_ == IntPtr.Zero)
				id_disablePushConnection_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "disablePushConnection", "(Landroid/content/Context;)V");
			JNIEnv.CallStaticVoidMethod (class_ref, id_disablePushConnection_Landroid_content_Context_, new JValue (p0));
		}

		static IntPtr id_disablePushService_Landroid_content_Context_;
		[global::Android.Runtime.RegisterAttribute ("disablePushService", "(Landroid/content/Context;)V", "")]
		public static void DisablePushService (global::Android.Content.Context p0)
		{
			if (id_disablePushService_Landroid_content_Context_ == IntPtr.Zero)
				id_disablePushService_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "disablePushService", "(Landroid/content/Context;)V");
			JNIEnv.CallStaticVoidMethod (class_ref, id_disablePushService_Landroid_content_Context_, new JValue (p0));
		}

		static IntPtr id_enablePushConnection_Landroid_content_Context_;
		[global::Android.Runtime.RegisterAttribute ("enablePushConnection", "(Landroid/content/Context;)V", "")]
		public static void EnablePushConnection (global::Android.Content.Context p0)
		{
			if (id_enablePushConnection_Landroid_content_Context_ == IntPtr.Zero)
				id_enablePushConnection_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "enablePushConnection", "(Landroid/content/Context;)V");
			JNIEnv.CallStaticVoidMethod (class_ref, id_enablePushConnection_Landroid_content_Context_, new JValue (p0));
		}

		static IntPtr id_enablePushService_Landroid_content_Context_;
		[global::Android.Runtime.RegisterAttribute ("enablePushService", "(Landroid/content/Context;)V", "")]
		public static void EnablePushService (global::Android.Content.Context p0)
		{
			if (id_enablePushService_Landroid_content_Context_ == IntPtr.Zero)
				id_enablePushService_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "enablePushService", "(Landroid/content/Context;)V");
			JNIEnv.CallStaticVoidMethod (class_ref, id_enablePushService_Landroid_content_Context_, new JValue (p0));
		}

	}
}
